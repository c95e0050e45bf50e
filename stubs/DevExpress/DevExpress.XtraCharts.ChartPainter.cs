// Stand-in for DevExpress (DevExpress.XtraCharts drawing), which no registry here serves: plain GDI+ drawing of the chart.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraCharts
{
    /// <summary>Draws a chart: titles on top, the legend on the right, then bars on an XY diagram or pies.</summary>
    internal sealed class ChartPainter
    {
        private static readonly Color[] Palette =
        {
            Color.FromArgb(79, 129, 189), Color.FromArgb(192, 80, 77), Color.FromArgb(155, 187, 89),
            Color.FromArgb(128, 100, 162), Color.FromArgb(75, 172, 198), Color.FromArgb(247, 150, 70),
            Color.FromArgb(44, 77, 117), Color.FromArgb(119, 44, 42), Color.FromArgb(95, 117, 48),
            Color.FromArgb(77, 59, 98), Color.FromArgb(39, 106, 124), Color.FromArgb(182, 87, 8)
        };

        private readonly ChartControl _chart;
        private readonly Graphics _g;
        private readonly Font _font;
        private readonly float _textHeight;

        private ChartPainter(ChartControl chart, Graphics graphics)
        {
            _chart = chart;
            _g = graphics;
            _font = chart.Font;
            _textHeight = _font.GetHeight(graphics);
        }

        public static void Paint(ChartControl chart, Graphics graphics, Rectangle bounds)
        {
            GraphicsState state = graphics.Save();
            try
            {
                new ChartPainter(chart, graphics).Draw(bounds);
            }
            finally
            {
                graphics.Restore(state);
            }
        }

        private static Color ColorAt(int index)
        {
            return Palette[index % Palette.Length];
        }

        private void Draw(Rectangle bounds)
        {
            _g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Brush background = new SolidBrush(_chart.BackColor))
            {
                _g.FillRectangle(background, bounds);
            }
            Rectangle area = DrawTitles(Rectangle.Inflate(bounds, -8, -8));

            XYDiagram xy = _chart.Diagram as XYDiagram;
            List<Series> shown = _chart.GetDisplayedSeries()
                .Where(s => (s.View is PieSeriesView) == (xy == null) && s.PointList.Count > 0).ToList();
            if (shown.Count == 0 || area.Width < 40 || area.Height < 40)
            {
                return;
            }

            List<string> pieArguments = new List<string>();
            List<KeyValuePair<string, Color>> legend = new List<KeyValuePair<string, Color>>();
            if (xy != null)
            {
                for (int i = 0; i < shown.Count; i++)
                {
                    if (!string.IsNullOrEmpty(shown[i].Name))
                    {
                        legend.Add(new KeyValuePair<string, Color>(shown[i].Name, ColorAt(i)));
                    }
                }
            }
            else
            {
                foreach (SeriesPoint point in shown.SelectMany(s => s.PointList))
                {
                    if (!pieArguments.Contains(point.Argument))
                    {
                        pieArguments.Add(point.Argument);
                        legend.Add(new KeyValuePair<string, Color>(point.Argument, ColorAt(pieArguments.Count - 1)));
                    }
                }
            }
            if (_chart.Legend.Visible && legend.Count > 0)
            {
                area = DrawLegend(area, legend);
            }
            if (xy != null)
            {
                DrawXY(area, xy, shown);
            }
            else
            {
                DrawPies(area, shown, pieArguments);
            }
        }

        private Rectangle DrawTitles(Rectangle area)
        {
            using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center })
            {
                foreach (ChartTitle title in _chart.Titles)
                {
                    if (!title.Visible || string.IsNullOrEmpty(title.Text))
                    {
                        continue;
                    }
                    Font font = title.Font ?? _font;
                    SizeF size = _g.MeasureString(title.Text, font, area.Width);
                    _g.DrawString(title.Text, font, Brushes.Black, new RectangleF(area.Left, area.Top, area.Width, size.Height), format);
                    area = Rectangle.FromLTRB(area.Left, area.Top + (int) Math.Ceiling(size.Height) + 4, area.Right, area.Bottom);
                }
            }
            return area;
        }

        private Rectangle DrawLegend(Rectangle area, List<KeyValuePair<string, Color>> items)
        {
            int line = (int) Math.Ceiling(_textHeight) + 4;
            float textWidth = items.Max(item => _g.MeasureString(item.Key, _font).Width);
            int width = (int) Math.Min(textWidth + 30, area.Width / 3f);
            int height = Math.Min(items.Count * line + 8, area.Height);
            Rectangle box = new Rectangle(area.Right - width, area.Top, width, height);
            _g.FillRectangle(Brushes.White, box);
            _g.DrawRectangle(Pens.Gray, box);
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap)
                   { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
            {
                for (int i = 0; i < items.Count; i++)
                {
                    int top = box.Top + 4 + i * line;
                    if (top + line > box.Bottom)
                    {
                        break;
                    }
                    Rectangle swatch = new Rectangle(box.Left + 6, top + (line - 10) / 2, 10, 10);
                    using (Brush brush = new SolidBrush(items[i].Value))
                    {
                        _g.FillRectangle(brush, swatch);
                    }
                    _g.DrawRectangle(Pens.DimGray, swatch);
                    _g.DrawString(items[i].Key, _font, Brushes.Black, new RectangleF(box.Left + 22, top, width - 26, line), format);
                }
            }
            return Rectangle.FromLTRB(area.Left, area.Top, box.Left - 8, area.Bottom);
        }

        #region XY diagram

        private void DrawXY(Rectangle area, XYDiagram diagram, List<Series> series)
        {
            bool rotated = diagram.Rotated;
            // Whether bars stack is read from the first shown series alone and then applies to
            // every series. DevExpress takes the view of each series on its own.
            bool stacked = series[0].View is StackedBarSeriesView;
            Axis argumentAxis = diagram.AxisX;
            Axis valueAxis = diagram.AxisY;

            // The arguments in axis order: as they come, sorted as the first series asks.
            List<SeriesPoint> firstPoints = new List<SeriesPoint>();
            HashSet<string> seen = new HashSet<string>();
            foreach (SeriesPoint point in series.SelectMany(s => s.PointList))
            {
                if (seen.Add(point.Argument))
                {
                    firstPoints.Add(point);
                }
            }
            ChartData.Sort(firstPoints, series[0].SeriesPointsSorting);
            List<string> arguments = firstPoints.Select(p => p.Argument).ToList();
            List<Dictionary<string, double>> values = series
                .Select(s => s.PointList.ToDictionary(p => p.Argument, p => p.Values[0])).ToList();

            // The value range, from zero to the highest (stacked: summed) value, in round steps.
            double min = 0, max = 0;
            foreach (string argument in arguments)
            {
                double positive = 0, negative = 0;
                foreach (Dictionary<string, double> seriesValues in values)
                {
                    double value;
                    if (!seriesValues.TryGetValue(argument, out value))
                    {
                        continue;
                    }
                    if (stacked)
                    {
                        if (value >= 0) positive += value; else negative += value;
                    }
                    else
                    {
                        positive = Math.Max(positive, value);
                        negative = Math.Min(negative, value);
                    }
                }
                max = Math.Max(max, positive);
                min = Math.Min(min, negative);
            }
            if (max - min <= 0)
            {
                max = min + 1;
            }
            double step = NiceStep((max - min) / 5);
            double low = Math.Floor(min / step) * step;
            double high = Math.Ceiling(max / step) * step;
            int decimals = 0;
            while (decimals < 10 && Math.Abs(step * Math.Pow(10, decimals) - Math.Round(step * Math.Pow(10, decimals))) > 1e-6)
            {
                decimals++;
            }
            List<double> ticks = new List<double>();
            for (int i = 0; low + i * step <= high + step / 2; i++)
            {
                ticks.Add(low + i * step);
            }
            List<string> tickTexts = ticks.Select(t => t.ToString("N" + decimals)).ToList();

            using (Font titleFont = new Font(_font.FontFamily, _font.Size * 1.2f, FontStyle.Bold))
            {
                float titleHeight = titleFont.GetHeight(_g) + 4;
                bool argumentTitle = argumentAxis.Visible && !string.IsNullOrEmpty(argumentAxis.Title.Text);
                bool valueTitle = valueAxis.Visible && !string.IsNullOrEmpty(valueAxis.Title.Text);

                float valueLabels = !valueAxis.Visible ? 0
                    : rotated ? _textHeight : tickTexts.Max(t => _g.MeasureString(t, _font).Width);
                int angle = argumentAxis.Label.Angle;
                double radians = angle * Math.PI / 180;
                double sin = Math.Abs(Math.Sin(radians)), cos = Math.Abs(Math.Cos(radians));
                List<SizeF> labelSizes = arguments.Select(a => _g.MeasureString(a, _font)).ToList();
                float argumentLabels = !argumentAxis.Visible ? 0 : (float) labelSizes.Max(s => rotated
                    ? s.Width * cos + s.Height * sin
                    : s.Width * sin + s.Height * cos);
                argumentLabels = Math.Min(argumentLabels, (rotated ? area.Width : area.Height) * 0.4f);

                RectangleF plot;
                if (rotated)
                {
                    float lastTick = valueAxis.Visible ? _g.MeasureString(tickTexts.Last(), _font).Width / 2 : 0;
                    plot = RectangleF.FromLTRB(area.Left + (argumentTitle ? titleHeight : 0) + argumentLabels + 6, area.Top + 4,
                        area.Right - lastTick - 4, area.Bottom - (valueTitle ? titleHeight : 0) - valueLabels - 6);
                }
                else
                {
                    // Clockwise labels run to the right of their tick: leave room for the last one.
                    float overhang = angle < 0 && argumentAxis.Visible
                        ? Math.Max(10, Math.Min((float) (labelSizes.Last().Width * cos), area.Width * 0.3f)) : 10;
                    plot = RectangleF.FromLTRB(area.Left + (valueTitle ? titleHeight : 0) + valueLabels + 6, area.Top + _textHeight / 2,
                        area.Right - overhang, area.Bottom - (argumentTitle ? titleHeight : 0) - argumentLabels - 6);
                }
                if (plot.Width < 10 || plot.Height < 10)
                {
                    return;
                }

                Func<double, float> valuePosition = v => rotated
                    ? plot.Left + (float) ((v - low) / (high - low)) * plot.Width
                    : plot.Bottom - (float) ((v - low) / (high - low)) * plot.Height;
                float slot = (rotated ? plot.Height : plot.Width) / arguments.Count;
                Func<int, float> argumentPosition = i => rotated ? plot.Bottom - (i + 0.5f) * slot : plot.Left + (i + 0.5f) * slot;

                DrawValueAxis(plot, rotated, valueAxis, ticks, tickTexts, valuePosition);
                if (argumentAxis.Visible)
                {
                    if (rotated)
                    {
                        _g.DrawLine(Pens.DimGray, plot.Left, plot.Top, plot.Left, plot.Bottom);
                    }
                    else
                    {
                        _g.DrawLine(Pens.DimGray, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
                    }
                }
                if (low < 0)
                {
                    float zero = valuePosition(0);
                    if (rotated) _g.DrawLine(Pens.Gray, zero, plot.Top, zero, plot.Bottom);
                    else _g.DrawLine(Pens.Gray, plot.Left, zero, plot.Right, zero);
                }

                // Every series on the XY diagram is drawn as bars, whatever its view. DevExpress
                // draws each series in the form its own view names, such as lines for a line view.
                DrawBars(series, values, arguments, stacked, rotated, slot, argumentPosition, valuePosition);

                if (argumentAxis.Visible)
                {
                    DrawArgumentLabels(plot, rotated, angle, arguments, labelSizes, argumentLabels, slot, argumentPosition);
                }
                if (argumentTitle)
                {
                    if (rotated)
                    {
                        DrawUpright(argumentAxis.Title.Text, titleFont, area.Left + titleHeight / 2, area.Top + area.Height / 2f, area.Height);
                    }
                    else
                    {
                        DrawCentered(argumentAxis.Title.Text, titleFont,
                            new RectangleF(plot.Left, plot.Bottom + 6 + argumentLabels, plot.Width, titleHeight));
                    }
                }
                if (valueTitle)
                {
                    if (rotated)
                    {
                        DrawCentered(valueAxis.Title.Text, titleFont,
                            new RectangleF(plot.Left, plot.Bottom + 6 + valueLabels, plot.Width, titleHeight));
                    }
                    else
                    {
                        DrawUpright(valueAxis.Title.Text, titleFont, area.Left + titleHeight / 2, area.Top + area.Height / 2f, area.Height);
                    }
                }
            }
        }

        /// <summary>Grid lines at each tick; with a visible axis also its line, tickmarks and labels.</summary>
        private void DrawValueAxis(RectangleF plot, bool rotated, Axis axis, List<double> ticks, List<string> texts,
                                   Func<double, float> position)
        {
            using (Pen grid = new Pen(Color.FromArgb(225, 225, 225)))
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = rotated ? StringAlignment.Center : StringAlignment.Far;
                format.LineAlignment = rotated ? StringAlignment.Near : StringAlignment.Center;
                for (int i = 0; i < ticks.Count; i++)
                {
                    float p = position(ticks[i]);
                    if (rotated) _g.DrawLine(grid, p, plot.Top, p, plot.Bottom);
                    else _g.DrawLine(grid, plot.Left, p, plot.Right, p);
                    if (!axis.Visible)
                    {
                        continue;
                    }
                    if (rotated)
                    {
                        _g.DrawLine(Pens.DimGray, p, plot.Bottom, p, plot.Bottom + 4);
                        _g.DrawString(texts[i], _font, Brushes.Black, p, plot.Bottom + 5, format);
                    }
                    else
                    {
                        _g.DrawLine(Pens.DimGray, plot.Left - 4, p, plot.Left, p);
                        _g.DrawString(texts[i], _font, Brushes.Black, plot.Left - 5, p, format);
                    }
                    if (axis.Tickmarks.MinorVisible && i + 1 < ticks.Count)
                    {
                        for (int m = 1; m <= axis.MinorCount; m++)
                        {
                            float q = position(ticks[i] + (ticks[i + 1] - ticks[i]) * m / (axis.MinorCount + 1));
                            if (rotated) _g.DrawLine(Pens.DimGray, q, plot.Bottom, q, plot.Bottom + 2);
                            else _g.DrawLine(Pens.DimGray, plot.Left - 2, q, plot.Left, q);
                        }
                    }
                }
                if (axis.Visible)
                {
                    if (rotated) _g.DrawLine(Pens.DimGray, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
                    else _g.DrawLine(Pens.DimGray, plot.Left, plot.Top, plot.Left, plot.Bottom);
                }
            }
        }

        private void DrawBars(List<Series> series, List<Dictionary<string, double>> values, List<string> arguments, bool stacked,
                              bool rotated, float slot, Func<int, float> argumentPosition, Func<double, float> valuePosition)
        {
            float group = slot * 0.7f;
            for (int i = 0; i < arguments.Count; i++)
            {
                List<int> present = Enumerable.Range(0, series.Count).Where(s => values[s].ContainsKey(arguments[i])).ToList();
                double positive = 0, negative = 0;
                for (int j = 0; j < present.Count; j++)
                {
                    int s = present[j];
                    double value = values[s][arguments[i]];
                    double from = 0;
                    float start = argumentPosition(i) - group / 2;
                    float width = group;
                    if (stacked)
                    {
                        from = value >= 0 ? positive : negative;
                        if (value >= 0) positive += value; else negative += value;
                    }
                    else
                    {
                        width = group / present.Count;
                        start += j * width;
                    }
                    float a = valuePosition(from), b = valuePosition(from + value);
                    RectangleF bar = rotated
                        ? RectangleF.FromLTRB(Math.Min(a, b), start, Math.Max(a, b), start + width)
                        : RectangleF.FromLTRB(start, Math.Min(a, b), start + width, Math.Max(a, b));
                    Color color = ColorAt(s);
                    using (Brush brush = new SolidBrush(color))
                    using (Pen border = new Pen(ControlPaint.Dark(color)))
                    {
                        _g.FillRectangle(brush, bar);
                        _g.DrawRectangle(border, bar.X, bar.Y, bar.Width, bar.Height);
                    }
                    if (series[s].Label.Visible)
                    {
                        DrawBarLabel(series[s].PointOptions.GetText(arguments[i], value, 0), bar, stacked, rotated, value < 0);
                    }
                }
            }
        }

        private void DrawBarLabel(string text, RectangleF bar, bool inside, bool rotated, bool negative)
        {
            SizeF size = _g.MeasureString(text, _font);
            PointF center = new PointF(bar.X + bar.Width / 2, bar.Y + bar.Height / 2);
            if (!inside)
            {
                if (rotated)
                {
                    center.X = negative ? bar.Left - size.Width / 2 - 2 : bar.Right + size.Width / 2 + 2;
                }
                else
                {
                    center.Y = negative ? bar.Bottom + size.Height / 2 + 2 : bar.Top - size.Height / 2 - 2;
                }
            }
            _g.DrawString(text, _font, Brushes.Black, center.X - size.Width / 2, center.Y - size.Height / 2);
        }

        /// <summary>The argument labels, turned by the axis label angle; every n-th one where they would overlap.</summary>
        private void DrawArgumentLabels(RectangleF plot, bool rotated, int angle, List<string> arguments, List<SizeF> sizes,
                                        float extent, float slot, Func<int, float> argumentPosition)
        {
            // Angle between the text and the axis: parallel labels need their height (over that angle's sine) of room.
            double between = (rotated ? 90 - angle : angle) * Math.PI / 180;
            float widest = sizes.Max(s => s.Width) + 4;
            float room = Math.Abs(Math.Sin(between)) < 0.1 ? widest : Math.Min(widest, (float) (_textHeight / Math.Abs(Math.Sin(between))) + 2);
            int every = Math.Max(1, (int) Math.Ceiling(room / slot));
            // Text direction, and the direction away from the plot: the text lies on that side of its tick,
            // ending or starting at the tick, or centred on it when it runs along the axis.
            double radians = angle * Math.PI / 180;
            PointF direction = new PointF((float) Math.Cos(radians), (float) -Math.Sin(radians));
            PointF outward = rotated ? new PointF(-1, 0) : new PointF(0, 1);
            float dot = direction.X * outward.X + direction.Y * outward.Y;
            bool along = Math.Abs(dot) < 0.1;
            float length = along ? slot * every : extent / Math.Max(Math.Abs(dot), 0.2f);

            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap) { Trimming = StringTrimming.EllipsisCharacter })
            {
                format.LineAlignment = StringAlignment.Center;
                format.Alignment = along ? StringAlignment.Center : dot < 0 ? StringAlignment.Far : StringAlignment.Near;
                RectangleF box = along ? new RectangleF(-length / 2, -_textHeight / 2, length, _textHeight)
                    : dot < 0 ? new RectangleF(-length, -_textHeight / 2, length, _textHeight)
                    : new RectangleF(0, -_textHeight / 2, length, _textHeight);
                for (int i = 0; i < arguments.Count; i += every)
                {
                    float p = argumentPosition(i);
                    PointF anchor = rotated ? new PointF(plot.Left - 6, p) : new PointF(p, plot.Bottom + 6);
                    if (along)
                    {
                        anchor = new PointF(anchor.X + outward.X * _textHeight / 2, anchor.Y + outward.Y * _textHeight / 2);
                    }
                    GraphicsState state = _g.Save();
                    _g.TranslateTransform(anchor.X, anchor.Y);
                    _g.RotateTransform(-angle);
                    _g.DrawString(arguments[i], _font, Brushes.Black, box, format);
                    _g.Restore(state);
                }
            }
        }

        private static double NiceStep(double rough)
        {
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(rough)));
            double fraction = rough / magnitude;
            double nice = fraction <= 1 ? 1 : fraction <= 2 ? 2 : fraction <= 2.5 ? 2.5 : fraction <= 5 ? 5 : 10;
            return nice * magnitude;
        }

        #endregion

        #region Pies

        private void DrawPies(Rectangle area, List<Series> pies, List<string> arguments)
        {
            float cellWidth = area.Width / (float) pies.Count;
            for (int k = 0; k < pies.Count; k++)
            {
                RectangleF cell = new RectangleF(area.Left + k * cellWidth, area.Top, cellWidth, area.Height);
                Series series = pies[k];
                if (pies.Count > 1 && !string.IsNullOrEmpty(series.Name))
                {
                    DrawCentered(series.Name, _font, new RectangleF(cell.X, cell.Y, cell.Width, _textHeight));
                    cell = RectangleF.FromLTRB(cell.Left, cell.Top + _textHeight + 4, cell.Right, cell.Bottom);
                }
                List<SeriesPoint> points = series.PointList.Where(p => p.Values[0] > 0).ToList();
                double total = points.Sum(p => p.Values[0]);
                if (total <= 0)
                {
                    continue;
                }
                List<string> labels = series.Label.Visible
                    ? points.Select(p => series.PointOptions.GetText(p.Argument, p.Values[0], total)).ToList()
                    : null;
                float labelWidth = labels == null ? 0 : Math.Min(labels.Max(l => _g.MeasureString(l, _font).Width), cell.Width * 0.25f);
                float labelHeight = labels == null ? 0 : _textHeight;
                float radius = Math.Min(cell.Width / 2 - labelWidth - 16, cell.Height / 2 - labelHeight - 16);
                if (radius < 20)
                {
                    radius = Math.Min(cell.Width, cell.Height) / 2 - 4;
                }
                if (radius < 4)
                {
                    continue;
                }
                PointF center = new PointF(cell.X + cell.Width / 2, cell.Y + cell.Height / 2);
                RectangleF circle = new RectangleF(center.X - radius, center.Y - radius, 2 * radius, 2 * radius);
                float start = -90;
                for (int i = 0; i < points.Count; i++)
                {
                    float sweep = (float) (points[i].Values[0] / total * 360);
                    using (Brush brush = new SolidBrush(ColorAt(arguments.IndexOf(points[i].Argument))))
                    {
                        _g.FillPie(brush, circle.X, circle.Y, circle.Width, circle.Height, start, sweep);
                    }
                    _g.DrawPie(Pens.White, circle.X, circle.Y, circle.Width, circle.Height, start, sweep);
                    if (labels != null)
                    {
                        DrawPieLabel(labels[i], center, radius, (start + sweep / 2) * Math.PI / 180, labelWidth);
                    }
                    start += sweep;
                }
            }
        }

        private void DrawPieLabel(string text, PointF center, float radius, double middle, float maxWidth)
        {
            float cos = (float) Math.Cos(middle), sin = (float) Math.Sin(middle);
            PointF edge = new PointF(center.X + radius * cos, center.Y + radius * sin);
            PointF end = new PointF(center.X + (radius + 10) * cos, center.Y + (radius + 10) * sin);
            _g.DrawLine(Pens.DimGray, edge, end);
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap) { Trimming = StringTrimming.EllipsisCharacter })
            {
                format.LineAlignment = StringAlignment.Center;
                format.Alignment = cos >= 0 ? StringAlignment.Near : StringAlignment.Far;
                float left = cos >= 0 ? end.X + 2 : end.X - 2 - maxWidth;
                _g.DrawString(text, _font, Brushes.Black, new RectangleF(left, end.Y - _textHeight / 2, maxWidth, _textHeight), format);
            }
        }

        #endregion

        private void DrawCentered(string text, Font font, RectangleF box)
        {
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap)
                   { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
            {
                _g.DrawString(text, font, Brushes.Black, box, format);
            }
        }

        /// <summary>Text reading upwards, centred on the point.</summary>
        private void DrawUpright(string text, Font font, float x, float y, float length)
        {
            GraphicsState state = _g.Save();
            _g.TranslateTransform(x, y);
            _g.RotateTransform(-90);
            DrawCentered(text, font, new RectangleF(-length / 2, -font.GetHeight(_g) / 2, length, font.GetHeight(_g) + 2));
            _g.Restore(state);
        }
    }
}
