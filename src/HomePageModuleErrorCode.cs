using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
	public sealed class HomePageModuleErrorCode : ErrorCode
	{
		/// <summary>
		/// Only the static fields below create instances. Codes are "Module.HomePage." plus the
		/// next unused three-digit number.
		/// </summary>
		private HomePageModuleErrorCode(string code) : base(code)
		{
		}

		[DefaultErrorMessage("Error adding announcement")]	
		public static readonly HomePageModuleErrorCode AddAnnouncementError = new HomePageModuleErrorCode("Module.HomePage.001");

		[DefaultErrorMessage("Error editing Asset summary preferences")]	
		public static readonly HomePageModuleErrorCode EditAssetSummaryPreferencesError = new HomePageModuleErrorCode("Module.HomePage.002");

		[DefaultErrorMessage("Error refreshing Homepage")]	
		public static readonly HomePageModuleErrorCode RefreshHomePageError = new HomePageModuleErrorCode("Module.HomePage.003");
	}
}
