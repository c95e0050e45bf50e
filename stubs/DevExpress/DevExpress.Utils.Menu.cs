// Stand-in for DevExpress (DevExpress.Utils.Menu), which no registry here serves: the members the Dashboard add-in calls.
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

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public string Caption { get; set; }
        public event EventHandler Click;
    }

    public class DXMenuItemCollection : System.Collections.CollectionBase
    {
    }

    public class DXPopupMenu
    {
        public DXMenuItemCollection Items { get; set; }
    }

}
