#region

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.BOM.Common;
using BrariVan.Utility.Filter;

#endregion

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
    /// <summary>
    /// A chart of the Home Page: one of the saved chart views, chosen by the user.
    /// </summary>
    public class HomePageChart : BrariVanPanel, IPersistComponentSettings
    {
        private readonly ComboBox _chartViewComboBox;
        private readonly BrariVanChartControl _chartControl;
        private HomePageChartSettings _settings;
        private string _activeView;

        /// <summary>
        /// Creates a home page chart.
        /// </summary>
        public HomePageChart() : this(false)
        {
        }

        /// <summary>
        /// Creates a home page chart; a temporary one holds no controls and only serves to read the charts' settings.
        /// </summary>
        /// <param name="isTemporary">Whether the chart only serves to read settings.</param>
        public HomePageChart(bool isTemporary)
        {
            if (isTemporary)
            {
                return;
            }
            _chartControl = new BrariVanChartControl(true);
            _chartControl.Dock = DockStyle.Fill;
            _chartViewComboBox = new ComboBox();
            _chartViewComboBox.Name = "chartViewComboBox";
            _chartViewComboBox.Dock = DockStyle.Top;
            _chartViewComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            _chartViewComboBox.DisplayMember = "Name";
            _chartViewComboBox.DropDown += chartViewComboBox_DropDown;
            _chartViewComboBox.SelectionChangeCommitted += chartViewComboBox_SelectionChangeCommitted;
            _chartViewComboBox.DropDownClosed += chartViewComboBox_SelectionChangeCommitted;
            Controls.Add(_chartControl);
            Controls.Add(_chartViewComboBox);
        }

        /// <summary>
        /// Gets or sets the key under which the chart keeps its user settings.
        /// </summary>
        public string UserSettingsKey { get; set; }

        /// <summary>
        /// Sets the data the chart shows before its first refresh.
        /// </summary>
        public DataTable PreloadedData
        {
            set
            {
                if (value != null)
                {
                    RefreshData(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the chart view shown, by its object name (module, type, name and render type).
        /// </summary>
        public string ActiveView
        {
            get { return _activeView; }
            set
            {
                GridView chartView = FindChartView(value);
                if (chartView == null)
                {
                    return;
                }
                _activeView = value;
                LoadChartView(chartView);
            }
        }

        /// <summary>
        /// Gets the chart control.
        /// </summary>
        public BrariVanChartControl ChartControl
        {
            get { return _chartControl; }
        }

        /// <summary>
        /// Re-queries the chart view's data.
        /// </summary>
        public void RefreshData()
        {
            _chartControl.RefreshData(false);
        }

        /// <summary>
        /// Shows the given data.
        /// </summary>
        /// <param name="data">The rows of the chart view's query.</param>
        public void RefreshData(DataTable data)
        {
            _chartControl.RefreshData(data);
            _chartControl.ResyncChart();
        }

        #region IPersistComponentSettings Members

        public bool SaveSettings { get; set; }

        public string SettingsKey
        {
            get { return UserSettingsKey; }
            set { UserSettingsKey = value; }
        }

        public void LoadComponentSettings()
        {
            _settings = new HomePageChartSettings(this, UserSettingsKey);
            _chartControl.ShowTitle = _settings.ShowTitle;
            _chartControl.ShowLegend = _settings.ShowLegend;
            _chartControl.ShowXLabel = _settings.ShowXLabel;
            _chartControl.ShowYLabel = _settings.ShowYLabel;
            _chartControl.Rotated = _settings.Rotated;
        }

        public void SaveComponentSettings()
        {
            if (_settings == null)
            {
                return;
            }
            _settings.ActiveView = _activeView;
            _settings.ActiveQuery = _chartControl.ActiveQuery;
            _settings.ActiveTable = _chartControl.TableName;
            _settings.ActiveTimeDimension = _chartControl.TimeDimension;
            _settings.ActiveTimeSlice = _chartControl.TimeSlice;
            _settings.ShowTitle = _chartControl.ShowTitle;
            _settings.ShowLegend = _chartControl.ShowLegend;
            _settings.ShowXLabel = _chartControl.ShowXLabel;
            _settings.ShowYLabel = _chartControl.ShowYLabel;
            _settings.Rotated = _chartControl.Rotated;
            _settings.Save();
        }

        public void ResetComponentSettings()
        {
            if (_settings != null)
            {
                _settings.Reset();
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && _chartControl != null)
            {
                SaveComponentSettings();
            }
            base.Dispose(disposing);
        }

        private static string GetChartViewName(GridView chartView)
        {
            return chartView.Module + chartView.Type + chartView.Name + chartView.RenderType;
        }

        /// <summary>
        /// Gets the home page module's chart views: the Dashboard hands on every view it saves, pivot views too.
        /// </summary>
        private static IEnumerable<GridView> ChartViews()
        {
            foreach (GridView view in DashboardAddIn.Instance.HomePageModule.Charts)
            {
                if (Equals(view.RenderType, ViewDisplayType.Chart))
                {
                    yield return view;
                }
            }
        }

        private static GridView FindChartView(string name)
        {
            foreach (GridView chartView in ChartViews())
            {
                if (GetChartViewName(chartView) == name)
                {
                    return chartView;
                }
            }
            return null;
        }

        private void LoadChartView(GridView chartView)
        {
            _chartControl.TableName = chartView.TableName;
            _chartControl.DisplayText = chartView.Name;
            // A layout without a filter leaves the chart's filter as it is: the one of the view shown before goes.
            _chartControl.Filter = new FilterParameter();
            _chartControl.FilterString = string.Empty;
            using (MemoryStream layout = new MemoryStream(Encoding.UTF8.GetBytes(chartView.Layout ?? string.Empty)))
            {
                _chartControl.CloneView(layout);
            }
            FillChartViews();
        }

        /// <summary>
        /// Lists the chart views (shown by name) and selects the active one.
        /// </summary>
        private void FillChartViews()
        {
            _chartViewComboBox.BeginUpdate();
            try
            {
                _chartViewComboBox.Items.Clear();
                foreach (GridView chartView in ChartViews())
                {
                    int index = _chartViewComboBox.Items.Add(chartView);
                    if (GetChartViewName(chartView) == _activeView)
                    {
                        _chartViewComboBox.SelectedIndex = index;
                    }
                }
            }
            finally
            {
                _chartViewComboBox.EndUpdate();
            }
        }

        private void chartViewComboBox_DropDown(object sender, EventArgs e)
        {
            // Chart views may have been added, removed or renamed in the Dashboard since the list was filled.
            FillChartViews();
        }

        private void chartViewComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            GridView chartView = _chartViewComboBox.SelectedItem as GridView;
            if (chartView == null)
            {
                return;
            }
            // Closing the list (which is where some runtimes leave a choice made with the keyboard) may change nothing.
            string chosen = GetChartViewName(chartView);
            if (chosen == _activeView)
            {
                return;
            }
            ActiveView = chosen;
            _chartControl.RefreshData(true);
            SaveComponentSettings();
        }
    }

    /// <summary>
    /// The settings of a home page chart, kept under the chart's UserSettingsKey.
    /// </summary>
    internal sealed partial class HomePageChartSettings
    {
        /// <summary>
        /// Gets the context the settings provider is given, with the settings key in it (Mono's ApplicationSettingsBase
        /// leaves the key out, so that the top and bottom charts would share their settings).
        /// </summary>
        public override SettingsContext Context
        {
            get
            {
                SettingsContext context = base.Context;
                context["SettingsKey"] = SettingsKey ?? string.Empty;
                return context;
            }
        }
    }
}
