// Stand-in for DevExpress (DevExpress.XtraEditors), which no registry here serves: the members the Dashboard add-in calls.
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
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class GroupControl : Control
    {
        public BorderStyles BorderStyle { get; set; }
        public UserLookAndFeel LookAndFeel { get; set; }
        public AppearanceObject AppearanceCaption { get; set; }
        public AppearanceObject Appearance { get; set; }
    }

}
