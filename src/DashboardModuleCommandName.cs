/*
 * Gives the print and refresh commands their command names as string constants.
 */
namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
    public static class DashboardModuleCommandName
    {
        public const string PrintKpi = "PrintKpi";
        public const string RefreshKpi = "RefreshKpi";
    }
}
