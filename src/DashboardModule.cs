using System;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Business.Dashboard;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard {
    /// <summary>
    /// Module for Dashboards. This class will contain different fields ( as explorer, 
    /// commands, services etc. ), required to register Dashboard.
    /// </summary>
    public sealed class DashboardModule : ApplicationModule {

        #region Public Constants
        /// <summary>
        /// Unique identifier of Dashboard module.
        /// </summary>
        public static readonly string Key = typeof(DashboardModule).FullName;
        private const int NameMetadataIdValue = 1367;
        private const int MenuNameMetadataIdValue = 1358;
        private const int BuildKpiMetaDataId = 5001;
        
        /// <summary>
        /// _loadingKpi counts outstanding BeginKpiLoad calls. The status dialog exists only while
        /// that count is above zero.
        /// </summary>
        private BrariVanGridStatusDialog _statusDlg;
        private int _loadingKpi;
        #endregion

        #region Private Variables
        private BrariVan.Business.Dashboard.Dashboard _service;
       
        #endregion Private Variables

        #region Public Properties
        /// <summary>
        /// Metadata identifier for Dashboard module name.
        /// </summary>
        public override int NameMetadataId {
            get { return NameMetadataIdValue; }
        }

        /// <summary>
        /// Get the metadata identifier for Dashboard module name.
        /// </summary>
        public override int MenuNameMetadataId {
            get { return MenuNameMetadataIdValue; }
        }
        #endregion Public Properties

        /// <summary>
        /// Gets the Dashboard service object
        /// </summary>
        public BrariVan.Business.Dashboard.Dashboard Service {
            get {
                // The service is created on first access and cached. DisposeCore disposes it and
                // clears the field, so a later access creates a fresh instance.
                if (_service == null) {
                    _service = DashboardFactory.GetInstance(TDE.Credentials);
                }
                return _service;
            }
        }

        #region ApplicationModule required overrides
        /// <summary>
        /// Constructs an instance of the <see cref="DashboardModule"/> class.
        /// </summary>
        /// <param name="addIn">The <see cref="DashboardAddIn"/>instance that owns this module.</param>
        public DashboardModule(BrariVan.Application.Framework.AOM.ApplicationAddIn addIn): base(Key, addIn) { 
        }

        /// <summary>
        /// Initializes the module.
        /// </summary>
        protected override void InitializeCore() {
            // Determine if the module will be visible based on the user permissions
            this.IsVisible = TDE.Security.IsAuthorizedForExecution(DashboardSecurableOperations.ViewDashboard);
        }

        /// <summary>
        /// Dashboard can load here a number of <see cref="ApplicationCommand"/> objects which are the 
        /// application's unit of scalability that helps with adding custom functionality.
        /// </summary>
        protected override void LoadCommands() {
            // Add application commands:
            this.Commands.Add(new PrintKpiCommand(this));
            this.Commands.Add(new RefreshKpiCommand(this));
        }


        #region IModuleSecurity Members

        /// <summary>
        /// Registers secureable operations
        /// </summary>
        public override void RegisterSecureableOperations() {
            // The shared operation list is kept on the module and then registered with security.
            this.SecureableOperations = DashboardSecurableOperations.Instance.Operations;
            TDE.Security.RegisterSecurableOperations(this.SecureableOperations);
        }

        #endregion

        /// <summary>
        /// Creates an instance of the Explorer (<see cref="DashboardExplorer"/> object) to be used to
        /// browse this objecttype. This could return null if the module is not in an active state.
        /// </summary>
        /// <param name="commandBars">The CommandBarCollection object to be used by the explorer to manage menu items and commands.</param>        
        /// <returns>Instance the Explorer (<see cref="DashboardExplorer"/>).</returns>
        public override BrariVan.Application.Framework.AOM.IExplorer CreateExplorer(BrariVan.Application.Framework.AOM.CommandBarCollection commandBars) {
            // If the module is not active and visible it can not return an Explorer object:
            if (!this.IsVisible)
                return null;

            // Reaching this point requires IsVisible, which InitializeCore sets from the
            // ViewDashboard permission.
            DashboardExplorer explorer = new DashboardExplorer(this, commandBars);
            return explorer;
        }

        /// <summary>
        /// Creates an appropriately set up instance of a <see cref="NavigationBarItem"/> object that can
        /// be used to instantiate an <see cref="Explorer"/> object to browse this objecttype.
        /// </summary>        
        /// <returns>NavigationBarItem code>.</returns>
        public override NavigationBarItem CreateNavigationBarItem() {            
            return new NavigationBarItem(this, Properties.Resources.dashboard_24x24);
        }
        #endregion ApplicationModule required overrides

        /// <summary>
        /// Disposes this object.
        /// </summary>
        protected override void DisposeCore() {
            //clean up service
            if (_service != null) {
                _service.Dispose();
                _service = null;
            }
        }

        /// <summary>
        /// Notifies Dashboard module that a Kpi is about to be loaded.
        /// </summary>
        public void BeginKpiLoad() {
            // Only the outermost load opens the dialog, and nested loads only raise the count. For
            // example, Begin, Begin, End, End opens one dialog and closes it on the second End,
            // when the count is 1.
            if(_loadingKpi == 0) {
                String caption = DashboardAddIn.Instance.Localizer.GetLabelLocalized(692);
                // The second argument is the text used when no localized label is found for
                // BuildKpiMetaDataId.
                String message = DashboardAddIn.Instance.Localizer.GetLabelLocalized(BuildKpiMetaDataId, "Building Kpi. This process may take several minutes");
                _statusDlg = new BrariVanGridStatusDialog(message, caption);
            }
            _loadingKpi++;
        }

        /// <summary>
        /// This closes the dialog only for the last outstanding load, when the count is 1 or less
        /// before decrementing.
        /// </summary>
        public void EndKpiLoad() {
            //close the waiting dialog
            if(_statusDlg != null && _loadingKpi <= 1) {
                ((System.Windows.Forms.Form)_statusDlg).Close();
                ((System.ComponentModel.Component)_statusDlg).Dispose();
                _statusDlg = null;
            }
            _loadingKpi--;
            // An unmatched End would take the count from 0 to -1. Clamping it back to 0 keeps the
            // next BeginKpiLoad able to open the dialog.
            _loadingKpi = _loadingKpi < 0 ? 0 : _loadingKpi;
        }
    }
}
