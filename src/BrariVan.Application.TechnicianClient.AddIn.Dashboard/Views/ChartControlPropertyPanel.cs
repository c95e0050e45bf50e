#region

using System;
using System.Windows.Forms;
using BrariVan.Core.BOM.Dashboard;

#endregion

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard.Classes
{
    /// <summary>
    /// The panel beside a KPI chart view where the user chooses what the chart shows.
    /// </summary>
    public class ChartControlPropertyPanel : UserControl
    {
        public event EventHandler ChartNeedsRedraw;

        public BrariVanChartControl BrariVanChartControl { get; set; }

        public Dimension ActiveFirstGroup { get; private set; }

        public Dimension ActiveSecondGroup { get; private set; }

        public Measure ActiveMeasure { get; private set; }

        public Business.Dashboard.TimeSlice ActiveTimePeriod { get; private set; }

        public Filter Filter { get; private set; }

        public ChartTypeEnum ChartTypeEnum { get; private set; }

        public bool ShowingTrending { get; private set; }

        public void ApplyMetaData()
        {
            throw new NotImplementedException();
        }

        public void SetLabelsBasedOnAxis()
        {
            throw new NotImplementedException();
        }

        public void ReloadPropertyPanel()
        {
            throw new NotImplementedException();
        }
    }
}
