// Stand-in for DevExpress (DevExpress.XtraPivotGrid.Data), which no registry here serves: the members the Dashboard add-in calls.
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
using DevExpress.XtraPivotGrid.ViewInfo;

namespace DevExpress.XtraPivotGrid.Data
{
    public class PivotGridViewInfoData
    {
        public PivotGridViewInfoData(IViewInfoControl control) { }
    }

}
