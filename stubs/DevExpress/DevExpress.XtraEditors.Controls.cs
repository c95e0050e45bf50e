// Stand-in for DevExpress (DevExpress.XtraEditors.Controls), which no registry here serves: the members the Dashboard add-in calls.

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { HotFlat, Office2003 }

}
