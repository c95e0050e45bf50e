// Stand-in for the maker's business and data layer (BrariVan.Core.BOM.Common): the members the Dashboard add-in calls.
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

namespace BrariVan.Core.BOM.Common
{
    public class GridView
    {
        public int Id { get; set; }
        public int LinkedViewId { get; set; }
        public string Name { get; set; }
        public string Module { get; set; }
        public object Type { get; set; }
        public object RenderType { get; set; }
    }

    public class GridViewCollection : List<GridView>
    {
    }

}
