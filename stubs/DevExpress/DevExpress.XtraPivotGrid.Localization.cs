// Stand-in for DevExpress (DevExpress.XtraPivotGrid.Localization), which no registry here serves: the members the Dashboard add-in calls.
using System.Collections.Generic;

namespace DevExpress.XtraPivotGrid.Localization
{
    /// <summary>The texts the pivot grid shows; Active is the localizer in use (English by default).</summary>
    public class PivotGridLocalizer
    {
        private static PivotGridLocalizer _active;
        /// <summary>
        /// This table covers far fewer string ids than DevExpress's PivotGridStringId, and only
        /// with their English texts.
        /// </summary>
        private static readonly Dictionary<PivotGridStringId, string> Defaults = new Dictionary<PivotGridStringId, string>
        {
            { PivotGridStringId.RowHeadersCustomization, "Drop Row Fields Here" },
            { PivotGridStringId.ColumnHeadersCustomization, "Drop Column Fields Here" },
            { PivotGridStringId.FilterHeadersCustomization, "Drop Filter Fields Here" },
            { PivotGridStringId.DataHeadersCustomization, "Drop Data Items Here" },
            { PivotGridStringId.RowArea, "Row Area" },
            { PivotGridStringId.ColumnArea, "Column Area" },
            { PivotGridStringId.FilterArea, "Filter Area" },
            { PivotGridStringId.DataArea, "Data Area" },
            { PivotGridStringId.FilterShowAll, "(Show All)" },
            { PivotGridStringId.FilterShowBlanks, "(Show Blanks)" },
            { PivotGridStringId.CustomizationFormCaption, "PivotGrid Field List" },
            { PivotGridStringId.CustomizationFormText, "Drag Items to the PivotGrid" },
            { PivotGridStringId.CustomizationFormAddTo, "Add To" },
            { PivotGridStringId.Total, "Total" },
            { PivotGridStringId.GrandTotal, "Grand Total" },
            { PivotGridStringId.TotalFormat, "{0} Total" },
            { PivotGridStringId.TotalFormatCount, "{0} Count" },
            { PivotGridStringId.TotalFormatSum, "{0} Sum" },
            { PivotGridStringId.TotalFormatMin, "{0} Min" },
            { PivotGridStringId.TotalFormatMax, "{0} Max" },
            { PivotGridStringId.TotalFormatAverage, "{0} Average" },
            { PivotGridStringId.TotalFormatStdDev, "{0} StdDev" },
            { PivotGridStringId.TotalFormatStdDevp, "{0} StdDevp" },
            { PivotGridStringId.TotalFormatVar, "{0} Var" },
            { PivotGridStringId.TotalFormatVarp, "{0} Varp" },
            { PivotGridStringId.TotalFormatCustom, "{0} Custom" },
            { PivotGridStringId.PrintDesignerPageOptions, "Options" },
            { PivotGridStringId.PrintDesignerPageBehavior, "Behavior" },
            { PivotGridStringId.PrintDesignerCategoryDefault, "Default" },
            { PivotGridStringId.PrintDesignerCategoryLines, "Lines" },
            { PivotGridStringId.PrintDesignerCategoryHeaders, "Headers" },
            { PivotGridStringId.PrintDesignerHorizontalLines, "Horizontal Lines" },
            { PivotGridStringId.PrintDesignerVerticalLines, "Vertical Lines" },
            { PivotGridStringId.PrintDesignerFilterHeaders, "Filter Headers" },
            { PivotGridStringId.PrintDesignerDataHeaders, "Data Headers" },
            { PivotGridStringId.PrintDesignerColumnHeaders, "Column Headers" },
            { PivotGridStringId.PrintDesignerRowHeaders, "Row Headers" },
            { PivotGridStringId.PrintDesignerUsePrintAppearance, "Use Print Appearance" },
            { PivotGridStringId.PopupMenuRefreshData, "Reload Data" },
            { PivotGridStringId.PopupMenuHideField, "Hide" },
            { PivotGridStringId.PopupMenuShowFieldList, "Show Field List" },
            { PivotGridStringId.PopupMenuHideFieldList, "Hide Field List" },
            { PivotGridStringId.PopupMenuFieldOrder, "Order" },
            { PivotGridStringId.PopupMenuMovetoBeginning, "Move to Beginning" },
            { PivotGridStringId.PopupMenuMovetoLeft, "Move to Left" },
            { PivotGridStringId.PopupMenuMovetoRight, "Move to Right" },
            { PivotGridStringId.PopupMenuMovetoEnd, "Move to End" },
            { PivotGridStringId.PopupMenuExpand, "Expand" },
            { PivotGridStringId.PopupMenuCollapse, "Collapse" },
            { PivotGridStringId.PopupMenuExpandAll, "Expand All" },
            { PivotGridStringId.PopupMenuCollapseAll, "Collapse All" },
            { PivotGridStringId.DataFieldCaption, "Data" },
            { PivotGridStringId.TopValueOthersRow, "Others" },
            { PivotGridStringId.MenuCommandRefreshData, "Reload Data" },
        };

        public PivotGridLocalizer() { }

        /// <summary>The localizer the pivot grids use; a default English one until another is set.</summary>
        public static PivotGridLocalizer Active
        {
            get { if (_active == null) _active = new PivotGridLocalizer(); return _active; }
            set { _active = value; }
        }

        public virtual string GetLocalizedString(PivotGridStringId id)
        {
            string text;
            return Defaults.TryGetValue(id, out text) ? text : id.ToString();
        }

        /// <summary>The active localizer's text, or the English default where it gives none.</summary>
        internal static string GetString(PivotGridStringId id)
        {
            string text = Active.GetLocalizedString(id);
            if (string.IsNullOrEmpty(text))
            {
                Defaults.TryGetValue(id, out text);
            }
            return text ?? "";
        }
    }

    public enum PivotGridStringId { RowHeadersCustomization, ColumnHeadersCustomization, FilterHeadersCustomization, DataHeadersCustomization, RowArea, ColumnArea, FilterArea, DataArea, FilterShowAll, FilterShowBlanks, CustomizationFormCaption, CustomizationFormText, CustomizationFormAddTo, Total, GrandTotal, TotalFormat, TotalFormatCount, TotalFormatSum, TotalFormatMin, TotalFormatMax, TotalFormatAverage, TotalFormatStdDev, TotalFormatStdDevp, TotalFormatVar, TotalFormatVarp, TotalFormatCustom, PrintDesignerPageOptions, PrintDesignerPageBehavior, PrintDesignerCategoryDefault, PrintDesignerCategoryLines, PrintDesignerCategoryHeaders, PrintDesignerHorizontalLines, PrintDesignerVerticalLines, PrintDesignerFilterHeaders, PrintDesignerDataHeaders, PrintDesignerColumnHeaders, PrintDesignerRowHeaders, PrintDesignerUsePrintAppearance, PopupMenuRefreshData, PopupMenuHideField, PopupMenuShowFieldList, PopupMenuHideFieldList, PopupMenuFieldOrder, PopupMenuMovetoBeginning, PopupMenuMovetoLeft, PopupMenuMovetoRight, PopupMenuMovetoEnd, PopupMenuExpand, PopupMenuCollapse, PopupMenuExpandAll, PopupMenuCollapseAll, DataFieldCaption, TopValueOthersRow, MenuCommandRefreshData }
}
