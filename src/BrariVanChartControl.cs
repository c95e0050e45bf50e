using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Printing;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraPrinting;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Business.Dashboard;
using BrariVan.Core.BOM.Common;
using BrariVan.Core.BOM.Dashboard;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Localization;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Utility.Filter;
using BrariVan.Application.TechnicianClient.AddIn.Dashboard.Classes;
using BrariVan.Application.TechnicianClient.AddIn.Dashboard.Properties;
using MetadataLeaf=BrariVan.Application.Framework.WinForms.MetadataLeaf;
using TimeSlice = BrariVan.Core.BOM.Dashboard.TimeSlice;



namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
    /// <summary>
    /// Handles Title, XLabel, YLabel, Legend. On the context menu, previews, and exports the chart and
    /// controls the filtering/grouping/chart types. All types are controlled by the property panel .
    /// </summary>
    public partial class BrariVanChartControl : BrariVanPanel, IManagedView
    {
        private const int ValueDataMemberIndex = 0;
        /// <summary>
        /// This is roughly two thirds, the size ratio of the no-data title to the main title.
        /// </summary>
        private const double SmallerFontFactor = 0.667;
        private const int PieSeriesIndex = 0;

        /// <summary>
        /// Metadata Ids
        /// </summary>
        private const int CopyToClipboardMetadataId = 1151;
        private const int PrintPreviewMetadataId = 4739;
        private const int ShowGraphTitleMetadataId = 1154;
        private const int ShowXLabelMetadataId = 1155;
        private const int ShowYLabelMetadataId = 1156;
        private const int ShowLegendMetadataId = 1157;
        private const int ShowGraphRotated = 1158;
        private const int RefreshMetaDataId = 2348;
        private ChartControlPropertyPanel _propertyPanel;
        private BrariVanSplitPanel _brariVanSplitPanel = new BrariVanSplitPanel();
        private BrariVanXtraChartControl _chartControl;
        private int _displayOrder;
        private int _linkedView = -1;
        private int _id = -1;
        private int _versionNumber = 1;
        private bool _corrupted;
        private bool _isSystemDefault;
        private bool _active;
        private GridViewInfo _gridViewInfo;
        private Exception _lastError;
        private bool _capturingLayout;
        /// <summary>
        /// This is a nesting counter for BeginLoad and EndLoad.
        /// </summary>
        private int _loading;
        private KpiControl _controller;
        private string _displayText = "";
        /// <summary>
        /// -1 means the default title font size.
        /// </summary>
        private int _titleFontSize = -1;
        /// <summary>
        /// The X axis label angle in degrees, used when the chart is not rotated.
        /// </summary>
        private int _xAxisAngle = 90;
        private string _activeQuery;

        private bool _isHomePageChart;
        private bool _showTitle = true;
        private bool _showXLabel = true;
        private bool _showLegend = true;
        private bool _showYLabel = true;
        private bool _rotated = false;

        /// <summary>
        /// Gets the value of ShowTitle if the content of this chart needs to have the title drawn.
        /// </summary>
        public bool ShowTitle
        {
            get { return _showTitle; }
            set { _showTitle = value; }
        }

        /// <summary>
        /// Gets the value of ShowXLabel if the content of this chart needs to show its first grouping (usually X axis label).
        /// </summary>
        public bool ShowXLabel
        {
            get { return _showXLabel; }
            set { _showXLabel = value; }
        }

        /// <summary>
        /// Gets the value of ShowLegend if the content of this chart needs to show its legend (usually second grouping).
        /// </summary>
        public bool ShowLegend
        {
            get { return _showLegend; }
            set { _showLegend = value; }
        }

        /// <summary>
        /// Gets the value of ShowYLabel if the content of this chart needs to show the measure name (usually Y axis label).
        /// </summary>
        public bool ShowYLabel
        {
            get { return _showYLabel; }
            set { _showYLabel = value; }
        }

        /// <summary>
        /// Gets the value of Rotated if the content of this chart needs to be shown on its side.
        /// </summary>
        public bool Rotated
        {
            get { return _rotated; }
            set { _rotated = value; }
        }

        /// <summary>
        /// Gets or sets whether the property panel is shown beside the chart.
        /// </summary>
        [DefaultValue(true)]
        public bool Customizable
        {
            // Customizable only toggles the right panel of the split panel.
            get { return _brariVanSplitPanel.ShowRightPanel; }
            set { _brariVanSplitPanel.ShowRightPanel = value; }
        }

        /// <summary>
        /// Gets the active dashboard view definition. This is the definition matching the Kpi's table name. 
        /// </summary>
        private DashboardViewDefinition ActiveDashboardViewDefinition
        {
            get
            {
                try
                {
                    // Only NoCorrespondingViewWasFound is turned into null. Every other
                    // DashboardException reaches the caller.
                    return DashboardAddIn.Instance.HomePageModule.Service.GetDashboardViewDefinition(TableName);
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
        }

        /// <summary>
        /// A new Chart is built from the property panel on every read. The dashboard view
        /// definition is looked up again for each access of ActiveDashboardViewDefinition. The
        /// result is null when no definition matches TableName.
        /// </summary>
        private Chart Chart
        {
            get
            {
                if (ActiveDashboardViewDefinition == null)
                {
                    return null;
                }

                Chart chart = new Chart();

                chart.FirstGrouping = _propertyPanel.ActiveFirstGroup;
                chart.Measure = _propertyPanel.ActiveMeasure;
                chart.Filter = _propertyPanel.Filter.FilterParameter;
                
                // Pie charts never carry a second grouping, whatever the property panel holds.
                if(_propertyPanel.ChartTypeEnum == ChartTypeEnum.Pie)
                {
                    chart.SecondGrouping = null;
                }
                else
                {
                    chart.SecondGrouping = _propertyPanel.ActiveSecondGroup;
                }
                                
                
                chart.TableName = ActiveDashboardViewDefinition.TableName;
                chart.TimePeriod = _propertyPanel.ActiveTimePeriod;
                chart.IsTopQuery = ActiveDashboardViewDefinition.IsTopNReport;

                return chart;
            }
        }

        /// <summary>
        /// Gets or sets the last executed query
        /// </summary>
        internal string ActiveQuery
        {
            get { return _activeQuery; }

            set { _activeQuery = value; }

        }

        /// <summary>
        /// Gets the time dimension that this chart understands, based on the 
        /// table name.
        /// </summary>
        internal string TimeDimension
        {
            get
            {
                // Each Chart access here builds a new Chart and queries the service again, so this
                // getter can do that up to four times.
                if (Chart != null &&
                    Chart.FirstGrouping != null &&
                    Chart.FirstGrouping.DashboardViewDefinition != null
                    )
                {
                    TimeInterval timeDimension = Chart.FirstGrouping.DashboardViewDefinition.TimeSliceDimension;
                    if (timeDimension != null)
                    {
                        return timeDimension.FieldName;
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the name of the default time slice based on the dashboard view definition.
        /// </summary>
        internal string TimeSlice
        {
            get
            {
                if (Chart != null &&
                    Chart.TimePeriod != null
                    )
                {
                    return Chart.TimePeriod.EnumTimeSlice.ToString();
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the chart control's description.
        /// </summary>
        private string ChartDescription
        {
            get
            {
                return _statusBrariVanLabel.Text;
            }
            set
            {
                _statusBrariVanLabel.Text = value;
            }
        }

        /// <summary>
        /// Gets or Sets the chart view's first grouping.
        /// </summary>
        internal string ChartViewFirstGroupingName
        {
            get
            {
                // Pie charts keep the argument on Series[0], not on the template. Series[0] must
                // therefore exist whenever the view type is pie.
                if (ChartViewChartType == ChartTypeEnum.Pie)
                {
                    return _chartControl.Series[PieSeriesIndex].ArgumentDataMember;
                }

                return _chartControl.SeriesTemplate.ArgumentDataMember;
            }
            private set
            {
                if (ChartViewChartType == ChartTypeEnum.Pie)
                {
                    _chartControl.Series[PieSeriesIndex].ArgumentDataMember = value;
                }
                else
                {
                    _chartControl.SeriesTemplate.ArgumentDataMember = value;
                }
            }
        }

        /// <summary>
        /// Gets or Sets the chart view's measure
        /// </summary>
        internal string ChartViewMeasureName
        {
            get
            {
                if (ChartViewChartType == ChartTypeEnum.Pie)
                {
                    return _chartControl.Series[PieSeriesIndex].ValueDataMembers[ValueDataMemberIndex];
                }
                return _chartControl.SeriesTemplate.ValueDataMembers[ValueDataMemberIndex];
            }
            private set
            {
                // On a pie chart, the measure is written to Series[0] as well. The template is
                // always written, in both cases.
                if (ChartViewChartType == ChartTypeEnum.Pie)
                {
                    _chartControl.Series[PieSeriesIndex].ValueDataMembers[ValueDataMemberIndex] = value;
                }
                _chartControl.SeriesTemplate.ValueDataMembers[ValueDataMemberIndex] = value;
            }
        }

        /// <summary>
		/// Gets or Sets the filter considered for the chart.
		/// </summary>
        internal FilterParameter Filter
        {
            get
            {
                return ChartControl.Filter;
            }
            set
            {
                ChartControl.Filter = value;
            }
        }

        /// <summary>
        /// Gets or Sets the filter string previous to the filtering.
        /// </summary>
        internal string FilterString
        {
            get
            {
                return ChartControl.FilterString;
            }
            set
            {
                ChartControl.FilterString = value;
            }
        }

        /// <summary>
        /// Gets the chart type that this view is currently displaying.
        /// </summary>
        internal ChartTypeEnum ChartViewChartType
        {
            get
            {
                // The type is inferred from the active series' view. Any view other than pie or
                // stacked bar is reported as SideBySideBar.
                if (ActiveSeries.View is PieSeriesView)
                {
                    return ChartTypeEnum.Pie;
                }
                if (ActiveSeries.View is StackedBarSeriesView)
                {
                    return ChartTypeEnum.StackedBar;
                }
                return ChartTypeEnum.SideBySideBar;
            }
        }

        /// <summary>
        /// Gets the series currently active for this chart. If it is multi-series
        /// the 0 index will be chosen.
        /// </summary>
        private SeriesBase ActiveSeries
        {
            get
            {
                // SeriesTemplate wins whenever it is non-null. Series[0] is read only when there
                // is no template, and it must exist in that case.
                return _chartControl.SeriesTemplate != null ? _chartControl.SeriesTemplate : _chartControl.Series[0];
            }
        }
        /// <summary>
        /// Gets or Sets the chart view's second grouping.
        /// </summary>
        internal string ChartViewSecondGroupingName
        {
            get
            {
                return _chartControl.SeriesDataMember;
            }
            private set
            {
                _chartControl.SeriesDataMember = value;
            }
        }

        /// <summary>
        /// Gets or Sets the chart view's time slice.
        /// </summary>
        internal TimeSlice ChartViewTimeSlice
        {
            get
            {
                return ChartControl.ChartViewTimeSlice;
            }
            set
            {
                ChartControl.ChartViewTimeSlice = value;
            }
        }


        /// <summary>
        /// Gets the chart control.
        /// </summary>
        internal BrariVanXtraChartControl ChartControl
        {
            get { return _chartControl; }
        }

        /// <summary>
        /// Create a new view that contains the defaults set by the constructor.
        /// </summary>
        public BrariVanChartControl()
        {
            InitializeComponent();

            _chartControl = new BrariVanXtraChartControl();
            _propertyPanel = new ChartControlPropertyPanel {BrariVanChartControl = this};
            LayDownControls();

            _propertyPanel.Name = "PropertyPanel";
            _chartControl.Name = "ChartControl";
            _brariVanSplitPanel.Name = "SplitPanel";
            _brariVanChartPopUpMenuStrip.Opening += brariVanChartPopUpMenuStrip_Opening;
            ChartDescription = string.Empty;
        }

        /// <summary>
        /// Constructor for creating the HomePage Chart
        /// </summary>
        /// <param name="isHomePageChart"></param>
        public BrariVanChartControl(bool isHomePageChart)
        {
            // _isHomePageChart must be set before LayDownControls, which picks the layout from it.
            // The parameterless constructor leaves it false.
            InitializeComponent();
            //We disable the customization functionality on the homepageChart
            _isHomePageChart = isHomePageChart;

            _chartControl = new BrariVanXtraChartControl();
            _propertyPanel = new ChartControlPropertyPanel { BrariVanChartControl = this };
            LayDownControls();

            _propertyPanel.Name = "PropertyPanel";
            _chartControl.Name = "ChartControl";
            _brariVanSplitPanel.Name = "SplitPanel";
            _brariVanChartPopUpMenuStrip.Opening += brariVanChartPopUpMenuStrip_Opening;
            ChartDescription = string.Empty;
        }

        /// <summary>
        /// Handle the opening of the context menu and set the 
        /// checkboxes of the menu items
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void brariVanChartPopUpMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Check marks are refreshed on every opening so they follow toggles made elsewhere.
            showLegendToolStripMenuItem.Checked = ShowLegend;
            showXAxisLabelToolStripMenuItem.Checked = ShowXLabel;
            showYAxisLabelToolStripMenuItem.Checked = ShowYLabel;
            showTitleToolStripMenuItem.Checked = ShowTitle;
            rotatedToolStripMenuItem.Checked = Rotated;
        }

        /// <summary>
		/// Create a new view with the following layout.
        /// </summary>
        /// <param name="layoutXml"></param>
        public BrariVanChartControl(string layoutXml)
            : this()
        {
            RestoreLayoutFromXml(layoutXml);
        }
        protected override void PreBindPanelToData()
        {
            // The redraw handler is removed when the handle is destroyed, so the property panel
            // does not keep calling into this control.
            HandleDestroyed += BrariVanChartControl_HandleDestroyed;

            SetupContextMenu();
        }

        void BrariVanChartControl_HandleDestroyed(object sender, EventArgs e)
        {
            _propertyPanel.ChartNeedsRedraw -= OnChartRedraw;
        }

        /// <summary>
        /// Sets up the context menu and translates its values.
        /// </summary>
        private void SetupContextMenu()
        {
            copyToClipboardToolStripMenuItem.Text = DashboardAddIn.Instance.Localizer.GetLabelLocalized(CopyToClipboardMetadataId);
            printPreviewToolStripMenuItem.Text = DashboardAddIn.Instance.Localizer.GetLabelLocalized(PrintPreviewMetadataId);
            showTitleToolStripMenuItem.Text = DashboardAddIn.Instance.Localizer.GetLabelLocalized(ShowGraphTitleMetadataId);
            showXAxisLabelToolStripMenuItem.Text = DashboardAddIn.Instance.Localizer.GetLabelLocalized(ShowXLabelMetadataId);
            showYAxisLabelToolStripMenuItem.Text = DashboardAddIn.Instance.Localizer.GetLabelLocalized(ShowYLabelMetadataId);
            showLegendToolStripMenuItem.Text = DashboardAddIn.Instance.Localizer.GetLabelLocalized(ShowLegendMetadataId);
            rotatedToolStripMenuItem.Text = DashboardAddIn.Instance.Localizer.GetLabelLocalized(ShowGraphRotated);
            refreshToolStripMenuItem.Text = DashboardAddIn.Instance.Localizer.GetLabelLocalized(RefreshMetaDataId);

            _propertyPanel.ApplyMetaData();
        }

        protected override void BindPanelToData()
        {
            base.BindPanelToData();

        }

        /// <summary>
        /// Handles the chart option event of redrawing 
        /// </summary>
        /// <param name="sender">The object that sent the event</param>
        /// <param name="e">The event arguments</param>
        private void OnChartRedraw(object sender, EventArgs e)
        {
            // The order matters. The old data is dropped, series are rebuilt for the current chart
            // type, data is loaded, and only then are titles drawn. Titles are drawn last because
            // DrawTitle checks DataSource to decide on the no-data caption.
            if (_chartControl != null)
            {
                InvalidataDataSource();
                ResyncChartSeries();
                LoadChartViewData();
                ResyncChart();
                Modified = true;
            }
        }

        /// <summary>
        /// Reload all series. This would happen every time the chart type is changed
        /// and the second grouping has to be simulated by looping through the available
        /// distinct first groupings.
        /// </summary>
        internal void ResyncChartSeries()
        {
            // Every series is dropped first. A pie chart gets exactly one explicit series, and bar
            // charts rely only on SeriesTemplate with SeriesDataMember splitting the rows.
            _chartControl.Series.Clear();

            if (_propertyPanel.ChartTypeEnum == ChartTypeEnum.Pie)
            {
                // Create a new series.
                Series market1Series = new Series();

                //Create an instance of the pie view type and set it as our view.
                PieSeriesView pieSeriesView1 = new PieSeriesView();
                PieSeriesView pieSeriesView2 = new PieSeriesView();

                market1Series.PointOptionsTypeName = "PiePointOptions";
                market1Series.View = pieSeriesView1;

                market1Series.Name = "Series 1";

                // Add our series to the chart.
                _chartControl.Series.AddRange(new[] {market1Series});
                // The template also gets a pie view because ActiveSeries prefers SeriesTemplate.
                // Without this, ChartViewChartType would not report Pie, and the grouping and
                // measure setters would write to the template instead of Series[0]. The template
                // uses a separate view instance from the series.
                _chartControl.SeriesTemplate.PointOptionsTypeName = "PiePointOptions";
                _chartControl.SeriesTemplate.View = pieSeriesView2;
                var pointOptions = _chartControl.Series[0].PointOptions as PiePointOptions;
                if (pointOptions != null)
                {
                    // Pie slices show their raw values, not percentages.
                    pointOptions.PercentOptions.ValueAsPercent = false;
            }

                _chartControl.Series[0].PointOptions.PointView = PointView.ArgumentAndValues;
                // This adds one null entry so that ValueDataMembers[ValueDataMemberIndex] exists
                // before ChartViewMeasureName assigns it.
                _chartControl.Series[0].ValueDataMembers.AddRange(new string[1]);
                ChartViewSecondGroupingName = null;
            }
            else
            {
                if (_propertyPanel.ChartTypeEnum == ChartTypeEnum.StackedBar)
                {
                    _chartControl.SeriesTemplate.View = new StackedBarSeriesView();
                }
                else
                {
                    _chartControl.SeriesTemplate.View = new SideBySideBarSeriesView();
                }
                
                // With no second grouping, the first grouping's field also becomes the series data
                // member. Each distinct first-group value then becomes its own series. If both
                // groups are null, SeriesDataMember keeps its previous value.
                if (_propertyPanel.ActiveSecondGroup != null &&
                    !string.IsNullOrEmpty(_propertyPanel.ActiveSecondGroup.FieldName))
                {
                    ChartViewSecondGroupingName = _propertyPanel.ActiveSecondGroup.FieldName;
                }
                else if (_propertyPanel.ActiveFirstGroup != null)
                {
                    ChartViewSecondGroupingName = _propertyPanel.ActiveFirstGroup.FieldName;
                }
            }
            // These setters route by ChartViewChartType, so they must run after the view type
            // above is settled.
            if (_propertyPanel.ActiveFirstGroup != null)
            {
                ChartViewFirstGroupingName = _propertyPanel.ActiveFirstGroup.FieldName;
            }
            if (_propertyPanel.ActiveMeasure != null)
            {
                ChartViewMeasureName = _propertyPanel.ActiveMeasure.FieldName;
            }
            if (_propertyPanel.ActiveTimePeriod != null)
            {
                ChartViewTimeSlice = _propertyPanel.ActiveTimePeriod.EnumTimeSlice;
            }

            Filter = _propertyPanel.Filter.FilterParameter;

            FilterString = _propertyPanel.Filter.FilterString;
        }


        /// <summary>
        /// Handles the copy to clipboard event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void OnCopyToClipboard(object sender, EventArgs e)
        {
            // The chart is rendered as a BMP into memory and rewound before being read back as a
            // Bitmap for the clipboard.
            MemoryStream ms = new MemoryStream();
            _chartControl.ExportToImage(ms, ImageFormat.Bmp);
            ms.Position = 0;

            Bitmap bm = (Bitmap)Bitmap.FromStream(ms);
            Clipboard.SetDataObject(bm);

        }

        /// <summary>
        /// handles printing event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void OnPrint(object sender, EventArgs e)
        {
            if (_chartControl.IsPrintingAvailable)
            {
                _chartControl.Print();
            }
        }

        /// <summary>
        /// handles print preview event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void OnPrintPreview(object sender, EventArgs e)
        {
            if (_chartControl.IsPrintingAvailable)
            {
                _chartControl.ShowPrintPreview();
            }
        }

        /// <summary>
        /// handles the show title event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void OnShowTitle(object sender, EventArgs e)
        {
            ShowTitle = !ShowTitle;
            DrawTitle();
        }

        /// <summary>
        /// Handles the show x label event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void OnShowXLabel(object sender, EventArgs e)
        {
            ShowXLabel = !ShowXLabel;
            DrawXLabel();
        }

        /// <summary>
        /// Handles the show legend event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnShowLegend(object sender, EventArgs e)
        {
            ShowLegend = !ShowLegend;
            _chartControl.Legend.Visible = ShowLegend;
        }

        /// <summary>
        /// Handles the show Y Label event.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void OnShowYLabel(object sender, EventArgs e)
        {
            ShowYLabel = !ShowYLabel;
            DrawYLabel();
        }

        /// <summary>
        /// Handles the rotated diagram event.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void OnRotated(object sender, EventArgs e)
        {
            Rotated = !Rotated;
            RotateChart();
            // The property panel's labels follow the axis orientation, so they are updated after
            // rotating.
            _propertyPanel.SetLabelsBasedOnAxis();
        }

        /// <summary>
        /// Invalidates the active data source.
        /// </summary>
        internal void InvalidataDataSource()
        {
            _chartControl.DataSource = null;
            // ActiveQuery is cleared together with DataSource so that it never describes data that
            // is no longer bound.
            _activeQuery = string.Empty;
        }

        /// <summary>
        /// Lays down the controls and sets up the context menu.
        /// </summary>
        private void LayDownControls()
        {
            // A normal chart sits in a split panel with the property panel on the right. A
            // home-page chart fills the table alone, and its property panel is created but never
            // placed.
            if (!_isHomePageChart)
            {
                _brariVanSplitPanel.Dock = DockStyle.Fill;
                _brariVanSplitPanel.LoadComponentSettings();
                tableLayoutPanel.Controls.Add(_brariVanSplitPanel, 0, 0);
                _brariVanSplitPanel.RightPanel = _propertyPanel;
                _chartControl.Dock = DockStyle.Fill;
                _brariVanSplitPanel.LeftPanel = _chartControl;
            }
            else
            {
                _chartControl.Dock = DockStyle.Fill;
                tableLayoutPanel.Controls.Add(_chartControl, 0, 0);
            }

            _chartControl.ContextMenuStrip = _brariVanChartPopUpMenuStrip;
        }


        /// <summary>
        /// Restores the Chart From ChartView
        /// </summary>
        /// <param name="layout">The stream holding the chart layout</param>
        private void RestoreChartFromChartView(Stream layout)
        {
            // An empty layout means defaults from the view definition: a side-by-side bar with the
            // default dimension as both first and second grouping. Nothing is changed when no
            // definition matches TableName.
            if (layout.Length == 0)
            {
                if (ActiveDashboardViewDefinition != null)
                {
                    _chartControl.Series.Clear();
                    _chartControl.SeriesTemplate.View = new SideBySideBarSeriesView();
                    ChartViewSecondGroupingName = ActiveDashboardViewDefinition.DefaultDimension.FieldName;
                    ChartViewFirstGroupingName = ChartViewSecondGroupingName;
                    ChartViewMeasureName = ActiveDashboardViewDefinition.DefaultMeasure.FieldName;
                    ChartViewTimeSlice = ActiveDashboardViewDefinition.DefaultTimeSlice;
                }
            }
            else
            {
                RestoreLayoutFromStream(layout);
            }
        }

        /// <summary>
        /// Loads the view data. If there is data available in the datasource, load successive KPI for this view.
        /// </summary>
        private void LoadChartViewData()
        {
            // Active is read again in finally. It must not change during the load, or BeginKpiLoad
            // and EndKpiLoad would not pair.
            if (Active)
            {
                DashboardAddIn.Instance.DashboardModule.BeginKpiLoad();
            }
            try
            {
                LoadChartControlDataSource();
            }
            finally
            {
                if (Active)
                {
                    DashboardAddIn.Instance.DashboardModule.EndKpiLoad();
                }
            }
        }

        /// <summary>
        /// Synchronizes the title, labels, legend and data source of the XtraChartControl with saved values.
        /// </summary>
        internal void ResyncChart()
        {
            LoadTitleAndLabels();
            LoadPopupMenu();
        }

        /// <summary>
        /// Sets the context menu according to the current element.
        /// </summary>
        private void LoadPopupMenu()
        {
            // Pie charts have no XYDiagram, so the axis-label and rotate items are hidden for
            // them.
            var xyDiagram = _chartControl.Diagram as XYDiagram;
            if (xyDiagram == null)
            {
                showXAxisLabelToolStripMenuItem.Visible = false;
                showYAxisLabelToolStripMenuItem.Visible = false;
                rotatedToolStripMenuItem.Visible = false;
                return;
            }
            showXAxisLabelToolStripMenuItem.Visible = true;
            showYAxisLabelToolStripMenuItem.Visible = true;
            rotatedToolStripMenuItem.Visible = true;
        }

        /// <summary>
        /// Loads the title and labels of this chart
        /// </summary>
         private void LoadTitleAndLabels()
        {
            _chartControl.SeriesTemplate.SeriesPointsSorting = SortingMode.Ascending;
            _chartControl.SeriesTemplate.Label.Visible = false;
            _chartControl.SeriesTemplate.PointOptions.ValueNumericOptions.Format = NumericFormat.General;
            RotateChart();
            DrawTitle();
            DrawYLabel();
            DrawXLabel();
            ChartControl.Legend.Visible = ShowLegend;
            DrawChartDescription();
        }

        /// <summary>
        /// Rotates the chart if the user decides to rotate the chart.
        /// </summary>
        private void RotateChart()
        {
            XYDiagram xyDiagram = _chartControl.Diagram as XYDiagram;
            if (xyDiagram != null)
            {
                if (Rotated)
                {
                    xyDiagram.AxisX.Label.Angle = 0; //needed to translate the text properly
                }
                else
                {
                    xyDiagram.AxisX.Label.Angle = XAxisAngle;
                }

                xyDiagram.Rotated = Rotated;

            }
        }

        /// <summary>
        /// Sets the chart decription based on certain properties that have been set for the diplay and
        /// in which group this chart is currently being viewed as.
        /// </summary>
        private void DrawChartDescription()
        {
            ChartDescription = string.Empty;
            if (_propertyPanel.ActiveMeasure != null)
            {
                // Initilizing description;
                ChartDescription = _propertyPanel.ActiveMeasure.LocalizedFieldName;

                // The result is the measure followed by GroupedBy and the groups. For measure
                // "Hours", second group "Region" and first group "Month", it reads "Hours
                // <GroupedBy> Region <And> Month", plus the FilteredBy text when a filter is set.
                ChartDescription = ChartDescription + " " + TranslatedStrings.GroupedByTranslated + " ";

                if (Chart.DisplayingTwoGroups())
                {
                    ChartDescription += _propertyPanel.ActiveSecondGroup.LocalizedFieldName + " " + TranslatedStrings.And +
                                        " ";
                    ChartDescription += _propertyPanel.ActiveFirstGroup.LocalizedFieldName;
                }
                else
                {
                    ChartDescription += _propertyPanel.ActiveFirstGroup.LocalizedFieldName;
                }

                if (!_propertyPanel.Filter.IsEmpty())
                {
                    ChartDescription += string.Format(TranslatedStrings.FilteredBy, _propertyPanel.Filter.FilterString);

                }
            }
        }

        /// <summary>
        /// Draws the Y Axis Label. 
        /// </summary>
        private void DrawYLabel()
        {
            XYDiagram xyDiagram = _chartControl.Diagram as XYDiagram;

            if (xyDiagram != null)
            {
                // Do not display TickMarks for axisY
                xyDiagram.AxisY.GridSpacingAuto = true;
                // One minor interval with the minor tickmarks hidden leaves only the major
                // tickmarks visible.
                xyDiagram.AxisY.MinorCount = 1;
                xyDiagram.AxisY.Tickmarks.MinorVisible = false;
                // ActiveMeasure must be non-null whenever the diagram is an XYDiagram.
                xyDiagram.AxisY.Title.Text = _propertyPanel.ActiveMeasure.LocalizedFieldName;
                xyDiagram.AxisY.Visible = ShowYLabel;
            }
        }
        /// <summary>
        /// Draws the X label.
        /// </summary>
        private void DrawXLabel()
        {
            XYDiagram xyDiagram = _chartControl.Diagram as XYDiagram;

            if (xyDiagram != null)
            {
                // Do not display TickMarks for axisX
                xyDiagram.AxisX.Tickmarks.MinorVisible = false;

                if (Chart.DisplayingTwoGroups())
                {
                    // No spaces are added around TranslatedStrings.By here, so any spacing has to
                    // come from that string.
                    xyDiagram.AxisX.Title.Text = (_propertyPanel.ActiveSecondGroup.LocalizedFieldName +
                                                  TranslatedStrings.By +
                                                  _propertyPanel.ActiveFirstGroup.LocalizedFieldName);
                }
                else
                {
                    xyDiagram.AxisX.Title.Text = _propertyPanel.ActiveFirstGroup.LocalizedFieldName;
                }

                xyDiagram.AxisX.Visible = ShowXLabel;
                // The angle is reapplied here because LoadTitleAndLabels calls RotateChart before
                // DrawXLabel. Rotated charts always use angle 0.
                xyDiagram.AxisX.Label.Angle = Rotated ? 0 : XAxisAngle;
            }
        }

        /// <summary>
        /// Draws the title. Draws the name of the component in bold. This is the title that the user will see when saving
        /// as named view.
        /// </summary>
        private void DrawTitle()
        {
            // Titles are cleared first so that repeated calls do not stack titles.
            _chartControl.Titles.Clear();
            if (ShowTitle)
            {
                ChartTitle titleAdd = new ChartTitle();
                // -1 means the default title font size is kept.
                if (TitleFontSize != -1)
                {
                    titleAdd.Font = new Font(titleAdd.Font.FontFamily.Name,TitleFontSize);
                }
            
                titleAdd.Text = DisplayText;

                // When trending, the time period caption is appended in parentheses, e.g. "Open
                // Jobs (Last Month) ".
                if (_propertyPanel.ShowingTrending && _propertyPanel.ActiveTimePeriod != null)
                {
                    titleAdd.Text = titleAdd.Text + " (" + _propertyPanel.ActiveTimePeriod.Caption + ") ";
                }
                titleAdd.Visible = true;
                _chartControl.Titles.Add(titleAdd);
            }
            // Set the no data found title
            if (_chartControl.DataSource == null || ((DataTable) _chartControl.DataSource).Rows.Count <= 0)
            {
                string noDataFoundCaption =
                    string.Format("<<{0}>>",
                                  DashboardAddIn.Instance.Localizer.GetLabelLocalized(4761, "No Data Found"));

                ChartTitle title = new ChartTitle();
                if (TitleFontSize != -1)
                {
                    // The no-data title is about two thirds of the title size. For example,
                    // TitleFontSize 12 gives Convert.ToInt32(8.004) = 8, and 9 gives 6.
                    title.Font = new Font(title.Font.FontFamily.Name, Convert.ToInt32(TitleFontSize * SmallerFontFactor));
                }
                else
                {
                    title.Font = new Font(title.Font.FontFamily.Name, Convert.ToInt32(title.Font.Size * SmallerFontFactor));
                }

                title.Text = noDataFoundCaption;
                title.Visible = true;
                _chartControl.Titles.Add(title);

            }
        }

        

        /// <summary>
        /// Refresh the view's data
        /// </summary>
        /// <param name="forceRefresh"></param>
        public void RefreshData(bool forceRefresh)
        {
            // The redraw handler is unhooked while the property panel reloads, so any
            // ChartNeedsRedraw raised during the reload does not trigger a second data load or set
            // Modified. It is hooked again afterwards. Removing it before adding it keeps a single
            // subscription even if it was already attached. ResyncChart runs in every case, so
            // titles and labels are redrawn even when no new data is loaded.
            if (forceRefresh || _chartControl.DataSource == null)
            {
                _propertyPanel.ChartNeedsRedraw -= OnChartRedraw;
                _propertyPanel.ReloadPropertyPanel();
                ResyncChartSeries();
                LoadChartViewData();
                _propertyPanel.ChartNeedsRedraw += OnChartRedraw;
            }
            ResyncChart();
        }

        /// <summary>
        /// Refresh the data with a new source
        /// </summary>
        /// <param name="datasource"></param>
        public void RefreshData(object datasource)
        {
            _propertyPanel.ChartNeedsRedraw -= OnChartRedraw;
            _propertyPanel.ReloadPropertyPanel();
            ResyncChartSeries();
            _chartControl.DataSource = datasource;
            _chartControl.Refresh();
            _propertyPanel.ChartNeedsRedraw += OnChartRedraw;
        }

        # region Data Methods

        /// <summary>
        /// Loads the data view's datasource.
        /// </summary>
        private void LoadChartControlDataSource()
        {
            // Connect returns the session used in the using block, and it is assigned back to
            // session. The finally block therefore closes whichever instance is current if it is
            // still open. A DashboardException is swallowed and leaves DataSource unchanged. On
            // the redraw and refresh paths, DataSource was cleared beforehand, so the chart then
            // shows the no-data title.
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            try
            {
                using (new WaitCursor())
                {
                    using (session = session.Connect())
                    {
                        // Chart is read once into a local, so the executed query and ActiveQuery
                        // come from the same instance.
                        Chart chart = Chart;
                        DataSet res = DashboardAddIn.Instance.HomePageModule.Service.GetChartDataSet(session, chart);
                        _activeQuery = chart.ActiveQuery;
                        // Only the first table of the returned set is bound.
                        DataTable keyTable = res.Tables[0];
                        _chartControl.DataSource = keyTable;
                        _chartControl.Refresh();
                    } 
                }
            }
            catch (DashboardException)
            {
            }
            finally
            {
                if (session.IsOpen)
                {
                    session.Close();
                }
            }
        }

        #endregion // Data Methods

        #region IManagedView Interface Members


        /// <summary>
        /// Gets the Type Object this View represents
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string Icon
        {
            get
            {
                return Type.ToString();
            }

        }

        
        /// <summary>
        /// Gets the new Id
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int NewId
        {
            // This is always -1.
            get { return -1; }

        }

        /// <summary>
        /// Gets or Sets the MetadataId
        /// </summary>
        [DefaultValue(-1)]
        public int MetaDataId
        {
            get 
            {
                return ChartControl.MetaDataId;
            }
            set
            {
                ChartControl.MetaDataId = value;
            }   
        }


        /// <summary>
        /// Gets or sets the linked view.
        /// </summary>
        [DefaultValue(-1)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int LinkedView
        {
            get { return _linkedView; }
            set { _linkedView = value; }
        }
        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        [Description("Gets or sets the unique id of the view")]
        [Browsable(false)]
        [DefaultValue(-1)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }


        /// <summary>
        /// Gets or Sets the version number.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(1)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int VersionNumber
        {
            get { return _versionNumber; }
            set { _versionNumber = value; }
        }

        /// <summary>
        /// Gets or sets the ViewType
        /// </summary>
        [Browsable(false)]
        [DefaultValue(0)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int DisplayOrder
        {
            get { return _displayOrder; }
            set { _displayOrder = value; }
        }
        /// <summary>
        /// Gets or sets the ViewType
        /// </summary>
        [Description("Gets or Sets the type of view.")]
        [DefaultValue(ViewType.PivotGrid)]
        [Browsable(false)]
        public ViewType Type
        {
            get
            {
                return ChartControl.Type;
            }
            set
            {
                ChartControl.Type = value;
            }

        }


        #region IManagedView Specific
        /// <summary>
        /// Gets or sets the View Display Type.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Gets or Sets the type of view.")]
        [Browsable(false)]
        [DefaultValue(ViewDisplayType.Print)]
        public ViewDisplayType DisplayType
        {
            // This always reports Chart, and assignments are ignored.
            get { return ViewDisplayType.Chart; }
            set {  }
        }

        /// <summary>
        /// Gets or Sets the caption of the Pivot.
        /// </summary>
        [Browsable(false)]
        [Description("Gets or Sets the caption of the Pivot.")]
        [DefaultValue("")]
        public string ViewCaption
        {
            get
            {
                return ChartControl.ViewCaption;
            }
            set
            {
                ChartControl.ViewCaption = value;
            }
        }

        /// <summary>
        /// Gets or sets the view's displayed name
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DisplayText
        {
            get
            {
                // This replaces the process-wide GridLocalizer.Active whenever another localizer
                // is installed.
                if (!(GridLocalizer.Active is BrariVanGridLocalizer))
                {
                    GridLocalizer.Active = new BrariVanGridLocalizer();
                }
                string corruptViewText = ((BrariVanGridLocalizer) GridLocalizer.Active).GetLocalizedString(
                    GridStringKeys.CorruptViewName);
                string corruptViewExtension = string.Format(" <{0}>", corruptViewText);
                // An empty display text falls back to ViewCaption. Corrupted views get " <text>"
                // appended, using the localized corrupt-view name.
                string viewText = string.IsNullOrEmpty(_displayText) ? ViewCaption : _displayText;
                if (Corrupted)
                {
                    viewText = viewText + corruptViewExtension;
                }
                return viewText;
            }
            set
            {
                _displayText = value;
            }
        }

        /// <summary>
        /// Gets or Sets the Key.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Description("Gets or Sets the type of view.")]
        [DefaultValue("")]
        public string Key
        {
            get
            {
                return ChartControl.Key;
            }
            set
            {
                ChartControl.Key = value;
            }
        }

        /// <summary>
        /// Gets or Sets the TableName.
        /// </summary>
        [DefaultValue("")]
        [Browsable(false)]
        [Description("Gets or Sets the DashboardViewDefinition name.")]
        public string TableName
        {
            get
            {
                return ChartControl.TableName;
            }
            set
            {
                ChartControl.TableName = value;
            }
        }

        /// <summary>
        /// Gets or Sets the module of the view.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Gets or Sets the module this chart belongs to.")]
        [DefaultValue("")]
        [Browsable(false)]
        public string Module
        {
            get
            {
                return ChartControl.Module;
            }
            set
            {
                ChartControl.Module = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the view is corrupted or its version does not match the current version.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [DefaultValue(false)]
        public bool Corrupted
        {
            get { return _corrupted; }
            set { _corrupted = value; }
        }

        /// <summary>
        /// Gets or sets whether the view is a system default, such as for view converters.
        /// </summary>
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsSystemDefault
        {
            get { return _isSystemDefault; }
            set { _isSystemDefault = value; }
        }

        /// <summary>
        /// Gets whether the view has been modified.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Description("Gets whether the view has been modified.")]
        public bool Modified
        {
            get
            {
                return ChartControl.Modified;
            }
            // The event is raised on every assignment, even when the value does not change.
            set
            {
                ChartControl.Modified = value;
                RaiseModifiedChanged();
            }
        }

        /// <summary>
        /// this event is raised every time the modified property changes.
        /// </summary>
        public event EventHandler ModifiedChanged;

        /// <summary>
        /// Raise the modified changed event.
        /// </summary>
        private void RaiseModifiedChanged()
        {
            EventHandler handler = ModifiedChanged;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        /// <summary>
        /// Gets or Sets whether the pivot is Active.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Description("Gets or Sets if the view is active.")]
        [DefaultValue(false)]
        public bool Active
        {
            get { return _active; }
            set { _active = value; }
        }

        /// <summary>
        /// Used to hold the gridview info to get and load layout
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public GridViewInfo GridViewInfo
        {
            get { return _gridViewInfo; }
            set { _gridViewInfo = value; }
        }

        /// <summary>
        /// Holds last exception that occurred.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Exception LastError
        {
            get { return _lastError; }
            set { _lastError = value; }
        }

        /// <summary>
        /// Gets or sets the name of the view.
        /// </summary>
        string IManagedView.Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }

        #endregion // IManagedView Specific
        # region IViewManageable Interface Members
        /// <summary>
        /// Gets or sets the view manager as an <see cref="IViewManageable"/>.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IViewManageable Controller
        {
            get
            {
                return _controller;
            }
            set
            {
                // Any controller that is not a KpiControl throws InvalidCastException. Null is
                // accepted.
                _controller = (KpiControl) value;
            }
        }


        #endregion // IViewManageable Interface Members
        #region Chart Settings
        /// <summary>
        /// Font size of the title
        /// </summary>
        [Category("Chart")]
        [DefaultValue(-1)]
        public int TitleFontSize
        {
            get { return _titleFontSize; }
            set { _titleFontSize = value; }
        }

        /// <summary>
        /// The angle at which the X axis label will be positioned.
        /// </summary>
        [Category("Chart")]
        [DefaultValue(90)]
        public int XAxisAngle
        {
            get { return _xAxisAngle; }
            set { _xAxisAngle = value; }
        }
        #endregion

        public void BindEvents()
        {
        }

        public void BeginLoad()
        {
            _loading++;
        }

        /// <summary>
        /// The counter is clamped so that extra EndLoad calls cannot drive it below zero.
        /// </summary>
        public void EndLoad()
        {
            _loading--;
            if (_loading < 0)
            {
                _loading = 0;
            }
        }

        public void BeginUpdate()
        {
            ChartControl.SuspendLayout();
        }

        public void EndUpdate()
        {
            ChartControl.ResumeLayout();
        }

        /// <summary>
        /// sourceView must be a BrariVanChartControl, or view is null here. Key, TableName and
        /// Module are copied before the restore because an empty layout falls back to the view
        /// definition looked up by TableName. They are applied again after the restore so they hold
        /// the source's values whatever the layout carries. This view's own Type and caption are
        /// kept.
        /// </summary>
        public void CloneView(IManagedView sourceView, bool deepCopy)
        {
            BrariVanChartControl view = sourceView as BrariVanChartControl;

            MemoryStream layout = new MemoryStream();
            ChartControl.DataSource = null;
            _activeQuery = string.Empty;
            _propertyPanel.ChartNeedsRedraw -= OnChartRedraw;
            Key = view.Key;
            TableName = view.TableName;
            Module = view.Module;
            ViewType viewType = Type;
            string caption = ViewCaption;

            view.ChartControl.SaveLayoutToStream(layout);
            layout.Seek(0, SeekOrigin.Begin);

            RestoreChartFromChartView(layout);
            if (!deepCopy)
            {
                if (view.ChartControl != null && view.ChartControl.DataSource != null)
                {
                    // Clone copies only the schema and Merge copies the rows, so the two views do
                    // not share one DataTable.
                    var dt = ((DataTable) view.ChartControl.DataSource).Clone();
                    dt.Merge((DataTable) view.ChartControl.DataSource);
                    ChartControl.DataSource = dt;
                    _activeQuery = view.ActiveQuery;
                }
            }
            Key = view.Key;
            TableName = view.TableName;
            Module = view.Module;
            ViewCaption = caption;
            Type = viewType;
            _propertyPanel.ReloadPropertyPanel();
            _propertyPanel.ChartNeedsRedraw += OnChartRedraw;

            // A deep copy of a modified source inherits the source's revert point. WriteTo copies
            // the whole buffer regardless of stream position. In every other case, the cloned
            // state becomes the revert point.
            if (deepCopy && view.Modified)
            {
                ChartControl.OriginalLayout = new MemoryStream();
                ChartControl.OriginalLayout.Seek(0, SeekOrigin.Begin);
                view.ChartControl.OriginalLayout.WriteTo(ChartControl.OriginalLayout);

            }
            else
            {
                CaptureLayout();
            }
        }

        public void CloneView(Stream layout)
        {
            string oldTable;
            int oldMetaDataId;

            // TableName and MetaDataId survive the layout restore. The caption is re-localized
            // from MetaDataId unless it is -1.
            BeginUpdate();
            BeginLoad();

            try
            {
                oldTable = TableName;
                oldMetaDataId = MetaDataId;
                layout.Seek(0, SeekOrigin.Begin);

                _propertyPanel.ChartNeedsRedraw -= OnChartRedraw;
                ChartControl.DataSource = null;

                RestoreChartFromChartView(layout);
                ChartControl.Titles.Clear();
                TableName = oldTable;
                MetaDataId = oldMetaDataId;

                if (MetaDataId != -1)
                {
                    ViewCaption = DashboardAddIn.Instance.Localizer[MetaDataId];
                }
                _propertyPanel.ReloadPropertyPanel();
                _propertyPanel.ChartNeedsRedraw += OnChartRedraw;

                // The revert point is set only for an unmodified view. It is taken from the given
                // bytes when there are any, otherwise from the current state.
                if (!Modified)
                {
                    if (layout.Length > 0)
                    {
                        CaptureLayout(layout);
                    }
                    else
                    {
                        CaptureLayout();
                    }
                }
            }
            finally
            {
                EndUpdate();
                EndLoad();
            }

        }

        /// <summary>
        /// Captures the layout of the view for future restoration.
        /// </summary>
        private void CaptureLayout()
        {
            // The flag stops SaveLayoutToStream from calling CaptureLayout again, which would
            // otherwise recurse without end. It is reset in finally so that a failed save cannot
            // leave later saves unable to capture.
            _capturingLayout = true;

            try
            {
                ChartControl.OriginalLayout = new MemoryStream();
                ChartControl.OriginalLayout.Seek(0, SeekOrigin.Begin);
                SaveLayoutToStream(ChartControl.OriginalLayout, OptionsLayoutBase.FullLayout);
            }
            finally
            {
                _capturingLayout = false;
            }
        }

        private void CaptureLayout(Stream layout)
        {
            // The whole stream is copied from its start, whatever its current position.
            // OriginalLayout is left positioned at its end.
            ChartControl.OriginalLayout = new MemoryStream();
            layout.Seek(0, SeekOrigin.Begin);
            byte[] temp = new byte[layout.Length];
            layout.Read(temp, 0, temp.Length);
            ChartControl.OriginalLayout.Write(temp, 0, temp.Length);
        }


        public void Revert()
        {
            Revert(true);
        }

        /// <summary>
        /// Revert this view to its previous state.
        /// </summary>
        /// <param name="doRefresh">Specifies whether the view is revived after revert or not</param>
        public void Revert(bool doRefresh)
        {
            // This returns before the try block, so an unmodified view is not refreshed even when
            // doRefresh is true.
            if (!Modified)
            {
                return;
            }

            BeginUpdate();
            try
            {
                if (ChartControl.OriginalLayout.Length > 0)
                {
                    ChartControl.OriginalLayout.Seek(0, SeekOrigin.Begin);
                    try
                    {
                        byte[] buffer = new byte[ChartControl.OriginalLayout.Length];
                        ChartControl.OriginalLayout.Read(buffer, 0, buffer.Length);

                        ViewType type = Type;
                        string oldTable = TableName;
                        string oldModule = Module;

                        ChartControl.DataSource = null;

                        RestoreChartFromChartView(ChartControl.OriginalLayout);

                        // If the restore leaves OriginalLayout empty, the saved bytes are written
                        // back so that a later revert still has them.
                        if (ChartControl.OriginalLayout.Length == 0)
                        {
                            ChartControl.OriginalLayout.Write(buffer, 0, buffer.Length);
                        }

                        Type = type;
                        TableName = oldTable;
                        Module = oldModule;
                        _propertyPanel.ChartNeedsRedraw -= OnChartRedraw;
                        _propertyPanel.ReloadPropertyPanel();
                        _propertyPanel.ChartNeedsRedraw += OnChartRedraw;
                        Modified = false;
                    }
                    catch (BaseException)
                    {
                        // On failure, the current state becomes the new revert point.
                        TDE.ShowErrorDialog(DashboardModuleErrorCode.RevertChartViewError);
                        CaptureLayout();
                    }
                }
            }
            finally
            {
                EndUpdate();
                // The refresh runs even when the restore failed.
                if (doRefresh)
                {
                    RefreshData(true);                  
                }

            }


        }

        public void ShelveLayoutToXml(string path)
        {
            ShelveLayoutToXml(path, OptionsLayoutBase.FullLayout);
        }

        public void ShelveLayoutToXml(string path, OptionsLayoutBase options)
        {
            // _shelving makes SaveLayoutToXml write the file without clearing Modified or
            // replacing the original layout, so a shelved view can still be reverted.
            ChartControl._shelving = true;
            SaveLayoutToXml(path);
            ChartControl._shelving = false;
        }

        public void ShelveLayoutToRegistry(string path)
        {
            ShelveLayoutToRegistry(path, OptionsLayoutBase.FullLayout);
        }

        public void ShelveLayoutToRegistry(string path, OptionsLayoutBase options)
        {
            ChartControl._shelving = true;
            ChartControl._shelving = false;
        }

        public void ShelveLayoutToStream(Stream stream)
        {
            ShelveLayoutToStream(stream, OptionsLayoutBase.FullLayout);
        }

        public void ShelveLayoutToStream(Stream stream, OptionsLayoutBase options)
        {
            ChartControl._shelving = true;
            // The layout is always written from the start of the stream.
            stream.Seek(0, SeekOrigin.Begin);
            SaveLayoutToStream(stream, options);
            ChartControl._shelving = false;
        }

        public void LinkDataSource(IViewManageable parent)
        {

        }

        public void ExportView(string path, OptionsLayoutBase options)
        {
            ChartControl._shelving = true;
            try
            {
                SaveLayoutToXml(path);
            }
            finally
            {
                ChartControl._shelving = false;
            }
        }

        public void RestoreLayoutFromXml(string path)
        {
            if (IsValidLayout())
            {
                try
                {
                    // Any failure is wrapped as an InvalidViewLayout GridException, stored in
                    // LastError and thrown.
                    using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                    {
                        fs.Seek(0, SeekOrigin.Begin);
                        RestoreChartFromChartView(fs);
                        fs.Close();
                    }

                }
                catch (Exception ex)
                {
                    _lastError = new GridException(ex, GridErrorCode.InvalidViewLayout, path);
                    throw _lastError;
                }

            }
            else
            {
                _lastError = new GridException(GridErrorCode.InvalidViewLayout, path);
                throw _lastError;
            }
        }

        public void RestoreLayoutFromStream(Stream stream)
        {
            if (IsValidLayout())
            {
                try
                {
                    // The caller's stream is copied from its start into a MemoryStream, so the
                    // chart reads a rewound copy whatever the caller's position.
                    MemoryStream ms = new MemoryStream();
                    stream.Seek(0, SeekOrigin.Begin);
                    byte[] temp = new byte[stream.Length];
                    stream.Read(temp, 0, temp.Length);
                    ms.Write(temp, 0, temp.Length);

                    ms.Seek(0, SeekOrigin.Begin);
                    ChartControl.RestoreLayoutFromStream(ms);
                }
                catch (Exception ex)
                {
                    _lastError = new GridException(ex, GridErrorCode.InvalidViewLayout, stream);
                    throw _lastError;
                }
            }
            else
            {
                _lastError = new GridException(GridErrorCode.InvalidViewLayout,
                                               stream);
                throw _lastError;
            }
        }

        private bool IsValidLayout()
        {
            return true;
        }

        /// <summary>
        /// A normal save marks the view unmodified and records the saved state as the revert point.
        /// Saves made while capturing or shelving skip this, so they write the layout without
        /// touching Modified or OriginalLayout.
        /// </summary>
        public void SaveLayoutToStream(Stream stream, OptionsLayoutBase optionsLayoutBase)
        {
            if (!_capturingLayout && !ChartControl._shelving)
            {
                Modified = false;
                CaptureLayout();
            }
            ChartControl.SaveLayoutToStream(stream);
        }

        public void SaveLayoutToXml(string path)
        {
            if (!_capturingLayout && !ChartControl._shelving)
            {
                Modified = false;
                CaptureLayout();
            }
            ChartControl.SaveLayoutToFile(path);
        }

        public void DisposeView(bool disposing)
        {

        }

        #region printable implementaion

        public bool PrintingAvailable
        {
            get
            {
                return _chartControl.IsPrintingAvailable;
            }
        }

        public void Print()
        {
            if (_chartControl.IsPrintingAvailable)
            {
                // Create a pre-configured Link.
                Link link = new Link(new PrintingSystem());
                // Printing is always landscape on Letter paper, with the chart stretched to the
                // page.
                link.Landscape = true;
                link.PaperKind = PaperKind.Letter;

                // The printer is kept in a field because LinkCreateDetailArea draws through it. It
                // is released only after the modal preview dialog closes.
                cp = new ChartPrinter(_chartControl);
                cp.Initialize(link.PrintingSystem, link);
                cp.SizeMode = PrintSizeMode.Stretch;

                link.CreateDetailArea += LinkCreateDetailArea;

                // Show the link's preview dialog.
                link.ShowPreviewDialog();

                cp.Release();
                link.Dispose();
                link.PrintingSystem.Dispose();

            }
        }

        private ChartPrinter cp;

        void LinkCreateDetailArea(object sender, CreateAreaEventArgs e)
        {
            cp.CreateDetail(e.Graph);
        }
        /// <summary>
        /// Not yet implemented!!
        /// </summary>
        public void ExportViewContents()
        {
            TDE.ShowDialog("Not yet implemented", TDE.ProductName);
        }
        #endregion
        #endregion


        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Pending window messages are processed before the blocking refresh starts.
            System.Windows.Forms.Application.DoEvents();
            RefreshData(true);
        }

    }

}
