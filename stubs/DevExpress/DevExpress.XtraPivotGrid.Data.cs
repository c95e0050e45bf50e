// Stand-in for DevExpress (DevExpress.XtraPivotGrid.Data), which no registry here serves: the members the Dashboard add-in calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Data.PivotGrid;
using DevExpress.XtraPivotGrid.ViewInfo;

namespace DevExpress.XtraPivotGrid.Data
{
    /// <summary>A group of source rows: one value of a row or column field under its parent group.</summary>
    internal class PivotGroupNode
    {
        public PivotGroupNode Parent;
        public PivotGridField Field;
        public object Value;
        public int Depth;
        public readonly List<PivotGroupNode> Children = new List<PivotGroupNode>();
        public readonly Dictionary<object, PivotGroupNode> ByValue = new Dictionary<object, PivotGroupNode>();
        public readonly List<int> Rows = new List<int>();

        public PivotGroupNode Ancestor(int depth)
        {
            PivotGroupNode node = this;
            while (node.Depth > depth) node = node.Parent;
            return node;
        }
    }

    /// <summary>One row or column of the grid: a group's value, a group's total or the grand total (and, for columns, its data field).</summary>
    internal class PivotAxisItem
    {
        public PivotAxisItem(PivotGroupNode node, PivotGridValueType type, PivotGridField dataField)
        {
            Node = node;
            Type = type;
            DataField = dataField;
        }

        public readonly PivotGroupNode Node;
        public readonly PivotGridValueType Type;
        public readonly PivotGridField DataField;
    }

    /// <summary>
    /// The data of a pivot grid: reads its DataSource, groups the rows by the visible row and column fields (dates by
    /// GroupInterval), sorts the groups and summarizes each data field by its SummaryType for every cell.
    /// </summary>
    public class PivotGridViewInfoData
    {
        private static readonly object NullKey = new object();
        private readonly IViewInfoControl _control;
        private bool _dirty = true;
        private IList _list;
        private PropertyDescriptorCollection _props;
        private readonly Dictionary<string, PropertyDescriptor> _propCache = new Dictionary<string, PropertyDescriptor>();
        private List<int> _rows = new List<int>();
        private List<PivotGridField> _rowFields = new List<PivotGridField>();
        private List<PivotGridField> _columnFields = new List<PivotGridField>();
        private List<PivotGridField> _dataFields = new List<PivotGridField>();
        private PivotGroupNode _rowRoot, _columnRoot;
        private List<PivotAxisItem> _rowItems = new List<PivotAxisItem>();
        private List<PivotAxisItem> _columnItems = new List<PivotAxisItem>();
        private readonly Dictionary<long, object> _cellCache = new Dictionary<long, object>();

        public PivotGridViewInfoData(IViewInfoControl control) { _control = control; }

        internal PivotGridControl Owner { get { return _control as PivotGridControl; } }

        internal List<PivotGridField> RowFields { get { EnsureCalculated(); return _rowFields; } }
        internal List<PivotGridField> ColumnFields { get { EnsureCalculated(); return _columnFields; } }
        internal List<PivotGridField> DataFields { get { EnsureCalculated(); return _dataFields; } }
        internal List<PivotAxisItem> RowItems { get { EnsureCalculated(); return _rowItems; } }
        internal List<PivotAxisItem> ColumnItems { get { EnsureCalculated(); return _columnItems; } }

        /// <summary>Marks the data for recalculation (data source, fields or options changed).</summary>
        internal void Invalidate() { _dirty = true; }

        internal void EnsureCalculated()
        {
            if (!_dirty) return;
            _dirty = false;
            PivotGridControl owner = Owner;
            object source = owner != null ? owner.DataSource : null;
            _list = source != null ? ListBindingHelper.GetList(source) as IList : null;
            _props = _list != null ? ListBindingHelper.GetListItemProperties(source) : null;
            _propCache.Clear();
            _cellCache.Clear();
            _rowFields = owner != null ? owner.Fields.GetVisibleFields(PivotArea.RowArea) : new List<PivotGridField>();
            _columnFields = owner != null ? owner.Fields.GetVisibleFields(PivotArea.ColumnArea) : new List<PivotGridField>();
            _dataFields = owner != null ? owner.Fields.GetVisibleFields(PivotArea.DataArea) : new List<PivotGridField>();
            _rows = FilterRows(owner);
            _rowRoot = BuildTree(_rowFields);
            _columnRoot = BuildTree(_columnFields);
            _rowItems = Flatten(_rowRoot, _rowFields, null);
            _columnItems = Flatten(_columnRoot, _columnFields, _dataFields);
        }

        private List<int> FilterRows(PivotGridControl owner)
        {
            List<int> rows = new List<int>();
            if (_list == null) return rows;
            List<PivotGridField> filtered = new List<PivotGridField>();
            if (owner != null)
            {
                foreach (PivotGridField field in owner.Fields)
                {
                    if (field.Visible && field.FilterValues.HasFilter) filtered.Add(field);
                }
            }
            for (int i = 0; i < _list.Count; i++)
            {
                bool pass = true;
                foreach (PivotGridField field in filtered)
                {
                    if (field.FilterValues.Contains(GetGroupValue(field, i))) { pass = false; break; }
                }
                if (pass) rows.Add(i);
            }
            return rows;
        }

        private PivotGroupNode BuildTree(List<PivotGridField> fields)
        {
            PivotGroupNode root = new PivotGroupNode();
            root.Rows.AddRange(_rows);
            foreach (int row in _rows)
            {
                PivotGroupNode node = root;
                for (int d = 0; d < fields.Count; d++)
                {
                    object value = GetGroupValue(fields[d], row);
                    object key = value ?? NullKey;
                    PivotGroupNode child;
                    if (!node.ByValue.TryGetValue(key, out child))
                    {
                        child = new PivotGroupNode { Parent = node, Field = fields[d], Value = value, Depth = d + 1 };
                        node.ByValue[key] = child;
                        node.Children.Add(child);
                    }
                    child.Rows.Add(row);
                    node = child;
                }
            }
            SortTree(root);
            return root;
        }

        private void SortTree(PivotGroupNode node)
        {
            if (node.Children.Count > 1)
            {
                PivotGridField field = node.Children[0].Field;
                PivotGridField byField = field.SortBySummaryInfo.Field;
                Dictionary<PivotGroupNode, object> keys = new Dictionary<PivotGroupNode, object>();
                foreach (PivotGroupNode child in node.Children)
                {
                    keys[child] = byField != null ? Summarize(byField, child.Rows, null, null) : child.Value;
                }
                int sign = field.SortOrder == PivotSortOrder.Descending ? -1 : 1;
                List<PivotGroupNode> order = new List<PivotGroupNode>(node.Children);
                Dictionary<PivotGroupNode, int> position = new Dictionary<PivotGroupNode, int>();
                for (int i = 0; i < order.Count; i++) position[order[i]] = i;
                node.Children.Sort(delegate (PivotGroupNode a, PivotGroupNode b)
                {
                    int c = sign * CompareValues(keys[a], keys[b]);
                    return c != 0 ? c : position[a].CompareTo(position[b]);
                });
            }
            foreach (PivotGroupNode child in node.Children) SortTree(child);
        }

        private List<PivotAxisItem> Flatten(PivotGroupNode root, List<PivotGridField> fields, List<PivotGridField> dataFields)
        {
            List<PivotAxisItem> items = new List<PivotAxisItem>();
            if (_list == null) return items;
            PivotGridOptionsView options = Owner != null ? Owner.OptionsView : new PivotGridOptionsView();
            if (fields.Count > 0) FlattenChildren(root, fields.Count, items, options);
            if (fields.Count == 0 || root.Children.Count != 1 || options.ShowGrandTotalsForSingleValues)
            {
                items.Add(new PivotAxisItem(root, PivotGridValueType.GrandTotal, null));
            }
            if (dataFields == null || dataFields.Count == 0) return items;
            List<PivotAxisItem> perData = new List<PivotAxisItem>();
            foreach (PivotAxisItem item in items)
            {
                foreach (PivotGridField dataField in dataFields) perData.Add(new PivotAxisItem(item.Node, item.Type, dataField));
            }
            return perData;
        }

        private static void FlattenChildren(PivotGroupNode node, int leafDepth, List<PivotAxisItem> items, PivotGridOptionsView options)
        {
            foreach (PivotGroupNode child in node.Children)
            {
                if (child.Depth == leafDepth)
                {
                    items.Add(new PivotAxisItem(child, PivotGridValueType.Value, null));
                    continue;
                }
                FlattenChildren(child, leafDepth, items, options);
                if (child.Children.Count > 1 || options.ShowTotalsForSingleValues)
                {
                    items.Add(new PivotAxisItem(child, PivotGridValueType.Total, null));
                }
            }
        }

        #region Source values
        /// <summary>The value of a source column (case-insensitive name) in a source row; null for DBNull or an unknown column.</summary>
        internal object GetListValue(int listIndex, string fieldName)
        {
            if (_list == null || fieldName == null || listIndex < 0 || listIndex >= _list.Count) return null;
            PropertyDescriptor pd;
            if (!_propCache.TryGetValue(fieldName, out pd))
            {
                pd = _props == null ? null : (_props.Find(fieldName, false) ?? _props.Find(fieldName, true));
                _propCache[fieldName] = pd;
            }
            if (pd == null) return null;
            object value = pd.GetValue(_list[listIndex]);
            return value is DBNull ? null : value;
        }

        /// <summary>The value a field groups a source row by: the value itself, or the part of a date its GroupInterval names.</summary>
        internal object GetGroupValue(PivotGridField field, int listIndex)
        {
            object value = GetListValue(listIndex, field.FieldName);
            if (!(value is DateTime) || field.GroupInterval == PivotGroupInterval.Default) return value;
            DateTime date = (DateTime)value;
            DateTimeFormatInfo format = CultureInfo.CurrentCulture.DateTimeFormat;
            switch (field.GroupInterval)
            {
                case PivotGroupInterval.Date: return date.Date;
                case PivotGroupInterval.DateDay: return date.Day;
                case PivotGroupInterval.DateDayOfWeek: return date.DayOfWeek;
                case PivotGroupInterval.DateDayOfYear: return date.DayOfYear;
                case PivotGroupInterval.DateWeekOfMonth:
                    int offset = ((int)new DateTime(date.Year, date.Month, 1).DayOfWeek - (int)format.FirstDayOfWeek + 7) % 7;
                    return (date.Day - 1 + offset) / 7 + 1;
                case PivotGroupInterval.DateWeekOfYear:
                    return format.Calendar.GetWeekOfYear(date, format.CalendarWeekRule, format.FirstDayOfWeek);
                case PivotGroupInterval.DateMonth: return date.Month;
                case PivotGroupInterval.DateQuarter: return (date.Month - 1) / 3 + 1;
                case PivotGroupInterval.DateYear: return date.Year;
            }
            // Any interval not handled above groups by the raw value in this stub, while
            // DevExpress groups by each interval it defines.
            return value;
        }

        /// <summary>The text a row or column header shows for a group value.</summary>
        internal string GetValueText(PivotGridField field, object value)
        {
            if (value == null) return "";
            DateTimeFormatInfo format = CultureInfo.CurrentCulture.DateTimeFormat;
            if (value is DayOfWeek) return format.GetDayName((DayOfWeek)value);
            if (field != null && field.GroupInterval == PivotGroupInterval.DateMonth && value is int) return format.GetMonthName((int)value);
            if (value is DateTime)
            {
                DateTime date = (DateTime)value;
                return date.TimeOfDay == TimeSpan.Zero ? date.ToString("d") : date.ToString();
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>The distinct group values of a field over all source rows, sorted.</summary>
        internal object[] GetUniqueValues(PivotGridField field)
        {
            EnsureCalculated();
            List<object> values = new List<object>();
            HashSet<object> seen = new HashSet<object>();
            for (int i = 0; _list != null && i < _list.Count; i++)
            {
                object value = GetGroupValue(field, i);
                if (seen.Add(value ?? NullKey)) values.Add(value);
            }
            values.Sort(CompareValues);
            return values.ToArray();
        }

        internal static int CompareValues(object a, object b)
        {
            if (a == null) return b == null ? 0 : -1;
            if (b == null) return 1;
            if (a.GetType() == b.GetType() && a is IComparable) return ((IComparable)a).CompareTo(b);
            if (IsNumeric(a) && IsNumeric(b)) return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }

        private static bool IsNumeric(object value)
        {
            return value is int || value is long || value is short || value is byte || value is decimal || value is double || value is float;
        }
        #endregion

        #region Cells
        internal PivotAxisItem GetRowItem(int index) { List<PivotAxisItem> items = RowItems; return index >= 0 && index < items.Count ? items[index] : null; }
        internal PivotAxisItem GetColumnItem(int index) { List<PivotAxisItem> items = ColumnItems; return index >= 0 && index < items.Count ? items[index] : null; }

        internal List<int> GetCellRows(PivotAxisItem column, PivotAxisItem row)
        {
            List<int> a = column.Node.Rows, b = row.Node.Rows, result = new List<int>();
            int i = 0, j = 0;
            while (i < a.Count && j < b.Count)
            {
                if (a[i] == b[j]) { result.Add(a[i]); i++; j++; }
                else if (a[i] < b[j]) i++;
                else j++;
            }
            return result;
        }

        /// <summary>The innermost field of a row or column (null for the grand total).</summary>
        internal PivotGridField GetItemField(PivotAxisItem item, bool isRow)
        {
            return item.Type == PivotGridValueType.GrandTotal ? null : item.Node.Field;
        }

        internal bool TryGetFieldValue(PivotAxisItem item, PivotGridField field, bool isRow, out object value)
        {
            value = null;
            int level = (isRow ? _rowFields : _columnFields).IndexOf(field);
            if (level < 0) return false;
            if (item.Node.Depth >= level + 1) value = item.Node.Ancestor(level + 1).Value;
            return true;
        }

        /// <summary>The summary of the cell's data field over the source rows in both its row and its column.</summary>
        internal object GetCellValue(int columnIndex, int rowIndex)
        {
            PivotAxisItem column = GetColumnItem(columnIndex), row = GetRowItem(rowIndex);
            if (column == null || row == null || column.DataField == null) return null;
            long key = ((long)columnIndex << 32) | (uint)rowIndex;
            object value;
            if (_cellCache.TryGetValue(key, out value)) return value;
            List<int> rows = GetCellRows(column, row);
            value = rows.Count == 0 ? null : Summarize(column.DataField, rows, GetItemField(row, true), GetItemField(column, false));
            _cellCache[key] = value;
            return value;
        }

        internal string GetCellText(int columnIndex, int rowIndex)
        {
            PivotAxisItem column = GetColumnItem(columnIndex);
            if (column == null || column.DataField == null) return "";
            return column.DataField.CellFormat.GetDisplayText(GetCellValue(columnIndex, rowIndex));
        }

        /// <summary>Sum, Average and Count of the data field's non-empty values; Custom asks the CustomSummary event.</summary>
        internal object Summarize(PivotGridField dataField, List<int> rows, PivotGridField rowField, PivotGridField columnField)
        {
            if (dataField.SummaryType == PivotSummaryType.Custom)
            {
                PivotGridCustomSummaryEventArgs e = new PivotGridCustomSummaryEventArgs(this, dataField, rows, rowField, columnField);
                if (Owner != null) Owner.RaiseCustomSummary(e);
                return e.CustomValue;
            }
            decimal sum = 0;
            int count = 0, numbers = 0;
            foreach (int row in rows)
            {
                object value = GetListValue(row, dataField.FieldName);
                if (value == null) continue;
                count++;
                if (dataField.SummaryType == PivotSummaryType.Count) continue;
                try
                {
                    sum += Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                    numbers++;
                }
                catch (FormatException) { }
                catch (InvalidCastException) { }
                catch (OverflowException) { }
            }
            // Only Count, Average and Custom differ from the sum in this stub: any other summary
            // type gives the sum of the numeric values, unlike DevExpress, which computes Min, Max
            // and the other summary types each by their own rule.
            switch (dataField.SummaryType)
            {
                case PivotSummaryType.Count: return count;
                case PivotSummaryType.Average: return numbers > 0 ? (object)(sum / numbers) : null;
                default: return numbers > 0 ? (object)sum : null;
            }
        }
        #endregion
    }
}
