/*
 * Lets the user pick a chart type, groupings, a measure and a time period for a chart view, and
 * keeps those choices in the Active* and ChartTypeEnum properties. ReloadPropertyPanel reads the
 * chart control's current settings and its view definition, fills the six lists and sets the
 * properties while _loading is true. When the user commits a choice in any list,
 * OnSelectionChangeCommitted reads all six lists back into the properties, enables or disables
 * lists for the new chart type and raises ChartNeedsRedraw. BrariVanChartControl must be set
 * before ReloadPropertyPanel runs, and SetLabelsBasedOnAxis uses its Rotated flag for the first
 * grouping's caption.
 */
#region

using System;
using System.Collections;
using System.Windows.Forms;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Business.Dashboard;
using BrariVan.Core.BOM.Dashboard;
using BrariVan.Core.Localization;

#endregion

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard.Classes
{
    /// <summary>
    /// The panel beside a KPI chart view where the user chooses what the chart shows: the chart type,
    /// the first and second groupings, the measure and the time period.
    /// </summary>
    public class ChartControlPropertyPanel : UserControl
    {
        /// <summary>
        /// Label ids handed to the localizer in ApplyMetaData, each paired there with its English
        /// fallback text.
        /// </summary>
        private const int ChartTypeMetadataId = 1163;
        private const int ChartSubTypeMetadataId = 1164;
        private const int FirstGroupingMetadataId = 1165;
        private const int SecondGroupingMetadataId = 1166;
        private const int MeasureMetadataId = 1167;
        private const int TimePeriodMetadataId = 1168;

        private readonly FlowLayoutPanel _layoutPanel = new FlowLayoutPanel();
        private readonly BrariVanLabeledComboBox _chartTypeComboBox = new BrariVanLabeledComboBox();
        private readonly BrariVanLabeledComboBox _chartSubTypeComboBox = new BrariVanLabeledComboBox();
        private readonly BrariVanLabeledComboBox _firstGroupComboBox = new BrariVanLabeledComboBox();
        private readonly BrariVanLabeledComboBox _secondGroupComboBox = new BrariVanLabeledComboBox();
        private readonly BrariVanLabeledComboBox _measureComboBox = new BrariVanLabeledComboBox();
        private readonly BrariVanLabeledComboBox _timePeriodComboBox = new BrariVanLabeledComboBox();
        /// <summary>
        /// The plain grouping texts are kept apart from the captions because SetLabelsBasedOnAxis
        /// adds an axis suffix to the first one each time it runs; building from these fields keeps
        /// the suffix from piling up.
        /// </summary>
        private string _firstGroupingText = "First Grouping";
        private string _secondGroupingText = "Second Grouping";
        /// <summary>
        /// True while ReloadPropertyPanel fills the lists, so that OnSelectionChangeCommitted
        /// returns without reading the lists or raising ChartNeedsRedraw.
        /// </summary>
        private bool _loading;

        /// <summary>
        /// Raised when the user changed what the chart shows.
        /// </summary>
        public event EventHandler ChartNeedsRedraw;

        public ChartControlPropertyPanel()
        {
            // Starts as an empty filter so the property is not null before the first reload.
            Filter = new Filter(null, string.Empty);
            _layoutPanel.Dock = DockStyle.Fill;
            _layoutPanel.FlowDirection = FlowDirection.TopDown;
            _layoutPanel.WrapContents = false;
            _layoutPanel.AutoScroll = true;
            _chartTypeComboBox.Name = "chartTypeComboBox";
            _chartSubTypeComboBox.Name = "chartSubTypeComboBox";
            _firstGroupComboBox.Name = "firstGroupComboBox";
            _secondGroupComboBox.Name = "secondGroupComboBox";
            _measureComboBox.Name = "measureComboBox";
            _timePeriodComboBox.Name = "timePeriodComboBox";
            // Every list is a fixed drop-down without free text and shares one handler. They are
            // added to the layout panel in this order, which is the top-to-bottom order shown, and
            // the layout panel holds nothing else, which the cast in ReloadPropertyPanel's
            // clearing loop relies on.
            foreach (BrariVanLabeledComboBox comboBox in new[] { _chartTypeComboBox, _chartSubTypeComboBox, _firstGroupComboBox, _secondGroupComboBox, _measureComboBox, _timePeriodComboBox })
            {
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox.Size = new System.Drawing.Size(180, 36);
                comboBox.ComboBox.SelectionChangeCommitted += OnSelectionChangeCommitted;
                _layoutPanel.Controls.Add(comboBox);
            }
            // Both chart lists hold ChartType items. The grouping and measure lists show localized
            // field names, and the time list shows captions.
            _chartTypeComboBox.DisplayMember = ChartType.DisplayMember;
            _chartSubTypeComboBox.DisplayMember = ChartType.DisplayMember;
            _firstGroupComboBox.DisplayMember = "LocalizedFieldName";
            _secondGroupComboBox.DisplayMember = "LocalizedFieldName";
            _measureComboBox.DisplayMember = "LocalizedFieldName";
            _timePeriodComboBox.DisplayMember = "Caption";
            Controls.Add(_layoutPanel);
            Width = 200;
        }

        /// <summary>
        /// Sets the chart view whose settings this panel shows and changes.
        /// </summary>
        public BrariVanChartControl BrariVanChartControl { get; set; }

        public Dimension ActiveFirstGroup { get; private set; }

        /// <summary>
        /// Gets the second grouping, or null when the user chose none.
        /// </summary>
        public Dimension ActiveSecondGroup { get; private set; }

        public Measure ActiveMeasure { get; private set; }

        public Business.Dashboard.TimeSlice ActiveTimePeriod { get; private set; }

        /// <summary>
        /// Gets the filter kept in the view's layout.
        /// </summary>
        public Filter Filter { get; private set; }

        /// <summary>
        /// Holds Pie, or else the enum value of the chosen bar subtype.
        /// </summary>
        public ChartTypeEnum ChartTypeEnum { get; private set; }

        /// <summary>
        /// Gets whether the view's definition is a trending one.
        /// </summary>
        public bool ShowingTrending { get; private set; }

        /// <summary>
        /// Sets the captions from the add-in's localizer.
        /// </summary>
        public void ApplyMetaData()
        {
            ILocalizer localizer = DashboardAddIn.Instance.Localizer;
            _chartTypeComboBox.Caption = localizer.GetLabelLocalized(ChartTypeMetadataId, "Chart Type");
            _chartSubTypeComboBox.Caption = localizer.GetLabelLocalized(ChartSubTypeMetadataId, "Chart Sub Type");
            _firstGroupingText = localizer.GetLabelLocalized(FirstGroupingMetadataId, "First Grouping");
            _secondGroupingText = localizer.GetLabelLocalized(SecondGroupingMetadataId, "Second Grouping");
            _measureComboBox.Caption = localizer.GetLabelLocalized(MeasureMetadataId, "Measure");
            _timePeriodComboBox.Caption = localizer.GetLabelLocalized(TimePeriodMetadataId, "Time Period");
            SetLabelsBasedOnAxis();
        }

        /// <summary>
        /// Names the grouping choices after the axis they are drawn on.
        /// </summary>
        public void SetLabelsBasedOnAxis()
        {
            // A chart control that is not yet set counts as not rotated. For example, if Rotated
            // is true, the first caption becomes "First Grouping (Y)". The second grouping never
            // gets an axis suffix.
            bool rotated = BrariVanChartControl != null && BrariVanChartControl.Rotated;
            _firstGroupComboBox.Caption = _firstGroupingText + (rotated ? " (Y)" : " (X)");
            _secondGroupComboBox.Caption = _secondGroupingText;
        }

        /// <summary>
        /// Takes the choices from the chart view's current settings.
        /// </summary>
        public void ReloadPropertyPanel()
        {
            // The finally block resets _loading even when GetViewDefinition rethrows a
            // DashboardException.
            _loading = true;
            try
            {
                DashboardViewDefinition definition = GetViewDefinition();
                // Dereferences BrariVanChartControl (GetViewDefinition already did), so the chart
                // control must be set before this runs.
                Filter = new Filter(BrariVanChartControl.Filter, BrariVanChartControl.FilterString);
                _layoutPanel.Enabled = definition != null;
                if (definition == null)
                {
                    // When the chart's table has no view, the lists are emptied and the panel is
                    // disabled. ChartTypeEnum keeps its last value.
                    foreach (BrariVanLabeledComboBox comboBox in _layoutPanel.Controls)
                    {
                        comboBox.ComboBox.Items.Clear();
                    }
                    ActiveFirstGroup = ActiveSecondGroup = null;
                    ActiveMeasure = null;
                    ActiveTimePeriod = null;
                    ShowingTrending = false;
                    return;
                }
                ShowingTrending = definition.IsTrending;

                ChartTypeEnum = BrariVanChartControl.ChartViewChartType;
                // The type list selects Pie or the Bar entry, and the subtype list always lists
                // the bar subtypes. For example, a SideBySideBar chart shows Bar and
                // SideBySideBar. A Pie chart shows Pie, with SideBySideBar selected in the subtype
                // list, which EnableChoices then disables.
                ChartType bar = ChartType.ChartTypes[ChartTypeEnum.Bar];
                Fill(_chartTypeComboBox, ChartType.ChartTypes, ChartTypeEnum == ChartTypeEnum.Pie ? ChartType.ChartTypes[ChartTypeEnum.Pie] : bar);
                Fill(_chartSubTypeComboBox, bar.ChartSubTypes, bar.ChartSubTypes[ChartTypeEnum == ChartTypeEnum.Pie ? ChartTypeEnum.SideBySideBar : ChartTypeEnum]);

                // If the saved name is empty or matches no dimension, the definition's default
                // dimension is used.
                ActiveFirstGroup = FindDimension(definition, BrariVanChartControl.ChartViewFirstGroupingName) ?? definition.DefaultDimension;
                Fill(_firstGroupComboBox, definition.Dimensions, ActiveFirstGroup);

                // A second grouping equal to the first one (one series per argument) draws one grouping: none is chosen.
                ActiveSecondGroup = FindDimension(definition, BrariVanChartControl.ChartViewSecondGroupingName);
                // Equality here is by reference, so it holds only when both names resolve to the
                // same object from Dimensions. For Pie the second grouping is cleared as well,
                // which matches EnableChoices disabling that list.
                if (ActiveSecondGroup == ActiveFirstGroup || ChartTypeEnum == ChartTypeEnum.Pie)
                {
                    ActiveSecondGroup = null;
                }
                // The None string comes first in the list and is selected when ActiveSecondGroup
                // is null. On commit, "as Dimension" turns it back into null.
                Fill(_secondGroupComboBox, definition.Dimensions, ActiveSecondGroup, TranslatedStrings.None);

                // Matches the saved measure by field name and falls back to the definition's
                // default measure.
                ActiveMeasure = definition.Measures.Find(m => m.FieldName == BrariVanChartControl.ChartViewMeasureName) ?? definition.DefaultMeasure;
                Fill(_measureComboBox, definition.Measures, ActiveMeasure);

                TimeSliceCollection timeSlices = DashboardAddIn.Instance.HomePageModule.Service.GetTimeSlices();
                // The time list is filled for every definition but is enabled only for trending
                // ones.
                ActiveTimePeriod = timeSlices[BrariVanChartControl.ChartViewTimeSlice];
                Fill(_timePeriodComboBox, timeSlices, ActiveTimePeriod);
                EnableChoices();
            }
            finally
            {
                _loading = false;
            }
        }

        private void OnSelectionChangeCommitted(object sender, EventArgs e)
        {
            if (_loading)
            {
                return;
            }
            // All six lists are read on every commit, not only the one that changed. The casts
            // assume each list has a selection of the expected type, which ReloadPropertyPanel's
            // fills provide. Choosing Pie overrides whatever the subtype list holds.
            ChartType chartType = (ChartType)_chartTypeComboBox.ComboBox.SelectedItem;
            ChartTypeEnum = chartType.ChartTypeEnum == ChartTypeEnum.Pie
                                ? ChartTypeEnum.Pie
                                : ((ChartType)_chartSubTypeComboBox.ComboBox.SelectedItem).ChartTypeEnum;
            ActiveFirstGroup = (Dimension)_firstGroupComboBox.ComboBox.SelectedItem;
            ActiveSecondGroup = _secondGroupComboBox.ComboBox.SelectedItem as Dimension;
            ActiveMeasure = (Measure)_measureComboBox.ComboBox.SelectedItem;
            ActiveTimePeriod = (Business.Dashboard.TimeSlice)_timePeriodComboBox.ComboBox.SelectedItem;
            // Runs before the event is raised, so listeners see the lists already enabled or
            // disabled for the new chart type.
            EnableChoices();
            if (ChartNeedsRedraw != null)
            {
                ChartNeedsRedraw(this, EventArgs.Empty);
            }
        }

        private void EnableChoices()
        {
            _chartSubTypeComboBox.Enabled = ChartTypeEnum != ChartTypeEnum.Pie;
            _secondGroupComboBox.Enabled = ChartTypeEnum != ChartTypeEnum.Pie;
            _timePeriodComboBox.Enabled = ShowingTrending;
        }

        /// <summary>
        /// Returns null only for NoCorrespondingViewWasFound. Any other DashboardException
        /// propagates out of ReloadPropertyPanel.
        /// </summary>
        private DashboardViewDefinition GetViewDefinition()
        {
            try
            {
                return DashboardAddIn.Instance.HomePageModule.Service.GetDashboardViewDefinition(BrariVanChartControl.TableName);
            }
            catch (DashboardException dashboardException)
            {
                if (dashboardException.ErrorCode == DashboardErrorCode.NoCorrespondingViewWasFound)
                {
                    return null;
                }
                throw;
            }
        }

        /// <summary>
        /// Fills a list that has no "none" entry. If selected is null, the selection is set to null
        /// as well.
        /// </summary>
        private static void Fill(BrariVanLabeledComboBox comboBox, IEnumerable items, object selected)
        {
            Fill(comboBox, items, selected, null);
        }

        /// <summary>
        /// Lists the items (after the choice that stands for none, if any) and selects one: the none choice when
        /// nothing is selected.
        /// </summary>
        private static void Fill(BrariVanLabeledComboBox comboBox, IEnumerable items, object selected, string none)
        {
            // Clearing first means items from an earlier reload never remain. The optional "none"
            // entry always sits at index 0, ahead of the items.
            comboBox.ComboBox.Items.Clear();
            if (none != null)
            {
                comboBox.ComboBox.Items.Add(none);
            }
            foreach (object item in items)
            {
                comboBox.ComboBox.Items.Add(item);
            }
            comboBox.ComboBox.SelectedItem = selected ?? none;
        }

        private static Dimension FindDimension(DashboardViewDefinition definition, string fieldName)
        {
            // A null or empty name returns null without searching. Otherwise this returns the
            // first dimension with that field name, or null if none matches.
            return string.IsNullOrEmpty(fieldName) ? null : definition.Dimensions.Find(d => d.FieldName == fieldName);
        }
    }
}
