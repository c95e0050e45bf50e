// Stand-in for DevExpress (DevExpress.XtraEditors), which no registry here serves: the members the Dashboard add-in calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A container with a caption bar (its Text) above its client area; docked children fill the area below the caption.
    /// </summary>
    public class GroupControl : Control, ISupportInitialize
    {
        private readonly UserLookAndFeel _lookAndFeel = new UserLookAndFeel();
        private readonly AppearanceObject _appearanceCaption = new AppearanceObject();
        private readonly AppearanceObject _appearance = new AppearanceObject();
        private BorderStyles _borderStyle = BorderStyles.Office2003;

        public GroupControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            BackColor = SystemColors.Window;
        }

        public BorderStyles BorderStyle
        {
            get { return _borderStyle; }
            set { _borderStyle = value; Invalidate(); }
        }

        public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
        public AppearanceObject AppearanceCaption { get { return _appearanceCaption; } }
        public AppearanceObject Appearance { get { return _appearance; } }

        private int CaptionHeight { get { return Font.Height + 8; } }

        /// <summary>The client area: below the caption bar, inside the border.</summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle client = ClientRectangle;
                return new Rectangle(client.X + 2, client.Y + CaptionHeight, Math.Max(0, client.Width - 4), Math.Max(0, client.Height - CaptionHeight - 2));
            }
        }

        void ISupportInitialize.BeginInit() { SuspendLayout(); }
        void ISupportInitialize.EndInit() { ResumeLayout(true); }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            PerformLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle client = ClientRectangle;
            if (client.Width <= 0 || client.Height <= 0) return;

            // The look depends only on LookAndFeel.ActiveStyle in this stub: Office2003 gets a
            // gradient caption in fixed blues, and every other style gets a flat caption in system
            // colours. DevExpress instead paints the group with the painter of the active skin or
            // style.
            bool office = LookAndFeel.ActiveStyle == LookAndFeelStyle.Office2003;
            Color back = Appearance.BackColor.IsEmpty ? BackColor : Appearance.BackColor;
            using (SolidBrush brush = new SolidBrush(back)) g.FillRectangle(brush, client);

            Rectangle caption = new Rectangle(client.X, client.Y, client.Width, CaptionHeight);
            Color captionBack = AppearanceCaption.BackColor.IsEmpty
                ? (office ? Color.FromArgb(158, 190, 245) : SystemColors.Control)
                : AppearanceCaption.BackColor;
            Color captionFore = AppearanceCaption.ForeColor.IsEmpty
                ? (office ? Color.FromArgb(21, 66, 139) : SystemColors.ControlText)
                : AppearanceCaption.ForeColor;
            if (office)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(caption, ControlPaint.Light(captionBack), captionBack, LinearGradientMode.Vertical))
                    g.FillRectangle(brush, caption);
            }
            else
            {
                using (SolidBrush brush = new SolidBrush(captionBack)) g.FillRectangle(brush, caption);
            }
            using (Font bold = new Font(Font, FontStyle.Bold))
            {
                Rectangle textBounds = new Rectangle(caption.X + 4, caption.Y, caption.Width - 8, caption.Height);
                TextRenderer.DrawText(g, Text, bold, textBounds, captionFore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }

            Color border = BorderStyle == BorderStyles.HotFlat ? SystemColors.ControlDark : Color.FromArgb(101, 147, 207);
            using (Pen pen = new Pen(border))
                g.DrawRectangle(pen, client.X, client.Y, client.Width - 1, client.Height - 1);
        }
    }
}
