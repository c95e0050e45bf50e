// Stand-in for the maker's business and data layer (BrariVan.Utility.Filter): the members the Dashboard add-in calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using System.Drawing.Imaging;
using System.Drawing.Printing;

namespace BrariVan.Utility.Filter
{
    public class FilterParameter
    {
        public ParameterType Type { get; set; }
    }

    public enum ParameterType { EmptyParameter }

}
