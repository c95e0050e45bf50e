// Stand-in for DevExpress (DevExpress.XtraNavBar.ViewInfo), which no registry here serves: the members the Dashboard add-in calls.

namespace DevExpress.XtraNavBar.ViewInfo
{
    public class BaseViewInfoRegistrator
    {
    }

    public class XPExplorerBarViewInfoRegistrator : BaseViewInfoRegistrator
    {
    }

}
