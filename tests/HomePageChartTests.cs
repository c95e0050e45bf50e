/*
 * Starts the technician client twice with one fresh settings file to check the home page's top
 * chart. The first run compares the drawn points with open work orders counted by priority
 * straight from the database. It then chooses the signed-in technician's saved chart view through
 * the view combo box and checks the redrawn points. The second run checks that this choice became
 * the default top chart, stayed apart from the bottom default, and is drawn at start. Points adds
 * up the drawn values per argument over all displayed series, so a stacked chart compares equal to
 * plain per-category counts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.BOM.Common;
using BrariVan.Core.DataAccess;
using DevExpress.XtraCharts;
using Xunit;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard.Tests
{
    /// <summary>The home page's top chart in the started program, and after a restart.</summary>
    public class HomePageChartTests
    {
        [Fact]
        public void TopChart_ShowsTheConfiguredQuery_AndTheViewTheUserChoosesIsTheTopChartOfTheNextStart()
        {
            TestDatabase.Use();
            string settingsFile = TestDatabase.NewSettingsFile();
            // The settings path is set before either host starts, so both runs read and write the
            // same file; the finally block deletes it.
            BrariVanSettingsProvider.SettingsFilePath = settingsFile;
            List<DataRow> workOrders;
            using (DBSession session = DBSession.OpenNew(null).Connect())
            {
                workOrders = session.Query("SELECT w.*, t.full_name FROM work_order w LEFT JOIN technician t ON t.id = w.technician_id").Rows.Cast<DataRow>().ToList();
            }
            // The configured top chart: open work orders by priority.
            List<DataRow> open = workOrders.Where(w => (string)w["status"] != "Closed").ToList();
            // Counts are stored as double because the drawn point values they are compared with
            // are doubles.
            Dictionary<string, double> openByPriority = open.GroupBy(w => (string)w["priority"]).ToDictionary(g => g.Key, g => (double)g.Count());
            Dictionary<string, double> mineByCategory;
            string chosen;
            TestDatabase.ForgetAddIn();
            try
            {
                using (TechnicianClientHost host = TechnicianClientHost.Start(null))
                {
                    HomePageChart topChart = TopChart();
                    Assert.Equal(openByPriority, Points(topChart));
                    // The chosen chart, the signed-in technician's saved one: his open work orders by category, stacked by priority.
                    mineByCategory = open.Where(w => w["full_name"] as string == TDE.Session.ClientFullName)
                        .GroupBy(w => (string)w["category"]).ToDictionary(g => g.Key, g => (double)g.Count());

                    // Single throws unless exactly one control has this name, anywhere in the
                    // chart's control tree.
                    ComboBox views = (ComboBox)topChart.Controls.Find("chartViewComboBox", true).Single();
                    GridView mine = DashboardAddIn.Instance.HomePageModule.Charts.Single(v => v.Name == "My Open Work Orders");
                    chosen = mine.Module + mine.Type + mine.Name + mine.RenderType;
                    // The protected handlers are called the way a user's open, pick and commit
                    // would raise them, with the selection set in between. Setting SelectedItem
                    // alone does not raise SelectionChangeCommitted.
                    typeof(ComboBox).GetMethod("OnDropDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(views, new object[] { EventArgs.Empty });
                    views.SelectedItem = mine;
                    typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(views, new object[] { EventArgs.Empty });

                    Assert.Equal(mineByCategory, Points(topChart));
                }
                // ForgetAddIn is called between the two starts, just as before the first start.
                TestDatabase.ForgetAddIn();

                using (TechnicianClientHost host = TechnicianClientHost.Start(null))
                {
                    Assert.Equal(chosen, DashboardAddIn.Instance.HomePageModule.DefaultTopChart);
                    // The chosen view must become only the top default, not the bottom one as
                    // well.
                    Assert.NotEqual(chosen, DashboardAddIn.Instance.HomePageModule.DefaultBottomChart);
                    Assert.Equal(mineByCategory, Points(TopChart()));
                }
            }
            finally
            {
                TestDatabase.ForgetAddIn();
                File.Delete(settingsFile);
            }
        }

        private static HomePageChart TopChart()
        {
            HomePageExplorer explorer = Assert.IsType<HomePageExplorer>(TDE.ActiveExplorer);
            return (HomePageChart)explorer.HomePagePanel.Controls.Find("homePageChart1", true).Single();
        }

        /// <summary>The drawn points: each argument's value, added up over the series (the stacks of a stacked bar).</summary>
        private static Dictionary<string, double> Points(HomePageChart chart)
        {
            ChartControl drawn = (ChartControl)chart.ChartControl.Controls.Find("ChartControl", true).Single();
            // Only the first value of each point is used. Points are grouped by argument across
            // series, so stacks of 2 and 3 on "Hardware" give 5.
            return drawn.GetDisplayedSeries().SelectMany(s => s.Points).GroupBy(p => p.Argument).ToDictionary(g => g.Key, g => g.Sum(p => p.Values[0]));
        }
    }
}
