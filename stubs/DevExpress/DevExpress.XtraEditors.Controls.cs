// Stand-in for DevExpress (DevExpress.XtraEditors.Controls), which no registry here serves: the members the Dashboard add-in calls.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using System.Drawing.Imaging;
using System.Drawing.Printing;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { HotFlat, Office2003 }

}
