// Stand-in for DevExpress (DevExpress.XtraPrinting), which no registry here serves: the members the Dashboard add-in calls.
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

namespace DevExpress.XtraPrinting
{
    public class BrickGraphics
    {
    }

    public class CreateAreaEventArgs : System.EventArgs
    {
        public BrickGraphics Graph { get; set; }
    }

    public delegate void CreateAreaEventHandler(object sender, CreateAreaEventArgs e);

    public class Link
    {
        public Link(PrintingSystem ps) { }
        public bool Landscape { get; set; }
        public PaperKind PaperKind { get; set; }
        public PrintingSystem PrintingSystem { get; set; }
        public event CreateAreaEventHandler CreateDetailArea;
        public void ShowPreviewDialog() { throw new NotImplementedException(); }
    }

    public class PrintingSystem
    {
    }

}
