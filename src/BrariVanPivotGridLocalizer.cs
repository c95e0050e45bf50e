/*
 * Supplies the texts that DevExpress pivot grids show for their field areas, totals,
 * print-designer options and popup menus, drawing each one from the add-in's own localizer. An
 * instance takes the localizer from DashboardAddIn.Instance once, when it is created.
 * GetLocalizedString then maps the requested PivotGridStringId to a numeric label id plus an
 * English text and returns whatever the localizer gives back. Nothing is cached here, so every
 * call asks the localizer again, and ids without a case get an empty string.
 */
using DevExpress.XtraPivotGrid.Localization;
using System.Collections.Generic;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
  /// <summary>
  /// Only GetLocalizedString is overridden. For these strings to reach a grid, an instance has to
  /// be made the pivot grid's active localizer through the DevExpress localizer mechanism.
  /// </summary>
  public class BrariVanPivotGridLocalizer : PivotGridLocalizer
  {
    /// <summary>
    /// The field initializer runs during construction, so DashboardAddIn.Instance must already
    /// exist when this localizer is created; if Instance is null, construction throws a
    /// NullReferenceException. The reference is kept for the object's lifetime, so replacing the
    /// add-in's Localizer later does not affect an existing instance.
    /// </summary>
    private BrariVan.Core.Localization.ILocalizer _localizer = DashboardAddIn.Instance.Localizer;

    /// <summary>
    /// Each case passes a fixed label id and an English text to GetLabelLocalized and returns the
    /// result unchanged. Two grid ids can share one label, as the refresh-data cases do. A grid
    /// string with no case of its own falls to the empty-string default, so supporting a new one
    /// means adding a case with its own label id.
    /// </summary>
    public override string GetLocalizedString(PivotGridStringId id)
    {
      switch (id)
      {
        // The first four cases cover the texts that ask the user to drop fields into the row,
        // column, filter and data areas. They request labels 2300 to 2303 in that order.
        case PivotGridStringId.RowHeadersCustomization:
          {
            string result = this._localizer.GetLabelLocalized(2300, "Drop Row Fields Here");
            return result;
          }
        case PivotGridStringId.ColumnHeadersCustomization:
          {
            string result = this._localizer.GetLabelLocalized(2301, "Drop Column Fields Here");
            return result;
          }
        case PivotGridStringId.FilterHeadersCustomization:
          {
            string result = this._localizer.GetLabelLocalized(2302, "Drop Filter Fields Here");
            return result;
          }
        case PivotGridStringId.DataHeadersCustomization:
          {
            string result = this._localizer.GetLabelLocalized(2303, "Drop Data Items Here");
            return result;
          }
        case PivotGridStringId.RowArea:
          {
            string result = this._localizer.GetLabelLocalized(2304, "Row Area");
            return result;
          }
        case PivotGridStringId.ColumnArea:
          {
            string result = this._localizer.GetLabelLocalized(2305, "Column Area");
            return result;
          }
        case PivotGridStringId.FilterArea:
          {
            string result = this._localizer.GetLabelLocalized(2306, "Filter Area");
            return result;
          }
        case PivotGridStringId.DataArea:
          {
            string result = this._localizer.GetLabelLocalized(2307, "Data Area");
            return result;
          }
        case PivotGridStringId.FilterShowAll:
          {
            string result = this._localizer.GetLabelLocalized(2308, "(Show All)");
            return result;
          }
        case PivotGridStringId.FilterShowBlanks:
          {
            string result = this._localizer.GetLabelLocalized(2309, "Show Blanks");
            return result;
          }
        case PivotGridStringId.CustomizationFormCaption:
          {
            string result = this._localizer.GetLabelLocalized(2310, "PivotGrid Field List");
            return result;
          }
        case PivotGridStringId.CustomizationFormText:
          {
            string result = this._localizer.GetLabelLocalized(2311, "Drag Items to the PivotGrid");
            return result;
          }
        case PivotGridStringId.CustomizationFormAddTo:
          {
            string result = this._localizer.GetLabelLocalized(2312, "Add To");
            return result;
          }
        case PivotGridStringId.Total:
          {
            string result = this._localizer.GetLabelLocalized(2313, "Total");
            return result;
          }
        case PivotGridStringId.GrandTotal:
          {
            string result = this._localizer.GetLabelLocalized(2314, "Grand Total");
            return result;
          }
        // From here to TotalFormatCustom the English texts contain a {0} format item, and
        // translations under labels 2315 to 2325 should keep it so the result stays a pattern with
        // one argument. A translation with an unmatched brace would make String.Format throw a
        // FormatException if the text is formatted.
        case PivotGridStringId.TotalFormat:
          {
            string result = this._localizer.GetLabelLocalized(2315, "{0} Total");
            return result;
          }
        case PivotGridStringId.TotalFormatCount:
          {
            string result = this._localizer.GetLabelLocalized(2316, "{0} Count");
            return result;
          }
        case PivotGridStringId.TotalFormatSum:
          {
            string result = this._localizer.GetLabelLocalized(2317, "{0} Sum");
            return result;
          }
        case PivotGridStringId.TotalFormatMin:
          {
            string result = this._localizer.GetLabelLocalized(2318, "{0} Min");
            return result;
          }
        case PivotGridStringId.TotalFormatMax:
          {
            string result = this._localizer.GetLabelLocalized(2319, "{0} Max");
            return result;
          }
        case PivotGridStringId.TotalFormatAverage:
          {
            string result = this._localizer.GetLabelLocalized(2320, "{0} Average");
            return result;
          }
        case PivotGridStringId.TotalFormatStdDev:
          {
            string result = this._localizer.GetLabelLocalized(2321, "{0} StdDev");
            return result;
          }
        case PivotGridStringId.TotalFormatStdDevp:
          {
            string result = this._localizer.GetLabelLocalized(2322, "{0} StdDevp");
            return result;
          }
        case PivotGridStringId.TotalFormatVar:
          {
            string result = this._localizer.GetLabelLocalized(2323, "{0} Var");
            return result;
          }
        case PivotGridStringId.TotalFormatVarp:
          {
            string result = this._localizer.GetLabelLocalized(2324, "{0} Varp");
            return result;
          }
        case PivotGridStringId.TotalFormatCustom:
          {
            string result = this._localizer.GetLabelLocalized(2325, "{0} Custom");
            return result;
          }
        // The print-designer cases do not use consecutive label ids: after 2333 the next one is
        // 2338, and after 2340 it is 2347. A label number therefore cannot be worked out from a
        // case's position in the switch.
        case PivotGridStringId.PrintDesignerPageOptions:
          {
            string result = this._localizer.GetLabelLocalized(2326, "Options");
            return result;
          }
        case PivotGridStringId.PrintDesignerPageBehavior:
          {
            string result = this._localizer.GetLabelLocalized(2327, "Behavior");
            return result;
          }
        case PivotGridStringId.PrintDesignerCategoryDefault:
          {
            string result = this._localizer.GetLabelLocalized(2328, "Default");
            return result;
          }
        case PivotGridStringId.PrintDesignerCategoryLines:
          {
            string result = this._localizer.GetLabelLocalized(2329, "Lines");
            return result;
          }
        case PivotGridStringId.PrintDesignerCategoryHeaders:
          {
            string result = this._localizer.GetLabelLocalized(2330, "Headers");
            return result;
          }
        case PivotGridStringId.PrintDesignerHorizontalLines:
          {
            string result = this._localizer.GetLabelLocalized(2331, "Horizontal Lines");
            return result;
          }
        case PivotGridStringId.PrintDesignerVerticalLines:
          {
            string result = this._localizer.GetLabelLocalized(2332, "Vertical Lines");
            return result;
          }
        case PivotGridStringId.PrintDesignerFilterHeaders:
          {
            string result = this._localizer.GetLabelLocalized(2333, "Filter Headers");
            return result;
          }
        case PivotGridStringId.PrintDesignerDataHeaders:
          {
            string result = this._localizer.GetLabelLocalized(2338, "Data Headers");
            return result;
          }
        case PivotGridStringId.PrintDesignerColumnHeaders:
          {
            string result = this._localizer.GetLabelLocalized(2339, "Column Headers");
            return result;
          }
        case PivotGridStringId.PrintDesignerRowHeaders:
          {
            string result = this._localizer.GetLabelLocalized(2340, "Row Headers");
            return result;
          }
        case PivotGridStringId.PrintDesignerUsePrintAppearance:
          {
            string result = this._localizer.GetLabelLocalized(2347, "Use Print Appearance");
            return result;
          }
        // The menu-command and popup-menu refresh ids fall through to the same label 2348, so one
        // translation serves both.
        case PivotGridStringId.MenuCommandRefreshData:
        case PivotGridStringId.PopupMenuRefreshData:
          {
            string result = this._localizer.GetLabelLocalized(2348, "Refresh Data");
            return result;
          }
        // The popup-menu cases continue the numbering from 2349 but skip 2354 and 2355 between
        // "Move to Beginning" and "Move to Left".
        case PivotGridStringId.PopupMenuHideField:
          {
            string result = this._localizer.GetLabelLocalized(2349, "Hide");
            return result;
          }
        case PivotGridStringId.PopupMenuShowFieldList:
          {
            string result = this._localizer.GetLabelLocalized(2350, "Show Field List");
            return result;
          }
        case PivotGridStringId.PopupMenuHideFieldList:
          {
            string result = this._localizer.GetLabelLocalized(2351, "Hide Field List");
            return result;
          }
        case PivotGridStringId.PopupMenuFieldOrder:
          {
            string result = this._localizer.GetLabelLocalized(2352, "Order");
            return result;
          }
        case PivotGridStringId.PopupMenuMovetoBeginning:
          {
            string result = this._localizer.GetLabelLocalized(2353, "Move to Beginning");
            return result;
          }
        case PivotGridStringId.PopupMenuMovetoLeft:
          {
            string result = this._localizer.GetLabelLocalized(2356, "Move to Left");
            return result;
          }
        case PivotGridStringId.PopupMenuMovetoRight:
          {
            string result = this._localizer.GetLabelLocalized(2357, "Move to Right");
            return result;
          }
        case PivotGridStringId.PopupMenuMovetoEnd:
          {
            string result = this._localizer.GetLabelLocalized(2358, "Move to End");
            return result;
          }
        case PivotGridStringId.PopupMenuExpand:
          {
            string result = this._localizer.GetLabelLocalized(2359, "Expand");
            return result;
          }
        case PivotGridStringId.PopupMenuCollapse:
          {
            string result = this._localizer.GetLabelLocalized(2360, "Collapse");
            return result;
          }
        case PivotGridStringId.PopupMenuExpandAll:
          {
            string result = this._localizer.GetLabelLocalized(2361, "Expand All");
            return result;
          }
        case PivotGridStringId.PopupMenuCollapseAll:
          {
            string result = this._localizer.GetLabelLocalized(2362, "Collapse All");
            return result;
          }
        // These last two cases hold the highest label, 2364, that this localizer requests.
        case PivotGridStringId.DataFieldCaption:
          {
            string result = this._localizer.GetLabelLocalized(2363, "Data");
            return result;
          }
        case PivotGridStringId.TopValueOthersRow:
          {
            string result = this._localizer.GetLabelLocalized(2364, "Others");
            return result;
          }
        // Every other PivotGridStringId yields an empty string rather than the base class's
        // English text, because base.GetLocalizedString is never called.
        default:
          return "";
      }
    }
  }
}
