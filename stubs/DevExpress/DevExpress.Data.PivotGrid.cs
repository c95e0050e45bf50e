// Stand-in for DevExpress (DevExpress.Data.PivotGrid), which no registry here serves: the members the Dashboard add-in calls.
namespace DevExpress.Data.PivotGrid
{
    /// <summary>How a data field summarizes the source rows of a cell; Custom asks the CustomSummary event.</summary>
    public enum PivotSummaryType { Count, Sum, Average, Custom }
}
