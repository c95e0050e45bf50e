// Stand-in for DevExpress (DevExpress.XtraPivotGrid.Localization), which no registry here serves: the members the Dashboard add-in calls.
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

namespace DevExpress.XtraPivotGrid.Localization
{
    public class PivotGridLocalizer
    {
        public static PivotGridLocalizer Active { get; set; }
        public virtual string GetLocalizedString(PivotGridStringId id) { throw new NotImplementedException(); }
    }

    public enum PivotGridStringId { RowHeadersCustomization, ColumnHeadersCustomization, FilterHeadersCustomization, DataHeadersCustomization, RowArea, ColumnArea, FilterArea, DataArea, FilterShowAll, FilterShowBlanks, CustomizationFormCaption, CustomizationFormText, CustomizationFormAddTo, Total, GrandTotal, TotalFormat, TotalFormatCount, TotalFormatSum, TotalFormatMin, TotalFormatMax, TotalFormatAverage, TotalFormatStdDev, TotalFormatStdDevp, TotalFormatVar, TotalFormatVarp, TotalFormatCustom, PrintDesignerPageOptions, PrintDesignerPageBehavior, PrintDesignerCategoryDefault, PrintDesignerCategoryLines, PrintDesignerCategoryHeaders, PrintDesignerHorizontalLines, PrintDesignerVerticalLines, PrintDesignerFilterHeaders, PrintDesignerDataHeaders, PrintDesignerColumnHeaders, PrintDesignerRowHeaders, PrintDesignerUsePrintAppearance, PopupMenuRefreshData, PopupMenuHideField, PopupMenuShowFieldList, PopupMenuHideFieldList, PopupMenuFieldOrder, PopupMenuMovetoBeginning, PopupMenuMovetoLeft, PopupMenuMovetoRight, PopupMenuMovetoEnd, PopupMenuExpand, PopupMenuCollapse, PopupMenuExpandAll, PopupMenuCollapseAll, DataFieldCaption, TopValueOthersRow, MenuCommandRefreshData }

}
