/*
 * Holds constants for the print command: its menu path, two numeric ids and a keyboard shortcut.
 */
using System.Windows.Forms;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
    public static class DashboardMenuBarKeys
    {
        public const string PrintKpi = "File.Print";
        public const int PrintKpiId = 523;
        public const int PrintKpiNavBarId = 4739;
        /// <summary>
        /// Ctrl+P is the shortcut paired with PrintKpi.
        /// </summary>
        public const Keys PrintKpiShortcutKeys = Keys.Control | Keys.P;
    }
}
