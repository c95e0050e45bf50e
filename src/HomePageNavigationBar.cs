/*
 * Builds the home page's DevExpress navigation bar and wires each link to commands owned by the
 * HomePageExplorer given to the constructor. The constructor runs the designer layout, then
 * BuildNavBarItems, then SetUpCommands, which reads the item fields that BuildNavBarItems filled.
 * A Tasks, a See Also and a Search group are created; the discovery items and every See Also item
 * are created only when TDE.Security.IsAdministrator() is true, so for other users those fields
 * stay null. Three links share one DisplayAdministrationConsole command and set its target panel
 * name before each run.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Application.TechnicianClient.AddIn.Administration;
using BrariVan.Application.TechnicianClient.AddIn.Dashboard.Properties;
using BrariVan.Application.TechnicianClient.AddIn.Inventory;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
    public class HomePageNavigationBar : BrariVanPanel
    {
        /// <summary>
        /// Metadata ids passed to SetMetadataId for the groups and items built below.
        /// </summary>
        public const int ConfigureDiscoveryMetadataId = 4845;
        public const int DiscoverAssetsNowMetadataId = 4846;
        public const int SeeAlsoMetadataId = 3754;
        public const int ConfigurationWizardMetadataId = 4847;
        public const int AdministrationConsoleMetadataId = 4848;
        public const int UserPreferencesMetadataId = 4849;
        public const int LookupTablesMetadataId = 4850;

        /// <summary>
        /// Source of the named command and observer collections and of the OnAddAnnouncement
        /// handler; set once in the constructor.
        /// </summary>
        private HomePageExplorer _homePageExplorer;

        private BrariVanNavBarItem _addAnnouncementNavBarItem;
        private BrariVanNavBarItem _configureDiscoveryNavBarItem;
        private BrariVanNavBarItem _discoverAssetsNowNavBarItem;

        private BrariVanNavBarItem _configurationWizardNavBarItem;
        private BrariVanNavBarItem _administrationConsoleNavBarItem;
        private BrariVanNavBarItem _userPreferencesNavBarItem;
        private BrariVanNavBarItem _lookupTablesNavBarItem;

        /// <summary>
        /// Taken from the explorer's command collection in SetUpCommands and shared by three link
        /// handlers, so its PanelToOpenName holds whatever the latest click wrote.
        /// </summary>
        private DisplayAdministrationConsole _displayAdminConsoleCommand;

        private System.ComponentModel.IContainer components;

        public HomePageNavigationBar(HomePageExplorer homePageExplorer)
        {
            _homePageExplorer = homePageExplorer;

            InitializeComponent();

            BuildNavBarItems(); //This needs to be before SetUpCommands because it is configuring its command observers
            SetUpCommands();
        }

        /// <summary>
        /// Registers built items with the explorer's observer lists, keyed by command name, so
        /// those commands can reach them.
        /// </summary>
        private void SetUpCommands()
        {
            _homePageExplorer.ExplorerCommandObservers["AddAnnouncement"].Add(_addAnnouncementNavBarItem);
            _homePageExplorer.ExplorerCommandObservers["DisplayUserPreferences"].Add(_userPreferencesNavBarItem);

            // The cast throws InvalidCastException if the command under this key is of another
            // type.
            _displayAdminConsoleCommand = (DisplayAdministrationConsole)_homePageExplorer.ExplorerCommands["DisplayAdministrationConsole"];

            // One observer list serves three items: the lookup tables, administration console and
            // configure discovery links.
            CommandObserver displayAdminConsoleCommandObserver = _homePageExplorer.ExplorerCommandObservers["DisplayAdministrationConsole"];
            displayAdminConsoleCommandObserver.Add(_lookupTablesNavBarItem);
            displayAdminConsoleCommandObserver.Add(_administrationConsoleNavBarItem);
            displayAdminConsoleCommandObserver.Add(_configureDiscoveryNavBarItem);
        }

        /// <summary>
        /// Clearing groups and items first means only what this method builds is shown, whatever
        /// the designer left on the control.
        /// </summary>
        private void BuildNavBarItems()
        {
            homePageNavBar.Groups.Clear();
            homePageNavBar.Items.Clear();
            BrariVanNavBarGroup tasks = BuildNavBarGroup("tasksNavBarGroup", "Tasks", 427, homePageNavBar);
            tasks.Expanded = true;

            _addAnnouncementNavBarItem = BuildNavBarItem("addAnnouncementNavBarItem", "AddAnnouncement", global::BrariVan.Application.TechnicianClient.AddIn.Dashboard.Properties.Resources.NewAnnouncement, HomePageMenuBarKeys.AddAnnouncementNavBarId, homePageNavBar, tasks);
            _addAnnouncementNavBarItem.LinkClicked += _homePageExplorer.OnAddAnnouncement;

            // Non-administrators get no discovery items, so their Tasks group holds only the
            // announcement link.
            if (TDE.Security.IsAdministrator())
            {
                _configureDiscoveryNavBarItem = BuildNavBarItem("configureDiscoveryNavBarItem", "ConfigureDiscovery", global::BrariVan.Application.TechnicianClient.AddIn.Dashboard.Properties.Resources.configurediscovery_16, ConfigureDiscoveryMetadataId, homePageNavBar, tasks);
                _configureDiscoveryNavBarItem.LinkClicked += configureDiscoveryNavBarItem_LinkClicked;
                _configureDiscoveryNavBarItem.Enabled = true;

                _discoverAssetsNowNavBarItem = BuildNavBarItem("discoverAssetsNowNavBarItem", "DiscoverAssetsNow", global::BrariVan.Application.TechnicianClient.AddIn.Dashboard.Properties.Resources.discoverassests_16, DiscoverAssetsNowMetadataId, homePageNavBar, tasks);
                _discoverAssetsNowNavBarItem.LinkClicked += discoverAssetsNowNavBarItem_LinkClicked;
                _discoverAssetsNowNavBarItem.Enabled = true;
            }

            BrariVanNavBarGroup seeAlso = BuildNavBarGroup("seeAlsoNavBarGroup", "See Also", SeeAlsoMetadataId, homePageNavBar);
            seeAlso.Expanded = true;
            BuildSeeAlsoItems(seeAlso);
            // For non-administrators BuildSeeAlsoItems adds nothing, so the empty group is hidden.
            if (seeAlso.ItemLinks.Count == 0)
            {
                seeAlso.Visible = false;
            }

            // This method adds no items to the Search group, so it is hidden whenever its link
            // list comes back empty; it gets metadata id -1.
            BrariVanNavBarGroup search = BuildNavBarGroup("searchNavBarGroup", "Search", -1, homePageNavBar);
            if (search.ItemLinks.Count == 0)
            {
                search.Visible = false;
            }

            //Set Nav Bar Control's Active Group property to "Tasks"
            homePageNavBar.ActiveGroup = tasks;
        }

        /// <summary>
        /// Adds the administrator links to See Also. The wizard link also needs
        /// IsConfigWizardAvailable, so _configurationWizardNavBarItem can be null even for an
        /// administrator.
        /// </summary>
        private void BuildSeeAlsoItems(BrariVanNavBarGroup seeAlsoNavBarGroup)
        {
            if (TDE.Security.IsAdministrator())
            {
                if (DisplayConfigurationWizardCommand.IsConfigWizardAvailable)
                {
                    _configurationWizardNavBarItem = BuildNavBarItem("configurationWizardNavBarItem", "ConfigurationWizard", global::BrariVan.Application.TechnicianClient.AddIn.Dashboard.Properties.Resources.ConfigWizard_16x16, ConfigurationWizardMetadataId, homePageNavBar, seeAlsoNavBarGroup);
                    _configurationWizardNavBarItem.Enabled = true;
                    _configurationWizardNavBarItem.LinkClicked += configurationWizardNavBarItem_LinkClicked;
                }

                _administrationConsoleNavBarItem = BuildNavBarItem("administrationConsoleNavBarItem", "AdministrationConsole", global::BrariVan.Application.TechnicianClient.AddIn.Dashboard.Properties.Resources.AdminConsole_16x16, AdministrationConsoleMetadataId, homePageNavBar, seeAlsoNavBarGroup);
                _administrationConsoleNavBarItem.Enabled = true;
                _administrationConsoleNavBarItem.LinkClicked += administrationConsoleNavBarItem_LinkClicked;

                _userPreferencesNavBarItem = BuildNavBarItem("userPreferencesNavBarItem",
                    "UserPreferences", global::BrariVan.Application.TechnicianClient.AddIn.Dashboard.Properties.Resources.userprefs, UserPreferencesMetadataId, homePageNavBar,
                    seeAlsoNavBarGroup);
                _userPreferencesNavBarItem.Enabled = true;
                _userPreferencesNavBarItem.LinkClicked += userPreferencesNavBarItem_LinkClicked;

                _lookupTablesNavBarItem = BuildNavBarItem("lookupTablesNavBarItem", "LookupTables", global::BrariVan.Application.TechnicianClient.AddIn.Dashboard.Properties.Resources.genericbasedataitem, LookupTablesMetadataId, homePageNavBar, seeAlsoNavBarGroup);
                _lookupTablesNavBarItem.Enabled = true;
                _lookupTablesNavBarItem.LinkClicked += lookupTablesNavBarItem_LinkClicked;
            }
        }

        /// <summary>
        /// Creates a collapsed group with small icons and text, adds it to the control and only
        /// then applies its metadata id; callers expand the groups they want open.
        /// </summary>
        private BrariVanNavBarGroup BuildNavBarGroup(string name, string caption, int metadataId, NavBarControl navBarControl)
        {
            BrariVanNavBarGroup navBarGroup = new BrariVanNavBarGroup();
            navBarGroup.Caption = caption;
            navBarGroup.Expanded = false;
            navBarGroup.GroupStyle = NavBarGroupStyle.SmallIconsText;
            navBarGroup.Name = name;

            navBarControl.Groups.Add(navBarGroup);
            SetMetadataId(navBarGroup, metadataId);

            return navBarGroup;
        }

        /// <summary>
        /// Converts the icon with ToBitmap and delegates to the Image overload.
        /// </summary>
        private BrariVanNavBarItem BuildNavBarItem(string name, string caption, Icon icon, int metadataId, NavBarControl navBarControl, BrariVanNavBarGroup navBarGroup)
        {
            return BuildNavBarItem(name, caption, icon.ToBitmap(), metadataId, navBarControl, navBarGroup);
        }
        /// <summary>
        /// Items start disabled, so each caller must set Enabled to true itself.
        /// </summary>
        private BrariVanNavBarItem BuildNavBarItem(string name, string caption, Image image, int metadataId, NavBarControl navBarControl, BrariVanNavBarGroup navBarGroup)
        {
            BrariVanNavBarItem navBarItem = new BrariVanNavBarItem();
            navBarItem.Appearance.Options.UseTextOptions = true;
            navBarItem.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            navBarItem.Caption = caption;
            navBarItem.Name = name;
            navBarItem.SmallImage = image;
            navBarItem.Enabled = false;

            // The item goes into the control's Items collection, and a NavBarItemLink to it goes
            // into the group; the link is what appears in the group.
            navBarControl.Items.Add(navBarItem);
            navBarGroup.ItemLinks.Add(new NavBarItemLink(navBarItem));

            SetMetadataId(navBarItem, metadataId);

            return navBarItem;
        }

        #region Link Clicked Handlers

        /// <summary>
        /// Opens the administration console at its network discovery configuration panel.
        /// </summary>
        private void configureDiscoveryNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            OpenAdministrationConsolePanel("NetworkDiscoveryLandingConfigurationPanel");
        }

        private void discoverAssetsNowNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // A new command is made on each click, with this panel's parent form as its
            // ParentForm, and run with a null argument.
            RunAssetDiscoveryCommand runAssetDiscoveryCommand = new RunAssetDiscoveryCommand();
            runAssetDiscoveryCommand.ParentForm = this.ParentBrariVanForm;
            runAssetDiscoveryCommand.Execute(null);
        }

        private void configurationWizardNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Runs the explorer's configuration wizard command looked up by name.
            _homePageExplorer.ExplorerCommands["DisplayConfigurationWizard"].Execute(null);
        }

        private void administrationConsoleNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Passing null overwrites any panel name an earlier click left on the shared command.
            OpenAdministrationConsolePanel(null);
        }

        private void userPreferencesNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Runs the explorer's user preferences command looked up by name.
            _homePageExplorer.ExplorerCommands["DisplayUserPreferences"].Execute(null);
        }

        private void lookupTablesNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Opens the administration console at its base data configuration panel.
            OpenAdministrationConsolePanel("BaseDataRootConfigurationPanel");
        }

        /// <summary>
        /// The name must be assigned before Execute because the command is shared; running first
        /// would open the panel from the previous click.
        /// </summary>
        private void OpenAdministrationConsolePanel(string panelToOpenName)
        {
            _displayAdminConsoleCommand.PanelToOpenName = panelToOpenName;
            _displayAdminConsoleCommand.Execute(null);
        }

        #endregion

        #region Configure sensitivity for all NavBarItems

        /// <summary>
        /// Suspends updates of the nav bar until the matching EndApplyMetadata call resumes them.
        /// </summary>
        protected override void BeginApplyMetadata()
        {
            homePageNavBar.BeginUpdate();
        }

        /// <summary>
        /// Resumes the nav bar updates suspended in BeginApplyMetadata.
        /// </summary>
        protected override void EndApplyMetadata()
        {
            homePageNavBar.EndUpdate();
        }

        #endregion

        #region Dispose Method

        /// <summary>
        /// Disposes the designer container when called from Dispose rather than from a finalizer,
        /// then defers to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Creates the nav bar control, docks it to fill the panel and calls ConsolidateMetadataIds
        /// before EndInit; it must run before BuildNavBarItems, which uses homePageNavBar.
        /// </summary>
        private void InitializeComponent()
        {
            this.homePageNavBar = new DevExpress.XtraNavBar.NavBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.homePageNavBar)).BeginInit();
            this.SuspendLayout();
            //
            // homePageNavBar
            //
            this.homePageNavBar.ActiveGroup = null;
            this.homePageNavBar.Dock = DockStyle.Fill;
            this.homePageNavBar.Location = new System.Drawing.Point(0, 0);
            this.homePageNavBar.Name = "homePageNavBar";
            this.homePageNavBar.Size = new System.Drawing.Size(181, 439);
            this.homePageNavBar.TabIndex = 1;
            this.homePageNavBar.View = new DevExpress.XtraNavBar.ViewInfo.XPExplorerBarViewInfoRegistrator();
            //
            // HomePageNavigationBar
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.homePageNavBar);
            this.Name = "HomePageNavigationBar";
            this.Size = new System.Drawing.Size(181, 439);

            this.ConsolidateMetadataIds();

            ((System.ComponentModel.ISupportInitialize)(this.homePageNavBar)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The single nav bar control; it holds every group and item that BuildNavBarItems creates.
        /// </summary>
        private NavBarControl homePageNavBar;

    }
}
