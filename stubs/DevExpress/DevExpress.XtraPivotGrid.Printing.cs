// Stand-in for DevExpress (DevExpress.XtraPivotGrid printing), which no registry here serves: the print preview of the pivot grid.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace DevExpress.XtraPivotGrid
{
    /// <summary>A plain preview window: the pivot grid drawn on a page, with Print and Close.</summary>
    internal class PivotPrintPreviewForm : Form
    {
        private readonly Bitmap _image;

        public PivotPrintPreviewForm(PivotGridControl pivot)
        {
            _image = pivot.CreatePrintImage();
            Text = "Print Preview";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(900, 650);

            ToolStrip tools = new ToolStrip();
            tools.GripStyle = ToolStripGripStyle.Hidden;
            tools.Items.Add(new ToolStripButton("Print...", null, delegate { Print(); }));
            tools.Items.Add(new ToolStripButton("Close", null, delegate { Close(); }));

            Panel viewer = new Panel();
            viewer.Dock = DockStyle.Fill;
            viewer.AutoScroll = true;
            viewer.BackColor = SystemColors.AppWorkspace;
            PictureBox page = new PictureBox();
            page.Image = _image;
            page.SizeMode = PictureBoxSizeMode.CenterImage;
            page.BackColor = Color.White;
            page.Size = new Size(_image.Width + 60, _image.Height + 60);
            page.Location = new Point(20, 20);
            page.BorderStyle = BorderStyle.FixedSingle;
            viewer.Controls.Add(page);

            Controls.Add(viewer);
            Controls.Add(tools);
        }

        /// <summary>The page image the preview shows.</summary>
        public Bitmap Image { get { return _image; } }

        private void Print()
        {
            try
            {
                using (PrintDocument document = new PrintDocument())
                using (PrintDialog dialog = new PrintDialog())
                {
                    document.DocumentName = Owner != null ? Owner.Text : Text;
                    document.PrintPage += delegate (object s, PrintPageEventArgs e)
                    {
                        Rectangle m = e.MarginBounds;
                        // The whole grid image is shrunk, never enlarged, to fit one page.
                        // DevExpress prints the pivot grid through its printing system, which
                        // splits a large grid across several pages.
                        float scale = Math.Min(1f, Math.Min((float)m.Width / _image.Width, (float)m.Height / _image.Height));
                        e.Graphics.DrawImage(_image, m.Left, m.Top, _image.Width * scale, _image.Height * scale);
                    };
                    dialog.Document = document;
                    if (dialog.ShowDialog(this) == DialogResult.OK) document.Print();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing) _image.Dispose();
        }
    }
}
