using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraPivotGrid;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Business.Dashboard;
using BrariVan.Core.BOM.Common;
using BrariVan.Core.Configuration;
using BrariVan.Core.Localization;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
    /// <summary>
    /// Control for managing pivot grid views.
    /// It includes controls for Time Slice, Time Interval and pivot grid related functions.
    /// </summary>
    public partial class BrariVanPivotGridControl : UserControl, IManagedView
    {
        /// <summary>
        /// Label ids for the captions of the interval and period combos. They are passed to
        /// GetLabelLocalized together with their English text in LoadCombos.
        /// </summary>
        private const int TimeIntervalLabelId = 4999;
        private const int TimePeriodLabelId = 5000;
        private KpiControl _controller;

        public BrariVanPivotGridControl()
        {
            InitializeComponent();

            // This runs after InitializeComponent, so this style wins over anything the designer
            // set for the grid.
            innerPivotGrid.LookAndFeel.SetOffice2003Style();
            timeSlicePanel.BackColor = ProfessionalColors.ToolStripPanelGradientEnd;

            // The combos must be bound here, in the parameterless constructor.
            // EnableTimeSlicePanel later casts their DataSource back to the bound collection
            // types.
            LoadCombos();
        }

        private void LoadCombos()
        {
            // When TDE.IsRunning is false, both combos stay unbound and keep their designer
            // labels.
            if (TDE.IsRunning)
            {
                // Get the time slices for the auto-timeframe functionality.
                var result = DashboardAddIn.Instance.HomePageModule.Service.GetTimeSlices();

                // DisplayMember and ValueMember are set before DataSource so the first binding
                // already uses Caption and EnumTimeSlice.
                this.timePeriodComboBox.DisplayMember = "Caption";
                this.timePeriodComboBox.ValueMember = "EnumTimeSlice";
                this.timePeriodComboBox.DataSource = result;


                // The interval list is built locally rather than fetched from the service. Items
                // show DisplayName and carry TimeGroupInterval as their value.
                var groupings = new BrariVanPivotGroupIntervalList();
                this.timeDisplayIntervalComboBox.DisplayMember = "DisplayName";
                this.timeDisplayIntervalComboBox.ValueMember = "TimeGroupInterval";
                this.timeDisplayIntervalComboBox.DataSource = groupings;

                // Set labels according to the language profile
                ILocalizer localizer = DashboardAddIn.Instance.Localizer;
                this.timeDisplayIntervalComboBox.Label = localizer.GetLabelLocalized(TimeIntervalLabelId, "Time Display Interval:");
                this.timePeriodComboBox.Label = localizer.GetLabelLocalized(TimePeriodLabelId, "Time Period:");
            }
        }

        /// <summary>
        /// this() binds the combos first. Only then is the layout loaded, so the panel state
        /// reflects the TimeDimension stored in the XML.
        /// </summary>
        public BrariVanPivotGridControl(string layoutXml)
            : this()
        {
            innerPivotGrid.LoadFromXml(layoutXml);
            EnableTimeSlicePanel();
        }

        /// <summary>
        /// Syncs the time slice panel with the grid's current time settings. This is called again
        /// after every clone and revert. The handlers are detached first and reattached last, so
        /// repeated calls leave exactly one subscription. Selections made here also never reach the
        /// change handlers.
        /// </summary>
        private void EnableTimeSlicePanel()
        {
            this.timeDisplayIntervalComboBox.ComboBox.SelectionChangeCommitted -= this.timeDisplayIntervalComboBoxSelectionChangeCommitted;
            this.timePeriodComboBox.ComboBox.SelectionChangeCommitted -= this.timePeriodComboBoxSelectionChangeCommitted;

            // The panel is usable only when the grid has a non-empty TimeDimension. Otherwise the
            // handlers stay detached.
            this.timeSlicePanel.Enabled = !string.IsNullOrEmpty(innerPivotGrid.TimeDimension);

            if (this.timeSlicePanel.Enabled)
            {
                // Load Time Slice combo box with GraphViewTimeSlice value from database
                TimeSliceCollection result = this.timePeriodComboBox.DataSource as TimeSliceCollection;
                // Selects the slice stored on the grid by indexing the bound collection with
                // GraphViewTimeSlice.
                this.timePeriodComboBox.ComboBox.SelectedItem = result[this.innerPivotGrid.GraphViewTimeSlice];

                // Load Time Interval combo box with TimeDimensionGroupInterval value from database
                BrariVanPivotGroupIntervalList items = this.timeDisplayIntervalComboBox.DataSource as BrariVanPivotGroupIntervalList;
                // Selects the stored grouping by indexing the bound list with
                // TimeDimensionGroupInterval.
                this.timeDisplayIntervalComboBox.ComboBox.SelectedItem = items[innerPivotGrid.TimeDimensionGroupInterval];

                this.timeDisplayIntervalComboBox.ComboBox.SelectionChangeCommitted += this.timeDisplayIntervalComboBoxSelectionChangeCommitted;
                this.timePeriodComboBox.ComboBox.SelectionChangeCommitted += this.timePeriodComboBoxSelectionChangeCommitted;
            }
        }

        private void timePeriodComboBoxSelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectionChangeCommitted fires only for user picks, so this writes a user choice
            // back to the grid.
            this.innerPivotGrid.GraphViewTimeSlice = ((TimeSlice)this.timePeriodComboBox.ComboBox.SelectedItem).EnumTimeSlice;
        }

        private void timeDisplayIntervalComboBoxSelectionChangeCommitted(object sender, EventArgs e)
        {
            this.innerPivotGrid.TimeDimensionGroupInterval = ((BrariVanPivotGroupInterval)this.timeDisplayIntervalComboBox.ComboBox.SelectedItem).TimeGroupInterval;
            // An interval change is explicitly flagged as unsaved so the view can be saved with
            // the new grouping.
            this.innerPivotGrid.Modified = true;
        }

        #region IManagedView Members

        /// <summary>
        /// Queries again when forced, or when the grid has never had a data source. Otherwise the
        /// current data is kept.
        /// </summary>
        public void RefreshData(bool forceRefresh)
        {
            if (forceRefresh || innerPivotGrid.DataSource == null)
            {
                innerPivotGrid.Requery();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Icon
        {
            // The icon key is the name of the ViewType value, for example the text of
            // Type.ToString().
            get { return Type.ToString(); }
        }

        /// <summary>
        /// Gets or sets a value indicatng if the control is active.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Active
        {
            get { return innerPivotGrid.Active; }
            set { innerPivotGrid.Active = value; }
        }

        /// <summary>
        /// Called when a new data source is set or when a parameter is changed.
        /// </summary>
        public void BeginLoad()
        {
            innerPivotGrid.BeginLoad();
        }

        public void BeginUpdate()
        {
            innerPivotGrid.BeginUpdate();
        }

        /// <summary>
        /// Clones the current IView based on another one. 
        /// The method does not make a true deep copy clone since there are elements in an IView
        /// that are readonly, and thus do not need to be cloned, like the Id and metadataId.
        /// Only the non-readonly elements need to be cloned. 
        /// </summary>
        /// <param name="view"></param>
        /// <param name="deepCopy">Make a deep copy</param>
        public void CloneView(IManagedView view, bool deepCopy)
        {
            // The view must be a BrariVanPivotGridControl. Any other IManagedView throws
            // InvalidCastException here.
            BrariVanPivotGridControl pivotGridControl = (BrariVanPivotGridControl)view;
            BrariVanPivotGrid grid = pivotGridControl.innerPivotGrid;
            innerPivotGrid.CloneView(grid, deepCopy);
            // Cloning can change TimeDimension and the stored slice and interval, so the panel is
            // synced again.
            EnableTimeSlicePanel();
        }

        /// <summary>
        /// Clones an existing grid
        /// </summary>
        /// <param name="stream">Contains the grid layout as an XML Layout stream</param>
        public void CloneView(Stream stream)
        {
            innerPivotGrid.CloneView(stream);
            // The layout stream may carry different time settings, so the panel is synced again.
            EnableTimeSlicePanel();
        }

        /// <summary>
        /// Gets or sets the view controller.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IViewManageable Controller
        {
            get { return _controller; }
            // Only a KpiControl or null is accepted. Any other IViewManageable throws
            // InvalidCastException.
            set { _controller = (KpiControl)value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the view is corrupted.
        /// If the view is corrupted it should be deleted.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Corrupted
        {
            get { return innerPivotGrid.Corrupted; }
            set { innerPivotGrid.Corrupted = value; }
        }

        /// <summary>
        /// Gets or sets the text displayed on the Form view navigator.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DisplayText
        {
            get { return innerPivotGrid.DisplayText; }
            set { innerPivotGrid.DisplayText = value; }
        }

        /// <summary>
        /// Gets the display type of the current form.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ViewDisplayType DisplayType
        {
            get { return innerPivotGrid.DisplayType; }
            // Assignments are ignored. The value always comes from the inner grid.
            set { }
        }

        /// <summary>
        /// Called as last statement when a new data source is set when a parameter is changed.
        /// </summary>
        public void EndLoad()
        {
            innerPivotGrid.EndLoad();
        }

        public void EndUpdate()
        {
            innerPivotGrid.EndUpdate();
        }

        public void ExportView(string path, OptionsLayoutBase optionsLayoutBase)
        {
            innerPivotGrid.ExportView(path, optionsLayoutBase);
        }

        /// <summary>
        /// Gets or sets the GridViewInfo that will be saved for the view.
        /// The view, like the pivot grid, cannot save its own information.
        /// It will get the information, when saving or deleting, from the caller that implemented this interface.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridViewInfo GridViewInfo
        {
            get { return innerPivotGrid.GridViewInfo; }
            set { innerPivotGrid.GridViewInfo = value; }
        }

        /// <summary>
        /// Gets or sets the Id for the IView
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Id
        {
            get { return innerPivotGrid.Id; }
            set { innerPivotGrid.Id = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the view is the system default one. System default views cannot be saved
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsSystemDefault
        {
            get { return innerPivotGrid.IsSystemDefault; }
            set { innerPivotGrid.IsSystemDefault = value; }
        }

        public string Key
        {
            get { return innerPivotGrid.Key; }
            set { innerPivotGrid.Key = value; }
        }

        /// <summary>
        /// Gets or sets the last exception generated within the view.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Exception LastError
        {
            get { return innerPivotGrid.LastError; }
            set { innerPivotGrid.LastError = value; }
        }

        /// <summary>
        /// Called to request the implementation to set its Data Source,
        /// since it is a consumer.
        /// </summary>
        /// <param name="parent">The object that implements the IViewManageable interface.</param>
        public void LinkDataSource(IViewManageable parent)
        {
            innerPivotGrid.LinkDataSource(parent);
        }

        /// <summary>
        ///  Gets or sets the LinkedView value which defines the views that
        /// will be affected if a parameter/selection/lock changes. Default value 0.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int LinkedView
        {
            get { return innerPivotGrid.LinkedView; }
            set { innerPivotGrid.LinkedView = value; }
        }

        /// <summary>
        /// Gets or sets the MetaDataId for the view.
        /// </summary>
        public int MetaDataId
        {
            get { return innerPivotGrid.MetaDataId; }
            set { innerPivotGrid.MetaDataId = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating if the current view is modified.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Modified
        {
            get { return innerPivotGrid.Modified; }
            set { innerPivotGrid.Modified = value; }
        }

        public event EventHandler ModifiedChanged;

        /// <summary>
        /// Gets or sets the module the view belongs to.
        /// </summary>
        public string Module
        {
            get { return innerPivotGrid.Module; }
            set { innerPivotGrid.Module = value; }
        }

        /// <summary>
        /// Gets the MetadataId equivalent for a new view which is -1.
        /// Some new views added on the fly do not have MetadataIds and this property standardizes their value.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int NewId
        {
            // A constant -1, independent of the inner grid's MetaDataId.
            get { return -1; }
        }

        /// <summary>
        /// Called when the view's unsaved changes should be discarded.
        /// </summary>
        /// <param name="doRefresh">should refresh data</param>
        public void Revert(bool doRefresh)
        {
            innerPivotGrid.Revert(doRefresh);
            // Reverting restores the saved time settings, so the combos are reselected to match
            // them.
            EnableTimeSlicePanel();
        }

        public void Revert()
        {
            // The parameterless overload always refreshes data.
            Revert(true);
        }

        /// <summary>
        /// Called when the Layout needs to be saved.
        /// </summary>
        /// <param name="stream">Data stream where Layout should be saved.</param>
        /// <param name="optionsLayoutBase">Object contain all options set in LayoutObject.</param>
        public void SaveLayoutToStream(Stream stream, OptionsLayoutBase optionsLayoutBase)
        {
            innerPivotGrid.SaveLayoutToStream(stream, optionsLayoutBase);
        }

		/// <summary>
		/// Called when need to shelve the view layout.
		/// </summary>
		/// <param name="stream">Data stream where Layout should be saved.</param>
		/// <param name="optionsLayoutBase">Object contain all options set in LayoutObject.</param>
		public void ShelveLayoutToStream(Stream stream, OptionsLayoutBase optionsLayoutBase)
		{
			innerPivotGrid.ShelveLayoutToStream(stream, optionsLayoutBase);
		}

        /// <summary>
        /// Gets or sets the name of the database link table ('NameOfTable' in the XML).
        /// </summary>
        /// <example><b>"wrkitem"</b></example>
        public string TableName
        {
            get { return innerPivotGrid.TableName; }
            set { innerPivotGrid.TableName = value; }
        }

        /// <summary>
        /// Gets or sets the View Type enumeration. 
        /// This property is set by the calling programmer and read by the implementer class.
        /// </summary>
        /// <seealso cref="ViewType"/>
        public ViewType Type
        {
            get { return innerPivotGrid.Type; }
            set { innerPivotGrid.Type = value; }
        }

        /// <summary>
        /// Gets or sets the version number for the view. The version number is modified by the DB Update Wizard.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int VersionNumber
        {
            get { return innerPivotGrid.VersionNumber; }
            set { innerPivotGrid.VersionNumber = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int DisplayOrder
        {
            get { return innerPivotGrid.DisplayOrder; }
            set { innerPivotGrid.DisplayOrder = value; }
        }

        public string ViewCaption
        {
            get { return innerPivotGrid.ViewCaption; }
            set { innerPivotGrid.ViewCaption = value; }
        }

        public void DisposeView(bool disposing)
        {
        }

        /// <summary>
        /// Re-raises the inner grid's ModifiedChanged with this control as sender. The handler is
        /// copied first, so an unsubscribe between the check and the call cannot leave it null.
        /// </summary>
        private void innerPivotGrid_ModifiedChanged(object sender, EventArgs e)
        {
            EventHandler handler = ModifiedChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public bool PrintingAvailable
        {
            get { return innerPivotGrid.IsPrintingAvailable; }
        }

        public void Print()
        {
            // When printing is unavailable, Print does nothing and shows no message.
            if (innerPivotGrid.IsPrintingAvailable)
                innerPivotGrid.ShowPrintPreview();
        }

        public void ExportViewContents()
        {
            TDE.ShowDialog("Not yet implemented", TDE.ProductName);
        }

        /// <summary>
        /// Explicit implementation that maps IManagedView.Name onto the control's own Name.
        /// </summary>
        string IManagedView.Name
        {
            get { return this.Name; }
            set { this.Name = value; }
        }
        #endregion

        /// <summary>
        /// Drills across only when the active view definition allows it. Otherwise a localized
        /// notice is shown, with the product name as caption text.
        /// </summary>
        private void innerPivotGrid_CellDoubleClick(object sender, PivotCellEventArgs e)
        {
            if (innerPivotGrid.ActiveDashboardViewDefinition.CanDrillAcross)
            {
                var drillDownDataSource = e.CreateDrillDownDataSource();
                DoDrillAcross(drillDownDataSource);
            }
            else {
                var errorMessage = DashboardAddIn.Instance.Localizer.GetLabelLocalized(4773, "Drill across is not available for trending views.");
                var caption = DashboardAddIn.Instance.Localizer.GetLabelLocalized(4772, TDE.ProductName);
                TDE.ShowDialog(errorMessage, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void drillAcrossToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu command reuses the double-click path with the focused cell. Right-clicking
            // moves the focus to the clicked cell in innerPivotGrid_MouseDown, so this is the cell
            // under the menu.
            innerPivotGrid_CellDoubleClick(sender, innerPivotGrid.Cells.GetFocusedCellInfo());
        }

        private void DoDrillAcross(PivotDrillDownDataSource drillDownDataSource)
        {
            // The key field is looked up by the name in DrillAcrossKeyField. If the grid has no
            // such field, drill across silently does nothing.
            var pivotKeyField = innerPivotGrid.Fields[innerPivotGrid.ActiveDashboardViewDefinition.DrillAcrossKeyField];
            if (pivotKeyField == null)
            {
                return;
            }

            DrillAcrossForm drillAcrossForm = new DrillAcrossForm(drillDownDataSource,
                innerPivotGrid.ActiveDashboardViewDefinition.DrillAcrossView,
                pivotKeyField);

            // The form is shown modeless and is disposed from its own FormClosed handler.
            drillAcrossForm.FormClosed += form_FormClosed;
            drillAcrossForm.Show();
        }

        private void form_FormClosed(object sender, FormClosedEventArgs e)
        {
            ((DrillAcrossForm)(sender)).Dispose();
        }

        internal void ShowCustomization(bool show)
        {
            // Does nothing until the grid has created its customization form.
            if (innerPivotGrid.CustomizationForm != null)
            {
                if (show)
                {
                    innerPivotGrid.CustomizationForm.Show();
                    // Focus goes back to the grid so the field list opens without taking keyboard
                    // focus.
                    innerPivotGrid.Focus();
                }
                else
                {
                    innerPivotGrid.CustomizationForm.Hide();
                }
            }
        }

        /// <summary>
        /// Only right clicks on a data cell move the focus; other buttons and areas keep the
        /// current focused cell.
        /// </summary>
        private void innerPivotGrid_MouseDown(object sender, MouseEventArgs e)
        {
            // Current focused cell will have focus outline around. This ensures only cell that was right-clicked has that

            if (e.Button != MouseButtons.Right) return;

            // Get hit info
            PivotGridHitInfo hitInfo = innerPivotGrid.CalcHitInfo(new Point(e.X, e.Y));

            // FocusedCell is a Point with the column index as X and the row index as Y.
            if (hitInfo.HitTest == PivotGridHitTest.Cell)
            {
                // ViewInfo is a non-public instance property, so it is reached by reflection by
                // name.
                var viewInfoField = innerPivotGrid.GetType().GetProperty("ViewInfo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                var field = viewInfoField.GetValue(innerPivotGrid, null);
                var viewInfoObj = field as DevExpress.XtraPivotGrid.ViewInfo.PivotGridViewInfo;

               
                // Empty focused cell, and set it to the clicked cell. CellInfo contains row and column index
                viewInfoObj.FocusedCell = new Point(hitInfo.CellInfo.ColumnIndex, hitInfo.CellInfo.RowIndex);
            }
        }

        private void pivotContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Drill across is offered only when the focused cell has a data field.
            drillAcrossToolStripMenuItem.Enabled = innerPivotGrid.Cells.GetFocusedCellInfo().DataField != null;
        }
    }
}
