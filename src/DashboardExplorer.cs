/*
 * Provides the dashboard's explorer window. On activation it adds a Print item to the File menu,
 * hides the Edit menu, builds the View menu and the standard toolbar, and shows the KPI panel's
 * customization; deactivation undoes those steps in turn. InitializeCore has to run first, because
 * SetUpCommands binds the module's print and refresh commands to this window and registers them in
 * ExplorerCommands, which activation then validates. The KPI panel, the toolbar panel and the
 * navigation panel are each created lazily, kept across activations and released in DisposeCore.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Application.TechnicianClient.AddIn.Administration;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard {
    /// <summary>
    /// Explorer for Kpi and Kpi management.
    /// </summary>
    public sealed class DashboardExplorer : BrariVanApplicationExplorer {

        #region Private Member Variables
        /// <summary>
        /// Null until the first activation, then kept across deactivations, so the View menu code
        /// and DeactivateCore check it for null.
        /// </summary>
        private KpiPanel _dashboardBrowser;
        /// <summary>
        /// Built on the first toolbar setup and reused by each later BuildToolbar call.
        /// </summary>
        private DashboardExplorerStandardToolStripPanel _standardToolStripPanel;
        private UserControl _navigationBarPanel;
        private MenuBarItem _toolbarsMenuItem;
        #endregion
        #region Public Properties
        
        /// <summary>
        /// Creates the navigation control on first access; InitializeCore reads this to attach the
        /// panel to the module's navigation bar item.
        /// </summary>
        public override UserControl NavigationBarPanel {
            get {
                if (_navigationBarPanel == null)
                    _navigationBarPanel = new DashboardNavigationBar(this);

                return _navigationBarPanel;
            }
        }

        /// <summary>
        /// ActivateCore creates a panel only when this is null, so a panel assigned here is the one
        /// activation shows and DisposeCore later disposes.
        /// </summary>
        public KpiPanel DashboardBrowser {
            get { return _dashboardBrowser; }
            set { _dashboardBrowser = value; }
        }
        #endregion Public Properties

        /// <summary>
        /// Constructs an instance of the <see cref="DashboardExplorer"/> class.
        /// </summary>
        /// <param name="module">The module <see cref="DashboardModule"/> that contains this Explorer object.</param>
        /// <param name="commandBars">The <see cref="CommandBarCollection"/> managed by this Explorer object.</param>
        internal DashboardExplorer(ApplicationModule module, CommandBarCollection commandBars)
            : base(module, commandBars) {
            this.HelpContextId = 9003;
        }

        #region ApplicationAddIn required overrides
        /// <summary>
        /// The module's commands must already be loaded, since SetUpCommands casts entries from
        /// Module.Commands, and the navigation bar must hold an item keyed by the module's Name.
        /// </summary>
        protected override void InitializeCore() {
            // Create Commands and Command Observers
            SetUpCommands();

            // Store the module's navigation bar item for later use.
            MainNavigationBar navigationBar = (MainNavigationBar)CommandBars[CommandBarName.NavigationBar];
            this.NavigationBarItem = navigationBar[this.Module.Name];

            // Associate our navigation bar control's panel with our navigation bar button.
            navigationBar.AddContainerControl(this.NavigationBarItem, this.NavigationBarPanel);

        }

        /// <summary>
        /// Each command gets this explorer as its ApplicationWindow, an observer keyed by its id,
        /// and a place in ExplorerCommands; the cast throws if the entry under that key is not a
        /// DashboardCommand.
        /// </summary>
        private void SetUpCommands() {
            //setup command and observer for the print command
            DashboardCommand printKpiCommand = (DashboardCommand)this.Module.Commands[DashboardCommand.PrintKpi];
            printKpiCommand.ApplicationWindow = this;
            CommandObserver printKpiCommandObserver = new CommandObserver(printKpiCommand);
            ExplorerCommands.Add(printKpiCommand);
            this.ExplorerCommandObservers.Add(DashboardCommand.PrintKpi, printKpiCommandObserver);

            //setup command and observer for the refresh command
            DashboardCommand refreshKpiCommand = (DashboardCommand)this.Module.Commands[DashboardCommand.RefreshKpi];
            refreshKpiCommand.ApplicationWindow = this;
            CommandObserver refreshKpiCommandObserver = new CommandObserver(refreshKpiCommand);
            ExplorerCommands.Add(refreshKpiCommand);
            this.ExplorerCommandObservers.Add(DashboardCommand.RefreshKpi, refreshKpiCommandObserver);
        }

        /// <summary>
        /// Order matters: the panel must exist before SetupViewMenuItems copies its ViewMenuItems,
        /// and commands are validated only after the menus and toolbar hold their items.
        /// </summary>
        protected override void ActivateCore() {
            this.SetupFileMenuItems(true);

            this.SetEditMenuVisible(false);

            if (_dashboardBrowser == null) {
                _dashboardBrowser = new KpiPanel(this);
            }

            SetupViewMenuItems(true);
            SetupToolbarItems(true);

            // Valid all the commands. This will make sure that commands (and ribbonPanels to which
            // they are mapped) are enabled/disabled as per their current state.
            this.ExplorerCommands.ValidateCommandsState();

            // The panel cannot be null here because of the creation step above, unlike in
            // DeactivateCore, which has to check.
            this._dashboardBrowser.ShowCustomization(true);
        }

        /// <summary>
        /// The panel itself is kept, so the next activation reuses it and skips creating a new one.
        /// </summary>
        protected override void DeactivateCore() {

            this.SetupFileMenuItems(false);

            SetupToolbarItems(false);

            this.SetupViewMenuItems(false);

            this.SetEditMenuVisible(true);

            if (this._dashboardBrowser != null) {
                this._dashboardBrowser.ShowCustomization(false);
            }
        }

        #region SetupMenuItems

        /// <summary>
        /// When adding, a separator goes to position 1 and the Print item to position 2, with
        /// Ctrl+P bound to OnPrintKpi. When removing, both are found again by their keys, so
        /// "PrintKpiSeparator" and "File.Print" must match on both paths.
        /// </summary>
        private void SetupFileMenuItems(bool doAdd) {
            MainMenuBar mainMenu = (MainMenuBar)this.CommandBars[CommandBarName.MainMenu];

            MenuBarItem fileMenu = mainMenu["File"];

            if (doAdd) {
                fileMenu.AddSeparator("PrintKpiSeparator", 1);
                base.RegisterMenuItem(fileMenu, "File.Print", DashboardMenuBarKeys.PrintKpiId, Properties.Resources.print_kpi, DashboardCommand.PrintKpi, new EventHandler<ItemEventArgs>(OnPrintKpi), Keys.P | Keys.Control, 2);
            } else {
                fileMenu.Remove("PrintKpiSeparator");
                base.UnRegisterMenuItem(fileMenu, "File.Print", DashboardCommand.PrintKpi, new EventHandler<ItemEventArgs>(this.OnPrintKpi));
            }
        }

        /// <summary>
        /// Activation passes false and deactivation true, so the Edit menu is hidden only while
        /// this explorer is active.
        /// </summary>
        private void SetEditMenuVisible(Boolean show) {
            MainMenuBar mainMenu = (MainMenuBar)this.CommandBars[CommandBarName.MainMenu];

            MenuBarItem editMenu = mainMenu["Edit"];

            editMenu.Visible = show;
        }

        private void SetupViewMenuItems(Boolean doAdd) {
            MainMenuBar mainMenu = (MainMenuBar)this.CommandBars[CommandBarName.MainMenu];
            MenuBarItem viewMenu = mainMenu["View"];

            // The View menu is always cleared and its opening handler unhooked first, so repeated
            // calls never stack items or handlers; with doAdd false the menu is left empty.
            viewMenu.Items.Clear();
            ((BrariVanToolStripMenuItem)viewMenu.WindowsTag).DropDownItems.Clear();
            ((BrariVanToolStripMenuItem)viewMenu.WindowsTag).DropDownOpening -= new EventHandler(this.ViewMenu_DropDownOpening);

            if (doAdd) {
                if (this._dashboardBrowser != null) {
                    ((BrariVanToolStripMenuItem)viewMenu.WindowsTag).DropDownItems.AddRange(this._dashboardBrowser.ViewMenuItems);
                }

                viewMenu.AddSeparator("ViewToolbarsSeparator");

                this._toolbarsMenuItem = viewMenu.Add("View.Toolbars", 534);
                // Fills the Toolbars submenu from the toolbar manager, so it lists whatever
                // toolbars the manager currently holds.
                this._toolbarManager.BuildViewToolbarsMenu((BrariVanToolStripMenuItem)this._toolbarsMenuItem.WindowsTag);

                ((BrariVanToolStripMenuItem)viewMenu.WindowsTag).DropDownOpening += new EventHandler(this.ViewMenu_DropDownOpening);

                // Metadata and reusable mnemonics are applied only when the parent form is a
                // BrariVanForm; otherwise the Toolbars item keeps its defaults.
                BrariVanForm applicationForm = this.CommandBars.ParentForm as BrariVanForm;
                if (applicationForm != null) {
                    applicationForm.ApplyMetadata((BrariVanToolStripMenuItem)this._toolbarsMenuItem.WindowsTag, this._toolbarsMenuItem.MetadataId);
                    ((BrariVanToolStripMenuItem)viewMenu.WindowsTag).AutomaticallyAssignReusableMnemonics(applicationForm.AutomaticMnemonics);
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole View menu each time it opens, so panel items and the toolbar list
        /// reflect the current state; because the rebuild removes this handler before adding it
        /// back, one subscription remains.
        /// </summary>
        private void ViewMenu_DropDownOpening(object sender, EventArgs e) {
            this.SetupViewMenuItems(true);
        }

        /// <summary>
        /// With doAdd false only the toolbar manager is cleaned up; the standard panel object is
        /// kept for the next activation.
        /// </summary>
        private void SetupToolbarItems(Boolean doAdd) {
            if (doAdd) {
                if (this._standardToolStripPanel == null) {
                    this._standardToolStripPanel = new DashboardExplorerStandardToolStripPanel(this);
                }

                this._toolbarManager.BuildToolbar(new BrariVanToolStripPanel[] { this._standardToolStripPanel });
            } else {
                this._toolbarManager.CleanUp();
            }
        }

        #endregion SetupMenuItems

        #endregion ApplicationAddIn required overrides

        #region IWindow Members

        /// <summary>
        /// The parent form is closed only when command bars exist; the explorer is disposed in
        /// either case.
        /// </summary>
        protected override void CloseCore() {
            if (this.CommandBars != null) {
                this.CommandBars.ParentForm.Close();
            }

            base.Dispose();
        }
        #endregion

        #region Dispose management
        /// <summary>
        /// Disposes the instance of the class.
        /// </summary>
        protected override void DisposeCore() {
            // Base disposal runs first, then each owned control is disposed and set to null, so a
            // second pass skips it.
            base.DisposeCore();
            if (_standardToolStripPanel != null) {
                _standardToolStripPanel.Dispose();
                _standardToolStripPanel = null;
            }

            if (_navigationBarPanel != null) {
                _navigationBarPanel.Dispose();
                _navigationBarPanel = null;
            }

            if (this._dashboardBrowser != null) {
                this._dashboardBrowser.Dispose();
                this._dashboardBrowser = null;
            }
        }

        #endregion

        #region Explorer Overrides
        /// <summary>
        /// Null before the first activation, since the panel is created in ActivateCore.
        /// </summary>
        public override System.Windows.Forms.UserControl BrowseControl {
            get { return this._dashboardBrowser; }
        }

        public override object BrowseGrid {
            get { return null; }
        }

        public override Framework.AOM.EntityCollection Entities {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public override Framework.AOM.EntityCollection SelectedEntities {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public override Framework.AOM.ExplorerViewCollection Views {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>
        /// Menu handler that runs the print command through ExecuteCommand; OnRefreshKpi below does
        /// the same for the refresh command.
        /// </summary>
        internal void OnPrintKpi(object sender, EventArgs e) {
            this.ExecuteCommand(DashboardCommand.PrintKpi);
        }
        internal void OnRefreshKpi(object sender, EventArgs e) {
            this.ExecuteCommand(DashboardCommand.RefreshKpi);
        }

        #endregion
    }
}
