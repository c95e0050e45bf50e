/*
 * Opens the Dashboard's saved home-page charts as chart views and checks the drawn points against
 * counts computed from the work_order rows. Each test takes a saved GridView from
 * HomePageModule.Charts by name. Open loads it into a BrariVanChartControl inside a KpiControl on
 * a shown form and queries it. Choose simulates a pick in the property panel. Points adds up each
 * argument's values over all displayed series, so stacked and plain charts both compare with
 * Count. The constructor prepares the database, sign-in and add-in before every test, and Dispose
 * takes the add-in back out of TDE.AddIns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Business.Dashboard;
using BrariVan.Core.BOM.Common;
using BrariVan.Core.DataAccess;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using Xunit;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard.Tests
{
    /// <summary>The Dashboard's chart views, opened as the Dashboard explorer opens a saved view.</summary>
    public class ChartViewTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test gets its own
        /// add-in, form and KpiControl, and Dispose runs after each one.
        /// </summary>
        private readonly DashboardAddIn _addIn = new DashboardAddIn();
        private readonly Form _form = new Form();
        private readonly KpiControl _kpiControl = new KpiControl();
        /// <summary>
        /// Every work order with its technician's full_name. The LEFT JOIN keeps unassigned work
        /// orders, whose full_name is DBNull.
        /// </summary>
        private readonly List<DataRow> _workOrders;

        public ChartViewTests()
        {
            TestDatabase.Use();
            TDE.SignIn();
            TestDatabase.ForgetAddIn();
            // The add-in is registered under DashboardAddIn.Key before Initialize and LoadModules,
            // the same order AddInLoadingTests uses.
            TDE.AddIns.Add(DashboardAddIn.Key, _addIn);
            _addIn.Initialize();
            _addIn.LoadModules();
            // The licence check keeps the Dashboard module out; the test puts it in as a licensed start would.
            TestDatabase.InstallDashboardModule(_addIn);
            _kpiControl.Dock = DockStyle.Fill;
            _form.Size = new System.Drawing.Size(900, 600);
            _form.Controls.Add(_kpiControl);
            // Showing the form creates the window handles of the form and its KpiControl before
            // any view is opened into it.
            _form.Show();
            // The rows are read once, after the module is installed, through a separate session
            // with the signed-in credentials. Every test compares against this snapshot.
            using (DBSession session = DBSession.OpenNew(TDE.Credentials).Connect())
            {
                _workOrders = session.Query("SELECT w.*, t.full_name FROM work_order w LEFT JOIN technician t ON t.id = w.technician_id")
                    .Rows.Cast<DataRow>().ToList();
            }
        }

        /// <summary>
        /// Disposing the form also disposes its child controls, including the KpiControl and the
        /// views opened into it. The add-in is disposed next and then removed from TDE.AddIns,
        /// where the next test's constructor adds a new one under the same key.
        /// </summary>
        public void Dispose()
        {
            _form.Dispose();
            _addIn.Dispose();
            TDE.AddIns.Remove(DashboardAddIn.Key);
            TestDatabase.ForgetAddIn();
        }

        [Fact]
        public void PanelChoices_RequeryTheChart_AndMarkTheViewModified()
        {
            GridView saved = SavedView("Open Work Orders by Priority");
            BrariVanChartControl view = Open(saved, saved.Layout);
            // Open work orders are those whose status is not the string "Closed". The saved view
            // is expected to chart exactly these by priority, one point per priority holding its
            // count.
            List<DataRow> open = _workOrders.Where(w => (string)w["status"] != "Closed").ToList();

            Assert.Equal(Count(open, "priority"), Points(view));
            Assert.Equal("Open Work Orders by Priority", Chart(view).Titles[0].Text);
            Assert.False(view.Modified);

            // Switching to Pie must re-query the chart into one displayed series with the same
            // counts, and must mark the view modified.
            Choose(view, "chartTypeComboBox", "Pie");
            Assert.IsType<PieSeriesView>(Chart(view).GetDisplayedSeries().Single().View);
            Assert.Equal(Count(open, "priority"), Points(view));
            Assert.True(view.Modified);

            Choose(view, "firstGroupComboBox", "Category");
            Choose(view, "measureComboBox", "Technicians");
            // Each category's expected value is the number of distinct technicians on its open
            // work orders, and unassigned rows are left out. For example, three open orders held
            // by two technicians plus one unassigned order in a category give 2.
            Dictionary<string, double> techniciansByCategory = open.Where(w => w["technician_id"] != DBNull.Value)
                .GroupBy(w => (string)w["category"]).ToDictionary(g => g.Key, g => (double)g.Select(w => w["technician_id"]).Distinct().Count());
            Assert.Equal(techniciansByCategory, Points(view));
            Assert.Contains("Technicians", Description(view));

            // Saved, the view is no longer modified, and its layout brings the chart back.
            MemoryStream layout = new MemoryStream();
            // Saving the full layout clears Modified. The saved bytes are decoded as UTF-8 and
            // opened into a second view, which must keep the Pie type and the technician counts.
            view.SaveLayoutToStream(layout, OptionsLayoutBase.FullLayout);
            Assert.False(view.Modified);
            BrariVanChartControl restored = Open(saved, Encoding.UTF8.GetString(layout.ToArray()));
            Assert.IsType<PieSeriesView>(Chart(restored).GetDisplayedSeries().Single().View);
            Assert.Equal(techniciansByCategory, Points(restored));
        }

        [Fact]
        public void TrendingView_ShowsItsTimePeriod_AndNoDataFoundWhenThePeriodHasNoRows()
        {
            GridView saved = SavedView("Work Orders Opened by Month");
            BrariVanChartControl view = Open(saved, saved.Layout);
            // The home page service's time periods, searched below for one in which no work order
            // was opened.
            TimeSliceCollection slices = _addIn.HomePageModule.Service.GetTimeSlices();
            DateTime since = DateTime.Today.AddDays(1).AddMonths(-12);
            // The default window starts one day after the date twelve months back from today.
            // Points are keyed by the yyyy-MM text of open_date, one point per month counting that
            // month's work orders.
            Assert.Equal(Count(_workOrders.Where(w => (DateTime)w["open_date"] >= since), "open_date", "yyyy-MM"), Points(view));
            Assert.Contains("(Last 12 Months)", Chart(view).Titles[0].Text);

            // This is the first slice in which no open_date falls in the range from StartDate
            // inclusive to EndDate exclusive. First throws if every slice has rows, so the sample
            // data must leave at least one period empty.
            BrariVan.Business.Dashboard.TimeSlice empty = slices.First(s =>
                !_workOrders.Any(w => (DateTime)w["open_date"] >= s.StartDate && (DateTime)w["open_date"] < s.EndDate));
            Choose(view, "timePeriodComboBox", empty.Caption);

            // An empty period draws no points, puts its caption in the first title and adds the
            // no-data text as a second title.
            Assert.Empty(Points(view));
            Assert.Contains("(" + empty.Caption + ")", Chart(view).Titles[0].Text);
            Assert.Equal("<<No Data Found>>", Chart(view).Titles[1].Text);
        }

        [Fact]
        public void Revert_BringsBackTheSavedChart()
        {
            GridView saved = SavedView("My Open Work Orders");
            BrariVanChartControl view = Open(saved, saved.Layout);
            // The saved layout: open work orders of the signed-in technician by category, stacked by priority.
            List<DataRow> mine = _workOrders.Where(w => (string)w["status"] != "Closed" && w["full_name"] as string == TDE.Session.ClientFullName).ToList();
            // full_name is read with as string, so unassigned rows give null and never count as
            // the signed-in technician's own.
            Dictionary<string, double> byCategory = Count(mine, "category");
            Assert.Equal(byCategory, Points(view));
            // Stacked by priority gives one displayed series per distinct priority among these
            // rows. Names are compared sorted, so series order is not part of the check.
            Assert.Equal(mine.Select(w => (string)w["priority"]).Distinct().OrderBy(s => s), Chart(view).GetDisplayedSeries().Select(s => s.Name).OrderBy(s => s));
            Assert.Contains("filtered by", Description(view));

            // No second grouping: the series are the categories themselves, as in a view's default layout.
            ComboBox second = ((BrariVanLabeledComboBox)view.Controls.Find("secondGroupComboBox", true).Single()).ComboBox;
            // The first item's own display text is passed to Choose, whatever it reads.
            Choose(view, "secondGroupComboBox", second.GetItemText(second.Items[0]));
            // Without a second grouping the series names equal the category keys, and the summed
            // points keep the same per-category counts.
            Assert.Equal(byCategory.Keys.OrderBy(s => s), Chart(view).GetDisplayedSeries().Select(s => s.Name).OrderBy(s => s));
            Assert.Equal(byCategory, Points(view));

            Choose(view, "chartTypeComboBox", "Pie");
            Choose(view, "firstGroupComboBox", "Status");
            Assert.True(view.Modified);
            Assert.Equal(Count(mine, "status"), Points(view));

            // Revert must undo both changes: the view is unmodified again, the template is back to
            // a stacked bar and the points are back to per-category counts. The template's view
            // type is checked rather than the displayed series.
            view.Revert();

            Assert.False(view.Modified);
            Assert.IsType<StackedBarSeriesView>(Chart(view).SeriesTemplate.View);
            Assert.Equal(byCategory, Points(view));
        }

        private GridView SavedView(string name)
        {
            // Single throws unless exactly one home page chart has that name, so a missing or
            // duplicated saved view fails the test here.
            return _addIn.HomePageModule.Charts.Single(v => v.Name == name);
        }

        /// <summary>A chart view of the saved view's table with the layout, shown and queried as the explorer does.</summary>
        private BrariVanChartControl Open(GridView saved, string layout)
        {
            // The new view takes its table, module and metadata id from the saved view before the
            // layout is loaded into it.
            BrariVanChartControl view = (BrariVanChartControl)_kpiControl.NewManagedView(ViewDisplayType.Chart);
            view.TableName = saved.TableName;
            view.Module = saved.Module;
            view.MetaDataId = saved.MetaDataId;
            // A null layout becomes an empty stream, since Encoding.GetBytes throws on a null
            // string.
            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(layout ?? string.Empty)))
            {
                view.CloneView(stream);
            }
            // The view is made the KpiControl's active view before RefreshData(true) queries it.
            _kpiControl.ActiveView = view;
            view.RefreshData(true);
            return view;
        }

        private static ChartControl Chart(Control view)
        {
            // Controls.Find with searchAllChildren true matches the control Name at every nesting
            // level. Single fails the test unless exactly one control named ChartControl is found.
            return (ChartControl)view.Controls.Find("ChartControl", true).Single();
        }

        private static string Description(Control view)
        {
            return view.Controls.Find("_statusBrariVanLabel", true).Single().Text;
        }

        /// <summary>The drawn points: each argument's value, added up over the series (the stacks of a stacked bar).</summary>
        private static Dictionary<string, double> Points(Control view)
        {
            // Only Values[0] of each point is added. For example, series High with Network 2 and
            // series Low with Network 1 give Network 3, which is what Count over the category
            // column yields.
            return Chart(view).GetDisplayedSeries().SelectMany(s => s.Points)
                .GroupBy(p => p.Argument).ToDictionary(g => g.Key, g => g.Sum(p => p.Values[0]));
        }

        private static Dictionary<string, double> Count(IEnumerable<DataRow> rows, string column, string format = null)
        {
            // Without a format, the column value is cast to string. With a format such as
            // "yyyy-MM", the DateTime is formatted so that all rows of one month share a key.
            // Counts are doubles so they compare with chart values.
            return rows.GroupBy(w => format == null ? (string)w[column] : ((DateTime)w[column]).ToString(format))
                .ToDictionary(g => g.Key, g => (double)g.Count());
        }

        /// <summary>The user picks the item shown as the text in one of the property panel's choices.</summary>
        private static void Choose(Control view, string name, string text)
        {
            ComboBox comboBox = ((BrariVanLabeledComboBox)view.Controls.Find(name, true).Single()).ComboBox;
            // A disabled choice fails the test, because the user could not pick it.
            Assert.True(comboBox.Enabled);
            // Single throws unless exactly one item displays the given text.
            comboBox.SelectedItem = comboBox.Items.Cast<object>().Single(item => comboBox.GetItemText(item) == text);
            // Setting SelectedItem does not raise SelectionChangeCommitted, which WinForms raises
            // only for a user's pick. The protected OnSelectionChangeCommitted is therefore
            // invoked by reflection, so the view reacts as it would to a user.
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(comboBox, new object[] { EventArgs.Empty });
        }
    }
}
