/*
 * Holds the home-page asset summary settings: six show flags for new, missing and audited assets,
 * and two missing-asset intervals, each a plain field behind a property.
 * EditAssetSummaryPreferencesCommand hands the instance held by HomePagePanel.SummaryPreferences
 * to AssetSummaryPreferencesDialog, and after OK the panel rebuilds its summary from it.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using BrariVan.Core.BOM;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Configuration;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
	/// <summary>
	/// Represents Asset Summary Preferences 
	/// </summary>
	public class AssetSummaryPreferences
	{
		/// <summary>
		/// All six flags start true, so a new instance shows every summary section until one is
		/// turned off.
		/// </summary>
		private bool _showDiscoveredAssetsNew = true;
		private bool _showDiscoveredAssetsMissing = true;
		/// <summary>
		/// Both intervals start at 1, and their setters take any int without a range check.
		/// </summary>
		private int _discoveredAssetsMissingInterval = 1;
		private bool _showBarCodeAssetsNew = true;
		private bool _showBarCodeAssetsMissing = true;
		private int _barCodeAssetsMissingInterval = 1;
		private bool _showAuditedAssets = true;
		private bool _showAssetsAuditedFirstTime = true;

		public bool ShowDiscoveredAssetsNew 
		{
			get{return _showDiscoveredAssetsNew;}
			set{_showDiscoveredAssetsNew = value;}
		}

		public bool ShowDiscoveredAssetsMissing 
		{
			get{return _showDiscoveredAssetsMissing;}
			set{_showDiscoveredAssetsMissing = value;}
		}

		public int DiscoveredAssetsMissingInterval 
		{
			get{return _discoveredAssetsMissingInterval;}
			set{_discoveredAssetsMissingInterval = value;}
		}

		public bool ShowBarCodeAssetsNew 
		{
			get{return _showBarCodeAssetsNew;}
			set{_showBarCodeAssetsNew = value;}
		}

		public bool ShowBarCodeAssetsMissing 
		{
			get{return _showBarCodeAssetsMissing;}
			set{_showBarCodeAssetsMissing = value;}
		}

		public int BarCodeAssetsMissingInterval 
		{
			get{return _barCodeAssetsMissingInterval;}
			set{_barCodeAssetsMissingInterval = value;}
		}

		public bool ShowAuditedAssets 
		{
			get{return _showAuditedAssets;}
			set{_showAuditedAssets = value;}
		}

		public bool ShowAssetsAuditedFirstTime 
		{
			get{return _showAssetsAuditedFirstTime;}
			set{_showAssetsAuditedFirstTime = value;}
		}
	}
}
