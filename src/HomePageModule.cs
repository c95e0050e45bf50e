namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
    using System;
    using System.Data;
    using System.Windows.Forms;

    using BrariVan.Application.Framework.AOM;
    using BrariVan.Application.Framework.WinForms;
    using BrariVan.Application.TechnicianClient.AddIn.Dashboard.Properties;
    using BrariVan.Business.Dashboard;
    using BrariVan.Core.BOM.Common;
    using BrariVan.Core.Configuration;
    using BrariVan.Core.DataAccess;
    using BrariVan.Framework.ErrorHandling;

    public sealed class HomePageModule : ApplicationModule
    {
        #region Fields

        /// <summary>
        /// The full type name is the module key passed to the base constructor.
        /// </summary>
        public static readonly string Key = typeof(HomePageModule).FullName;

        /// <summary>
        /// This name references a metadata resource for environments with different language versions.
        /// </summary>
        private const int NameMetadataIdValue = 1359;

        /// <summary>
        /// This name references a menu metadata resource for environments with different language versions.
        /// </summary>
        private const int MenuNameMetadataIdValue = 539;

        #region Settings Keys

        public const string HomePageString = "HomePage";

        public const string TopChartString = "TopHomePageChart";
        public const string TopChartSQLString = "TopHomePageChartSQL";
        public const string TopChartTableString = "TopHomePageChartTable";
        public const string TopChartTimeDimensionString = "TopHomePageChartTimeDimension";
        public const string TopChartTimeSliceString = "TopHomePageChartTimeSlice";

        public const string TopChartSettingsKey = "TopHomePageChartSettings";

        public const string BottomChartString = "BottomHomePageChart";
        public const string BottomChartSQLString = "BottomHomePageChartSQL";
        public const string BottomChartTableString = "BottomHomePageChartTable";
        public const string BottomChartTimeDimensionString = "BottomHomePageChartTimeDimension";
        public const string BottomChartTimeSliceString = "BottomHomePageChartTimeSlice";

        public const string BottomChartSettingsKey = "BottomHomePageChartSettings";

        #endregion

        /// <summary>
        /// Service to be used to access dashboard specific data.
        /// </summary>
        private BrariVan.Business.Dashboard.Dashboard _service;

        #region Default top Chart 

        private string _defaultHomePageTopChart;
        private string _defaultHomePageTopChartSql;
        private string _defaultHomePageTopChartTable;
        private string _defaultHomePageTopChartTimeDimension;
        private string _defaultHomePageTopChartTimeSlice;
        private DataTable _topChartData;

        #endregion

        #region Default bottom Chart

        private string _defaultHomePageBottomChart;
        private string _defaultHomePageBottomChartSql;
        private string _defaultHomePageBottomChartTable;
        private string _defaultHomePageBottomChartTimeDimension;
        private string _defaultHomePageBottomChartTimeSlice;
        private DataTable _bottomChartData;

        #endregion

        private GridViewCollection _charts;

        /// <summary>
        /// Determines if the chart data has been initialized
        /// </summary>
        private bool _isChartDataInitialized;

        #endregion

        #region Public Properties

        /// <summary>
        /// Created on first access with the current credentials and kept until DisposeCore disposes
        /// and clears it. After that, another access creates a new instance.
        /// </summary>
        public BrariVan.Business.Dashboard.Dashboard Service
        {
            get
            {
                if (this._service == null)
                {
                    this._service = DashboardFactory.GetInstance(TDE.Credentials);
                }

                return this._service;
            }
        }

        /// <summary>
        /// Default top chart used on the home page by chart name and type. (ChartSN.ChartType format)
        /// This parameter is set by the HomePage section parameter TopHomePageChart in the settings file.
        /// </summary>
        public string DefaultTopChart
        {
            get { return this._defaultHomePageTopChart; }
            set { this._defaultHomePageTopChart = value; }
        }

        /// <summary>
        /// Default Query to be run on the top chart on the home page.
        /// This parameter is set by the HomePage section parameter TopHomePageChartSQL in the
        /// settings file.
        /// </summary>
        public string DefaultTopChartSql
        {
            get { return this._defaultHomePageTopChartSql; }
            set { this._defaultHomePageTopChartSql = value; }
        }

        /// <summary>
        /// Defaults the table the chart should be based on on the home page.
        /// This parameter is set by the HomePage section parameter TopHomePageChartTable in the
        /// settings file.
        /// </summary>
        public string DefaultTopChartTable
        {
            get { return this._defaultHomePageTopChartTable; }
            set { this._defaultHomePageTopChartTable = value; }
        }

        /// <summary>
        /// Field to be used for time dimension of the top chart on the home page.
        /// This parameter is set by the HomePage section parameter TopHomePageChartTimeDimension in the
        /// settings file.
        /// </summary>
        public string DefaultTopChartTimeDimension
        {
            get { return this._defaultHomePageTopChartTimeDimension; }
            set { this._defaultHomePageTopChartTimeDimension = value; }
        }

        /// <summary>
        /// Default time slice to be used on the top chart on the home page.
        /// This parameter is set by the HomePage section parameter TopHomePageChartTimeSlice in the
        /// settings file.
        /// </summary>
        public string DefaultTopChartTimeSlice
        {
            get { return this._defaultHomePageTopChartTimeSlice; }
            set { this._defaultHomePageTopChartTimeSlice = value; }
        }

        internal DataTable TopChartData
        {
            get { return this._topChartData; }
        }

        /// <summary>
        /// Default bottom chart used on the home page by chart name and type. (ChartSN.ChartType format)
        /// This parameter is set by the HomePage section parameter BottomHomePageChart in the settings file.
        /// </summary>
        public string DefaultBottomChart
        {
            get { return this._defaultHomePageBottomChart; }
            set { this._defaultHomePageBottomChart = value; }
        }

        /// <summary>
        /// Default Query to be run on the Bottom chart on the home page.
        /// This parameter is set by the HomePage section parameter BottomHomePageChartSQL in the
        /// settings file.
        /// </summary>
        public string DefaultBottomChartSql
        {
            get { return this._defaultHomePageBottomChartSql; }
            set { this._defaultHomePageBottomChartSql = value; }
        }

        /// <summary>
        /// Defaults the table the chart should be based on on the home page.
        /// This parameter is set by the HomePage section parameter BottomHomePageChartTable in the
        /// settings file.
        /// </summary>
        public string DefaultBottomChartTable
        {
            get { return this._defaultHomePageBottomChartTable; }
            set { this._defaultHomePageBottomChartTable = value; }
        }

        /// <summary>
        /// Field to be used for time dimension of the Bottom chart on the home page.
        /// This parameter is set by the HomePage section parameter BottomHomePageChartTimeDimension in the
        /// settings file.
        /// </summary>
        public string DefaultBottomChartTimeDimension
        {
            get { return this._defaultHomePageBottomChartTimeDimension; }
            set { this._defaultHomePageBottomChartTimeDimension = value; }
        }

        /// <summary>
        /// Default time slice to be used on the Bottom chart on the home page.
        /// This parameter is set by the HomePage section parameter BottomHomePageChartTimeSlice in the
        /// settings file.
        /// </summary>
        public string DefaultBottomChartTimeSlice
        {
            get { return this._defaultHomePageBottomChartTimeSlice; }
            set { this._defaultHomePageBottomChartTimeSlice = value; }
        }

        internal DataTable BottomChartData
        {
            get { return this._bottomChartData; }
        }

        public override int NameMetadataId
        {
            get
            {
                return NameMetadataIdValue;
            }
        }

        public override int MenuNameMetadataId
        {
            get
            {
                return MenuNameMetadataIdValue;
            }
        }

        /// <summary>
        /// Loaded on first access. InitializeChartData calls LoadCharts directly, which replaces
        /// any list built here.
        /// </summary>
        public GridViewCollection Charts
        {
            get
            {
                if (this._charts == null)
                {
                    this.LoadCharts();
                }

                return this._charts;
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Loads all the charts for this page
        /// </summary>
        private void LoadCharts()
        {
            DBSession dbSession = DBSession.OpenNew(TDE.Credentials);
            try
            {
                // dbSession is reassigned to the connected session, so the queries and the finally
                // block both use the session returned by Connect.
                using (DBSession connectedSession = dbSession = dbSession.Connect())
                {
                    this._charts = this.Service.GetChartViews(dbSession, TDE.Session.ClientIdentifier);
                    // Walk backwards so RemoveAt does not shift items not yet visited. For
                    // example, removing index 3 of 5 leaves indexes 0 to 2 in place. Only charts
                    // whose LinkedViewId is -1 are kept.
                    for (int i = this._charts.Count - 1; i > -1; i--)
                    {
                        if (this._charts[i].LinkedViewId != -1)
                        {
                            this._charts.RemoveAt(i);
                        }
                    }
                }
            }
            finally
            {
                if (dbSession != null)
                {
                    dbSession.Close();
                }
            }
        }

        /// <summary>
        /// Removes a chart from the charts collection
        /// </summary>
        /// <param name="chartId"></param>
        private void RemoveChart(int chartId)
        {
            // The break right after Remove ends the enumeration before it moves on over the
            // modified collection. Only the first chart with a matching id is removed, and no
            // match leaves the list unchanged.
            foreach (GridView chart in this._charts)
            {
                if (chart.Id == chartId)
                {
                    this._charts.Remove(chart);
                    break;
                }
            }
        }

        /// <summary>
        /// Renames an existing chart in the collection
        /// </summary>
        /// <param name="chartId"></param>
        /// <param name="newName"></param>
        private void RenameChart(int chartId, string newName)
        {
            // Only the first chart with a matching id is renamed. An unknown id does nothing.
            foreach (GridView chart in this._charts)
            {
                if (chart.Id == chartId)
                {
                    chart.Name = newName;
                    break;
                }
            }
        }
        
        /// <summary>
        /// Adds a new chart to the charts collection
        /// </summary>
        /// <param name="chartId"></param>
        private void AddChart(int chartId)
        {
            DBSession dbSession = DBSession.OpenNew(TDE.Credentials);
            try
            {
                using (DBSession connectedSession = dbSession = dbSession.Connect())
                {
                    //Get the saved chart information & add to the collection
                    GridView chart = DashboardAddIn.Instance.HomePageModule.Service.GetChartView(dbSession,
                                                                                                 chartId);
                    this._charts.Add(chart);
                }
            }
            finally
            {
                if (dbSession.IsOpen)
                {
                    dbSession.Close();
                }
            }
        }
        
        /// <summary>
        /// Hooks or unhooks the dashboard events
        /// </summary>
        /// <param name="disposing"></param>
        private void HookDashboardEvents(bool disposing)
        {
            // Passing true unsubscribes. Both directions are skipped when the environment is not
            // running. DisposeCore calls this even when InitializeChartData never subscribed.
            if (TDE.IsRunning)
            {
                if (!disposing)
                {
                    DashboardAddIn.Instance.Events.DashboardViewAdd += this.Events_DashboardViewAdd;
                    DashboardAddIn.Instance.Events.DashboardViewRemove += this.Events_DashboardViewRemove;
                    DashboardAddIn.Instance.Events.DashboardViewRename += this.Events_DashboardViewRename;
                }
                else
                {
                    DashboardAddIn.Instance.Events.DashboardViewAdd -= this.Events_DashboardViewAdd;
                    DashboardAddIn.Instance.Events.DashboardViewRemove -= this.Events_DashboardViewRemove;
                    DashboardAddIn.Instance.Events.DashboardViewRename -= this.Events_DashboardViewRename;
                }
            }
        }

        #endregion

        #region Events

        private void Events_DashboardViewRename(object sender, ViewEventArgs e)
        {
            // The view's caption becomes the chart's new name.
            this.RenameChart(e.View.Id, e.View.ViewCaption);
        }

        private void Events_DashboardViewRemove(object sender, ViewEventArgs e)
        {
            this.RemoveChart(e.View.Id);
        }

        private void Events_DashboardViewAdd(object sender, ViewEventArgs e)
        {
            this.AddChart(e.View.Id);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Refreshes the ActiveExplorer
        /// </summary>
        public void Refresh()
        {
            // Does nothing unless the active explorer is a home page explorer.
            HomePageExplorer activeExplorer = TDE.ActiveExplorer as HomePageExplorer;
            if (activeExplorer != null)
            {
                // Refresh the home page
                activeExplorer.HomePagePanel.RefreshData();
            }
        }

        #endregion Public Methods

        #region ApplicationModule Members

        public HomePageModule(ApplicationAddIn addIn) : base(Key, addIn)
        {
            // Configuration is read in the constructor, so the defaults exist before
            // InitializeChartData. A missing HomePage subsection leaves every default null.
            this.ProcessConfigurationOptions();
        }

        private void ProcessConfigurationOptions()
        {
            ConfigurationSection addInSection = DashboardAddIn.Instance.Configuration.GetSubsection(HomePageString);
            if (addInSection != null)
            {
                #region Top chart

                this.DefaultTopChart = addInSection.GetStringParameterValue(HomePageModule.TopChartString);
                this.DefaultTopChartSql = addInSection.GetStringParameterValue(HomePageModule.TopChartSQLString);
                this.DefaultTopChartTable = addInSection.GetStringParameterValue(HomePageModule.TopChartTableString);
                this.DefaultTopChartTimeDimension =
                    addInSection.GetStringParameterValue(HomePageModule.TopChartTimeDimensionString);
                this.DefaultTopChartTimeSlice =
                    addInSection.GetStringParameterValue(HomePageModule.TopChartTimeSliceString);
                #endregion

                #region Bottom chart

                this.DefaultBottomChart = addInSection.GetStringParameterValue(HomePageModule.BottomChartString);
                this.DefaultBottomChartSql = addInSection.GetStringParameterValue(HomePageModule.BottomChartSQLString);
                this.DefaultBottomChartTable =
                    addInSection.GetStringParameterValue(HomePageModule.BottomChartTableString);
                this.DefaultBottomChartTimeDimension =
                    addInSection.GetStringParameterValue(HomePageModule.BottomChartTimeDimensionString);
                this.DefaultBottomChartTimeSlice =
                    addInSection.GetStringParameterValue(HomePageModule.BottomChartTimeSliceString);

                #endregion
            }
        }

        /// <summary>
        /// Loads the top and bottom chart data from the database
        /// </summary>
        private void PreLoadChartData()
        {
            DBSession dbSession = DBSession.OpenNew(TDE.Credentials);
            try
            {
                using (DBSession connectedSession = dbSession = dbSession.Connect())
                {
                    // Data loads only when both the SQL and the table are non-empty. Otherwise
                    // TopChartData stays null. Only the first table of the returned DataSet is
                    // kept.
                    if (!string.IsNullOrEmpty(this.DefaultTopChartSql) && !string.IsNullOrEmpty(this.DefaultTopChartTable))
                    {
                        DataSet tempData = this.Service.GetChartDataSet(dbSession,
                                                                       this.DefaultTopChartTimeSlice,
                                                                       this.DefaultTopChartTimeDimension,
                                                                       this.DefaultTopChartTable,
                                                                       this.DefaultTopChartSql);
                        this._topChartData = tempData.Tables[0];
                    }

                    if (!string.IsNullOrEmpty(this.DefaultBottomChartSql) && !string.IsNullOrEmpty(this.DefaultBottomChartTable))
                    {
                        DataSet tempData = this.Service.GetChartDataSet(dbSession,
                                                                       this.DefaultBottomChartTimeSlice,
                                                                       this.DefaultBottomChartTimeDimension,
                                                                       this.DefaultBottomChartTable,
                                                                       this.DefaultBottomChartSql);
                        this._bottomChartData = tempData.Tables[0];
                    }
                }
            }
            finally
            {
                if (dbSession != null)
                {
                    dbSession.Close();
                }
            }
        }

        /// <summary>
        /// Initializes the module by retrieving required objects from the operating environment
        /// and add-in environment.
        /// </summary>
        protected override void InitializeCore()
        {
        }

        /// <summary>
        /// Loads the commands that are used by the controller.
        /// </summary>
        protected override void LoadCommands()
        {
            // Add all the module commands here
            Commands.Add(new AddAnnouncementCommand(this));
            Commands.Add(new EditAssetSummaryPreferencesCommand(this));
            Commands.Add(new RefreshHomePageCommand(this));
        }

        /// <summary>
        /// Adds the module-specific menu items to the common menu items.
        /// </summary>
        public override void AddCommonMenuItems(CommandBarCollection commandBars)
        {
            MainMenuBar mainMenu = (MainMenuBar)commandBars[CommandBarName.MainMenu];
            MenuBarItem file = mainMenu["File"];
            MenuBarItem fileNew = file["File.New"];

            MenuBarItem fileNewAddAnnouncement = fileNew.Add("File.AddAnnouncement", HomePageMenuBarKeys.AddAnnouncementId, Resources.NewAnnouncement);
            fileNewAddAnnouncement.Click += this.AddAnnouncementClick;
            // Ctrl+Alt+A.
            fileNewAddAnnouncement.ShortcutKeys = Keys.A | Keys.Control | Keys.Alt;

            // The "AddAnnouncement" key is shared with the toolbar panel's observers and with
            // AddAnnouncementClick, so any rename must be made in all of them.
            ApplicationCommand fileNewAddAnnouncementCommand = this.Commands["AddAnnouncement"];
            CommandObserver fileNewAddAnnouncementObserver = new CommandObserver(fileNewAddAnnouncementCommand);
            fileNewAddAnnouncementObserver.Add(fileNewAddAnnouncement.CommandObserver);

            // Commands are stored per console under this formatted key. AddAnnouncementClick
            // rebuilds the key from the active console, so a click runs the command registered for
            // that console.
            string fileNewAddAnnouncementCommandKey = this.FormatMenuCommandKey(commandBars.ConsoleIdentifier, "AddAnnouncement");
            this.MenuItemsCommands.Add(fileNewAddAnnouncementCommandKey, fileNewAddAnnouncementCommand);
            this.MenuItemsCommandObservers.Add(fileNewAddAnnouncementCommandKey, fileNewAddAnnouncementObserver);
        }

        private void AddAnnouncementClick(object sender, ItemEventArgs e)
        {
            string commandKey = this.FormatMenuCommandKey(TDE.ActiveApplicationConsole.Identifier, "AddAnnouncement");
            this.MenuItemsCommands[commandKey].Execute(null);
        }

        /// <summary>
        /// Registers the module's secureable operations.
        /// </summary>
        /// <remarks>
        /// This method is called after the operating environment has logged in, but before the
        /// application's UI is loaded and enabled. This is the appropriate place to register secureable
        /// operations in the global operation registry.
        /// </remarks>
        public override void RegisterSecureableOperations()
        {
            TDE.Security.RegisterSecurableOperations(SecureableOperations);
        }

        public override IExplorer CreateExplorer(CommandBarCollection commandBars)
        {
            // Only create the explorer if the module is visible
            if (!this.IsVisible)
            {
                // A hidden module gets no explorer, so callers must accept null.
                return null;
            }

            return new HomePageExplorer(this, commandBars);
        }
        
        public override NavigationBarItem CreateNavigationBarItem()
        {
            return new NavigationBarItem(this, Resources.homePage_24x24);
        }

        #endregion ApplicationModule Members

        public void InitializeChartData()
        {
            // Runs once. The flag is set only at the very end, so if any step throws, the next
            // call repeats the whole sequence.
            if (this._isChartDataInitialized)
            {
                return;
            }

            // Load dashboard views
            this.Service.LoadDashboardViewDefinitions();
            
            // Gather chart saved options
            this.LoadCharts();

            // First set the chart in the Settings file as the default chart to use
            HomePageChart chart = new HomePageChart(true);

            //Load saved settings to see what charts should be set by default
            HomePageChartSettings topChartSettings = new HomePageChartSettings(chart, TopChartSettingsKey);

            // A saved view replaces the configuration defaults only if it is non-empty and still
            // names a loaded chart. All five values are replaced together so the query, table and
            // time settings stay consistent with the view.
            if (!string.IsNullOrEmpty(topChartSettings.ActiveView))
            {
                if (this.ChartExists(topChartSettings.ActiveView))
                {
                    this.DefaultTopChart = topChartSettings.ActiveView;
                    this.DefaultTopChartSql = topChartSettings.ActiveQuery;
                    this.DefaultTopChartTable = topChartSettings.ActiveTable;
                    this.DefaultTopChartTimeDimension = topChartSettings.ActiveTimeDimension;
                    this.DefaultTopChartTimeSlice = topChartSettings.ActiveTimeSlice;
                }
            }

            HomePageChartSettings bottomChartSettings = new HomePageChartSettings(chart, BottomChartSettingsKey);

            if (!string.IsNullOrEmpty(bottomChartSettings.ActiveView))
            {
                if (this.ChartExists(bottomChartSettings.ActiveView))
                {
                    this.DefaultBottomChart = bottomChartSettings.ActiveView;
                    this.DefaultBottomChartSql = bottomChartSettings.ActiveQuery;
                    this.DefaultBottomChartTable = bottomChartSettings.ActiveTable;
                    this.DefaultBottomChartTimeDimension = bottomChartSettings.ActiveTimeDimension;
                    this.DefaultBottomChartTimeSlice = bottomChartSettings.ActiveTimeSlice;
                }
            }

            // The temporary chart only serves to read the saved settings, and it is disposed once
            // both have been read.
            chart.Dispose();
            chart = null;

            // Load the chart data
            this.PreLoadChartData();

            // Subscribed only after LoadCharts has filled _charts. The add, remove and rename
            // handlers iterate it, and a foreach over a null list would throw.
            this.HookDashboardEvents(false);

            this._isChartDataInitialized = true;
        }

        private bool ChartExists(string chartView)
        {
            foreach (GridView chart in this._charts)
            {
                // The comparison key is Module, Type, Name and RenderType concatenated with no
                // separator. For example, "HD", "Ticket", "Open" and "Bar" give "HDTicketOpenBar".
                // A saved ActiveView must use this exact form to match.
                string chartViewObjectName = chart.Module + chart.Type.ToString() + chart.Name + chart.RenderType.ToString();

                if (chartViewObjectName == chartView)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Disposes the service, then unsubscribes from dashboard events.
        /// </summary>
        protected override void DisposeCore()
        {
            if (this._service != null)
            {
                this._service.Dispose();
                this._service = null;
            }

            this.HookDashboardEvents(true);
        }
    }
}
