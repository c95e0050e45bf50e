// Stand-in for DevExpress (DevExpress.XtraPivotGrid.ViewInfo), which no registry here serves: the members the Dashboard add-in calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.XtraPivotGrid.Data;
using DevExpress.XtraPivotGrid.Localization;

namespace DevExpress.XtraPivotGrid.ViewInfo
{
    /// <summary>A control that owns pivot data (the pivot grid).</summary>
    public interface IViewInfoControl
    {
    }

    /// <summary>A field header button in one of the header areas.</summary>
    internal class PivotHeaderInfo
    {
        public PivotGridField Field;
        public PivotArea Area;
        public Rectangle Bounds;
        public Rectangle FilterButton;
    }

    /// <summary>A row or column header cell: a group value, a total or the grand total, spanning items and levels.</summary>
    internal class PivotValueCell
    {
        public int Level, First, Last, LevelSpan;
        public string Text;
        public PivotGridValueType Type;
        public Rectangle Bounds;
    }

    /// <summary>
    /// Layout, drawing and hit testing of a pivot grid: filter, data, column and row header areas with the field headers,
    /// the column and row value headers (with totals), the cells and the focused cell. Coordinates are content coordinates.
    /// </summary>
    public class PivotGridViewInfo
    {
        /// <summary>
        /// These colors are fixed. DevExpress paints the pivot grid with its skins and
        /// look-and-feel settings, so these colors do not follow any skin.
        /// </summary>
        private static readonly Color HeaderAreaColor = SystemColors.Control;
        private static readonly Color ValueColor = Color.FromArgb(221, 231, 245);
        private static readonly Color TotalValueColor = Color.FromArgb(200, 215, 237);
        private static readonly Color TotalCellColor = Color.FromArgb(240, 244, 250);
        private static readonly Color LineColor = Color.FromArgb(190, 200, 215);

        private readonly PivotGridControl _owner;
        private Point _focusedCell;
        private PivotGridField _dragField;
        private Point? _dragPoint;

        internal int RowHeight, AreaHeight, RowAreaWidth, ColumnValuesTop, CellsTop, ColumnLevels;
        internal Rectangle FilterArea, DataHeaderArea, ColumnHeaderArea, RowHeaderArea;
        internal readonly List<PivotHeaderInfo> Headers = new List<PivotHeaderInfo>();
        internal readonly List<PivotValueCell> ColumnValues = new List<PivotValueCell>();
        internal readonly List<PivotValueCell> RowValues = new List<PivotValueCell>();
        internal int[] ColumnX = new int[0], ColumnWidths = new int[0], LevelX = new int[0], LevelWidths = new int[0];
        internal Size ContentSize;

        internal PivotGridViewInfo(PivotGridControl owner) { _owner = owner; }

        /// <summary>The focused cell: X is the column index, Y the row index.</summary>
        public Point FocusedCell
        {
            get { return _focusedCell; }
            set { _focusedCell = value; _owner.Invalidate(); }
        }

        internal void SetDragTarget(PivotGridField field, Point? contentPoint)
        {
            _dragField = field;
            _dragPoint = contentPoint;
            _owner.Invalidate();
        }

        private static string Text(PivotGridStringId id) { return PivotGridLocalizer.GetString(id); }

        #region Layout
        private void EnsureLayout()
        {
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                Calculate(g);
            }
        }

        private static int Measure(Graphics g, string text, Font font)
        {
            return string.IsNullOrEmpty(text) ? 0 : (int)Math.Ceiling(g.MeasureString(text, font).Width);
        }

        private int ButtonWidth(Graphics g, PivotGridField field)
        {
            return Measure(g, field.HeaderDisplayText, _owner.Font) + 14 + (field.Area != PivotArea.DataArea ? 14 : 0);
        }

        internal void Calculate(Graphics g)
        {
            PivotGridViewInfoData data = _owner.Data;
            data.EnsureCalculated();
            Font font = _owner.Font;
            RowHeight = font.Height + 8;
            AreaHeight = RowHeight + 6;
            List<PivotGridField> rowFields = data.RowFields, columnFields = data.ColumnFields, dataFields = data.DataFields;
            List<PivotAxisItem> rowItems = data.RowItems, columnItems = data.ColumnItems;

            // Row and column value cells.
            bool dataLevel = dataFields.Count > 1 || columnFields.Count == 0;
            ColumnLevels = Math.Max(1, columnFields.Count + (dataLevel ? 1 : 0));
            BuildAxisCells(ColumnValues, columnItems, columnFields.Count, dataLevel);
            BuildAxisCells(RowValues, rowItems, rowFields.Count, false);

            // Row area level widths.
            int levels = Math.Max(1, rowFields.Count);
            LevelWidths = new int[levels];
            for (int k = 0; k < levels; k++)
            {
                LevelWidths[k] = rowFields.Count > 0 ? ButtonWidth(g, rowFields[k]) + 4 : Measure(g, Text(PivotGridStringId.RowHeadersCustomization), font) + 12;
            }
            foreach (PivotValueCell cell in RowValues)
            {
                int need = Measure(g, cell.Text, font) + 12, have = 0;
                for (int k = cell.Level; k < cell.Level + cell.LevelSpan; k++) have += LevelWidths[k];
                if (need > have) LevelWidths[cell.Level + cell.LevelSpan - 1] += need - have;
            }
            int dataHeadersWidth = 8;
            foreach (PivotGridField field in dataFields) dataHeadersWidth += ButtonWidth(g, field) + 4;
            dataHeadersWidth = Math.Max(dataHeadersWidth, Measure(g, Text(PivotGridStringId.DataHeadersCustomization), font) + 12);
            RowAreaWidth = Sum(LevelWidths, 0, levels);
            if (RowAreaWidth < dataHeadersWidth) { LevelWidths[levels - 1] += dataHeadersWidth - RowAreaWidth; RowAreaWidth = dataHeadersWidth; }
            LevelX = new int[levels];
            for (int k = 1; k < levels; k++) LevelX[k] = LevelX[k - 1] + LevelWidths[k - 1];

            // Column widths: the cell texts and the header texts they carry.
            ColumnWidths = new int[columnItems.Count];
            for (int c = 0; c < columnItems.Count; c++)
            {
                int w = 64;
                for (int r = 0; r < rowItems.Count; r++) w = Math.Max(w, Measure(g, data.GetCellText(c, r), font) + 12);
                ColumnWidths[c] = w;
            }
            foreach (PivotValueCell cell in ColumnValues)
            {
                int need = Measure(g, cell.Text, font) + 12, have = Sum(ColumnWidths, cell.First, cell.Last + 1);
                if (need > have) ColumnWidths[cell.Last] += need - have;
            }
            ColumnX = new int[columnItems.Count];
            int x = RowAreaWidth;
            for (int c = 0; c < columnItems.Count; c++) { ColumnX[c] = x; x += ColumnWidths[c]; }

            // Areas and headers.
            int minColumnArea = Measure(g, Text(PivotGridStringId.ColumnHeadersCustomization), font) + 16;
            foreach (PivotGridField field in columnFields) minColumnArea += ButtonWidth(g, field) + 4;
            int width = Math.Max(x, RowAreaWidth + minColumnArea);
            int filterWidth = 8 + Measure(g, Text(PivotGridStringId.FilterHeadersCustomization), font);
            foreach (PivotGridField field in _owner.Fields.GetVisibleFields(PivotArea.FilterArea)) filterWidth += ButtonWidth(g, field) + 4;
            width = Math.Max(width, filterWidth);
            ColumnValuesTop = 2 * AreaHeight;
            CellsTop = ColumnValuesTop + ColumnLevels * RowHeight;
            FilterArea = new Rectangle(0, 0, width, AreaHeight);
            DataHeaderArea = new Rectangle(0, AreaHeight, RowAreaWidth, AreaHeight);
            ColumnHeaderArea = new Rectangle(RowAreaWidth, AreaHeight, width - RowAreaWidth, AreaHeight);
            RowHeaderArea = new Rectangle(0, CellsTop - RowHeight, RowAreaWidth, RowHeight);
            ContentSize = new Size(width + 1, CellsTop + rowItems.Count * RowHeight + 1);

            Headers.Clear();
            LayoutButtons(g, PivotArea.FilterArea, _owner.Fields.GetVisibleFields(PivotArea.FilterArea), FilterArea);
            LayoutButtons(g, PivotArea.DataArea, dataFields, DataHeaderArea);
            LayoutButtons(g, PivotArea.ColumnArea, columnFields, ColumnHeaderArea);
            for (int k = 0; k < rowFields.Count; k++)
            {
                Rectangle bounds = new Rectangle(LevelX[k] + 2, RowHeaderArea.Top + 1, LevelWidths[k] - 4, RowHeight - 2);
                AddHeader(rowFields[k], PivotArea.RowArea, bounds);
            }

            foreach (PivotValueCell cell in ColumnValues)
            {
                cell.Bounds = new Rectangle(ColumnX[cell.First], ColumnValuesTop + cell.Level * RowHeight,
                    Sum(ColumnWidths, cell.First, cell.Last + 1), cell.LevelSpan * RowHeight);
            }
            foreach (PivotValueCell cell in RowValues)
            {
                cell.Bounds = new Rectangle(LevelX[cell.Level], CellsTop + cell.First * RowHeight,
                    Sum(LevelWidths, cell.Level, cell.Level + cell.LevelSpan), (cell.Last - cell.First + 1) * RowHeight);
            }
        }

        private void LayoutButtons(Graphics g, PivotArea area, List<PivotGridField> fields, Rectangle areaBounds)
        {
            int x = areaBounds.Left + 4;
            foreach (PivotGridField field in fields)
            {
                int w = ButtonWidth(g, field);
                AddHeader(field, area, new Rectangle(x, areaBounds.Top + 3, w, RowHeight));
                x += w + 4;
            }
        }

        private void AddHeader(PivotGridField field, PivotArea area, Rectangle bounds)
        {
            PivotHeaderInfo header = new PivotHeaderInfo { Field = field, Area = area, Bounds = bounds };
            if (area != PivotArea.DataArea) header.FilterButton = new Rectangle(bounds.Right - 16, bounds.Top + (bounds.Height - 12) / 2, 12, 12);
            Headers.Add(header);
        }

        private static int Sum(int[] values, int from, int to)
        {
            int sum = 0;
            for (int i = from; i < to && i < values.Length; i++) sum += values[i];
            return sum;
        }

        /// <summary>Merges the labels of consecutive items that share a group at each level; totals span down the levels below them.</summary>
        private void BuildAxisCells(List<PivotValueCell> cells, List<PivotAxisItem> items, int fieldLevels, bool dataLevel)
        {
            cells.Clear();
            for (int level = 0; level < fieldLevels || (level == 0 && !dataLevel); level++)
            {
                int i = 0;
                while (i < items.Count)
                {
                    object key;
                    PivotValueCell cell = Label(items[i], level, fieldLevels, out key);
                    if (cell == null) { i++; continue; }
                    int j = i;
                    object next;
                    while (j + 1 < items.Count && Label(items[j + 1], level, fieldLevels, out next) != null && Equals(next, key)) j++;
                    cell.First = i;
                    cell.Last = j;
                    cells.Add(cell);
                    i = j + 1;
                }
            }
            if (dataLevel)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    PivotGridField dataField = items[i].DataField;
                    cells.Add(new PivotValueCell
                    {
                        Level = fieldLevels, First = i, Last = i, LevelSpan = 1, Type = items[i].Type,
                        Text = dataField != null ? dataField.HeaderDisplayText : Text(PivotGridStringId.GrandTotal)
                    });
                }
            }
        }

        private PivotValueCell Label(PivotAxisItem item, int level, int fieldLevels, out object key)
        {
            key = null;
            PivotGroupNode node = item.Node;
            PivotGridViewInfoData data = _owner.Data;
            int span = Math.Max(1, fieldLevels - level);
            switch (item.Type)
            {
                case PivotGridValueType.GrandTotal:
                    if (level != 0) return null;
                    key = Tuple.Create(node, "grand");
                    return new PivotValueCell { Level = 0, LevelSpan = span, Type = item.Type, Text = Text(PivotGridStringId.GrandTotal) };
                case PivotGridValueType.Total:
                    if (level + 1 == node.Depth)
                    {
                        key = Tuple.Create(node, "total");
                        string format = Text(PivotGridStringId.TotalFormat);
                        string value = data.GetValueText(node.Field, node.Value);
                        return new PivotValueCell { Level = level, LevelSpan = span, Type = item.Type, Text = format.Contains("{0}") ? string.Format(format, value) : value + " " + format };
                    }
                    if (level + 1 > node.Depth) return null;
                    break;
            }
            PivotGroupNode group = node.Ancestor(level + 1);
            key = Tuple.Create(group, "value");
            return new PivotValueCell { Level = level, LevelSpan = 1, Type = PivotGridValueType.Value, Text = data.GetValueText(group.Field, group.Value) };
        }

        internal Rectangle GetHeaderBounds(PivotGridField field)
        {
            EnsureLayout();
            foreach (PivotHeaderInfo header in Headers)
            {
                if (header.Field == field) return header.Bounds;
            }
            return Rectangle.Empty;
        }
        #endregion

        #region Hit testing
        internal PivotGridHitInfo CalcHitInfo(Point clientPoint, Point p)
        {
            EnsureLayout();
            PivotGridHitInfo hit = new PivotGridHitInfo(clientPoint);
            foreach (PivotHeaderInfo header in Headers)
            {
                if (!header.Bounds.Contains(p)) continue;
                hit.HitTest = PivotGridHitTest.HeadersArea;
                hit.HeaderField = header.Field;
                hit.HeaderArea = header.Area;
                hit.InFilterButton = header.FilterButton.Contains(p);
                return hit;
            }
            PivotArea area;
            if (AreaAt(p, out area))
            {
                hit.HitTest = PivotGridHitTest.HeadersArea;
                hit.HeaderArea = area;
                return hit;
            }
            int column = ColumnAt(p.X);
            int row = p.Y >= CellsTop ? (p.Y - CellsTop) / RowHeight : -1;
            bool rowValid = row >= 0 && row < _owner.Data.RowItems.Count;
            if (column >= 0 && rowValid)
            {
                hit.HitTest = PivotGridHitTest.Cell;
                hit.CellInfo = _owner.Cells.GetCellInfo(column, row);
            }
            else if ((column >= 0 && p.Y >= ColumnValuesTop && p.Y < CellsTop) || (p.X >= 0 && p.X < RowAreaWidth && rowValid))
            {
                // Only the hit kind is set for a value header. DevExpress also reports which field
                // value was hit.
                hit.HitTest = PivotGridHitTest.Value;
            }
            return hit;
        }

        private int ColumnAt(int x)
        {
            for (int c = 0; c < ColumnX.Length; c++)
            {
                if (x >= ColumnX[c] && x < ColumnX[c] + ColumnWidths[c]) return c;
            }
            return -1;
        }

        private bool AreaAt(Point p, out PivotArea area)
        {
            area = PivotArea.RowArea;
            if (FilterArea.Contains(p)) area = PivotArea.FilterArea;
            else if (DataHeaderArea.Contains(p)) area = PivotArea.DataArea;
            else if (ColumnHeaderArea.Contains(p)) area = PivotArea.ColumnArea;
            else if (!RowHeaderArea.Contains(p)) return false;
            return true;
        }

        /// <summary>Where a dragged field would go when dropped at the point: an area it may go to and its position there.</summary>
        internal bool CalcDropTarget(Point p, PivotGridField field, out PivotArea area, out int index)
        {
            EnsureLayout();
            index = 0;
            if (!AreaAt(p, out area))
            {
                if (p.X < 0 || p.X >= RowAreaWidth || p.Y < ColumnValuesTop) return false;
                area = PivotArea.RowArea;
            }
            if (!field.IsAreaAllowed(area)) return false;
            foreach (PivotHeaderInfo header in Headers)
            {
                if (header.Area == area && header.Field != field && header.Bounds.Left + header.Bounds.Width / 2 < p.X) index++;
            }
            return true;
        }
        #endregion

        #region Drawing
        internal Bitmap CreateImage()
        {
            EnsureLayout();
            Bitmap bmp = new Bitmap(Math.Max(1, ContentSize.Width), Math.Max(1, ContentSize.Height));
            using (Graphics g = Graphics.FromImage(bmp))
            {
                Calculate(g);
                Draw(g, true);
            }
            return bmp;
        }

        internal void Draw(Graphics g, bool printing)
        {
            Font font = _owner.Font;
            int width = printing ? ContentSize.Width : Math.Max(ContentSize.Width, _owner.ClientSize.Width - _owner.AutoScrollPosition.X);
            g.Clear(_owner.BackColor);
            using (StringFormat near = new StringFormat(StringFormatFlags.NoWrap))
            using (StringFormat far = new StringFormat(StringFormatFlags.NoWrap))
            using (StringFormat center = new StringFormat(StringFormatFlags.NoWrap))
            using (Pen line = new Pen(LineColor))
            using (Brush text = new SolidBrush(_owner.ForeColor))
            {
                near.LineAlignment = far.LineAlignment = center.LineAlignment = StringAlignment.Center;
                near.Trimming = far.Trimming = center.Trimming = StringTrimming.EllipsisCharacter;
                far.Alignment = StringAlignment.Far;
                center.Alignment = StringAlignment.Center;

                // Header areas with their hints when empty.
                using (Brush areaBrush = new SolidBrush(HeaderAreaColor))
                {
                    g.FillRectangle(areaBrush, new Rectangle(0, 0, width, ColumnValuesTop));
                    g.FillRectangle(areaBrush, new Rectangle(0, ColumnValuesTop, RowAreaWidth, CellsTop - ColumnValuesTop));
                }
                g.DrawLine(SystemPens.ControlDark, 0, AreaHeight - 1, width, AreaHeight - 1);
                DrawHint(g, font, near, FilterArea, PivotArea.FilterArea, PivotGridStringId.FilterHeadersCustomization);
                DrawHint(g, font, near, DataHeaderArea, PivotArea.DataArea, PivotGridStringId.DataHeadersCustomization);
                DrawHint(g, font, near, ColumnHeaderArea, PivotArea.ColumnArea, PivotGridStringId.ColumnHeadersCustomization);
                DrawHint(g, font, near, RowHeaderArea, PivotArea.RowArea, PivotGridStringId.RowHeadersCustomization);
                foreach (PivotHeaderInfo header in Headers) DrawHeader(g, font, near, text, header);

                // Column and row value headers.
                foreach (PivotValueCell cell in ColumnValues) DrawValue(g, font, near, text, line, cell);
                foreach (PivotValueCell cell in RowValues) DrawValue(g, font, near, text, line, cell);

                // Cells.
                PivotGridViewInfoData data = _owner.Data;
                List<PivotAxisItem> rows = data.RowItems, columns = data.ColumnItems;
                using (Brush totalBrush = new SolidBrush(TotalCellColor))
                {
                    for (int r = 0; r < rows.Count; r++)
                    {
                        for (int c = 0; c < columns.Count; c++)
                        {
                            Rectangle cell = new Rectangle(ColumnX[c], CellsTop + r * RowHeight, ColumnWidths[c], RowHeight);
                            if (rows[r].Type != PivotGridValueType.Value || columns[c].Type != PivotGridValueType.Value) g.FillRectangle(totalBrush, cell);
                            g.DrawRectangle(line, cell);
                            Rectangle textBounds = Rectangle.Inflate(cell, -5, 0);
                            g.DrawString(data.GetCellText(c, r), font, text, textBounds, far);
                        }
                    }
                }
                if (!printing && _focusedCell.X >= 0 && _focusedCell.X < columns.Count && _focusedCell.Y >= 0 && _focusedCell.Y < rows.Count)
                {
                    Rectangle focused = new Rectangle(ColumnX[_focusedCell.X], CellsTop + _focusedCell.Y * RowHeight, ColumnWidths[_focusedCell.X], RowHeight);
                    using (Pen pen = new Pen(SystemColors.Highlight, 2)) g.DrawRectangle(pen, Rectangle.Inflate(focused, -1, -1));
                }
                if (!printing) DrawDragIndicator(g);
            }
        }

        private void DrawHint(Graphics g, Font font, StringFormat format, Rectangle bounds, PivotArea area, PivotGridStringId id)
        {
            foreach (PivotHeaderInfo header in Headers)
            {
                if (header.Area == area) return;
            }
            Rectangle textBounds = new Rectangle(bounds.Left + 6, bounds.Top, Math.Max(0, bounds.Width - 8), bounds.Height);
            g.DrawString(Text(id), font, SystemBrushes.GrayText, textBounds, format);
        }

        private void DrawHeader(Graphics g, Font font, StringFormat format, Brush text, PivotHeaderInfo header)
        {
            Rectangle b = header.Bounds;
            using (LinearGradientBrush back = new LinearGradientBrush(b, Color.White, Color.FromArgb(214, 223, 236), LinearGradientMode.Vertical))
            {
                g.FillRectangle(back, b);
            }
            g.DrawRectangle(SystemPens.ControlDark, b.X, b.Y, b.Width - 1, b.Height - 1);
            int textRight = header.FilterButton.IsEmpty ? b.Right - 4 : header.FilterButton.Left - 2;
            g.DrawString(header.Field.HeaderDisplayText, font, text, new Rectangle(b.Left + 6, b.Top, Math.Max(0, textRight - b.Left - 6), b.Height), format);
            if (!header.FilterButton.IsEmpty)
            {
                Rectangle f = header.FilterButton;
                Brush glyph = header.Field.FilterValues.HasFilter ? Brushes.Blue : SystemBrushes.ControlDarkDark;
                g.FillPolygon(glyph, new[] { new Point(f.Left + 2, f.Top + 4), new Point(f.Right - 2, f.Top + 4), new Point(f.Left + f.Width / 2, f.Bottom - 3) });
            }
        }

        private void DrawValue(Graphics g, Font font, StringFormat format, Brush text, Pen line, PivotValueCell cell)
        {
            using (Brush back = new SolidBrush(cell.Type == PivotGridValueType.Value ? ValueColor : TotalValueColor))
            {
                g.FillRectangle(back, cell.Bounds);
            }
            g.DrawRectangle(line, cell.Bounds);
            Rectangle textBounds = new Rectangle(cell.Bounds.Left + 5, cell.Bounds.Top, Math.Max(0, cell.Bounds.Width - 8), Math.Min(cell.Bounds.Height, RowHeight));
            g.DrawString(cell.Text, font, text, textBounds, format);
        }

        private void DrawDragIndicator(Graphics g)
        {
            if (_dragField == null || !_dragPoint.HasValue) return;
            PivotArea area;
            int index;
            if (!CalcDropTarget(_dragPoint.Value, _dragField, out area, out index)) return;
            Rectangle areaBounds = area == PivotArea.FilterArea ? FilterArea : area == PivotArea.DataArea ? DataHeaderArea
                : area == PivotArea.ColumnArea ? ColumnHeaderArea : RowHeaderArea;
            int x = areaBounds.Left + 2, i = 0;
            foreach (PivotHeaderInfo header in Headers)
            {
                if (header.Area != area || header.Field == _dragField) continue;
                if (i == index) { x = header.Bounds.Left - 2; break; }
                x = header.Bounds.Right + 2;
                i++;
            }
            using (Pen pen = new Pen(Color.Red, 2)) g.DrawLine(pen, x, areaBounds.Top + 2, x, areaBounds.Bottom - 2);
        }
        #endregion
    }
}
