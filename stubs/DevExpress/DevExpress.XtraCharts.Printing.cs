// Stand-in for DevExpress (DevExpress.XtraCharts.Printing), which no registry here serves: the members the Dashboard add-in calls.
using System;
using System.Drawing;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraCharts.Printing
{
    /// <summary>Puts a chart's image on a link's page.</summary>
    public class ChartPrinter
    {
        private const float DotsPerHundredth = 0.96f;
        private ChartControl _chart;

        public ChartPrinter(ChartControl chart)
        {
            _chart = chart;
        }

        public PrintSizeMode SizeMode { get; set; }

        public void Initialize(PrintingSystem ps, Link link)
        {
        }

        /// <summary>Draws the chart on the area: as large as the page (Stretch), fitted keeping its shape (Zoom) or at its screen size (None).</summary>
        public void CreateDetail(BrickGraphics graph)
        {
            if (_chart == null)
            {
                return;
            }
            SizeF page = graph.ClientPageSize;
            SizeF chart = new SizeF(_chart.ImageSize.Width / DotsPerHundredth, _chart.ImageSize.Height / DotsPerHundredth);
            SizeF size;
            switch (SizeMode)
            {
                case PrintSizeMode.Stretch:
                    size = page;
                    break;
                case PrintSizeMode.Zoom:
                    float scale = Math.Min(page.Width / chart.Width, page.Height / chart.Height);
                    size = new SizeF(chart.Width * scale, chart.Height * scale);
                    break;
                default:
                    size = new SizeF(Math.Min(chart.Width, page.Width), Math.Min(chart.Height, page.Height));
                    break;
            }
            Bitmap image = _chart.CreateImage(new Size((int) (size.Width * DotsPerHundredth), (int) (size.Height * DotsPerHundredth)));
            graph.DrawImage(image, new RectangleF(PointF.Empty, size));
        }

        /// <summary>Lets the chart go: later CreateDetail calls draw nothing.</summary>
        public void Release()
        {
            _chart = null;
        }
    }

    public enum PrintSizeMode { None, Stretch, Zoom }
}
