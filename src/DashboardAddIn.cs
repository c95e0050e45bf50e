using BrariVan.Application.Framework.AOM;
using BrariVan.Core.Licensing;
using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard {
    /// <summary>
    /// Dashboard AddIn is represented by this class. This class is 
    /// an entry point of Dashboard AddIn. 
    /// </summary>
    public sealed class DashboardAddIn : ApplicationAddIn {
        /// <summary>
        /// Unique identifier of the Dashboard AddIn.
        /// </summary>
        public static readonly string Key = typeof(DashboardAddIn).FullName;

        /// <summary>
        /// Metadata identifier of the Dashboard AddIn name.
        /// </summary>
        public const int NameMetadataIdValue = 1367;

        private static DashboardAddIn _instance;
        private DashboardModule _dashboardModule;
        private HomePageModule _homepageModule;
        private DashboardAddInEvents _addInEvents;

        /// <summary>
        /// Gets the singleton instance of the Dashboard AddIn.
        /// </summary>
        /// <value>
        ///		<para>
        ///		This is the singleton instance of the Dashboard AddIn.
        ///		</para>
        /// </value>
        public static DashboardAddIn Instance {
            // The add-in is looked up in TDE.AddIns by Key. A missing or differently typed entry
            // gives null, which is not cached, so later reads look again.
            get {
                if (_instance == null) {
                    _instance = TDE.AddIns[DashboardAddIn.Key] as DashboardAddIn;
                }

                return _instance;
            }
        }

        /// <summary>
        /// Gets the Dashboard module of the Dashboard AddIn.
        /// </summary>
        /// <value>
        ///		<para>
        ///		This is the Dashboard module of the Dashboard AddIn.
        ///		</para>
        /// </value>
        public DashboardModule DashboardModule {
            get {
                // Stays null when the Dashboard license was missing at LoadModules, and before
                // LoadModules runs; callers then get ModuleNotInitialized.
                if (_dashboardModule == null) {
                    throw new DashboardAddInException(AddInErrorCode.ModuleNotInitialized, "Dashboard");
                }
                return _dashboardModule;
            }
        }

        /// <summary>
        /// Gets the Home Page module of the Dashboard AddIn.
        /// </summary>
        /// <value>
        ///		<para>
        ///		This is the Home Page module of the Dashboard AddIn.
        ///		</para>
        /// </value>
        public HomePageModule HomePageModule {
            get {
                // Null before LoadModules has run; the Home Page module is added whether or not
                // Dashboard is licensed.
                if (_homepageModule == null) {
                    throw new DashboardAddInException(AddInErrorCode.ModuleNotInitialized, "Home Page");
                }
                return _homepageModule;
            }
        }

        /// <summary>
        /// Gets the events related to Dashboard AddIn.
        /// </summary>
        /// <value>
        ///		<para>
        ///		This is the events related to Dashboard AddIn.
        ///		</para>
        /// </value>
        public DashboardAddInEvents Events {
            get {
                // Created on first read and then reused, so every caller gets the same events
                // object.
                if (_addInEvents == null) {
                    _addInEvents = new DashboardAddInEvents();
                }
                return _addInEvents;
            }
        }

        /// <summary>
        /// Metadata identifier of the Dashboard AddIn name.
        /// </summary>        
        public override int NameMetadataId {
            get { return NameMetadataIdValue; }
        }

        /// <summary>
        /// Constructs an instance of the <see cref="DashboardAddIn"/> class.
        /// </summary>
        public DashboardAddIn() {
        }

        /// <summary>
        /// Initializes the AddIn.
        /// </summary>
        protected override void InitializeCore() {
        }

        #region ApplicationAddIn overrides
        /// <summary>
        /// Loads all the application modules for the Dashboard AddIn.
        /// </summary>     
        public override void LoadModules() {
            // The license is checked only here, so a license granted after loading does not add
            // the Dashboard module.
            if(DashboardAddIn.IsDashboardModuleLicensed) {
                // Add Modules
                _dashboardModule = AddModule(new DashboardModule(this)) as DashboardModule;
            }
            _homepageModule = AddModule(new HomePageModule(this)) as HomePageModule;
        }  
        #endregion

        #region Assembly Licensing Methods

        /// <summary>
        /// Tells whether License is valid for the Dashboard module.
        /// </summary>
        internal static bool IsDashboardModuleLicensed {
            get {
                // Asked of TDE.Licensing on every read; the result is not cached.
                return TDE.Licensing.IsItemLicensed(LicenseItemName.Dashboard);
            }
        }

        #endregion

        /// <summary>
        /// Disposes the module.
        /// </summary>
        protected override void DisposeCore() {
        }
        
    }
}
