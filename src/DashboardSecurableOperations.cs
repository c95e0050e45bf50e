/*
 * Defines the Dashboard security domain's single View operation and exposes it through a singleton
 * whose constructor adds that operation to its list.
 */
using BrariVan.Core.Localization;
using BrariVan.Core.Security;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard {
    /// <summary>
    /// Securable operations defined by the Dashboard module.
    /// </summary>
    public class DashboardSecurableOperations : ComponentSecurableOperations {

        #region Constants - Localization Metadata IDs

        private const int MetadataIDDashboardView = 3878;

        #endregion Constants - Localization Metadata IDs


        #region Class Properties
        private static string SecurityDomain = "Dashboard";


        /// <summary>
        /// Operation for View access to the Dashboard module.
        /// </summary>
        public readonly static SecurableOperation ViewDashboard = CreateOperation(SecurityDomain, SecurableDataPermission.ViewAll.ToString(), Localization.GetDefaultLocalizer()[MetadataIDDashboardView], SecurableOperationPermission.View);

        #endregion Class Properties


        #region Singleton Instance
        /// <summary>
        /// Static fields initialize in the order written, so SecurityDomain and ViewDashboard exist
        /// before this instance is built; moving this line above them would hand AddOperation a
        /// null.
        /// </summary>
        private static DashboardSecurableOperations _instance = new DashboardSecurableOperations();
        public static DashboardSecurableOperations Instance {
            get { return _instance; }
        }
        #endregion Singleton Instance


        protected DashboardSecurableOperations() {
            this.AddOperation(ViewDashboard);
        }

    }
}
