/*
 * Checks the dashboard's KPI pivot views against the sample data. The constructor signs in, marks
 * TDE as running and records dialog texts instead of showing them. It then registers a new add-in,
 * loads its modules, and installs and initialises a Dashboard module through reflection. Dispose
 * undoes each step and restores the earlier running flag. Each test opens a pivot control on a
 * shown form and moves fields between areas through the customization form, as a user would. It
 * then compares the non-total cells with counts taken from the work_order table or from SQL on the
 * view's table.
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
using BrariVan.Core.DataAccess;
using DevExpress.XtraPivotGrid;
using Xunit;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard.Tests
{
    /// <summary>The KPI pivot views and drill across (its Open through the host in DashboardExplorerTests), on the sample data, behind the licence check.</summary>
    public class PivotViewTests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly DashboardAddIn _addIn = new DashboardAddIn();
        /// <summary>
        /// Captured at construction, so Dispose restores the state found rather than forcing false.
        /// </summary>
        private readonly bool _wasRunning = TDE.IsRunning;
        private readonly Form _form = new Form();
        /// <summary>
        /// Texts of the message boxes answered by AnswerDialogs, in the order they appeared.
        /// </summary>
        private readonly List<string> _dialogs = new List<string>();

        public PivotViewTests()
        {
            TestDatabase.Use();
            TDE.SignIn();
            TDE.IsRunning = true;
            // Every dialog is answered OK at once, so no test blocks on a modal box.
            TDE.AnswerDialogs = (text, caption, buttons, icon) => { _dialogs.Add(text); return DialogResult.OK; };
            TestDatabase.ForgetAddIn();
            TDE.AddIns.Add(DashboardAddIn.Key, _addIn);
            _addIn.Initialize();
            _addIn.LoadModules();
            // Installed after LoadModules has run; the new module is then initialised.
            DashboardModule module = TestDatabase.InstallDashboardModule(_addIn);
            module.Initialize();
        }

        public void Dispose()
        {
            // Closes forms the test opened, such as a drill-across form, before the host form and
            // the add-in.
            foreach (Form form in OpenForms) form.Dispose();
            _form.Dispose();
            _addIn.Dispose();
            TDE.AddIns.Remove(DashboardAddIn.Key);
            TestDatabase.ForgetAddIn();
            TDE.AnswerDialogs = null;
            TDE.IsRunning = _wasRunning;
        }

        [Fact]
        public void DefaultView_HasTheOpenWorkOrderCountsByPriority_MovingStatusToTheRowsRequeriesAndMarksItModified_RevertUndoesIt()
        {
            BrariVanPivotGridControl view;
            BrariVanPivotGrid pivot = OpenView("WorkOrderBacklog", out view);
            // Open work orders are those whose status is not "Closed". Two open High rows and one
            // open Low row give {High: 2, Low: 1}.
            List<DataRow> open = WorkOrders().Where(w => (string)w["status"] != "Closed").ToList();
            Dictionary<object, object> byPriority = open.GroupBy(w => w["priority"]).ToDictionary(g => g.Key, g => (object)g.Count());

            Assert.False(pivot.Modified);
            Assert.Equal(byPriority, Cells(pivot, pivot.Fields["Priority"], null));

            object data = pivot.DataSource;
            pivot.FieldsCustomization();
            // Adding Status to the rows requeries, so DataSource becomes a new object and the
            // cells are keyed as priority/status.
            pivot.CustomizationForm.AddField(pivot.Fields["Status"], PivotArea.RowArea);

            Assert.True(pivot.Modified);
            Assert.NotSame(data, pivot.DataSource);
            Assert.Equal(open.GroupBy(w => w["priority"] + "/" + w["status"]).ToDictionary(g => (object)g.Key, g => (object)g.Count()),
                         Cells(pivot, pivot.Fields["Priority"], pivot.Fields["Status"]));

            // Revert brings back the default layout: Modified is false, Status is hidden, and the
            // cells are counts by priority again.
            view.Revert();
            Assert.False(pivot.Modified);
            Assert.False(pivot.Fields["Status"].Visible);
            Assert.Equal(byPriority, Cells(pivot, pivot.Fields["Priority"], null));
        }

        [Fact]
        public void DistinctMeasures_CountTheDistinctTechniciansOfEachPriority_AndTakeTheNewestDaysOpen()
        {
            BrariVanPivotGrid pivot = OpenView("WorkOrderBacklog");
            PivotGridField technicians = pivot.Fields["TechnicianId"];
            PivotGridField newest = pivot.Fields["MinDaysOpen"];
            pivot.FieldsCustomization();
            pivot.CustomizationForm.AddField(technicians, PivotArea.DataArea);
            pivot.CustomizationForm.AddField(newest, PivotArea.DataArea);

            // Distinct technician ids are counted for each priority, and rows with no technician
            // (DBNull) are skipped. Ids 4, 4 and 7 plus one null count as 2.
            var expected = WorkOrders().Where(w => (string)w["status"] != "Closed").GroupBy(w => w["priority"])
                .ToDictionary(g => g.Key, g => (object)g.Select(w => w["technician_id"]).Where(t => t != DBNull.Value).Distinct().Count());
            Assert.Equal(expected, Cells(pivot, pivot.Fields["Priority"], null, technicians));
            // The DistinctMin measure: taken for each work order (the drill-across key is grouped by) and averaged by priority.
            using (DBSession session = DBSession.OpenNew(TDE.Credentials).Connect())
            {
                // Both sides go through Convert.ToInt32, so an average such as 2.5 rounds the same
                // way on each.
                Assert.Equal(session.Query("SELECT Priority, AVG(DaysOpen) AS Newest FROM WorkOrderBacklog GROUP BY Priority").Rows.Cast<DataRow>()
                                 .ToDictionary(r => r["Priority"], r => (object)Convert.ToInt32(r["Newest"])),
                             Cells(pivot, pivot.Fields["Priority"], null, newest));
            }
        }

        [Fact]
        public void TimeCombos_MarkTheViewModified_RequeryTheWholePeriod_AndGroupTheOpenDatesByYear()
        {
            BrariVanPivotGridControl view;
            BrariVanPivotGrid pivot = OpenView("WorkOrderTrend", out view);

            // Changing the interval alone sets Modified. The "All Dates" period then widens the
            // query, so every work order is counted.
            Choose(view, "timeDisplayIntervalComboBox", "Year");
            Assert.True(pivot.Modified);
            Choose(view, "timePeriodComboBox", "All Dates");
            pivot.FieldsCustomization();
            pivot.CustomizationForm.AddField(pivot.Fields["OpenDate"], PivotArea.RowArea);

            // Keys pair the open month with its year: an open date in March of year Y gives
            // "Y-03/Y".
            var expected = WorkOrders().Select(w => (DateTime)w["open_date"]).GroupBy(d => d.ToString("yyyy-MM") + "/" + d.Year);
            Assert.Equal(expected.ToDictionary(g => (object)g.Key, g => (object)g.Count()),
                         Cells(pivot, pivot.Fields["OpenMonth"], pivot.Fields["OpenDate"]));
        }

        [Fact]
        public void DrillAcrossOnATrendingViewsCell_ByDoubleClickOrContextMenu_SaysItIsNotAvailable()
        {
            BrariVanPivotGrid pivot = OpenView("WorkOrderTrend");
            PivotCellEventArgs cell = CellsOf(pivot).First();

            // RaiseCellDoubleClick is non-public on PivotGridControl, so reflection raises the
            // double-click as the grid itself would.
            typeof(PivotGridControl).GetMethod("RaiseCellDoubleClick", Private).Invoke(pivot, new object[] { cell });
            // The context menu's drill across works on the focused cell, so the same cell is
            // focused first.
            pivot.Cells.FocusedCell = new System.Drawing.Point(cell.ColumnIndex, cell.RowIndex);
            pivot.ContextMenuStrip.Items["drillAcrossToolStripMenuItem"].PerformClick();

            string notAvailable = _addIn.Localizer.GetLabelLocalized(4773, "Drill across is not available for trending views.");
            // Both attempts must show the localised message, the English text being its default,
            // and no DrillAcrossForm may open.
            Assert.Equal(new[] { notAvailable, notAvailable }, _dialogs);
            Assert.Empty(OpenForms.OfType<DrillAcrossForm>());
        }

        /// <summary>A KPI view of the table's definition with its default layout, on a form, as the Dashboard explorer opens it.</summary>
        private BrariVanPivotGrid OpenView(string tableName)
        {
            BrariVanPivotGridControl view;
            return OpenView(tableName, out view);
        }

        private BrariVanPivotGrid OpenView(string tableName, out BrariVanPivotGridControl view)
        {
            view = new BrariVanPivotGridControl { Dock = DockStyle.Fill, TableName = tableName };
            _form.Controls.Add(view);
            _form.Show();
            // An empty stream gives CloneView no saved layout, which leaves the definition's
            // default one before the data is loaded.
            view.CloneView(new MemoryStream());
            view.RefreshData(false);
            return Field<BrariVanPivotGrid>(view, "innerPivotGrid");
        }

        /// <summary>Picks a combo box item by its text as the user does (the selection committed).</summary>
        private static void Choose(BrariVanPivotGridControl view, string comboName, string text)
        {
            ComboBox combo = Field<BrariVanLabeledComboBox>(view, comboName).ComboBox;
            // Selects the item whose displayed text equals text, or sets -1 when none matches.
            combo.SelectedIndex = combo.Items.Cast<object>().Select(combo.GetItemText).ToList().IndexOf(text);
            // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so the
            // protected raiser is invoked as a user's choice would fire it.
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", Private).Invoke(combo, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Yields every cell, totals included, row by row; GetCellInfo takes the column first.
        /// </summary>
        internal static IEnumerable<PivotCellEventArgs> CellsOf(BrariVanPivotGrid pivot)
        {
            for (int row = 0; row < pivot.Cells.RowCount; row++)
                for (int column = 0; column < pivot.Cells.ColumnCount; column++)
                    yield return pivot.Cells.GetCellInfo(column, row);
        }

        /// <summary>The values of the cells that are no totals, by their column value (and "/" row value).</summary>
        private static Dictionary<object, object> Cells(BrariVanPivotGrid pivot, PivotGridField column, PivotGridField row, PivotGridField data = null)
        {
            // Keeps value cells that are not totals and not null, of the requested data field.
            // With data null, cells of every data field pass. ToDictionary throws on a repeated
            // key, so each column/row pair must appear only once.
            return CellsOf(pivot)
                .Where(c => c.ColumnValueType == PivotGridValueType.Value && (row == null || c.RowValueType == PivotGridValueType.Value))
                .Where(c => c.Value != null && (data == null || c.DataField == data))
                .ToDictionary(c => row == null ? c.GetFieldValue(column) : c.GetFieldValue(column) + "/" + c.GetFieldValue(row),
                              c => (object)Convert.ToInt32(c.Value));
        }

        /// <summary>
        /// Copied into a list, so callers can dispose forms while they enumerate.
        /// </summary>
        internal static IEnumerable<Form> OpenForms { get { return System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList(); } }

        internal static List<DataRow> WorkOrders()
        {
            using (DBSession session = DBSession.OpenNew(TDE.Credentials).Connect())
            {
                // Each call reads work_order again over its own session with the signed-in
                // credentials.
                return session.Query("SELECT * FROM work_order").Rows.Cast<DataRow>().ToList();
            }
        }

        internal static T Field<T>(object owner, string name)
        {
            // A wrong name makes GetField return null, so this call throws NullReferenceException.
            return (T)owner.GetType().GetField(name, Private).GetValue(owner);
        }
    }
}
