/*
 * Pairs each pivot date grouping with a localized display name and keeps a fixed list of them. The
 * list fills itself on construction from DashboardAddIn.Instance.Localizer, so that add-in
 * instance must exist before a list is built. It also looks entries up by grouping value.
 */
using System.Collections.Generic;
using DevExpress.XtraPivotGrid;
using BrariVan.Core.Localization;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
    /// <summary>
    /// A name and grouping pair; both properties can be changed after construction.
    /// </summary>
    internal class BrariVanPivotGroupInterval
    {
        private PivotGroupInterval _pivotGroupInterval;
        private string _displayName;

        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }
        public PivotGroupInterval TimeGroupInterval
        {
            get{return _pivotGroupInterval;}
            set{_pivotGroupInterval = value;}
        }
        public BrariVanPivotGroupInterval(PivotGroupInterval interval, string displayName)
        {
            _displayName = displayName;
            _pivotGroupInterval = interval;
        }
    }

    internal class BrariVanPivotGroupIntervalList : List<BrariVanPivotGroupInterval>
    {
        /// <summary>
        /// Adds ten entries in a fixed order, Default first and Year last. Each label is fetched by
        /// numeric id, and the English text is passed alongside it.
        /// </summary>
        public BrariVanPivotGroupIntervalList()
        {
            ILocalizer localizer = DashboardAddIn.Instance.Localizer;
            Add(new BrariVanPivotGroupInterval(PivotGroupInterval.Default, localizer.GetLabelLocalized(4895, "Default")));
            Add(new BrariVanPivotGroupInterval(PivotGroupInterval.Date, localizer.GetLabelLocalized(4896, "Date")));
            Add(new BrariVanPivotGroupInterval(PivotGroupInterval.DateDay, localizer.GetLabelLocalized(4897, "Day")));
            Add(new BrariVanPivotGroupInterval(PivotGroupInterval.DateDayOfWeek, localizer.GetLabelLocalized(4898, "Day of Week")));
            Add(new BrariVanPivotGroupInterval(PivotGroupInterval.DateDayOfYear, localizer.GetLabelLocalized(4899, "Day of Year")));
            Add(new BrariVanPivotGroupInterval(PivotGroupInterval.DateWeekOfMonth, localizer.GetLabelLocalized(4900, "Week of Month")));
            Add(new BrariVanPivotGroupInterval(PivotGroupInterval.DateWeekOfYear, localizer.GetLabelLocalized(4901, "Week of Year")));
            Add(new BrariVanPivotGroupInterval(PivotGroupInterval.DateMonth, localizer.GetLabelLocalized(4902, "Month")));
            Add(new BrariVanPivotGroupInterval(PivotGroupInterval.DateQuarter, localizer.GetLabelLocalized(4903, "Quarter")));
            Add(new BrariVanPivotGroupInterval(PivotGroupInterval.DateYear, localizer.GetLabelLocalized(4904, "Year")));
        }
        /// <summary>
        /// Scans the list in order and returns the first entry whose grouping matches. A grouping
        /// with no entry falls back to the Default entry, so asking for Date with no Date entry
        /// returns the Default pair.
        /// </summary>
        public BrariVanPivotGroupInterval this[PivotGroupInterval interval]
        {
            get
            {
                foreach(BrariVanPivotGroupInterval t in this)
                {
                    if(t.TimeGroupInterval == interval) return t;
                }
                return this[PivotGroupInterval.Default];
            }
        }
    }

}
