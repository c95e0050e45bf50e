/*
 * Tests the Dashboard explorer inside a started TechnicianClientHost. The nested Dashboard class
 * starts the host with its own settings file, installs, loads and activates the Dashboard module,
 * and exposes the explorer's view bar, KpiControl, ViewManager and the view bar's top menu item.
 * The tests drive the view bar menus with PerformClick and ShowDropDown, then check the active
 * view, menu texts and checks, command states, the home page chart lists and saved_view rows read
 * by direct queries. Tests that change the database undo the change in a finally block.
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
using BrariVan.Business.Dashboard;
using BrariVan.Core.BOM.Common;
using TimeSliceValue = BrariVan.Core.BOM.Dashboard.TimeSlice;
using BrariVan.Core.DataAccess;
using DevExpress.XtraNavBar;
using DevExpress.XtraPivotGrid;
using BrariVan.Core.Localization;
using Xunit;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard.Tests
{
    /// <summary>The Dashboard explorer in the running host, its module installed as the tests do behind the licence check.</summary>
    public class DashboardExplorerTests
    {
        /// <summary>
        /// xUnit runs the constructor before each test, so each test starts after
        /// TestDatabase.Use(). The empty-database test calls it again itself after moving
        /// DatabasePath away.
        /// </summary>
        public DashboardExplorerTests()
        {
            TestDatabase.Use();
        }

        [Fact]
        public void ViewBar_ListsTheSavedViewsByModule_AndChoosingOneMakesItTheActiveView()
        {
            // Another module's point-in-time system views, read between the Help Desk's: each module's menu keeps its own order.
            HomePageTests.Execute("INSERT INTO saved_view (id, view_key, module, name, view_type, render_type, table_name, display_order) VALUES " +
                    "(901, 'Dashboard.KpiView', 'Inventory', 'Backlog Chart', 'System', 'Chart', 'WorkOrderBacklog', 1), " +
                    "(902, 'Dashboard.KpiView', 'Inventory', 'Backlog Pivot', 'System', 'Pivot', 'WorkOrderBacklog', 1), " +
                    "(903, 'Dashboard.KpiView', 'Inventory', 'Trend Chart', 'System', 'Chart', 'WorkOrderTrend', 1)");
            // The three inserted Inventory system views all have display_order 1 and ids 901 to
            // 903, mixing Chart and Pivot over two tables. The finally deletes these ids whether
            // or not the assertions pass, so no later test sees them.
            try
            {
                using (Dashboard dashboard = Dashboard.Start())
                {
                    // The expected rows are Dashboard.KpiView views that are shared (owner_id
                    // null) or owned by the signed-in technician, ordered by display_order then
                    // id, each with its KPI's kpi_type. A view whose table has no kpi_definition
                    // row drops out of the inner join.
                    DataTable saved = dashboard.Query(
                        "SELECT v.module, v.name, v.view_type, k.kpi_type FROM saved_view v JOIN kpi_definition k ON k.table_name = v.table_name " +
                        "WHERE v.view_key = 'Dashboard.KpiView' AND (v.owner_id IS NULL OR v.owner_id = @p0) ORDER BY v.display_order, v.id", TDE.Credentials.TechnicianId);
                    foreach (string module in saved.Rows.Cast<DataRow>().Select(r => (string)r["module"]).Distinct())
                    {
                        // For each module that has views, the top item holds an item named after
                        // the module, and that item holds one named module + "SystemMenuItem".
                        ToolStripMenuItem moduleItem = (ToolStripMenuItem)dashboard.TopItem.DropDownItems[module];
                        ToolStripMenuItem systemItem = (ToolStripMenuItem)moduleItem.DropDownItems[module + "SystemMenuItem"];
                        // Items tagged with an IManagedView are listed by ViewCaption and the
                        // headings by Name, so headings and views compare in one ordered list.
                        List<string> system = systemItem.DropDownItems.Cast<ToolStripItem>()
                            .Select(item => item.Tag is IManagedView ? ((IManagedView)item.Tag).ViewCaption : item.Name).ToList();
                        // names filters the saved rows by module and view_type, and also by
                        // kpi_type unless kpiType is null. The query's order is kept.
                        Func<string, string, IEnumerable<string>> names = (type, kpiType) => saved.Rows.Cast<DataRow>()
                            .Where(r => (string)r["module"] == module && (string)r["view_type"] == type && (kpiType == null || (string)r["kpi_type"] == kpiType))
                            .Select(r => (string)r["name"]);
                        // Point-in-time system views under their heading, then the trending ones; the user's own views below.
                        Assert.Equal(new[] { module + "PointInTimeMenuItem" }.Concat(names("System", "PointInTime"))
                            .Concat(new[] { module + "TrendingMenuItem" }).Concat(names("System", "Trending")), system);
                        Assert.Equal(DashboardAddIn.Instance.Localizer[LK.STRNAME_POINT_IN_TIME_DATA_TYPE_NAME_LOCAL_KEY], systemItem.DropDownItems[module + "PointInTimeMenuItem"].Text);
                        Assert.Equal(DashboardAddIn.Instance.Localizer[LK.STRNAME_TRENDEDVALUES_DATA_TYPE_NAME_LOCAL_KEY], systemItem.DropDownItems[module + "TrendingMenuItem"].Text);
                        // User views sit directly under the module item, not under its system
                        // item, and must appear in the query's order.
                        Assert.Equal(names("User", null), moduleItem.DropDownItems.Cast<ToolStripItem>()
                            .Where(item => item.Tag is IManagedView).Select(item => ((IManagedView)item.Tag).ViewCaption));
                    }

                    // This takes the first Help Desk system view whose item Name ends with
                    // "Pivot". Clicking it must make its tagged view active in both the KpiControl
                    // and the ViewManager, with the KpiControl as its parent.
                    ToolStripItem pivotItem = dashboard.SystemViewItems("Help Desk").First(item => item.Name.EndsWith("Pivot"));
                    pivotItem.PerformClick();

                    IManagedView pivot = (IManagedView)pivotItem.Tag;
                    Assert.Same(pivot, dashboard.KpiControl.ActiveView);
                    Assert.Same(pivot, dashboard.ViewManager.ActiveView);
                    Assert.Same(dashboard.KpiControl, ((Control)pivot).Parent);
                    // After the click, the top item's text ends with " - " plus the view's
                    // DisplayText, the clicked item is checked, and the module's PrintKpi command
                    // is enabled.
                    Assert.EndsWith(" - " + pivot.DisplayText, dashboard.TopItem.Text);
                    Assert.True(((ToolStripMenuItem)pivotItem).Checked);
                    Assert.True(dashboard.Module.Commands["PrintKpi"].Enabled);
                }
            }
            finally
            {
                HomePageTests.Execute("DELETE FROM saved_view WHERE id IN (901, 902, 903)");
            }
        }

        [Fact]
        public void SaveAs_AddsAUserViewThatTheHomePageChartsHold_RenamingAndRemovingItReachThem()
        {
            using (Dashboard dashboard = Dashboard.Start())
            {
                IManagedView chart = dashboard.ViewManager.ActiveView;
                HomePageModule homePage = DashboardAddIn.Instance.HomePageModule;
                // The random six-character suffix keeps reruns from meeting a name saved earlier.
                string name = "Backlog " + Guid.NewGuid().ToString("N").Substring(0, 6);

                // DoSaveViewAs must return true and leave a different view object active. The test
                // then finds that view exactly once in HomePageModule.Charts, with the new name
                // and the technician as owner, and listed under its module's item.
                Assert.True(dashboard.ViewManager.DoSaveViewAs(chart, name, ViewType.User, false));

                IManagedView saved = dashboard.ViewManager.ActiveView;
                Assert.NotSame(chart, saved);
                GridView held = Assert.Single(homePage.Charts, c => c.Id == saved.Id);
                Assert.Equal(name, held.Name);
                Assert.Equal(TDE.Credentials.TechnicianId, held.OwnerId);
                Assert.Contains(((ToolStripMenuItem)dashboard.TopItem.DropDownItems[saved.Module]).DropDownItems.Cast<ToolStripItem>(), item => item.Tag == saved);

                // A pivot view saved as a user view too: the home page charts offer the chart views only.
                ToolStripItem pivotItem = dashboard.SystemViewItems("Help Desk").First(item => item.Name.EndsWith("Pivot"));
                pivotItem.PerformClick();
                // The pivot is first made active by its item's click and is then saved under a
                // user name of its own.
                Assert.True(dashboard.ViewManager.DoSaveViewAs((IManagedView)pivotItem.Tag, name + " pivot", ViewType.User, false));
                IManagedView savedPivot = dashboard.ViewManager.ActiveView;
                HomePageExplorer homePageExplorer = (HomePageExplorer)dashboard.Host.Console.GetExplorer(homePage);
                // OnDropDown is invoked by reflection on every chartViewComboBox in the home page
                // panel before its items are read, as opening the list would raise DropDown. The
                // items are GridViews: the saved chart's id must be offered and the saved pivot's
                // must not. If no box is found, the loop checks nothing.
                foreach (ComboBox chooser in homePageExplorer.HomePagePanel.Controls.Find("chartViewComboBox", true))
                {
                    typeof(ComboBox).GetMethod("OnDropDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(chooser, new object[] { EventArgs.Empty });
                    List<int> offered = chooser.Items.Cast<GridView>().Select(v => v.Id).ToList();
                    Assert.Contains(saved.Id, offered);
                    Assert.DoesNotContain(savedPivot.Id, offered);
                }
                // The pivot copy is removed at once, so only the chart copy goes on to be renamed
                // and removed.
                Assert.True(dashboard.ViewManager.RemoveView(savedPivot));

                Assert.True(dashboard.ViewManager.RenameView(saved, name + " renamed"));
                // The rename must reach the Name of the GridView held in Charts, which is still
                // found by the same id.
                Assert.Equal(name + " renamed", Assert.Single(homePage.Charts, c => c.Id == saved.Id).Name);

                Assert.True(dashboard.ViewManager.RemoveView(saved));

                Assert.DoesNotContain(homePage.Charts, c => c.Id == held.Id);
                Assert.DoesNotContain(saved, dashboard.ViewManager.Views);
                // Removal must take the view out of Charts, ViewManager.Views and the saved_view
                // table. The count is compared with 0L because a boxed Int32 zero would not equal
                // a boxed long.
                Assert.Equal(0L, dashboard.Query("SELECT COUNT(*) AS n FROM saved_view WHERE id = @p0", held.Id).Rows[0]["n"]);
            }
        }

        [Fact]
        public void DrillAcross_ListsTheWorkOrdersOfTheFocusedCell_AndOpenReachesTheHelpDeskAddInTheHostLoaded()
        {
            using (Dashboard dashboard = Dashboard.Start())
            {
                ToolStripItem backlogItem = dashboard.SystemViewItems("Help Desk").First(item => item.Name.EndsWith("Pivot"));
                backlogItem.PerformClick();
                // The single BrariVanPivotGrid of the opened Help Desk pivot view is searched for
                // among all nested controls.
                BrariVanPivotGrid pivot = Descendants((Control)backlogItem.Tag).OfType<BrariVanPivotGrid>().Single();
                // This takes the first cell whose column value type is Value, which excludes
                // totals, and keeps its Priority field value. Focusing the cell by column and row
                // index sets the cell that the drill-across lists.
                PivotCellEventArgs cell = PivotViewTests.CellsOf(pivot).First(c => c.ColumnValueType == PivotGridValueType.Value);
                object priority = cell.GetFieldValue(pivot.Fields["Priority"]);
                pivot.Cells.FocusedCell = new System.Drawing.Point(cell.ColumnIndex, cell.RowIndex);

                // The pivot's own context menu, as a right click on the cell opens it.
                pivot.ContextMenuStrip.Items["drillAcrossToolStripMenuItem"].PerformClick();

                // Exactly one DrillAcrossForm must be open. Its drillAcrossGrid, read through the
                // Field helper, must list the ids of the open work orders with that priority in
                // ascending order.
                DrillAcrossForm form = PivotViewTests.OpenForms.OfType<DrillAcrossForm>().Single();
                BrariVanGrid grid = PivotViewTests.Field<BrariVanGrid>(form, "drillAcrossGrid");
                var expected = PivotViewTests.WorkOrders().Where(w => (string)w["status"] != "Closed" && Equals(w["priority"], priority)).Select(w => Convert.ToInt32(w["id"]));
                Assert.Equal(expected.OrderBy(id => id), grid.DataTable.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["WorkOrderId"])));

                // The second listed row is focused and opened, so at least two work orders must
                // match the priority. Opening it must leave a form titled "Work Order " plus that
                // row's id among the open forms.
                grid.FocusRow(1);
                PivotViewTests.Field<ToolStripItem>(form, "openMenuItem").PerformClick();
                Assert.Contains(PivotViewTests.OpenForms, f => f.Text == "Work Order " + grid.DataTable.Rows[1]["WorkOrderId"]);
            }
        }

        [Fact]
        public void AbandonChanges_RestoresAModifiedView()
        {
            using (Dashboard dashboard = Dashboard.Start())
            {
                // The last Help Desk pivot item is opened. Its time period box is the only
                // ComboBox under the view whose DataSource is a TimeSliceCollection.
                ToolStripItem trendItem = dashboard.SystemViewItems("Help Desk").Last(item => item.Name.EndsWith("Pivot"));
                trendItem.PerformClick();
                Control view = (Control)trendItem.Tag;
                BrariVanPivotGrid grid = Descendants(view).OfType<BrariVanPivotGrid>().Single();
                ComboBox timePeriods = Descendants(view).OfType<ComboBox>().Single(c => c.DataSource is TimeSliceCollection);
                // The saved slice and the current data source object are kept to compare with
                // after abandoning the changes.
                TimeSliceValue saved = grid.GraphViewTimeSlice;
                object savedData = grid.DataSource;

                // The user picks another time period: the pivot re-queries and the view is modified.
                timePeriods.SelectedItem = ((TimeSliceCollection)timePeriods.DataSource).First(t => t.EnumTimeSlice != saved);
                // Setting SelectedItem alone does not raise SelectionChangeCommitted, so the
                // protected method is invoked by reflection to raise it.
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(timePeriods, new object[] { EventArgs.Empty });
                Assert.True(((IManagedView)view).Modified);
                // A modified view is shown by a trailing "*" on the top item's text.
                Assert.EndsWith("*", dashboard.TopItem.Text);
                Assert.NotEqual(saved, grid.GraphViewTimeSlice);

                // The drop-down is opened before the click, as a user opens the menu first.
                dashboard.TopItem.ShowDropDown();
                dashboard.TopItem.DropDownItems["abandonChangesToCurrentViewToolStripMenuItem"].PerformClick();

                Assert.False(((IManagedView)view).Modified);
                Assert.False(dashboard.TopItem.Text.EndsWith("*"));
                // Abandoning restores the saved slice in both the grid and the box. The grid ends
                // up with a new data source object rather than the one it held before the change.
                Assert.Equal(saved, grid.GraphViewTimeSlice);
                Assert.Equal(saved, ((TimeSlice)timePeriods.SelectedItem).EnumTimeSlice);
                Assert.NotSame(savedData, grid.DataSource);
            }
        }

        [Fact]
        public void PrintKpi_IsDisabledWithoutAnActivePrintableView()
        {
            // A unique file name in the temp folder, so no other test's database is touched.
            string empty = Path.Combine(Path.GetTempPath(), "brarivan-tests-" + Guid.NewGuid().ToString("N") + ".sqlite");
            try
            {
                // A database whose technician has no KPI views: the explorer has no view to show or print.
                DBSession.DatabasePath = empty;
                // The session is opened with null credentials, before any sign-in. The KPI views
                // are deleted and the change is saved.
                using (DBSession session = DBSession.OpenNew(null).Connect())
                {
                    session.Execute("DELETE FROM saved_view WHERE view_key = 'Dashboard.KpiView'");
                    session.SaveChanges();
                }
                using (Dashboard dashboard = Dashboard.Start())
                {
                    // With no view to show, the KpiControl has no active view. PrintKpi is
                    // disabled in the module's commands, in the main menu's File.Print item and in
                    // the single item of the explorer's tasks group.
                    Assert.Null(dashboard.KpiControl.ActiveView);
                    Assert.False(dashboard.Module.Commands["PrintKpi"].Enabled);
                    Assert.False(((ToolStripItem)dashboard.Host.Window.MainMenu["File"]["File.Print"].WindowsTag).Enabled);
                    NavBarControl navBar = dashboard.Explorer.NavigationBarPanel.Controls.OfType<NavBarControl>().Single();
                    Assert.False(navBar.Groups["tasksNavBarGroup"].ItemLinks.Single().Item.Enabled);
                }
            }
            finally
            {
                // Use() is called before the files are deleted, so DatabasePath points back at the
                // shared database. The SQLite -wal and -shm companion files are deleted along with
                // the database when they exist.
                TestDatabase.Use();
                foreach (string file in new[] { empty, empty + "-wal", empty + "-shm" })
                    if (File.Exists(file)) File.Delete(file);
            }
        }

        [Fact]
        public void GuidedTask_ViewDashboard_StepsMoveAsTheViewBarMenusAreOpened()
        {
            using (Dashboard dashboard = Dashboard.Start())
            {
                GuidedTaskManager tasks = GuidedTaskManager.Instance;
                ((ToolStripItem)dashboard.Host.Window.MainMenu["Help"]["Help.GuidedTasks"]["Help.GuidedTasks.ViewDashboard"].WindowsTag).PerformClick();
                // The task is started from the Help menu item, as a user would start it. Its first
                // step's balloon must point at the view bar.
                GuidedStepCollection steps = tasks.Tasks.Single(t => t.Name == "ViewDashboard").Steps;
                Assert.Equal("ViewDashboard.SelectWorkOrderActivityFromMenu", tasks.CurrentStep.FullName);
                Assert.Same(dashboard.ViewBar, tasks.CurrentBalloon.Control);

                ToolStripMenuItem helpDesk = (ToolStripMenuItem)dashboard.TopItem.DropDownItems["Help Desk"];
                ToolStripMenuItem systemViews = (ToolStripMenuItem)helpDesk.DropDownItems["Help DeskSystemMenuItem"];
                // Opening each menu level moves the task one step forward: the top item, then Help
                // Desk, then the system views. Steps are compared by their metadata ids.
                dashboard.TopItem.ShowDropDown();
                Assert.Equal(steps["SelectHelpDeskFromMenu"].CaptionMetadataId, tasks.CurrentStep.CaptionMetadataId);
                helpDesk.ShowDropDown();
                Assert.Equal(steps["SelectSystemViewsFromMenu"].CaptionMetadataId, tasks.CurrentStep.CaptionMetadataId);
                systemViews.ShowDropDown();
                Assert.Equal(steps["SelectOverdueWorkOrdersFromMenu"].InstructionsMetadataId, tasks.CurrentStep.InstructionsMetadataId);
                // Closing the system views menu moves the task back one step.
                systemViews.HideDropDown();
                Assert.Equal(steps["SelectSystemViewsFromMenu"].CaptionMetadataId, tasks.CurrentStep.CaptionMetadataId);

                systemViews.ShowDropDown();
                // The overdue chart item is looked up by its exact Name. Clicking it must end the
                // task, leaving no current step, and make its view the active one.
                ToolStripItem overdue = systemViews.DropDownItems["SystemOverdue Work Orders[PIT]Chart"];
                overdue.PerformClick();

                Assert.Null(tasks.CurrentStep);
                Assert.Same(overdue.Tag, dashboard.KpiControl.ActiveView);
            }
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            // Depth first: each child is yielded before its own children, down through every
            // nesting level.
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control descendant in Descendants(child)) yield return descendant;
            }
        }

        /// <summary>The host started for the sample database's administrator, with the Dashboard module installed and its explorer active.</summary>
        private sealed class Dashboard : IDisposable
        {
            /// <summary>
            /// Each instance gets a new settings file. It is set as
            /// BrariVanSettingsProvider.SettingsFilePath before the host starts and deleted in
            /// Dispose.
            /// </summary>
            private readonly string _settingsFile = TestDatabase.NewSettingsFile();

            private Dashboard()
            {
                BrariVanSettingsProvider.SettingsFilePath = _settingsFile;
                TestDatabase.ForgetAddIn();
                // The host is started for the default technician before the module is installed,
                // loaded and activated. Only after activation are the explorer and its browser
                // controls read.
                Host = TechnicianClientHost.Start(null);
                Module = TestDatabase.InstallDashboardModule(DashboardAddIn.Instance);
                Host.Console.LoadModule(Module);
                Host.Console.ActivateModule(Module);
                Explorer = (DashboardExplorer)Host.Console.GetExplorer(Module);
                // Single throws unless the browser holds exactly one KpiViewBar and one KpiControl
                // as direct children.
                ViewBar = Explorer.DashboardBrowser.Controls.OfType<KpiViewBar>().Single();
                KpiControl = Explorer.DashboardBrowser.Controls.OfType<KpiControl>().Single();
            }

            public static Dashboard Start()
            {
                return new Dashboard();
            }

            public TechnicianClientHost Host { get; private set; }
            public DashboardModule Module { get; private set; }
            public DashboardExplorer Explorer { get; private set; }
            public KpiViewBar ViewBar { get; private set; }
            public KpiControl KpiControl { get; private set; }
            public ViewManager ViewManager { get { return ViewBar.ViewManager; } }
            /// <summary>
            /// The item named "topItem" in the view bar's single MenuStrip, looked up anew on each
            /// read.
            /// </summary>
            public ToolStripMenuItem TopItem { get { return (ToolStripMenuItem)ViewBar.Controls.OfType<MenuStrip>().Single().Items["topItem"]; } }

            public IEnumerable<ToolStripItem> SystemViewItems(string module)
            {
                ToolStripMenuItem moduleItem = (ToolStripMenuItem)TopItem.DropDownItems[module];
                // Only items tagged with an IManagedView are returned, so headings are skipped.
                // The result is lazy and reads the menu when it is enumerated.
                return ((ToolStripMenuItem)moduleItem.DropDownItems[module + "SystemMenuItem"]).DropDownItems.Cast<ToolStripItem>().Where(item => item.Tag is IManagedView);
            }

            public DataTable Query(string sql, params object[] args)
            {
                // Each query opens its own session with the signed-in credentials, and the
                // DataTable is returned after the session is disposed.
                using (DBSession session = DBSession.OpenNew(TDE.Credentials).Connect())
                {
                    return session.Query(sql, args);
                }
            }

            public void Dispose()
            {
                // Any running guided task is cancelled before the host closes. The forms left open
                // are disposed after the host, and the module the test installed is disposed after
                // that, before the settings file is deleted.
                GuidedTaskManager.Instance.CancelCurrentTask();
                Host.Dispose();
                foreach (Form form in PivotViewTests.OpenForms) form.Dispose();
                Module.Dispose();
                TestDatabase.ForgetAddIn();
                File.Delete(_settingsFile);
            }
        }
    }
}
