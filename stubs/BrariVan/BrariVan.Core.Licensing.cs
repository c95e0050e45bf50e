// Stand-in for the maker's business and data layer (BrariVan.Core.Licensing): the members the Dashboard add-in calls.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using System.Drawing.Imaging;
using System.Drawing.Printing;
using BrariVan.Business.Dashboard;

namespace BrariVan.Core.Licensing
{
    public enum LicenseItemName { Dashboard }

}
