namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
    /// <summary>
    /// Defines constants to define the name in the <b>Command</b> object
    /// </summary>
    public static class HomePageModuleCommandName
    {
        /// <summary>
        /// Public consts are compiled into callers, so changing a value needs referencing
        /// assemblies rebuilt.
        /// </summary>
        public const string AddAnnouncement = "AddAnnouncement";
        public const string EditAssetSummaryPreferences = "EditAssetSummaryPreferences";
        public const string RefreshHomePage = "RefreshHomePage";
    }
}
