/*
 * Groups constants for three home page commands: a menu path, two ids each and, for two of them,
 * shortcut keys.
 */
using System.Windows.Forms;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
    /// <summary>
    /// Defines constants to declare the value of the command
    /// </summary>
    public static class HomePageMenuBarKeys
    {
        public const string AddAnnouncement = "File.AddAnnouncement";
        public const int AddAnnouncementId = 3373;
        public const int AddAnnouncementNavBarId = 3377;
		/// <summary>
		/// Ctrl+Alt+A is the shortcut paired with AddAnnouncement.
		/// </summary>
		public const Keys AddAnnouncementShortcutKeys = Keys.Alt | Keys.Control | Keys.A;


        public const string EditAssetSummaryPreferences = "Edit.EditAssetSummaryPreferences";
        public const int EditAssetSummaryPreferencesId = 3382;
        /// <summary>
        /// Here the Id and NavBarId constants share one value, unlike those for AddAnnouncement.
        /// </summary>
        public const int EditAssetSummaryPreferencesNavBarId = 3382;

        
		public const string RefreshHomePage = "View.Refresh";
		public const int RefreshHomePageId = 396;
		public const int RefreshHomePageNavBarId = 396;
		/// <summary>
		/// F5 is the shortcut for the refresh command.
		/// </summary>
		public const Keys RefreshShortcutKeys = Keys.F5;
    }
}
