// Stand-in for the maker's business and data layer (BrariVan.Business.Core.Localization): the members the Dashboard add-in calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using BrariVan.Core.Localization;
using System.Windows.Forms;

using System.Drawing.Imaging;
using System.Drawing.Printing;

namespace BrariVan.Business.Core.Localization
{
    public class LocalizationManager : ILocalizer
    {
        public string this[int metadataId] { get { throw new NotImplementedException(); } }
        public string GetLabelLocalized(int metadataId) { throw new NotImplementedException(); }
        public string GetLabelLocalized(int metadataId, string defaultText) { throw new NotImplementedException(); }
        public string GetLocalizedString(int metadataId, LocalizerDataType dataType, string defaultText) { throw new NotImplementedException(); }
        public string GetResourceString(string key) { throw new NotImplementedException(); }
        public bool IsValidMetadataId(int metadataId) { throw new NotImplementedException(); }
    }

}
