#region

using System;
using System.Configuration;
using System.Data;
using BrariVan.Application.Framework.WinForms;

#endregion

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
    /// <summary>
    /// A chart of the Home Page: one of the saved chart views, chosen by the user.
    /// </summary>
    public class HomePageChart : BrariVanPanel, IPersistComponentSettings
    {
        public HomePageChart() : this(false)
        {
        }

        public HomePageChart(bool isTemporary)
        {
            if (!isTemporary)
            {
                ChartControl = new BrariVanChartControl(true);
            }
        }

        public string UserSettingsKey { get; set; }

        public DataTable PreloadedData { get; set; }

        public string ActiveView { get; set; }

        public BrariVanChartControl ChartControl { get; private set; }

        public bool SaveSettings { get; set; }

        public string SettingsKey { get; set; }

        // Until the home page chart is written, the chart stays empty: these do nothing.
        public void RefreshData()
        {
        }

        public void RefreshData(DataTable data)
        {
        }

        public void LoadComponentSettings()
        {
        }

        public void SaveComponentSettings()
        {
        }

        public void ResetComponentSettings()
        {
        }
    }
}
