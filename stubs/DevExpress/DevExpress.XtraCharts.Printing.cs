// Stand-in for DevExpress (DevExpress.XtraCharts.Printing), which no registry here serves: the members the Dashboard add-in calls.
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
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraCharts.Printing
{
    public class ChartPrinter
    {
        public ChartPrinter(ChartControl chart) { }
        public PrintSizeMode SizeMode { get; set; }
        public void Initialize(PrintingSystem ps, Link link) { throw new NotImplementedException(); }
        public void CreateDetail(BrickGraphics graph) { throw new NotImplementedException(); }
        public void Release() { throw new NotImplementedException(); }
    }

    public enum PrintSizeMode { Stretch }

}
