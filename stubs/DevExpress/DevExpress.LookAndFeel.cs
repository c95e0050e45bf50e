// Stand-in for DevExpress (DevExpress.LookAndFeel), which no registry here serves: the members the Dashboard add-in calls.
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

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, Office2003 }

    public class UserLookAndFeel
    {
        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; }
        public string SkinName { get; set; }
        public void SetOffice2003Style() { throw new NotImplementedException(); }
    }

}
