// Stand-in for DevExpress (DevExpress.XtraPrinting), which no registry here serves: the members the Dashboard add-in calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace DevExpress.XtraPrinting
{
    /// <summary>The printable area of a page, in hundredths of an inch, that a link's areas are drawn on.</summary>
    public class BrickGraphics
    {
        private readonly List<KeyValuePair<Image, RectangleF>> _images = new List<KeyValuePair<Image, RectangleF>>();

        internal BrickGraphics(SizeF clientPageSize)
        {
            ClientPageSize = clientPageSize;
        }

        /// <summary>Width and height of the printable area, in hundredths of an inch.</summary>
        public SizeF ClientPageSize { get; private set; }

        internal void DrawImage(Image image, RectangleF bounds)
        {
            _images.Add(new KeyValuePair<Image, RectangleF>(image, bounds));
        }

        /// <summary>Draws what was put on the area, its top left corner at origin (in hundredths of an inch).</summary>
        internal void Draw(Graphics graphics, PointF origin)
        {
            foreach (KeyValuePair<Image, RectangleF> item in _images)
            {
                RectangleF bounds = item.Value;
                bounds.Offset(origin);
                graphics.DrawImage(item.Key, bounds);
            }
        }

        internal void Clear()
        {
            foreach (KeyValuePair<Image, RectangleF> item in _images)
            {
                item.Key.Dispose();
            }
            _images.Clear();
        }
    }

    public class CreateAreaEventArgs : System.EventArgs
    {
        public CreateAreaEventArgs(BrickGraphics graph)
        {
            Graph = graph;
        }

        public BrickGraphics Graph { get; private set; }
    }

    public delegate void CreateAreaEventHandler(object sender, CreateAreaEventArgs e);

    /// <summary>A one-page document: its detail area is drawn by the CreateDetailArea handlers; previewed or printed.</summary>
    public class Link : System.ComponentModel.Component
    {
        /// <summary>Page margins, in hundredths of an inch.</summary>
        private const int Margin = 50;

        public Link(PrintingSystem ps)
        {
            PrintingSystem = ps;
            PaperKind = PaperKind.Letter;
        }

        public bool Landscape { get; set; }
        public PaperKind PaperKind { get; set; }
        /// <summary>
        /// The PrintingSystem class in this stub has no members of its own. The DevExpress class
        /// holds the documents it builds and can export them.
        /// </summary>
        public PrintingSystem PrintingSystem { get; private set; }
        public event CreateAreaEventHandler CreateDetailArea;

        /// <summary>The page size in hundredths of an inch, turned for landscape.</summary>
        internal Size PageSize
        {
            get
            {
                Size size = PaperKind == PaperKind.A4 ? new Size(827, 1169)
                    : PaperKind == PaperKind.Legal ? new Size(850, 1400) : new Size(850, 1100);
                return Landscape ? new Size(size.Height, size.Width) : size;
            }
        }

        private BrickGraphics CreateDocument()
        {
            BrickGraphics graph = new BrickGraphics(new SizeF(PageSize.Width - 2 * Margin, PageSize.Height - 2 * Margin));
            CreateAreaEventHandler handler = CreateDetailArea;
            if (handler != null)
            {
                handler(this, new CreateAreaEventArgs(graph));
            }
            return graph;
        }

        /// <summary>Shows the page in a modal preview window, which can print it.</summary>
        public void ShowPreviewDialog()
        {
            BrickGraphics graph = CreateDocument();
            try
            {
                // A plain WinForms window that can only view and print. The DevExpress preview
                // offers more, such as exporting and zooming.
                using (PrintPreviewWindow window = new PrintPreviewWindow(this, RenderPage(graph), graph))
                {
                    window.ShowDialog();
                }
            }
            finally
            {
                graph.Clear();
            }
        }

        /// <summary>Prints the page on the default printer.</summary>
        internal void Print()
        {
            BrickGraphics graph = CreateDocument();
            try
            {
                using (PrintDocument document = CreatePrintDocument(graph))
                {
                    document.Print();
                }
            }
            finally
            {
                graph.Clear();
            }
        }

        internal PrintDocument CreatePrintDocument(BrickGraphics graph)
        {
            PrintDocument document = new PrintDocument();
            document.DefaultPageSettings.Landscape = Landscape;
            document.DefaultPageSettings.Margins = new Margins(Margin, Margin, Margin, Margin);
            document.PrintPage += (sender, e) =>
            {
                graph.Draw(e.Graphics, e.MarginBounds.Location);
                // Every document here is one page, and drawing past the area is cut off. A
                // DevExpress link can lay its areas out over several pages.
                e.HasMorePages = false;
            };
            return document;
        }

        /// <summary>The page as the screen shows it (96 dots per inch).</summary>
        private Bitmap RenderPage(BrickGraphics graph)
        {
            const float dotsPerHundredth = 0.96f;
            Bitmap page = new Bitmap((int) (PageSize.Width * dotsPerHundredth), (int) (PageSize.Height * dotsPerHundredth));
            using (Graphics graphics = Graphics.FromImage(page))
            {
                graphics.Clear(Color.White);
                graphics.ScaleTransform(dotsPerHundredth, dotsPerHundredth);
                graph.Draw(graphics, new PointF(Margin, Margin));
            }
            return page;
        }
    }

    /// <summary>Holds the documents of the links made for it.</summary>
    public class PrintingSystem : System.ComponentModel.Component
    {
    }

    /// <summary>The preview window: the page on a grey background, with Print and Close buttons.</summary>
    internal sealed class PrintPreviewWindow : Form
    {
        private readonly Link _link;
        private readonly BrickGraphics _graph;
        private readonly Bitmap _page;

        public PrintPreviewWindow(Link link, Bitmap page, BrickGraphics graph)
        {
            _link = link;
            _graph = graph;
            _page = page;
            Text = "Print Preview";
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(900, 700);

            PictureBox picture = new PictureBox
            {
                Dock = DockStyle.Fill,
                Image = page,
                SizeMode = PictureBoxSizeMode.Zoom,
                BackColor = Color.DarkGray,
                Padding = new Padding(12)
            };
            ToolStrip toolStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            toolStrip.Items.Add(new ToolStripButton("Print...", null, OnPrint));
            toolStrip.Items.Add(new ToolStripButton("Close", null, (sender, e) => Close()));
            Controls.Add(picture);
            Controls.Add(toolStrip);
        }

        private void OnPrint(object sender, EventArgs e)
        {
            using (PrintDocument document = _link.CreatePrintDocument(_graph))
            using (PrintDialog dialog = new PrintDialog { Document = document, UseEXDialog = true })
            {
                try
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        document.Print();
                    }
                }
                catch (InvalidPrinterException exception)
                {
                    MessageBox.Show(this, exception.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _page.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
