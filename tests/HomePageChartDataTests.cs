/*
 * Checks that the dashboard add-in's home page module, once its chart data is initialized, lists
 * its default top and bottom charts among its charts and fills its two non-public chart tables
 * with the same counts the test works out itself from the work_order table. The constructor
 * selects the test database, signs in, registers the add-in under its key and then initializes it
 * and loads its modules. Dispose releases the add-in and removes the registration, so each fact
 * starts from a fresh add-in. Rows reads a chart table by reflection and turns it into an
 * argument-to-count map.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using BrariVan.Application.Framework.AOM;
using BrariVan.Core.DataAccess;
using Xunit;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard.Tests
{
    public class HomePageChartDataTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each fact, so each fact gets its own add-in, and
        /// Dispose releases it.
        /// </summary>
        private readonly DashboardAddIn _addIn = new DashboardAddIn();

        public HomePageChartDataTests()
        {
            TestDatabase.Use();
            TDE.SignIn();
            TestDatabase.ForgetAddIn();
            TDE.AddIns.Add(DashboardAddIn.Key, _addIn);
            _addIn.Initialize();
            _addIn.LoadModules();
        }

        public void Dispose()
        {
            _addIn.Dispose();
            TDE.AddIns.Remove(DashboardAddIn.Key);
            TestDatabase.ForgetAddIn();
        }

        [Fact]
        public void InitializeChartData_LoadsTheConfiguredChartsAndTheRowsOfTheirQueries()
        {
            HomePageModule module = _addIn.HomePageModule;

            module.InitializeChartData();

            // The configured charts are saved chart views the signed-in technician sees.
            List<string> charts = module.Charts.Select(c => c.Module + c.Type + c.Name + c.RenderType).ToList();
            // Each chart's key is Module, Type, Name and RenderType joined with no separator, so a
            // default chart must be stored in that same joined form to be found.
            Assert.Contains(module.DefaultTopChart, charts);
            Assert.Contains(module.DefaultBottomChart, charts);

            // Work orders of the sample data, counted here without the dashboard's queries.
            List<DataRow> workOrders;
            using (DBSession session = DBSession.OpenNew(TDE.Credentials).Connect())
            {
                workOrders = session.Query("SELECT status, priority, open_date FROM work_order").Rows.Cast<DataRow>().ToList();
            }
            // Top: open work orders by priority (point in time).
            Dictionary<string, int> openByPriority = workOrders
                .Where(w => (string)w["status"] != "Closed")
                .GroupBy(w => (string)w["priority"]).ToDictionary(g => g.Key, g => g.Count());
            // Bottom: work orders opened by month over the last twelve months (trend).
            DateTime since = DateTime.Today.AddDays(1).AddMonths(-12);
            Dictionary<string, int> openedByMonth = workOrders
                .Where(w => (DateTime)w["open_date"] >= since)
                .GroupBy(w => ((DateTime)w["open_date"]).ToString("yyyy-MM")).ToDictionary(g => g.Key, g => g.Count());

            // Assert.Equal on dictionaries compares keys and counts whatever their order, so row
            // order in the chart table does not matter.
            Assert.Equal(openByPriority, Rows(module, "TopChartData", "Priority", "OpenWorkOrders"));
            Assert.Equal(openedByMonth, Rows(module, "BottomChartData", "OpenMonth", "WorkOrdersOpened"));
            // This keeps the comparison from passing trivially when the sample data has a single
            // priority or only a few months.
            Assert.True(openByPriority.Count > 1 && openedByMonth.Count >= 12, "the sample data spread over priorities and months");
        }

        private static Dictionary<string, int> Rows(HomePageModule module, string property, string argument, string value)
        {
            DataTable data = (DataTable)typeof(HomePageModule)
                .GetProperty(property, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(module, null);
            // The argument column must hold strings, and an argument value that appears twice
            // would make ToDictionary throw. Convert.ToInt32 accepts whatever numeric type the
            // count column returns.
            return data.Rows.Cast<DataRow>().ToDictionary(r => (string)r[argument], r => Convert.ToInt32(r[value]));
        }
    }
}
