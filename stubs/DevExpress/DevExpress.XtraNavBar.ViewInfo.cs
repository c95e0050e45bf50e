// Stand-in for DevExpress (DevExpress.XtraNavBar.ViewInfo), which no registry here serves: the members the Dashboard add-in calls.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using System.Drawing.Imaging;
using System.Drawing.Printing;

namespace DevExpress.XtraNavBar.ViewInfo
{
    public class BaseViewInfoRegistrator
    {
    }

    public class XPExplorerBarViewInfoRegistrator : BaseViewInfoRegistrator
    {
    }

}
