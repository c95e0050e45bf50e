using System;
using System.Collections.Generic;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
	/// <summary>
	/// Represents a chart type.
	/// </summary>
	public class ChartType
	{
		/// <summary>
		/// The display member used bythe <see cref="T:BrariVan.Utility.Common.SortedList`1"/> control.
		/// </summary>
		public const string DisplayMember = "Caption";

		private string ChartTypeKey = "BrariVanChartControl.ChartType.{0}";
		private ChartTypeCollection _ChartSubTypes = new ChartTypeCollection();
		private static ChartTypeCollection _ChartTypes;
		private ChartTypeEnum _ChartTypeEnum;
		private string _caption;

		/// <summary>
		/// Gets all available chart types.
		/// </summary>
		public static ChartTypeCollection ChartTypes
		{
			get
			{
				// Note: Resx keys should also be updated when new chart types added.
				if (_ChartTypes == null)
				{
					// The list is built once, on first access, and then kept for the process, so
					// captions stay in the localizer's language at that moment. Building it needs
					// DashboardAddIn.Instance to be set.
					_ChartTypes = new ChartTypeCollection();
					BrariVan.Core.Localization.ILocalizer Localizer = DashboardAddIn.Instance.Localizer;
					ChartType Pie = new ChartType(ChartTypeEnum.Pie, Localizer.GetLabelLocalized(1160, "Pie"));
					ChartType Bar = new ChartType(ChartTypeEnum.Bar, Localizer.GetLabelLocalized(1159, "Bar"));
					ChartType BarStacked = new ChartType(ChartTypeEnum.StackedBar, Localizer.GetLabelLocalized(1162, "Stacked"));
					ChartType BarSideBySide = new ChartType(ChartTypeEnum.SideBySideBar, Localizer.GetLabelLocalized(1161, "Side By Side"));
					// Stacked and Side By Side are only reachable through Bar's sub types. The
					// enum indexer on ChartTypes does not search sub types, so it returns null for
					// them.
					Bar.ChartSubTypes.Add(BarStacked);
					Bar.ChartSubTypes.Add(BarSideBySide);
					// Adding order sets display order: Bar comes first, then Pie.
					_ChartTypes.Add(Bar);
					_ChartTypes.Add(Pie);
				}

				return _ChartTypes;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:ChartType"/> class.
		/// </summary>
		/// <param name="chartTypeEnum">Chart Type Enum</param>
		/// <param name="caption">Chart Caption</param>
		public ChartType(ChartTypeEnum chartTypeEnum, string caption)
		{
			ChartTypeEnum = chartTypeEnum;
			_caption = caption;
		}

		/// <summary>
		/// Gets the chart type enum.
		/// </summary>
		public ChartTypeEnum ChartTypeEnum
		{
			get { return _ChartTypeEnum; }
			set { _ChartTypeEnum = value; }
		}

		/// <summary>
		/// Gets chart type caption.
		/// </summary>
		public string Caption
		{
			get
			{
				if (string.IsNullOrEmpty(_caption))
				{
					// Falls back to a resource key built from the enum name, such as
					// "BrariVanChartControl.ChartType.Pie". The result is cached in _caption.
					_caption = DashboardAddIn.Instance.Localizer.GetResourceString(string.Format(ChartTypeKey, Enum.GetName(typeof(ChartTypeEnum), this.ChartTypeEnum)));
				}

				return _caption;
			}
		}

		/// <summary>
		/// Gets chart type sub types.
		/// </summary>
		public ChartTypeCollection ChartSubTypes
		{
			get { return _ChartSubTypes; }
		}

	}

	/// <summary>
	/// Represents a chart type collection
	/// </summary>
    public class ChartTypeCollection : List<ChartType>
    {
		/// <summary>
		/// Returns a <see cref="T:BrariVan.Application.TechnicianClient.AddIn.Dashboard.ChartType"/> instance using a chart type enum.
		/// </summary>
		/// <param name="ChartTypeEnum">Chart Type Enum</param>
		/// <returns>
		/// A <see cref="T:BrariVan.Application.TechnicianClient.AddIn.Dashboard.ChartType"/> instance or null if not found.
		/// </returns>
		public virtual ChartType this[ChartTypeEnum ChartTypeEnum]
		{
			get
			{
				// Linear search that returns the first match, or null when no entry matches.
				foreach (ChartType chartType in this)
				{
					if (ChartTypeEnum.Equals(chartType.ChartTypeEnum))
						return chartType;
				}

				return null;
			}
		}
    }
}
