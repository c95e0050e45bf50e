// Stand-in for the BrariVan Technician Client host framework (BrariVan.Application.Framework.AOM): the main window's command bars.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using BrariVan.Application.Framework.WinForms;
using BrariVan.Business.Core.Localization;

namespace BrariVan.Application.Framework.AOM
{
    /// <summary>The main window's command bars, by name, as the explorers and modules find them.</summary>
    public class CommandBarCollection
    {
        private readonly Dictionary<CommandBarName, object> _bars = new Dictionary<CommandBarName, object>();

        public CommandBarCollection() { }

        public CommandBarCollection(Form parentForm, string consoleIdentifier)
        {
            ParentForm = parentForm;
            ConsoleIdentifier = consoleIdentifier;
        }

        /// <summary>The bar of that name: MainMenuBar (MainMenu, MenuBar), MainNavigationBar (NavigationBar), the tool strip area (ToolBar).</summary>
        public object this[CommandBarName name]
        {
            get
            {
                object bar;
                _bars.TryGetValue(Normalize(name), out bar);
                return bar;
            }
        }

        public void Add(CommandBarName name, object bar) { _bars[Normalize(name)] = bar; }

        public Form ParentForm { get; set; }
        public string ConsoleIdentifier { get; set; }

        private static CommandBarName Normalize(CommandBarName name)
        {
            return name == CommandBarName.MenuBar ? CommandBarName.MainMenu : name;
        }
    }

    /// <summary>Texts of the framework's own items: the label of a metadata id, or the given text when it has none.</summary>
    internal static class FrameworkText
    {
        private static LocalizationManager _localizer;

        public static string Label(int metadataId, string defaultText)
        {
            if (metadataId <= 0) return defaultText;
            if (_localizer == null) _localizer = new LocalizationManager();
            string text = _localizer.GetLabelLocalized(metadataId, defaultText);
            return string.IsNullOrEmpty(text) ? defaultText : text;
        }

        /// <summary>"File.AddAnnouncement" gives "Add Announcement": the last part of a key, in words.</summary>
        public static string FromKey(string key)
        {
            string name = key.Substring(key.LastIndexOf('.') + 1);
            StringBuilder words = new StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                if (i > 0 && char.IsUpper(name[i]) && !char.IsUpper(name[i - 1])) words.Append(' ');
                words.Append(name[i]);
            }
            return words.ToString();
        }
    }

    /// <summary>The main window's menu bar: its top menus (File, Edit, View, Help) by key.</summary>
    public class MainMenuBar
    {
        private readonly MenuStrip _menuStrip;
        private readonly MenuBarItemCollection _items;

        public MainMenuBar(MenuStrip menuStrip)
        {
            _menuStrip = menuStrip;
            _items = new MenuBarItemCollection(menuStrip.Items);
        }

        public MenuStrip MenuStrip { get { return _menuStrip; } }
        public MenuBarItemCollection Items { get { return _items; } }
        public MenuBarItem this[string key] { get { return _items[key]; } }

        /// <summary>Adds a top menu; its text is the label of the metadata id, else the given text.</summary>
        public MenuBarItem Add(string key, int metadataId, string text)
        {
            return _items.Insert(-1, key, metadataId, FrameworkText.Label(metadataId, text), null);
        }
    }

    /// <summary>
    /// An item of the main menu (WindowsTag: its BrariVanToolStripMenuItem, or a separator) and its sub-items by key.
    /// </summary>
    public class MenuBarItem
    {
        private readonly ToolStripItem _item;
        private readonly MenuBarItemCollection _items;

        internal MenuBarItem(string key, int metadataId, ToolStripItem item)
        {
            Key = key;
            MetadataId = metadataId;
            _item = item;
            ToolStripMenuItem menuItem = item as ToolStripMenuItem;
            if (menuItem != null)
            {
                _items = new MenuBarItemCollection(menuItem.DropDownItems);
                menuItem.Click += delegate { OnClick(); };
            }
            else
            {
                _items = new MenuBarItemCollection(null);
            }
        }

        public string Key { get; private set; }
        public int MetadataId { get; private set; }
        public object WindowsTag { get { return _item; } }
        public MenuBarItemCollection Items { get { return _items; } }
        public MenuBarItem this[string key] { get { return _items[key]; } }

        public bool Visible
        {
            get { return _item.Available; }
            set { _item.Available = value; }
        }

        public Keys ShortcutKeys
        {
            get { ToolStripMenuItem menuItem = _item as ToolStripMenuItem; return menuItem == null ? Keys.None : menuItem.ShortcutKeys; }
            set
            {
                ToolStripMenuItem menuItem = _item as ToolStripMenuItem;
                if (menuItem == null) return;
                menuItem.ShortcutKeys = value;
                // Mono takes an item's shortcut when the item joins a menu: join it again.
                ToolStrip owner = menuItem.Owner;
                if (owner == null) return;
                int index = owner.Items.IndexOf(menuItem);
                owner.Items.Remove(menuItem);
                owner.Items.Insert(index, menuItem);
            }
        }

        /// <summary>What a CommandObserver keeps enabled like the command: the window item.</summary>
        public object CommandObserver { get { return _item; } }

        public event EventHandler<ItemEventArgs> Click;

        public MenuBarItem Add(string key, int metadataId) { return Insert(-1, key, metadataId, null); }
        public MenuBarItem Add(string key, int metadataId, Image image) { return Insert(-1, key, metadataId, image); }

        /// <summary>Adds a sub-item at a position of the drop-down (-1: at the end); its text is the label of the metadata id.</summary>
        public MenuBarItem Insert(int position, string key, int metadataId, Image image)
        {
            return _items.Insert(position, key, metadataId, FrameworkText.Label(metadataId, FrameworkText.FromKey(key)), image);
        }

        public void AddSeparator(string name) { AddSeparator(name, -1); }
        public void AddSeparator(string name, int position) { _items.InsertSeparator(position, name); }
        public void Remove(string key) { _items.Remove(key); }

        private void OnClick()
        {
            EventHandler<ItemEventArgs> handler = Click;
            if (handler != null) handler(this, new ItemEventArgs(this));
        }
    }

    /// <summary>The sub-items of a menu, by key; adding or removing one adds or removes its window item too.</summary>
    public class MenuBarItemCollection : IEnumerable<MenuBarItem>
    {
        private readonly ToolStripItemCollection _windowItems;
        private readonly List<MenuBarItem> _items = new List<MenuBarItem>();

        internal MenuBarItemCollection(ToolStripItemCollection windowItems) { _windowItems = windowItems; }

        public int Count { get { return _items.Count; } }

        public MenuBarItem this[string key]
        {
            get { return _items.Find(delegate(MenuBarItem item) { return item.Key == key; }); }
        }

        public void Clear()
        {
            foreach (MenuBarItem item in _items) RemoveWindowItem(item);
            _items.Clear();
        }

        internal MenuBarItem Insert(int position, string key, int metadataId, string text, Image image)
        {
            if (_windowItems == null) throw new InvalidOperationException("A separator has no sub-items.");
            BrariVanToolStripMenuItem menuItem = new BrariVanToolStripMenuItem();
            menuItem.Name = key;
            menuItem.Text = text;
            menuItem.Image = image;
            return Insert(position, new MenuBarItem(key, metadataId, menuItem));
        }

        internal MenuBarItem InsertSeparator(int position, string name)
        {
            if (_windowItems == null) throw new InvalidOperationException("A separator has no sub-items.");
            ToolStripSeparator separator = new ToolStripSeparator();
            separator.Name = name;
            return Insert(position, new MenuBarItem(name, 0, separator));
        }

        private MenuBarItem Insert(int position, MenuBarItem item)
        {
            Remove(item.Key);
            ToolStripItem windowItem = (ToolStripItem)item.WindowsTag;
            if (position < 0 || position >= _windowItems.Count) _windowItems.Add(windowItem);
            else _windowItems.Insert(position, windowItem);
            _items.Add(item);
            return item;
        }

        internal void Remove(string key)
        {
            MenuBarItem item = this[key];
            if (item == null) return;
            RemoveWindowItem(item);
            _items.Remove(item);
        }

        private void RemoveWindowItem(MenuBarItem item)
        {
            ToolStripItem windowItem = (ToolStripItem)item.WindowsTag;
            if (_windowItems != null && _windowItems.Contains(windowItem)) _windowItems.Remove(windowItem);
        }

        public IEnumerator<MenuBarItem> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A module's button on the navigation bar, with the panel its explorer puts above the buttons.</summary>
    public class NavigationBarItem
    {
        public NavigationBarItem(ApplicationModule module, Icon icon)
        {
            Module = module;
            Icon = icon;
        }

        public ApplicationModule Module { get; private set; }
        public Icon Icon { get; private set; }

        /// <summary>The module's localized name (the label of its NameMetadataId), shown on the button.</summary>
        public string Caption
        {
            get
            {
                string name = Module.GetType().Name;
                if (name.EndsWith("Module", StringComparison.Ordinal)) name = name.Substring(0, name.Length - "Module".Length);
                string defaultText = FrameworkText.FromKey(name);
                string text = Module.AddIn != null ? Module.AddIn.Localizer.GetLabelLocalized(Module.NameMetadataId, defaultText) : null;
                return string.IsNullOrEmpty(text) ? defaultText : text;
            }
        }

        /// <summary>The explorer's navigation panel (AddContainerControl), shown while the item is selected.</summary>
        public Control ContainerControl { get; internal set; }

        /// <summary>The button of the item on the navigation bar (null until added to one).</summary>
        public Button Button { get; internal set; }

        public event EventHandler Click;

        /// <summary>Clicks the item, as its button does: the host activates the module's explorer.</summary>
        public void PerformClick()
        {
            EventHandler handler = Click;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The main window's navigation bar: the selected module's name, its explorer's navigation panel, and a button per module.
    /// </summary>
    public class MainNavigationBar : UserControl
    {
        private readonly List<NavigationBarItem> _items = new List<NavigationBarItem>();
        private readonly Label _header = new Label();
        private readonly Panel _container = new Panel();
        private readonly Panel _buttons = new Panel();
        private NavigationBarItem _selectedItem;

        public MainNavigationBar()
        {
            _header.Dock = DockStyle.Top;
            _header.Height = 28;
            _header.TextAlign = ContentAlignment.MiddleLeft;
            _header.Font = new Font(Font.FontFamily, 11f, FontStyle.Bold);
            _header.ForeColor = Color.White;
            _header.BackColor = Color.FromArgb(59, 97, 156);
            _header.Padding = new Padding(6, 0, 0, 0);
            _container.Dock = DockStyle.Fill;
            _buttons.Dock = DockStyle.Bottom;
            _buttons.Height = 0;
            Controls.Add(_container);
            Controls.Add(_buttons);
            Controls.Add(_header);
            Name = "MainNavigationBar";
        }

        public NavigationBarItem this[string moduleName]
        {
            get { return _items.Find(delegate(NavigationBarItem item) { return item.Module.Name == moduleName; }); }
        }

        public IList<NavigationBarItem> Items { get { return _items.AsReadOnly(); } }

        /// <summary>Adds a module's button (its icon and localized name) at the bottom of the bar.</summary>
        public void Add(NavigationBarItem item)
        {
            Button button = new Button();
            button.Name = item.Module.Name;
            button.Text = item.Caption;
            if (item.Icon != null) button.Image = new Icon(item.Icon, 24, 24).ToBitmap();
            button.ImageAlign = ContentAlignment.MiddleLeft;
            button.TextAlign = ContentAlignment.MiddleLeft;
            button.TextImageRelation = TextImageRelation.ImageBeforeText;
            button.FlatStyle = FlatStyle.Flat;
            button.Font = new Font(Font, FontStyle.Bold);
            button.Height = 34;
            button.Dock = DockStyle.Top;
            button.Click += delegate { item.PerformClick(); };
            item.Button = button;
            _items.Add(item);
            _buttons.Controls.Add(button);
            button.BringToFront();
            _buttons.Height = _items.Count * button.Height;
            UpdateButtons();
        }

        /// <summary>Puts an explorer's navigation panel under the item: shown while the item is selected.</summary>
        public void AddContainerControl(NavigationBarItem item, Control control)
        {
            if (item == null) throw new ArgumentNullException("item");
            item.ContainerControl = control;
            control.Dock = DockStyle.Fill;
            if (item == _selectedItem) ShowContainer();
        }

        /// <summary>The item of the active explorer: its name heads the bar, its panel fills it.</summary>
        public NavigationBarItem SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;
                _header.Text = value == null ? string.Empty : value.Caption;
                ShowContainer();
                UpdateButtons();
            }
        }

        private void ShowContainer()
        {
            _container.Controls.Clear();
            if (_selectedItem != null && _selectedItem.ContainerControl != null)
                _container.Controls.Add(_selectedItem.ContainerControl);
        }

        private void UpdateButtons()
        {
            foreach (NavigationBarItem item in _items)
                item.Button.BackColor = item == _selectedItem ? Color.FromArgb(255, 213, 140) : Color.FromArgb(214, 223, 247);
        }
    }
}
