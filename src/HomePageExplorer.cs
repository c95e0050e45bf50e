/*
 * Connects the home page to the shared explorer framework and adds and removes its menus, toolbars
 * and panels as the view is switched. InitializeCore binds this window to home-page and
 * administration commands, attaches the navigation-bar panel and subscribes to tech-preference
 * changes. ActivateCore prepares chart data, builds the home page panel once, hides the Edit menu
 * and adds View menu and toolbar items. DeactivateCore takes those back but keeps the panel.
 * DisposeCore releases the panels and unsubscribes the event.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Application.TechnicianClient.AddIn.Administration;

#endregion

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
    public sealed class HomePageExplorer : BrariVanApplicationExplorer
    {
        #region Constants

        /// <summary>
        /// Settings key handed to the search tool strip panel when SetupToolbarItems first creates
        /// it.
        /// </summary>
        private const string SearchToolStripSettingsKey = "HomePageExplorerSearchToolStrip";

        #endregion

        #region Private Fields

        /// <summary>
        /// Built on the first activation and then kept across deactivations. DisposeCore releases
        /// it, and BrowseControl returns it, which is null before the first activation.
        /// </summary>
        private HomePagePanel _homePagePanel;
        /// <summary>
        /// Filled lazily by the NavigationBarPanel getter, which InitializeCore reads.
        /// </summary>
        private UserControl _navigationBarPanel;

        /// <summary>
        /// Both toolbar panels are created on the first activation, reused by later activations and
        /// disposed only in DisposeCore.
        /// </summary>
        private HomePageExplorerStandardToolStripPanel _standardToolStripPanel;
        private BrariVanSearchToolStripPanel _searchToolStripPanel;

        #endregion

        #region Properties

        /// <summary>
        /// Created on first read. Every later read returns the same instance.
        /// </summary>
        public override UserControl NavigationBarPanel
        {
            get
            {
                if (_navigationBarPanel == null)
                {
                    _navigationBarPanel = new HomePageNavigationBar(this);
                }

                return _navigationBarPanel;
            }
        }

        public HomePagePanel HomePagePanel
        {
            get { return _homePagePanel; }
            set { _homePagePanel = value; }
        }
        #endregion

        #region Constructors

        internal HomePageExplorer(ApplicationModule module, CommandBarCollection commandBars): base(module, commandBars)
        {
            this.HelpContextId = 12;
        }

        #endregion

        #region IBrariVanExplorerCore Members

        /// <summary>
        /// Commands are set up first. The navigation item looked up by the module name then gets
        /// this explorer's panel. DisposeCore removes the handler subscribed here.
        /// </summary>
        protected override void InitializeCore()
        {
            SetUpCommands();

            MainNavigationBar navigationBar = (MainNavigationBar)this.CommandBars[CommandBarName.NavigationBar];
            this.NavigationBarItem = navigationBar[this.Module.Name];
            navigationBar.AddContainerControl(this.NavigationBarItem, this.NavigationBarPanel);

            TDE.OnTechPreferencesChanged += new EventHandler<TechPreferencesEventArgs>(TDE_OnTechPreferencesChanged);
        }

        /// <summary>
        /// Each command gets this explorer as its ApplicationWindow, is added to ExplorerCommands
        /// and gets an observer stored under a string key. The handlers below pass the same keys to
        /// ExecuteCommand.
        /// </summary>
        private void SetUpCommands()
        {
            // Handle the AddAnnouncement Command
            string addAnnouncementCommandKey = Module.FormatMenuCommandKey(CommandBars.ConsoleIdentifier, "AddAnnouncement");
            // AddAnnouncement is looked up by a formatted key in MenuItemsCommands, not in
            // Commands. The cast throws InvalidCastException if the entry is not a
            // HomePageCommand.
            HomePageCommand AddAnnouncementCommand = (HomePageCommand)this.Module.MenuItemsCommands[addAnnouncementCommandKey];
            AddAnnouncementCommand.ApplicationWindow = this;
            CommandObserver AddAnnouncementObserver = new CommandObserver(AddAnnouncementCommand);
            this.ExplorerCommands.Add(AddAnnouncementCommand);
            this.ExplorerCommandObservers.Add("AddAnnouncement", AddAnnouncementObserver);

            // Handle EditAssetSummaryPreferences Command
            HomePageCommand EditAssetSummaryPrefCommand = (HomePageCommand)this.Module.Commands["EditAssetSummaryPreferences"];
            EditAssetSummaryPrefCommand.ApplicationWindow = this;
            CommandObserver EditAssetSummaryPrefObserver = new CommandObserver(EditAssetSummaryPrefCommand);
            this.ExplorerCommands.Add(EditAssetSummaryPrefCommand);
            this.ExplorerCommandObservers.Add("EditAssetSummaryPreferences", EditAssetSummaryPrefObserver);

            // Handle the RefreshHomePage Command
            HomePageCommand RefreshCommand = (HomePageCommand)this.Module.Commands["RefreshHomePage"];
            RefreshCommand.ApplicationWindow = this;
            CommandObserver RefreshCommandObserver = new CommandObserver(RefreshCommand);
            this.ExplorerCommands.Add(RefreshCommand);
            this.ExplorerCommandObservers.Add("RefreshHomePage", RefreshCommandObserver);

            // Handle the DisplayConfigurationWizard Command
            ApplicationCommand displayConfigurationWizardCommand = AdministrationAddIn.Instance.AdministrationModule.Commands["DisplayConfigurationWizard"];
            displayConfigurationWizardCommand.ApplicationWindow = this;
            CommandObserver displayConfigurationWizardCommandObserver = new CommandObserver(displayConfigurationWizardCommand);

            this.ExplorerCommands.Add(displayConfigurationWizardCommand);
            this.ExplorerCommandObservers.Add("DisplayConfigurationWizard", displayConfigurationWizardCommandObserver);

            ApplicationCommand displayAdministrationConsoleCommand = AdministrationAddIn.Instance.AdministrationModule.Commands["DisplayAdministrationConsole"];
            displayAdministrationConsoleCommand.ApplicationWindow = this;
            CommandObserver displayAdministrationConsoleCommandObserver = new CommandObserver(displayAdministrationConsoleCommand);

            this.ExplorerCommands.Add(displayAdministrationConsoleCommand);
            this.ExplorerCommandObservers.Add("DisplayAdministrationConsole", displayAdministrationConsoleCommandObserver);

            ApplicationCommand displayUserPreferencesCommand = AdministrationAddIn.Instance.AdministrationModule.Commands["DisplayUserPreferences"];
            displayUserPreferencesCommand.ApplicationWindow = this;
            CommandObserver displayUserPreferencesCommandObserver = new CommandObserver(displayUserPreferencesCommand);

            this.ExplorerCommands.Add(displayUserPreferencesCommand);
            this.ExplorerCommandObservers.Add("DisplayUserPreferences", displayUserPreferencesCommandObserver);
        }

        /// <summary>
        /// Chart data is initialized on every activation, not only the first. Commands are
        /// validated last, after the menu and toolbar items have been added.
        /// </summary>
        protected override void ActivateCore()
        {
            //Initialize chart related data.
            ((HomePageModule)this.Module).InitializeChartData();

            this.SetEditMenuVisible(false);

            // Panel construction happens only on the first activation and runs under a wait
            // cursor. Later activations reuse the stored panel.
            if (this.HomePagePanel == null)
            {
                using (new WaitCursor())
                {
                    this.HomePagePanel = new HomePagePanel(this);
                }
            }

            SetupViewMenuItems(true);
            this.SetupToolbarItems(true);
            this.ExplorerCommands.ValidateCommandsState();
        }

        /// <summary>
        /// Reverses ActivateCore's menu and toolbar changes. The home page panel is left alive for
        /// the next activation.
        /// </summary>
        protected override void DeactivateCore()
        {
            this.SetEditMenuVisible(true);
            this.SetupToolbarItems(false);
            this.SetupViewMenuItems(false);
        }

        private void SetEditMenuVisible(bool show)
        {
            MainMenuBar mainMenuBar = (MainMenuBar)this.CommandBars[CommandBarName.MenuBar];
            MenuBarItem editMenu = mainMenuBar["Edit"];

            editMenu.Visible = show;
        }

        /// <summary>
        /// With doAdd true, adds Refresh (F5), a separator and the Toolbars entry. With false,
        /// removes them in reverse order. The keys "View.Refresh", "ToolbarsSeparator" and
        /// "View.Toolbars" must match in both branches.
        /// </summary>
        private void SetupViewMenuItems(bool doAdd)
        {
            MainMenuBar mainMenuBar = (MainMenuBar)this.CommandBars[CommandBarName.MenuBar];

            int slaNumber = 1;
            MenuBarItem viewMenu = mainMenuBar["View"];
            if (doAdd)
            {
                this.RegisterMenuItem(viewMenu, "View.Refresh", HomePageMenuBarKeys.RefreshHomePageId,
                    null, "RefreshHomePage", new EventHandler<ItemEventArgs>(OnRefresh), Keys.F5, slaNumber);

                viewMenu.AddSeparator("ToolbarsSeparator");

                // View | Toolbars
                viewMenu.Add("View.Toolbars", 534);
            }
            else
            {
                viewMenu.Remove("View.Toolbars");
                viewMenu.Remove("ToolbarsSeparator");

                // A new delegate to OnRefresh is passed here. C# delegates compare equal when they
                // have the same target and method, so it matches the one registered earlier.
                this.UnRegisterMenuItem(viewMenu, "View.Refresh", "RefreshHomePage", new EventHandler<ItemEventArgs>(OnRefresh));
            }
        }

        // Setup Toolbar Items
        private void SetupToolbarItems(bool doAdd)
        {
            // The standard panel is passed before the search panel. On later activations the
            // existing panels are rebuilt into the toolbar rather than recreated.
            if (doAdd)
            {
                if (_standardToolStripPanel == null)
                {
                    _standardToolStripPanel = new HomePageExplorerStandardToolStripPanel(this);
                }

                if (_searchToolStripPanel == null)
                {
                    _searchToolStripPanel = new BrariVanSearchToolStripPanel(SearchToolStripSettingsKey);
                }

                _toolbarManager.BuildToolbar(new BrariVanToolStripPanel[] { _standardToolStripPanel, _searchToolStripPanel });
            }
            else
            {
                // Cleanup keeps the panel objects. They are only disposed in DisposeCore.
                _toolbarManager.CleanUp();
            }
        }

        /// <summary>
        /// The parent form is closed only when CommandBars is set. Dispose runs in either case.
        /// </summary>
        protected override void CloseCore()
        {
            if (this.CommandBars != null)
            {
                this.CommandBars.ParentForm.Close();
            }

            base.Dispose();
        }

        /// <summary>
        /// The base class is disposed first, then each owned panel. Each field is set to null after
        /// disposal, so a second call skips it.
        /// </summary>
        protected override void DisposeCore()
        {
            base.DisposeCore();

            // Dispose Toolbar Panels
            if (_searchToolStripPanel != null)
            {
                _searchToolStripPanel.Dispose();
                _searchToolStripPanel = null;
            }

            if (_standardToolStripPanel != null)
            {
                _standardToolStripPanel.Dispose();
                _standardToolStripPanel = null;
            }

            if (_navigationBarPanel != null)
            {
                _navigationBarPanel.Dispose();
                _navigationBarPanel = null;
            }

            if (_homePagePanel != null)
            {
                _homePagePanel.Dispose();
                _homePagePanel = null;
            }

            // Unsubscribing with a fresh delegate works because it equals the one added in
            // InitializeCore, having the same target and method.
            TDE.OnTechPreferencesChanged -= new EventHandler<TechPreferencesEventArgs>(TDE_OnTechPreferencesChanged);
        }

        #endregion

        #region IApplicationExplorer Members

        public override UserControl BrowseControl
        {
            get { return _homePagePanel; }
        }

        /// <summary>
        /// There is no grid on the home page, so callers get null.
        /// </summary>
        public override object BrowseGrid
        {
            get { return null; }
        }

        /// <summary>
        /// Reading Entities, SelectedEntities or Views throws, so callers must not query them on
        /// this explorer.
        /// </summary>
        public override EntityCollection Entities
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public override EntityCollection SelectedEntities
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public override ExplorerViewCollection Views
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }


        #endregion

        #region Event Handlers

        /// <summary>
        /// Runs the command registered under "AddAnnouncement" in SetUpCommands.
        /// </summary>
        internal void OnAddAnnouncement(object sender, EventArgs e)
        {
            this.ExecuteCommand("AddAnnouncement");
        }

        internal void OnEditAssetSummaryPreferences(object sender, EventArgs e)
        {
            this.ExecuteCommand("EditAssetSummaryPreferences");
        }

        /// <summary>
        /// Bound to the View Refresh menu item and its F5 shortcut in SetupViewMenuItems.
        /// </summary>
        internal void OnRefresh(object sender, EventArgs e)
        {
            this.ExecuteCommand("RefreshHomePage");
        }

        /// <summary>
        /// The event is subscribed in InitializeCore, which can run before the first activation
        /// creates the panel. The null check skips the reload until the panel exists.
        /// </summary>
        private void TDE_OnTechPreferencesChanged(object sender, TechPreferencesEventArgs e)
        {
            if (this._homePagePanel != null)
            {
                this._homePagePanel.LoadTechPreferences();
            }
        }
        #endregion
    }
}
