// Stand-in for DevExpress (DevExpress.XtraNavBar), which no registry here serves: the members the Dashboard add-in calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraNavBar.ViewInfo;

namespace DevExpress.XtraNavBar
{
    /// <summary>
    /// An explorer bar: groups with a caption header (a click expands or collapses the group) listing the links
    /// to their items; a click on an enabled link raises the item's LinkClicked.
    /// </summary>
    public class NavBarControl : Control, ISupportInitialize
    {
        private const int Margin8 = 8;
        private const int LinkHeight = 22;

        private readonly NavBarGroupCollection _groups;
        private readonly NavBarItemCollection _items;
        private NavBarGroup _activeGroup;
        private BaseViewInfoRegistrator _view = new XPExplorerBarViewInfoRegistrator();
        private int _updateCount;
        private object _hot;

        public NavBarControl()
        {
            _groups = new NavBarGroupCollection(this);
            _items = new NavBarItemCollection(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            BackColor = Color.FromArgb(214, 223, 247);
        }

        public NavBarGroupCollection Groups { get { return _groups; } }
        public NavBarItemCollection Items { get { return _items; } }

        public NavBarGroup ActiveGroup
        {
            get { return _activeGroup; }
            set { _activeGroup = value; LayoutChanged(); }
        }

        /// <summary>
        /// Setting a view here only triggers a relayout: the layout and painting below keep the
        /// same explorer-bar look whatever view is set, unlike DevExpress, where the view chosen
        /// decides how the control draws its groups and links.
        /// </summary>
        public BaseViewInfoRegistrator View
        {
            get { return _view; }
            set { _view = value ?? new XPExplorerBarViewInfoRegistrator(); LayoutChanged(); }
        }

        public void BeginUpdate() { _updateCount++; }

        public void EndUpdate()
        {
            if (_updateCount > 0) _updateCount--;
            LayoutChanged();
        }

        void ISupportInitialize.BeginInit() { BeginUpdate(); }
        void ISupportInitialize.EndInit() { EndUpdate(); }

        /// <summary>What lies at a point of the control: a group's header, a link, or nothing.</summary>
        public NavBarHitInfo CalcHitInfo(Point point)
        {
            foreach (NavBarGroup group in _groups)
            {
                if (!group.Visible) continue;
                if (group.HeaderBounds.Contains(point)) return new NavBarHitInfo(group, null);
                if (!group.Expanded) continue;
                foreach (NavBarItemLink link in group.ItemLinks)
                    if (link.Item.Visible && link.Bounds.Contains(point)) return new NavBarHitInfo(group, link);
            }
            return new NavBarHitInfo(null, null);
        }

        internal void LayoutChanged()
        {
            if (_updateCount > 0) return;
            CalcLayout();
            Invalidate();
        }

        private void CalcLayout()
        {
            int y = Margin8;
            int width = Math.Max(0, ClientSize.Width - 2 * Margin8);
            int headerHeight = Font.Height + 10;
            foreach (NavBarGroup group in _groups)
            {
                if (!group.Visible) continue;
                group.HeaderBounds = new Rectangle(Margin8, y, width, headerHeight);
                y += headerHeight;
                if (group.Expanded)
                {
                    y += 4;
                    foreach (NavBarItemLink link in group.ItemLinks)
                    {
                        if (!link.Item.Visible) continue;
                        link.Bounds = new Rectangle(Margin8 + 6, y, width - 12, LinkHeight);
                        y += LinkHeight;
                    }
                    y += 4;
                }
                y += Margin8;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutChanged();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            LayoutChanged();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            NavBarHitInfo hit = CalcHitInfo(e.Location);
            object hot = hit.Link != null ? (object)hit.Link : hit.Group;
            if (hit.Link != null && !hit.Link.Item.Enabled) hot = null;
            if (!Equals(hot, _hot))
            {
                _hot = hot;
                Cursor = hot != null ? Cursors.Hand : Cursors.Default;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _hot = null;
            Cursor = Cursors.Default;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Left) return;
            NavBarHitInfo hit = CalcHitInfo(e.Location);
            if (hit.Link != null)
            {
                hit.Link.PerformClick();
            }
            else if (hit.Group != null)
            {
                hit.Group.Expanded = !hit.Group.Expanded;
                _activeGroup = hit.Group;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Font bold = new Font(Font, FontStyle.Bold))
            using (Font underline = new Font(Font, FontStyle.Underline))
            {
                foreach (NavBarGroup group in _groups)
                {
                    if (!group.Visible) continue;
                    DrawGroup(g, group, bold);
                    if (!group.Expanded) continue;
                    Rectangle body = Rectangle.Empty;
                    foreach (NavBarItemLink link in group.ItemLinks)
                        if (link.Item.Visible) body = body.IsEmpty ? link.Bounds : Rectangle.Union(body, link.Bounds);
                    if (body.IsEmpty) continue;
                    Rectangle panel = new Rectangle(group.HeaderBounds.X, group.HeaderBounds.Bottom, group.HeaderBounds.Width, body.Bottom + 4 - group.HeaderBounds.Bottom);
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(239, 243, 255))) g.FillRectangle(brush, panel);
                    using (Pen pen = new Pen(Color.White)) g.DrawRectangle(pen, panel.X, panel.Y, panel.Width - 1, panel.Height - 1);
                    foreach (NavBarItemLink link in group.ItemLinks)
                        if (link.Item.Visible) DrawLink(g, link, ReferenceEquals(_hot, link) ? underline : Font);
                }
            }
        }

        private void DrawGroup(Graphics g, NavBarGroup group, Font bold)
        {
            Rectangle r = group.HeaderBounds;
            if (r.Width <= 0) return;
            using (GraphicsPath path = RoundedTop(r, 5))
            using (LinearGradientBrush brush = new LinearGradientBrush(r, Color.White, Color.FromArgb(198, 211, 247), LinearGradientMode.Horizontal))
                g.FillPath(brush, path);
            Color text = ReferenceEquals(_hot, group) ? Color.FromArgb(66, 142, 255) : Color.FromArgb(33, 93, 198);
            Rectangle textBounds = new Rectangle(r.X + 8, r.Y, r.Width - 30, r.Height);
            TextRenderer.DrawText(g, group.Caption, bold, textBounds, text, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);

            // the chevron: up when expanded, down when collapsed
            int cx = r.Right - 14, cy = r.Y + r.Height / 2;
            int d = group.Expanded ? -1 : 1;
            using (Pen pen = new Pen(text, 2f))
                g.DrawLines(pen, new[] { new Point(cx - 4, cy - 2 * d), new Point(cx, cy + 2 * d), new Point(cx + 4, cy - 2 * d) });
        }

        private void DrawLink(Graphics g, NavBarItemLink link, Font font)
        {
            NavBarItem item = link.Item;
            Rectangle r = link.Bounds;
            int x = r.X;
            if (item.SmallImage != null)
            {
                Rectangle image = new Rectangle(x, r.Y + (r.Height - 16) / 2, 16, 16);
                if (item.Enabled) g.DrawImage(item.SmallImage, image);
                else ControlPaint.DrawImageDisabled(g, item.SmallImage, image.X, image.Y, BackColor);
            }
            x += 20;
            Color fore = !item.Enabled ? SystemColors.GrayText
                : !item.Appearance.ForeColor.IsEmpty ? item.Appearance.ForeColor : Color.FromArgb(33, 93, 198);
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis;
            HorzAlignment alignment = item.Appearance.Options.UseTextOptions ? item.Appearance.TextOptions.HAlignment : HorzAlignment.Near;
            flags |= alignment == HorzAlignment.Near ? TextFormatFlags.Left : TextFormatFlags.HorizontalCenter;
            TextRenderer.DrawText(g, item.Caption, font, new Rectangle(x, r.Y, r.Right - x, r.Height), fore, flags);
        }

        private static GraphicsPath RoundedTop(Rectangle r, int radius)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddArc(r.X, r.Y, 2 * radius, 2 * radius, 180, 90);
            path.AddArc(r.Right - 2 * radius - 1, r.Y, 2 * radius, 2 * radius, 270, 90);
            path.AddLine(r.Right - 1, r.Bottom, r.X, r.Bottom);
            path.CloseFigure();
            return path;
        }
    }

    /// <summary>The result of <see cref="NavBarControl.CalcHitInfo"/>.</summary>
    public class NavBarHitInfo
    {
        internal NavBarHitInfo(NavBarGroup group, NavBarItemLink link) { Group = group; Link = link; }
        public NavBarGroup Group { get; private set; }
        public NavBarItemLink Link { get; private set; }
    }

    public class NavBarGroup
    {
        private string _caption = string.Empty;
        private bool _expanded;
        private bool _visible = true;
        private readonly NavBarItemLinkCollection _itemLinks;

        public NavBarGroup() { _itemLinks = new NavBarItemLinkCollection(this); }

        public string Caption { get { return _caption; } set { _caption = value ?? string.Empty; Changed(); } }
        public bool Expanded { get { return _expanded; } set { _expanded = value; Changed(); } }
        /// <summary>
        /// GroupStyle is stored but nothing in this stub reads it, so links always draw as a small
        /// image and caption, unlike DevExpress, where the group style changes how a group shows
        /// its links.
        /// </summary>
        public NavBarGroupStyle GroupStyle { get; set; }
        public string Name { get; set; }
        public bool Visible { get { return _visible; } set { _visible = value; Changed(); } }
        public NavBarItemLinkCollection ItemLinks { get { return _itemLinks; } }

        /// <summary>The control that shows the group (null until the group is added to one).</summary>
        public NavBarControl NavBar { get; internal set; }
        internal Rectangle HeaderBounds { get; set; }

        internal void Changed() { if (NavBar != null) NavBar.LayoutChanged(); }
    }

    public class NavBarGroupCollection : IEnumerable<NavBarGroup>
    {
        private readonly NavBarControl _owner;
        private readonly List<NavBarGroup> _groups = new List<NavBarGroup>();

        internal NavBarGroupCollection(NavBarControl owner) { _owner = owner; }

        public int Count { get { return _groups.Count; } }
        public NavBarGroup this[int index] { get { return _groups[index]; } }

        public NavBarGroup this[string name]
        {
            get { return _groups.Find(delegate(NavBarGroup group) { return group.Name == name; }); }
        }

        public void Add(NavBarGroup group)
        {
            group.NavBar = _owner;
            _groups.Add(group);
            _owner.LayoutChanged();
        }

        public void Clear()
        {
            foreach (NavBarGroup group in _groups) group.NavBar = null;
            _groups.Clear();
            _owner.LayoutChanged();
        }

        public IEnumerator<NavBarGroup> GetEnumerator() { return _groups.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public enum NavBarGroupStyle { Default, SmallIconsText, LargeIconsText }

    public class NavBarItem
    {
        private readonly AppearanceObject _appearance = new AppearanceObject();
        private string _caption = string.Empty;
        private Image _smallImage;
        private bool _enabled = true;
        private bool _visible = true;

        public AppearanceObject Appearance { get { return _appearance; } }
        public string Caption { get { return _caption; } set { _caption = value ?? string.Empty; Changed(); } }
        public string Name { get; set; }
        public Image SmallImage { get { return _smallImage; } set { _smallImage = value; Changed(); } }
        public bool Enabled { get { return _enabled; } set { _enabled = value; Changed(); } }
        public bool Visible { get { return _visible; } set { _visible = value; Changed(); } }
        public event NavBarLinkEventHandler LinkClicked;

        /// <summary>The control that holds the item (null until the item is added to one).</summary>
        public NavBarControl NavBar { get; internal set; }

        internal void RaiseLinkClicked(NavBarItemLink link)
        {
            NavBarLinkEventHandler handler = LinkClicked;
            if (handler != null) handler(this, new NavBarLinkEventArgs(link));
        }

        private void Changed() { if (NavBar != null) NavBar.LayoutChanged(); }
    }

    public class NavBarItemCollection : IEnumerable<NavBarItem>
    {
        private readonly NavBarControl _owner;
        private readonly List<NavBarItem> _items = new List<NavBarItem>();

        internal NavBarItemCollection(NavBarControl owner) { _owner = owner; }

        public int Count { get { return _items.Count; } }
        public NavBarItem this[int index] { get { return _items[index]; } }

        public NavBarItem this[string name]
        {
            get { return _items.Find(delegate(NavBarItem item) { return item.Name == name; }); }
        }

        public void Add(NavBarItem item)
        {
            item.NavBar = _owner;
            _items.Add(item);
            _owner.LayoutChanged();
        }

        public void Clear()
        {
            foreach (NavBarItem item in _items) item.NavBar = null;
            _items.Clear();
            foreach (NavBarGroup group in _owner.Groups) group.ItemLinks.Clear();
            _owner.LayoutChanged();
        }

        public IEnumerator<NavBarItem> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A link shown in a group to an item; clicking it runs the item's LinkClicked when the item is enabled.</summary>
    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item) { Item = item; }

        public NavBarItem Item { get; private set; }
        public NavBarGroup Group { get; internal set; }
        public string Caption { get { return Item.Caption; } }
        internal Rectangle Bounds { get; set; }

        /// <summary>Clicks the link (as the mouse or the keyboard does): nothing happens while its item is disabled.</summary>
        public void PerformClick()
        {
            if (Item.Enabled && Item.Visible) Item.RaiseLinkClicked(this);
        }
    }

    public class NavBarItemLinkCollection : IEnumerable<NavBarItemLink>
    {
        private readonly NavBarGroup _group;
        private readonly List<NavBarItemLink> _links = new List<NavBarItemLink>();

        internal NavBarItemLinkCollection(NavBarGroup group) { _group = group; }

        public int Count { get { return _links.Count; } }
        public NavBarItemLink this[int index] { get { return _links[index]; } }

        public void Add(NavBarItemLink link)
        {
            link.Group = _group;
            _links.Add(link);
            _group.Changed();
        }

        internal void Clear()
        {
            _links.Clear();
        }

        public IEnumerator<NavBarItemLink> GetEnumerator() { return _links.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class NavBarLinkEventArgs : System.EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
        public NavBarItemLink Link { get; private set; }
    }

    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

}
