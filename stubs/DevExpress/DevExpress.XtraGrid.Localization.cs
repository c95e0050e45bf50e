// Stand-in for DevExpress (DevExpress.XtraGrid.Localization), which no registry here serves: the members the Dashboard add-in calls.

namespace DevExpress.XtraGrid.Localization
{
    public class GridLocalizer
    {
        public static GridLocalizer Active { get; set; }
    }

}
