// Stand-in for DevExpress (DevExpress.Utils.Menu), which no registry here serves: the members the Dashboard add-in calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    /// <summary>An item of a popup menu; Click fires when the user chooses it.</summary>
    public class DXMenuItem
    {
        public DXMenuItem() : this("") { }
        public DXMenuItem(string caption) : this(caption, null) { }
        public DXMenuItem(string caption, EventHandler click)
        {
            Caption = caption;
            Enabled = true;
            Visible = true;
            if (click != null) Click += click;
        }

        public string Caption { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        /// <summary>A separator goes before this item.</summary>
        public bool BeginGroup { get; set; }
        public object Tag { get; set; }
        public event EventHandler Click;

        /// <summary>Raises Click as if the user had chosen the item.</summary>
        public void GenerateClickEvent()
        {
            EventHandler handler = Click;
            if (handler != null && Enabled) handler(this, EventArgs.Empty);
        }

        internal virtual ToolStripItem CreateToolStripItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem(Caption);
            item.Enabled = Enabled;
            item.Click += delegate { GenerateClickEvent(); };
            return item;
        }
    }

    /// <summary>A menu item with its own items (a submenu).</summary>
    public class DXSubMenuItem : DXMenuItem
    {
        private readonly DXMenuItemCollection _items = new DXMenuItemCollection();

        public DXSubMenuItem() : this("") { }
        public DXSubMenuItem(string caption) : base(caption) { }

        public DXMenuItemCollection Items { get { return _items; } }

        internal override ToolStripItem CreateToolStripItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem(Caption);
            item.Enabled = Enabled;
            _items.AddTo(item.DropDownItems);
            return item;
        }
    }

    public class DXMenuItemCollection : System.Collections.CollectionBase
    {
        public DXMenuItem this[int index] { get { return (DXMenuItem)List[index]; } }

        public int Add(DXMenuItem item) { return List.Add(item); }
        public void Insert(int index, DXMenuItem item) { List.Insert(index, item); }
        public void Remove(DXMenuItem item) { List.Remove(item); }

        /// <summary>The item whose caption is the given text, or null.</summary>
        public DXMenuItem this[string caption]
        {
            get
            {
                foreach (DXMenuItem item in List)
                {
                    if (item.Caption == caption) return item;
                }
                return null;
            }
        }

        internal void AddTo(ToolStripItemCollection target)
        {
            foreach (DXMenuItem item in List)
            {
                if (!item.Visible) continue;
                if (item.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                target.Add(item.CreateToolStripItem());
            }
        }
    }

    /// <summary>A popup menu: its items are shown as a context menu.</summary>
    public class DXPopupMenu : DXSubMenuItem
    {
        public DXPopupMenu() { }

        /// <summary>Shows the items at a point of the control; the choice raises the item's Click.</summary>
        public ContextMenuStrip ShowPopup(Control control, Point pt)
        {
            ContextMenuStrip strip = new ContextMenuStrip();
            Items.AddTo(strip.Items);
            strip.Closed += delegate { control.BeginInvoke(new MethodInvoker(strip.Dispose)); };
            strip.Show(control, pt);
            return strip;
        }
    }
}
