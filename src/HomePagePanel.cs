/*
 * Runs the dashboard home page: two charts, an announcements list and an asset summary of six
 * counts, each with a link into the Inventory module. When TDE.IsRunning, the constructor wires
 * the refresh timer and parent-change handler, creates one BackgroundWorker per chart and per
 * count, localizes the summary labels, loads saved preferences into _summaryPreferences and picks
 * the default chart queries. RefreshData starts the workers; each DoWork opens its own DBSession
 * off the UI thread, and each RunWorkerCompleted handler updates its chart or label on the UI
 * thread or shows an error dialog. Timer ticks refresh at once if the explorer is showing;
 * otherwise they set _refreshOnShow, which the next Parent change acts on. Preferences persist
 * through HomePageSettings and are saved again in Dispose.
 */
#region

using System;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Application.TechnicianClient.AddIn.Administration;
using BrariVan.Application.TechnicianClient.AddIn.Inventory;
using BrariVan.Business.Administration;
using BrariVan.Business.Inventory;
using BrariVan.Core.DataAccess;
using BrariVan.Utility.Common.Logging;

#endregion

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
    /// <summary>
    /// Control to display the Home Page
    /// </summary>
    public partial class HomePagePanel : BrariVanPanel, IPersistComponentSettings
    {
        /// <summary>
        /// Name of the Inventory grid view that the "All Audited Assets" link selects through
        /// SelectViewByName.
        /// </summary>
        private const string AllAuditedAssetsSystemViewName = @"SystemAll Audited Assets";
        /// <summary>
        /// Tab that the two "Missing" link handlers ask the manage commands to open; they put the
        /// command back to tab 0 after executing.
        /// </summary>
        private const int MissingTabIndex = 2;
        /// <summary>
        /// Hosting explorer; refreshTimer_Tick checks whether it is showing, and it handles the
        /// asset summary's "Edit Preferences" link.
        /// </summary>
        private HomePageExplorer _homePageExplorer;
        /// <summary>
        /// Each chart and each count has its own worker, so all eight queries can run at the same
        /// time and one busy query never blocks another.
        /// </summary>
        private BackgroundWorker _refreshChart1Worker;
        private BackgroundWorker _refreshChart2Worker;
        private BackgroundWorker _discoveredAssetsNewWorker;
        private BackgroundWorker _discoveredAssetsMissingWorker;
        private BackgroundWorker _barCodedAssetsNewWorker;
        private BackgroundWorker _barCodedAssetsMissingWorker;
        private BackgroundWorker _allAuditedAssetsWorker;
        private BackgroundWorker _assetsAuditedFirstTimeWorker;
        /// <summary>
        /// True only while BindPanelToData runs; RefreshData then skips the charts and
        /// announcements and updates only the summary counts.
        /// </summary>
        private bool _loading;
        /// <summary>
        /// Set when a timer tick arrives while the explorer is hidden; HomePagePanel_ParentChanged
        /// then refreshes, and RefreshData clears it.
        /// </summary>
        private bool _refreshOnShow;
        /// <summary>
        /// Guard that makes a nested or repeated RefreshData call return at once while one is
        /// already in progress.
        /// </summary>
        private bool _refreshing;
        /// <summary>
        /// Backing field for UserSettings, created on first access.
        /// </summary>
        private HomePageSettings _userSettings;

        /// <summary>
        /// Creates a new HomePagePanel object.
        /// </summary>
        /// <param name="homePageExplorer"></param>
        public HomePagePanel(HomePageExplorer homePageExplorer)
        {
            // InitializeComponent always runs; everything after it runs only under TDE.IsRunning,
            // so outside it the panel keeps only its layout, with no handlers, workers or
            // settings.
            InitializeComponent();
            if (TDE.IsRunning)
            {
                // Must be set before SetUpHomePageEntities, which subscribes
                // _homePageExplorer.OnEditAssetSummaryPreferences.
                _homePageExplorer = homePageExplorer;
                refreshTimer.Tick += refreshTimer_Tick;
                ParentChanged += HomePagePanel_ParentChanged;
                CreateBackgoundWorkers();
                SetUpHomePageEntities();
                // Fills _summaryPreferences from stored settings before any UpdateSummaryInfo
                // reads the Show flags and interval indexes.
                LoadComponentSettings();
                // Sets each chart's ActiveQuery and TableName; without them DoRefreshChart finds
                // an empty query and cancels.
                SetActiveKpis();
                homePageChart1.PreloadedData = DashboardAddIn.Instance.HomePageModule.TopChartData;
                homePageChart2.PreloadedData = DashboardAddIn.Instance.HomePageModule.BottomChartData;
            }
        }

        /// <summary>
        /// Both handlers are removed here so timer ticks and parent changes no longer reach a panel
        /// whose window handle is gone; the timer object itself belongs to components and is
        /// released in Dispose.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "refreshTimer")]
        protected override void OnHandleDestroyed(EventArgs e)
        {
            refreshTimer.Tick -= refreshTimer_Tick;
            ParentChanged -= HomePagePanel_ParentChanged;
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// A refresh missed while hidden is made up when the panel is placed in a parent again; a
        /// null Parent (removal) never triggers one.
        /// </summary>
        private void HomePagePanel_ParentChanged(object sender, EventArgs e)
        {
            if (Parent != null && _refreshOnShow)
            {
                RefreshData();
            }
        }

        /// <summary>
        /// The timer's ticks refresh at once only when the home page explorer is showing; otherwise
        /// they just set _refreshOnShow, so hidden panels run no queries.
        /// </summary>
        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            //check if the explorer is visisble, if so run startup again
            if (TDE.IsExplorerShowing(_homePageExplorer))
            {
                RefreshData();
                return;
            }
            _refreshOnShow = true;
        }

        /// <summary>
        /// Reads the current technician's refresh preferences and restarts the timer with them.
        /// </summary>
        public void LoadTechPreferences()
        {
            TechnicianPreferencesConfiguration configuration =
                Business.Administration.Administration.ConfigurationManager.GetTechnicianPreferencesConfiguration(TDE.Session.PrincipalName);
            // Disabling first makes the new Interval apply from a fresh start when Enabled is set
            // again below.
            refreshTimer.Enabled = false;
            // Configured minutes become milliseconds; for example 5 gives 5 * 60 * 1000 = 300000.
            // The WinForms Timer accepts only intervals of at least 1 ms, so the configured value
            // must be 1 or more.
            refreshTimer.Interval = configuration.AutoRefreshHomePageInterval * 60 * 1000; //minutes * seconds * milliseconds
            // The timer only runs when the technician turned auto refresh on; otherwise it stays
            // stopped after the reset above.
            refreshTimer.Enabled = configuration.AutoRefreshHomePage;
        }

        /// <summary>
        /// Initial binding: refreshes under the _loading flag, so only the summary counts are
        /// queried, then applies the auto refresh settings.
        /// </summary>
        protected override void BindPanelToData()
        {
            _loading = true;
            try
            {
                RefreshData();
                LoadTechPreferences();
            }
            finally
            {
                // Reset in finally so a failure during binding cannot leave later refreshes
                // skipping the charts.
                _loading = false;
            }
        }

        /// <summary>
        /// Both chart workers share DoRefreshChart; the chart control passed as argument tells it
        /// which chart to query, while each has its own completion handler to fill the right chart.
        /// </summary>
        private void CreateBackgoundWorkers()
        {
            _refreshChart1Worker = new BackgroundWorker();
            _refreshChart1Worker.DoWork += DoRefreshChart;
            _refreshChart1Worker.RunWorkerCompleted += chart1DataRefreshRunWorkerCompleted;

            _refreshChart2Worker = new BackgroundWorker();
            _refreshChart2Worker.DoWork += DoRefreshChart;
            _refreshChart2Worker.RunWorkerCompleted += chart2DataRefreshRunWorkerCompleted;

            _discoveredAssetsNewWorker = new BackgroundWorker();
            _discoveredAssetsNewWorker.DoWork += discoveredAssetsNewWorker_DoWork;
            _discoveredAssetsNewWorker.RunWorkerCompleted += discoveredAssetsNewWorker_RunWorkerCompleted;

            _discoveredAssetsMissingWorker = new BackgroundWorker();
            _discoveredAssetsMissingWorker.DoWork += discoveredAssetsMissingWorker_DoWork;
            _discoveredAssetsMissingWorker.RunWorkerCompleted += discoveredAssetsMissingWorker_RunWorkerCompleted;

            _barCodedAssetsNewWorker = new BackgroundWorker();
            _barCodedAssetsNewWorker.DoWork += barCodedAssetsNewWorker_DoWork;
            _barCodedAssetsNewWorker.RunWorkerCompleted += barCodedAssetsNewWorker_RunWorkerCompleted;

            _barCodedAssetsMissingWorker = new BackgroundWorker();
            _barCodedAssetsMissingWorker.DoWork += barCodedAssetsMissingWorker_DoWork;
            _barCodedAssetsMissingWorker.RunWorkerCompleted += barCodedAssetsMissingWorker_RunWorkerCompleted;

            _allAuditedAssetsWorker = new BackgroundWorker();
            _allAuditedAssetsWorker.DoWork += allAuditedAssetsWorker_DoWork;
            _allAuditedAssetsWorker.RunWorkerCompleted += allAuditedAssetsWorker_RunWorkerCompleted;

            _assetsAuditedFirstTimeWorker = new BackgroundWorker();
            _assetsAuditedFirstTimeWorker.DoWork += assetsAuditedFirstTimeWorker_DoWork;
            _assetsAuditedFirstTimeWorker.RunWorkerCompleted += assetsAuditedFirstTimeWorker_RunWorkerCompleted;
        }

        /// <summary>
        /// Replaces each chart's view, query and table with the module defaults only when a default
        /// name is set; an empty name leaves that chart as it was.
        /// </summary>
        private void SetActiveKpis()
        {
            if (!string.IsNullOrEmpty(DashboardAddIn.Instance.HomePageModule.DefaultTopChart))
            {
                homePageChart1.ActiveView = DashboardAddIn.Instance.HomePageModule.DefaultTopChart;
                homePageChart1.ChartControl.ActiveQuery = DashboardAddIn.Instance.HomePageModule.DefaultTopChartSql;
                homePageChart1.ChartControl.TableName = DashboardAddIn.Instance.HomePageModule.DefaultTopChartTable;
            }
            if (!string.IsNullOrEmpty(DashboardAddIn.Instance.HomePageModule.DefaultBottomChart))
            {
                homePageChart2.ActiveView = DashboardAddIn.Instance.HomePageModule.DefaultBottomChart;
                homePageChart2.ChartControl.ActiveQuery = DashboardAddIn.Instance.HomePageModule.DefaultBottomChartSql;
                homePageChart2.ChartControl.TableName = DashboardAddIn.Instance.HomePageModule.DefaultBottomChartTable;
            }
        }

        /// <summary>
        /// Localizes captions and wires link clicks. The two "Missing" links get a format template
        /// in Tag rather than Text; UpdateSummaryInfo fills its {0} with the Name of the chosen
        /// missing interval on every refresh.
        /// </summary>
        private void SetUpHomePageEntities()
        {
            assetSummaryEntityPanel.LinkText = DashboardAddIn.Instance.Localizer.GetLabelLocalized(
                3382, "Edit Preferences");
            assetSummaryEntityPanel.GroupCaptionText = DashboardAddIn.Instance.Localizer.GetLabelLocalized(
                3381, "Asset Summary");
            // The "Edit Preferences" link of the summary box is handled by the explorer, not by
            // this panel.
            assetSummaryEntityPanel.HyperLinkClick += _homePageExplorer.OnEditAssetSummaryPreferences;

            discoveredAssetsNewLabel.Text = DashboardAddIn.Instance.Localizer.GetLabelLocalized(
                3383, "Discovered Assets - New");
            discoveredAssetsNewLabel.LinkClicked += discoveredAssetsNewLabel_LinkClicked;

            discoveredMissingNewLabel.Tag = DashboardAddIn.Instance.Localizer.GetLabelLocalized(
                3384, "Discovered Assets - Missing ({0})");
            discoveredMissingNewLabel.LinkClicked += discoveredMissingNewLabel_LinkClicked;

            barcodedAssetsNewLabel.Text = DashboardAddIn.Instance.Localizer.GetLabelLocalized(
                3385, "Barcoded Assets - New");
            barcodedAssetsNewLabel.LinkClicked += barcodedAssetsNewLabel_LinkClicked;

            barcodedAssetsMissingLabel.Tag = DashboardAddIn.Instance.Localizer.GetLabelLocalized(
                3386, "Barcoded Assets - Missing ({0})");
            barcodedAssetsMissingLabel.LinkClicked += barcodedAssetsMissingLabel_LinkClicked;

            allAuditedAssetsLabel.Text = DashboardAddIn.Instance.Localizer.GetLabelLocalized(
                3387, "Audited Assets");
            allAuditedAssetsLabel.LinkClicked += allAuditedAssetsLabel_LinkClicked;
            // This row is a plain label, so it gets text but no click handler.
            assetsAuditedFirstTimeLabel.Text = DashboardAddIn.Instance.Localizer.GetLabelLocalized(
                3388, "Assets audited for the first time");
        }

        /// <summary>
        /// All five link handlers follow one pattern: give up with a log entry when the Inventory
        /// module is absent, activate it, then continue only if the active explorer is an
        /// InventoryExplorer.
        /// </summary>
        private void allAuditedAssetsLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (TDE.Integration.InventoryModule == null)
            {
                Log.Error("Could not activate the Inventory Explorer because the Inventory Add-In is not loaded.");
                return;
            }
            TDE.ActiveApplicationConsole.ActivateModule(InventoryAddIn.Instance.InventoryModule);
            var activeInventoryExplorer = TDE.ActiveExplorer as InventoryExplorer;
            if (activeInventoryExplorer == null)
            {
                return;
            }
            var browseGrid = activeInventoryExplorer.BrowseGrid as BrariVanGrid;
            if (browseGrid != null)
            {
                // Switches the Inventory grid to the system view of all audited assets.
                browseGrid.SelectViewByName(AllAuditedAssetsSystemViewName);
            }
        }

        /// <summary>
        /// Opens barcoded asset management on the Missing tab with the interval the summary uses,
        /// so the list matches the count shown.
        /// </summary>
        private void barcodedAssetsMissingLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (TDE.Integration.InventoryModule == null)
            {
                Log.Error("Could not activate the Inventory Explorer because the Inventory Add-In is not loaded.");
                return;
            }
            TDE.ActiveApplicationConsole.ActivateModule(InventoryAddIn.Instance.InventoryModule);
            var activeInventoryExplorer = TDE.ActiveExplorer as InventoryExplorer;
            if (activeInventoryExplorer == null)
            {
                return;
            }
            var manageBarcodeDevicesCommand =
                activeInventoryExplorer.ExplorerCommands["ManageBarcodeAssets"] as ManageBarcodeDevicesCommand;
            if (manageBarcodeDevicesCommand.Enabled)
            {
                // Tab and interval are set just for this Execute and restored afterwards (0 and
                // -1), so a plain Execute from the "New" link opens with the command's defaults.
                manageBarcodeDevicesCommand.ActiveTabIndex = MissingTabIndex;
                manageBarcodeDevicesCommand.ActiveMissingIntervalIndex = _summaryPreferences.BarCodeAssetsMissingInterval;
                manageBarcodeDevicesCommand.Execute(null);
                manageBarcodeDevicesCommand.ActiveTabIndex = 0;
                manageBarcodeDevicesCommand.ActiveMissingIntervalIndex = -1;
            }
        }

        /// <summary>
        /// Opens barcoded asset management with its default tab, which the "Missing" handler
        /// restores after its own call.
        /// </summary>
        private void barcodedAssetsNewLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (TDE.Integration.InventoryModule == null)
            {
                Log.Error("Could not activate the Inventory Explorer because the Inventory Add-In is not loaded.");
                return;
            }
            TDE.ActiveApplicationConsole.ActivateModule(InventoryAddIn.Instance.InventoryModule);
            var activeInventoryExplorer = TDE.ActiveExplorer as InventoryExplorer;
            if (activeInventoryExplorer == null)
            {
                return;
            }
            if (activeInventoryExplorer.ExplorerCommands["ManageBarcodeAssets"].Enabled)
            {
                activeInventoryExplorer.ExplorerCommands["ManageBarcodeAssets"].Execute(null);
            }
        }

        /// <summary>
        /// Same as the barcoded missing handler, but for discovered assets and their own missing
        /// interval.
        /// </summary>
        private void discoveredMissingNewLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (TDE.Integration.InventoryModule == null)
            {
                Log.Error("Could not activate the Inventory Explorer because the Inventory Add-In is not loaded.");
                return;
            }
            TDE.ActiveApplicationConsole.ActivateModule(InventoryAddIn.Instance.InventoryModule);
            var activeInventoryExplorer = TDE.ActiveExplorer as InventoryExplorer;
            if (activeInventoryExplorer == null)
            {
                return;
            }
            var manageDiscoveredDevicesCommand =
                activeInventoryExplorer.ExplorerCommands["ManageDiscoveredAssets"] as ManageDiscoveredAssetsCommand;
            if (manageDiscoveredDevicesCommand.Enabled)
            {
                manageDiscoveredDevicesCommand.ActiveTabIndex = MissingTabIndex;
                manageDiscoveredDevicesCommand.ActiveMissingIntervalIndex = _summaryPreferences.DiscoveredAssetsMissingInterval;
                manageDiscoveredDevicesCommand.Execute(null);
                manageDiscoveredDevicesCommand.ActiveTabIndex = 0;
                manageDiscoveredDevicesCommand.ActiveMissingIntervalIndex = -1;
            }
        }

        /// <summary>
        /// Opens discovered asset management with its default tab.
        /// </summary>
        private void discoveredAssetsNewLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (TDE.Integration.InventoryModule == null)
            {
                Log.Error("Could not activate the Inventory Explorer because the Inventory Add-In is not loaded.");
                return;
            }
            TDE.ActiveApplicationConsole.ActivateModule(InventoryAddIn.Instance.InventoryModule);
            var activeInventoryExplorer = TDE.ActiveExplorer as InventoryExplorer;
            if (activeInventoryExplorer == null)
            {
                return;
            }
            if (activeInventoryExplorer.ExplorerCommands["ManageDiscoveredAssets"].Enabled)
            {
                activeInventoryExplorer.ExplorerCommands["ManageDiscoveredAssets"].Execute(null);
            }
        }

        /// <summary>
        /// Copies every stored field from UserSettings into _summaryPreferences; called from the
        /// constructor as well as through IPersistComponentSettings.
        /// </summary>
        public void LoadComponentSettings()
        {
            if (TDE.IsRunning)
            {
                _summaryPreferences.ShowDiscoveredAssetsNew = UserSettings.ShowDiscoveredAssetsNew;
                _summaryPreferences.ShowDiscoveredAssetsMissing = UserSettings.ShowDiscoveredAssetsMissing;
                _summaryPreferences.DiscoveredAssetsMissingInterval = UserSettings.DiscoveredAssetsMissingInterval;

                _summaryPreferences.ShowBarCodeAssetsNew = UserSettings.ShowBarCodeAssetsNew;
                _summaryPreferences.ShowBarCodeAssetsMissing = UserSettings.ShowBarCodeAssetsMissing;
                _summaryPreferences.BarCodeAssetsMissingInterval = UserSettings.BarCodeAssetsMissingInterval;

                _summaryPreferences.ShowAuditedAssets = UserSettings.ShowAuditedAssets;
                _summaryPreferences.ShowAssetsAuditedFirstTime = UserSettings.ShowAssetsAuditedFirstTime;
            }
        }

        /// <summary>
        /// Resets only the stored settings; _summaryPreferences and the visible summary keep their
        /// values until LoadComponentSettings runs again.
        /// </summary>
        public void ResetComponentSettings()
        {
            UserSettings.Reset();
        }

        /// <summary>
        /// Writes every _summaryPreferences field back into UserSettings, then persists them with
        /// Save.
        /// </summary>
        public void SaveComponentSettings()
        {
            if (TDE.IsRunning)
            {
                UserSettings.ShowDiscoveredAssetsNew = _summaryPreferences.ShowDiscoveredAssetsNew;
                UserSettings.ShowDiscoveredAssetsMissing = _summaryPreferences.ShowDiscoveredAssetsMissing;
                UserSettings.DiscoveredAssetsMissingInterval = _summaryPreferences.DiscoveredAssetsMissingInterval;

                UserSettings.ShowBarCodeAssetsNew = _summaryPreferences.ShowBarCodeAssetsNew;
                UserSettings.ShowBarCodeAssetsMissing = _summaryPreferences.ShowBarCodeAssetsMissing;
                UserSettings.BarCodeAssetsMissingInterval = _summaryPreferences.BarCodeAssetsMissingInterval;

                UserSettings.ShowAuditedAssets = _summaryPreferences.ShowAuditedAssets;
                UserSettings.ShowAssetsAuditedFirstTime = _summaryPreferences.ShowAssetsAuditedFirstTime;
                UserSettings.Save();
            }
        }

        #region Implementation of IPersistComponentSettings

        /// <summary>
        /// Always reports true; assignments are ignored, so callers cannot turn saving off.
        /// </summary>
        public bool SaveSettings
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// The key comes from UserSettings and cannot be set from outside.
        /// </summary>
        public string SettingsKey
        {
            get { return UserSettings.SettingsKey; }
            set { }
        }

        private HomePageSettings UserSettings
        {
            get
            {
                if (_userSettings == null)
                {
                    // The settings key is computed from this control once, on first access, and
                    // reused for the panel's lifetime.
                    _userSettings = new HomePageSettings(this, UiUtils.CalculateControlKey(this));
                }
                return _userSettings;
            }
        }

        #endregion

        /// <summary>
        /// Starts an asynchronous refresh: chart and summary workers are queued and return results
        /// later through their completion handlers.
        /// </summary>
        public void RefreshData()
        {
            if (_refreshing)
            {
                return;
            }
            _refreshing = true;
            try
            {
                // The wait cursor covers only starting the workers and the announcements refresh,
                // not the time the queries take.
                using (new WaitCursor())
                {
                    if (!_loading)
                    {
                        RunWorkerAsyncIfNotBusy(_refreshChart1Worker, homePageChart1.ChartControl);
                        RunWorkerAsyncIfNotBusy(_refreshChart2Worker, homePageChart2.ChartControl);
                        announcementsPanel1.RefreshAnnouncements();
                    }
                    // Runs even while loading, so the counts are queried on initial binding as
                    // well.
                    UpdateSummaryInfo();
                }
            }
            finally
            {
                // Cleared after any completed refresh, whichever path started it, so a pending
                // show-time refresh is not repeated.
                _refreshOnShow = false;
                _refreshing = false;
            }
        }

        /// <summary>
        /// Three outcomes: an error shows a dialog; a cancellation (empty query or table in
        /// DoRefreshChart) calls the chart's parameterless RefreshData; otherwise the returned
        /// table is passed to the chart.
        /// </summary>
        private void chart1DataRefreshRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Result must not be read when Error is set, because
            // RunWorkerCompletedEventArgs.Result then throws, so the error check comes first.
            if (ShowWorkerError(e)) return;
            if (!e.Cancelled)
            {
                var dataTable = (DataTable) e.Result;
                homePageChart1.RefreshData(dataTable);
            }
            else
            {
                homePageChart1.RefreshData();
            }
        }

        private void chart2DataRefreshRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (ShowWorkerError(e)) return;
            if (!e.Cancelled)
            {
                var dataTable = (DataTable) e.Result;
                homePageChart2.RefreshData(dataTable);
            }
            else
            {
                homePageChart2.RefreshData();
            }
        }

        /// <summary>Shows the error of a query that failed in a worker; true when it failed.</summary>
        private static bool ShowWorkerError(RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                TDE.ShowErrorDialog(HomePageModuleErrorCode.RefreshHomePageError, new object[] { e.Error });
            }
            // Callers return at once on true so they never touch Result of a failed worker.
            return e.Error != null;
        }

        /// <summary>
        /// Runs on a worker thread; the argument is the chart control whose query to run, and the
        /// result is the first table of the returned DataSet.
        /// </summary>
        private void DoRefreshChart(object sender, DoWorkEventArgs e)
        {
            var chartControl = (BrariVanChartControl) e.Argument;
            string query = "";
            string tableName = "";
            string timeDimension = "";
            string timeSlice = "";

            //Grab the properties from the UI.
            MethodInvoker x = () =>
                              {
                                  query = chartControl.ActiveQuery;
                                  tableName = chartControl.TableName;
                                  timeDimension = chartControl.TimeDimension;
                                  timeSlice = chartControl.TimeSlice;
                              };
            if (chartControl.InvokeRequired)
            {
                chartControl.Invoke(x);
            }
            else
            {
                x();
            }

            // Without a query or table there is nothing to run; Cancel makes the completion
            // handler take its cancelled branch.
            if (string.IsNullOrEmpty(query) || string.IsNullOrEmpty(tableName))
            {
                e.Cancel = true;
                return;
            }

            DBSession session = DBSession.OpenNew(TDE.Credentials);
            try
            {
                // The using reassigns session to the connected one, so the finally block closes
                // that instance.
                using (session = session.Connect())
                {
                    DataSet dataSet = DashboardAddIn.Instance.HomePageModule.Service.GetChartDataSet(session, timeSlice, timeDimension, tableName,
                                                                                                     query);
                    e.Result = dataSet.Tables[0];
                }
            }
            finally
            {
                if (session != null)
                {
                    session.Close();
                }
            }
        }

        /// <summary>
        /// Applies the Show flags to each label and its count label as a pair, rebuilds the two
        /// missing-interval captions, then starts all six count workers.
        /// </summary>
        public void UpdateSummaryInfo()
        {
            discoveredAssetsNewLabel.Visible = _summaryPreferences.ShowDiscoveredAssetsNew;
            discovedAssetsNewCountLabel.Visible = _summaryPreferences.ShowDiscoveredAssetsNew;

            discoveredMissingNewLabel.Visible = _summaryPreferences.ShowDiscoveredAssetsMissing;
            // The interval setting is an index into _times and must lie within that collection.
            discoveredMissingNewLabel.Text = string.Format(discoveredMissingNewLabel.Tag.ToString(),
                                                           _times[_summaryPreferences.DiscoveredAssetsMissingInterval].Name);
            discoveredAssetsMissingCountLabel.Visible = _summaryPreferences.ShowDiscoveredAssetsMissing;

            barcodedAssetsNewLabel.Visible = _summaryPreferences.ShowBarCodeAssetsNew;
            barcodedAssetsNewCountLabel.Visible = _summaryPreferences.ShowBarCodeAssetsNew;

            barcodedAssetsMissingLabel.Visible = _summaryPreferences.ShowBarCodeAssetsMissing;
            barcodedAssetsMissingLabel.Text = string.Format(barcodedAssetsMissingLabel.Tag.ToString(),
                                                            _times[_summaryPreferences.BarCodeAssetsMissingInterval].Name);
            barcodedAssetsMissingCountLabel.Visible = _summaryPreferences.ShowBarCodeAssetsMissing;

            allAuditedAssetsLabel.Visible = _summaryPreferences.ShowAuditedAssets;
            allAuditedAssetsCountLabel.Visible = _summaryPreferences.ShowAuditedAssets;

            assetsAuditedFirstTimeLabel.Visible = _summaryPreferences.ShowAssetsAuditedFirstTime;
            assetAuditedFirstTimeCountLabel.Visible = _summaryPreferences.ShowAssetsAuditedFirstTime;

            // All six counts are queried each time, including rows currently hidden.
            RunWorkerAsyncIfNotBusy(_discoveredAssetsNewWorker);
            RunWorkerAsyncIfNotBusy(_discoveredAssetsMissingWorker);

            RunWorkerAsyncIfNotBusy(_barCodedAssetsNewWorker);
            RunWorkerAsyncIfNotBusy(_barCodedAssetsMissingWorker);

            RunWorkerAsyncIfNotBusy(_allAuditedAssetsWorker);
            RunWorkerAsyncIfNotBusy(_assetsAuditedFirstTimeWorker);
        }

        /// <summary>
        /// A worker still running from an earlier refresh is skipped rather than queued, so the
        /// result already in progress is the one that lands.
        /// </summary>
        private static void RunWorkerAsyncIfNotBusy(BackgroundWorker worker, object argument = null)
        {
            if (!worker.IsBusy)
            {
                worker.RunWorkerAsync(argument);
            }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so LoadComponentSettings in the
        /// constructor already has an object to fill.
        /// </summary>
        private AssetSummaryPreferences _summaryPreferences = new AssetSummaryPreferences();
        /// <summary>
        /// Missing intervals indexed by the preference values; gives the display Name and the
        /// MissingDate cut-off.
        /// </summary>
        private MissingTimeFrameCollection _times = new MissingTimeFrameCollection();

        /// <summary>
        /// Replacing the preferences takes effect on the next UpdateSummaryInfo and is persisted by
        /// SaveComponentSettings.
        /// </summary>
        public AssetSummaryPreferences SummaryPreferences
        {
            get { return _summaryPreferences; }
            set { _summaryPreferences = value; }
        }

        /// <summary>
        /// Each count completion shows the int returned by its DoWork, unless the query failed.
        /// </summary>
        private void assetsAuditedFirstTimeWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (ShowWorkerError(e)) return;
            assetAuditedFirstTimeCountLabel.Text = ((int) e.Result).ToString();
        }

        /// <summary>
        /// Each count worker opens and closes its own session and Inventory instance, so concurrent
        /// workers share no connection.
        /// </summary>
        private void assetsAuditedFirstTimeWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            try
            {
                using (session = session.Connect())
                using (Business.Inventory.Inventory inventory = InventoryFactory.GetInstance(TDE.Credentials))
                {
                    e.Result = inventory.AssetsAuditedFirstTimeCount(session);
                }
            }
            finally
            {
                if (session != null)
                {
                    session.Close();
                }
            }
        }

        private void allAuditedAssetsWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (ShowWorkerError(e)) return;
            allAuditedAssetsCountLabel.Text = ((int) e.Result).ToString();
        }

        private void allAuditedAssetsWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            try
            {
                using (session = session.Connect())
                using (Business.Inventory.Inventory inventory = InventoryFactory.GetInstance(TDE.Credentials))
                {
                    e.Result = inventory.AllAuditedAssetsCount(session);
                }
            }
            finally
            {
                if (session != null)
                {
                    session.Close();
                }
            }
        }

        private void barCodedAssetsMissingWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (ShowWorkerError(e)) return;
            barcodedAssetsMissingCountLabel.Text = ((int) e.Result).ToString();
        }

        private void barCodedAssetsMissingWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The cut-off date is taken from the selected interval and passed as a string made by
            // ToString.
            string missingDateFormatted = _times[_summaryPreferences.BarCodeAssetsMissingInterval].MissingDate.ToString();
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            try
            {
                using (session = session.Connect())
                using (Business.Inventory.Inventory inventory = InventoryFactory.GetInstance(TDE.Credentials))
                {
                    e.Result = inventory.BarcodedAssetsMissingCount(session, missingDateFormatted);
                }
            }
            finally
            {
                if (session != null)
                {
                    session.Close();
                }
            }
        }

        private void barCodedAssetsNewWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (ShowWorkerError(e)) return;
            barcodedAssetsNewCountLabel.Text = ((int) e.Result).ToString();
        }

        private void barCodedAssetsNewWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The new-barcoded-assets query takes its filter from AssetReconciliation, built
            // before the session opens.
            string filter = AssetReconciliation.BuildBarCodeValidDeviceDataFilter();
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            try
            {
                using (session = session.Connect())
                using (Business.Inventory.Inventory inventory = InventoryFactory.GetInstance(TDE.Credentials))
                {
                    e.Result = inventory.BarcodedAssetsNewCount(session, filter);
                }
            }
            finally
            {
                if (session != null)
                {
                    session.Close();
                }
            }
        }

        private void discoveredAssetsMissingWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (ShowWorkerError(e)) return;
            discoveredAssetsMissingCountLabel.Text = ((int) e.Result).ToString();
        }

        private void discoveredAssetsMissingWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string missingDateFormatted = _times[_summaryPreferences.DiscoveredAssetsMissingInterval].MissingDate.ToString();
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            try
            {
                using (session = session.Connect())
                using (Business.Inventory.Inventory inventory = InventoryFactory.GetInstance(TDE.Credentials))
                {
                    e.Result = inventory.DiscoveredAssetsMissingCount(session, missingDateFormatted);
                }
            }
            finally
            {
                if (session != null)
                {
                    session.Close();
                }
            }
        }

        private void discoveredAssetsNewWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (ShowWorkerError(e)) return;
            discovedAssetsNewCountLabel.Text = ((int) e.Result).ToString();
        }

        private void discoveredAssetsNewWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            try
            {
                using (session = session.Connect())
                using (Business.Inventory.Inventory inventory = InventoryFactory.GetInstance(TDE.Credentials))
                {
                    e.Result = inventory.DiscoveredAssetsNewCount(session);
                }
            }
            finally
            {
                if (session != null)
                {
                    session.Close();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Preferences are saved on every Dispose call, whether or not disposing is true,
            // before the base class tears the control down.
            SaveComponentSettings();
            base.Dispose(disposing);
        }
    }
}
