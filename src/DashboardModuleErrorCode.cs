/*
 * Names the dashboard module's four error conditions, each a fixed code string with a default
 * message.
 */
using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
	public sealed class DashboardModuleErrorCode : ErrorCode
	{
		/// <summary>
		/// The private constructor means the static fields below are the only instances.
		/// </summary>
		private DashboardModuleErrorCode(string code) : base(code)
		{
		}

		[DefaultErrorMessage("Unable to revert view.")]	
		public static readonly DashboardModuleErrorCode RevertChartViewError = new DashboardModuleErrorCode("Module.Dashboard.001");

		[DefaultErrorMessage("Error saving chart view.")]	
		public static readonly DashboardModuleErrorCode SaveChartViewError = new DashboardModuleErrorCode("Module.Dashboard.002");

		[DefaultErrorMessage("Error printing view.")]	
		public static readonly DashboardModuleErrorCode PrintViewError = new DashboardModuleErrorCode("Module.Dashboard.003");

		[DefaultErrorMessage("Error refreshing view.")]	
		public static readonly DashboardModuleErrorCode RefreshViewError = new DashboardModuleErrorCode("Module.Dashboard.004");
		
	}
}
