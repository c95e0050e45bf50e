// Stand-in for the BrariVan Technician Client host framework (BrariVan.Application.Framework.WinForms): forms, panels, tool strips, metadata and settings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using BrariVan.Application.Framework.AOM;

namespace BrariVan.Application.Framework.WinForms
{
    #region Metadata

    /// <summary>What a component shows, by metadata id: the id's label replaces its text (or caption) when metadata is applied.</summary>
    public class MetadataItem
    {
        public string ComponentName { get; set; }
        public object ThisComponent { get; set; }
    }

    public class MetadataLeaf : MetadataItem
    {
        public int Id { get; set; }
    }

    public class MetadataContainer : MetadataItem
    {
        private readonly MetadataIdCollection _metadataIds = new MetadataIdCollection();
        public MetadataIdCollection MetadataIds { get { return _metadataIds; } }
    }

    public class MetadataLinkableContainer : MetadataContainer
    {
        public int Id { get; set; }
    }

    public class MetadataIdCollection : IEnumerable<MetadataItem>
    {
        private readonly List<MetadataItem> _items = new List<MetadataItem>();

        public int Count { get { return _items.Count; } }
        public void Add(MetadataItem item) { if (item != null && !_items.Contains(item)) _items.Add(item); }
        public IEnumerator<MetadataItem> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Applies metadata: sets the label of each id on its component's Caption or Text.</summary>
    internal static class Metadata
    {
        public static void Apply(MetadataIdCollection items, IDictionary<object, int> registered)
        {
            if (registered != null)
                foreach (KeyValuePair<object, int> pair in registered) SetText(pair.Key, pair.Value);
            if (items != null) Apply(items, new List<MetadataItem>());
        }

        private static void Apply(MetadataIdCollection items, List<MetadataItem> seen)
        {
            foreach (MetadataItem item in items)
            {
                if (seen.Contains(item)) continue;
                seen.Add(item);
                MetadataLeaf leaf = item as MetadataLeaf;
                if (leaf != null) SetText(leaf.ThisComponent, leaf.Id);
                MetadataLinkableContainer linkable = item as MetadataLinkableContainer;
                if (linkable != null) SetText(linkable.ThisComponent, linkable.Id);
                MetadataContainer container = item as MetadataContainer;
                if (container != null) Apply(container.MetadataIds, seen);
            }
        }

        public static void SetText(object component, int metadataId)
        {
            if (component == null || metadataId <= 0) return;
            PropertyInfo property = component.GetType().GetProperty("Caption", typeof(string)) ?? component.GetType().GetProperty("Text", typeof(string));
            if (property == null || !property.CanWrite) return;
            string current = (string)property.GetValue(component, null);
            property.SetValue(component, FrameworkText.Label(metadataId, current), null);
        }
    }

    #endregion

    #region Forms

    public class BrariVanForm : Form
    {
        private readonly MetadataIdCollection _metadataIds = new MetadataIdCollection();
        private readonly Dictionary<object, int> _registered = new Dictionary<object, int>();

        public MetadataIdCollection MetadataIds { get { return _metadataIds; } }

        /// <summary>The metadata id of the form's caption.</summary>
        public int FormMetadataId { get; set; }

        public int HelpContextId { get; set; }

        /// <summary>The access keys the main menu's top menus already use (for AutomaticallyAssignReusableMnemonics).</summary>
        public object AutomaticMnemonics
        {
            get
            {
                List<char> used = new List<char>();
                if (MainMenuStrip != null)
                    foreach (ToolStripItem item in MainMenuStrip.Items) BrariVanToolStripMenuItem.AddMnemonic(item.Text, used);
                return used;
            }
        }

        /// <summary>Sets the label of the metadata id as the item's text.</summary>
        public void ApplyMetadata(ToolStripItem item, int metadataId) { Metadata.SetText(item, metadataId); }

        protected void SetMetadataId(object component, int metadataId) { _registered[component] = metadataId; }

        protected override void OnLoad(EventArgs e)
        {
            Metadata.SetText(this, FormMetadataId);
            Metadata.Apply(_metadataIds, _registered);
            base.OnLoad(e);
        }
    }

    public class BrariVanContextMenuStrip : ContextMenuStrip
    {
        private readonly MetadataIdCollection _metadataIds = new MetadataIdCollection();
        public BrariVanContextMenuStrip(IContainer container) : base(container) { }
        public MetadataIdCollection MetadataIds { get { return _metadataIds; } }

        protected override void OnOpening(CancelEventArgs e)
        {
            Metadata.Apply(_metadataIds, null);
            base.OnOpening(e);
        }
    }

    public class BrariVanMenuStrip : MenuStrip
    {
        private readonly MetadataIdCollection _metadataIds = new MetadataIdCollection();
        public MetadataIdCollection MetadataIds { get { return _metadataIds; } }
    }

    #endregion

    #region Panels

    /// <summary>
    /// Base of the add-in's panels. Once the panel is shown (its Load) it applies its metadata, then binds to its
    /// data: PreBindPanelToData, BindPanelToData, PostBindPanelToData.
    /// </summary>
    public class BrariVanPanel : UserControl
    {
        private readonly MetadataIdCollection _metadataIds = new MetadataIdCollection();
        private readonly Dictionary<object, int> _registered = new Dictionary<object, int>();
        private bool _bound;

        public BrariVanPanel()
        {
            // The panels own user settings (ApplicationSettingsBase(owner, key)), which need the owner's Site.
            Site = new PanelSite(this);
        }

        public MetadataIdCollection MetadataIds { get { return _metadataIds; } }

        /// <summary>Metadata is gathered when the panel is shown; nothing to do beforehand.</summary>
        public void ConsolidateMetadataIds() { }

        protected void SetMetadataId(object component, int metadataId) { _registered[component] = metadataId; }

        public BrariVanForm ParentBrariVanForm { get { return FindForm() as BrariVanForm; } }

        protected virtual void BeginApplyMetadata() { }
        protected virtual void EndApplyMetadata() { }
        protected virtual void PreBindPanelToData() { }
        protected virtual void BindPanelToData() { }
        protected virtual void PostBindPanelToData() { }

        protected void ApplyPanelMetadata()
        {
            BeginApplyMetadata();
            try
            {
                Metadata.Apply(_metadataIds, _registered);
            }
            finally
            {
                EndApplyMetadata();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (_bound) return;
            _bound = true;
            try
            {
                ApplyPanelMetadata();
                PreBindPanelToData();
                BindPanelToData();
                PostBindPanelToData();
            }
            catch (Exception exception)
            {
                TDE.ShowErrorDialog(exception);
            }
        }

        private sealed class PanelSite : ISite
        {
            private readonly IComponent _component;
            public PanelSite(IComponent component) { _component = component; }
            public IComponent Component { get { return _component; } }
            public IContainer Container { get { return null; } }
            public bool DesignMode { get { return false; } }
            public string Name { get; set; }
            public object GetService(Type serviceType) { return null; }
        }
    }

    /// <summary>A panel holding a toolbar (its ToolStrip), which the ToolbarManager puts into the main window.</summary>
    public class BrariVanToolStripPanel : BrariVanPanel
    {
        public virtual BrariVanToolStrip ToolStrip { get { return null; } }

        protected bool IsMetadataApplied { get; set; }

        /// <summary>Sets the labels of the panel's metadata ids on the toolbar's items.</summary>
        protected virtual void ApplyMetadata()
        {
            ApplyPanelMetadata();
            IsMetadataApplied = true;
        }

        internal void ApplyMetadataOnce()
        {
            if (!IsMetadataApplied) ApplyMetadata();
        }

        /// <summary>Takes the toolbar out of the main window and back into the panel.</summary>
        internal void TakeBackToolStrip()
        {
            BrariVanToolStrip strip = ToolStrip;
            if (strip == null || strip.IsDisposed || strip.Parent == this) return;
            if (strip.Parent != null) strip.Parent.Controls.Remove(strip);
            Controls.Add(strip);
        }

        /// <summary>Releases the panel's toolbar from the main window before the panel goes.</summary>
        protected void CleanupPanelResources() { TakeBackToolStrip(); }
    }

    /// <summary>The search toolbar: a text box and a button; Enter or the button raises Search with the text.</summary>
    public class BrariVanSearchToolStripPanel : BrariVanToolStripPanel
    {
        private readonly BrariVanToolStrip _toolStrip = new BrariVanToolStrip();
        private readonly ToolStripTextBox _searchText = new SearchTextBox();

        public BrariVanSearchToolStripPanel(string settingsKey)
        {
            ToolStripButton searchButton = new BrariVanToolStripButton();
            searchButton.Text = "Search";
            searchButton.Click += delegate { OnSearch(); };
            _searchText.Name = "searchTextBox";
            _searchText.KeyDown += delegate(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) OnSearch(); };
            _toolStrip.Name = "searchToolStrip";
            _toolStrip.Text = "Search Toolbar";
            _toolStrip.SettingsKey = settingsKey;
            _toolStrip.Items.Add(_searchText);
            _toolStrip.Items.Add(searchButton);
            _toolStrip.LoadComponentSettings();
            Controls.Add(_toolStrip);
        }

        public override BrariVanToolStrip ToolStrip { get { return _toolStrip; } }

        public event EventHandler Search;

        private void OnSearch()
        {
            EventHandler handler = Search;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>A text box 150 pixels wide on the tool strip (Mono's ToolStripTextBox lays itself out 0 wide).</summary>
        private sealed class SearchTextBox : ToolStripTextBox
        {
            public override System.Drawing.Size GetPreferredSize(System.Drawing.Size constrainingSize)
            {
                return new System.Drawing.Size(150, base.GetPreferredSize(constrainingSize).Height);
            }

            protected override void OnBoundsChanged()
            {
                base.OnBoundsChanged();
                Control.Bounds = new System.Drawing.Rectangle(Bounds.X, Bounds.Y + (Bounds.Height - Control.Height) / 2, Bounds.Width, Control.Height);
            }
        }
    }

    #endregion

    #region Tool strips

    /// <summary>A toolbar; whether the user shows it is kept in the user settings under its SettingsKey.</summary>
    public class BrariVanToolStrip : ToolStrip, ISupportInitialize, IPersistComponentSettings
    {
        private readonly MetadataIdCollection _metadataIds = new MetadataIdCollection();
        private bool _showToolbar = true;

        public BrariVanToolStrip() { SaveSettings = true; }

        public MetadataIdCollection MetadataIds { get { return _metadataIds; } }
        public string SettingsKey { get; set; }
        public int ToolStripMetadataId { get; set; }
        public bool SaveSettings { get; set; }

        /// <summary>Whether the user wants the toolbar shown (View > Toolbars).</summary>
        public bool ShowToolbar
        {
            get { return _showToolbar; }
            set { _showToolbar = value; Visible = value; }
        }

        void ISupportInitialize.BeginInit() { SuspendLayout(); }
        void ISupportInitialize.EndInit() { ResumeLayout(false); }

        public void LoadComponentSettings()
        {
            string shown = BrariVanSettingsProvider.GetValue("ToolStrip", SettingsKey, "Visible");
            if (shown != null) ShowToolbar = bool.Parse(shown);
        }

        public void SaveComponentSettings()
        {
            if (SaveSettings) BrariVanSettingsProvider.SetValue("ToolStrip", SettingsKey, "Visible", _showToolbar.ToString());
        }

        public void ResetComponentSettings()
        {
            BrariVanSettingsProvider.Reset("ToolStrip", SettingsKey);
            ShowToolbar = true;
        }
    }

    public class BrariVanToolStripMenuItem : ToolStripMenuItem
    {
        /// <summary>Gives each sub-item without an access key one: the first letter of its text that no other uses.</summary>
        public void AutomaticallyAssignReusableMnemonics(object mnemonics)
        {
            List<char> used = new List<char>();
            foreach (ToolStripItem item in DropDownItems) AddMnemonic(item.Text, used);
            foreach (ToolStripItem item in DropDownItems)
            {
                if (!(item is ToolStripMenuItem) || string.IsNullOrEmpty(item.Text) || item.Text.IndexOf('&') >= 0) continue;
                for (int i = 0; i < item.Text.Length; i++)
                {
                    char letter = char.ToUpperInvariant(item.Text[i]);
                    if (!char.IsLetterOrDigit(letter) || used.Contains(letter)) continue;
                    used.Add(letter);
                    item.Text = item.Text.Insert(i, "&");
                    break;
                }
            }
        }

        internal static void AddMnemonic(string text, List<char> used)
        {
            int index = text == null ? -1 : text.IndexOf('&');
            if (index >= 0 && index + 1 < text.Length) used.Add(char.ToUpperInvariant(text[index + 1]));
        }
    }

    /// <summary>A split button; the item the user chose last as its default is kept in the user settings.</summary>
    public class BrariVanToolStripSplitButton : ToolStripSplitButton, IPersistComponentSettings
    {
        public BrariVanToolStripSplitButton() { SaveSettings = true; }

        public string SettingsKey { get; set; }
        public bool SaveSettings { get; set; }

        public void LoadComponentSettings()
        {
            string name = BrariVanSettingsProvider.GetValue("SplitButton", SettingsKey, "DefaultItem");
            if (name == null) return;
            foreach (ToolStripItem item in DropDownItems)
                if (item.Name == name) DefaultItem = item;
        }

        public void SaveComponentSettings()
        {
            if (SaveSettings && DefaultItem != null) BrariVanSettingsProvider.SetValue("SplitButton", SettingsKey, "DefaultItem", DefaultItem.Name);
        }

        public void ResetComponentSettings() { BrariVanSettingsProvider.Reset("SplitButton", SettingsKey); }
    }

    #endregion

    #region Settings

    /// <summary>
    /// Keeps the user settings (the add-in's ApplicationSettingsBase classes, toolbars) in one XML file:
    /// <see cref="SettingsFilePath"/>, from BRARIVAN_SETTINGS or under the user's local application data.
    /// </summary>
    public class BrariVanSettingsProvider : SettingsProvider, IApplicationSettingsProvider
    {
        private static readonly object Sync = new object();
        private static string _settingsFilePath;

        public static string SettingsFilePath
        {
            get
            {
                if (_settingsFilePath == null)
                {
                    string path = Environment.GetEnvironmentVariable("BRARIVAN_SETTINGS");
                    if (string.IsNullOrEmpty(path))
                        path = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BrariVan"), "TechnicianClient.user.settings.xml");
                    _settingsFilePath = path;
                }
                return _settingsFilePath;
            }
            set { _settingsFilePath = value; }
        }

        public override string ApplicationName { get { return "TechnicianClient"; } set { } }

        public override void Initialize(string name, NameValueCollection config)
        {
            base.Initialize(string.IsNullOrEmpty(name) ? "BrariVanSettingsProvider" : name, config);
        }

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection properties)
        {
            SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();
            foreach (SettingsProperty property in properties)
            {
                SettingsPropertyValue value = new SettingsPropertyValue(property);
                string stored = GetValue(GroupOf(context), KeyOf(context), property.Name);
                if (stored != null)
                    value.PropertyValue = TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(stored);
                values.Add(value);
            }
            return values;
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection values)
        {
            foreach (SettingsPropertyValue value in values)
            {
                if (value.PropertyValue == null) continue;
                string text = TypeDescriptor.GetConverter(value.Property.PropertyType).ConvertToInvariantString(value.PropertyValue);
                SetValue(GroupOf(context), KeyOf(context), value.Name, text);
            }
        }

        public SettingsPropertyValue GetPreviousVersion(SettingsContext context, SettingsProperty property) { return null; }
        public void Reset(SettingsContext context) { Reset(GroupOf(context), KeyOf(context)); }
        public void Upgrade(SettingsContext context, SettingsPropertyCollection properties) { }

        private static string GroupOf(SettingsContext context) { return Convert.ToString(context["GroupName"]); }
        private static string KeyOf(SettingsContext context) { return Convert.ToString(context["SettingsKey"]); }

        internal static string GetValue(string group, string key, string name)
        {
            lock (Sync)
            {
                XmlElement setting = Find(Load(), group, key, name, false);
                return setting == null ? null : setting.GetAttribute("value");
            }
        }

        internal static void SetValue(string group, string key, string name, string value)
        {
            lock (Sync)
            {
                XmlDocument document = Load();
                Find(document, group, key, name, true).SetAttribute("value", value);
                Save(document);
            }
        }

        internal static void Reset(string group, string key)
        {
            lock (Sync)
            {
                XmlDocument document = Load();
                XmlElement section = FindSection(document, group, key, false);
                if (section == null) return;
                section.ParentNode.RemoveChild(section);
                Save(document);
            }
        }

        private static XmlDocument Load()
        {
            XmlDocument document = new XmlDocument();
            if (File.Exists(SettingsFilePath)) document.Load(SettingsFilePath);
            else document.LoadXml("<settings/>");
            return document;
        }

        private static void Save(XmlDocument document)
        {
            string folder = Path.GetDirectoryName(SettingsFilePath);
            if (!string.IsNullOrEmpty(folder)) Directory.CreateDirectory(folder);
            document.Save(SettingsFilePath);
        }

        private static XmlElement FindSection(XmlDocument document, string group, string key, bool create)
        {
            foreach (XmlElement element in document.DocumentElement.SelectNodes("section"))
                if (element.GetAttribute("group") == (group ?? "") && element.GetAttribute("key") == (key ?? "")) return element;
            if (!create) return null;
            XmlElement section = document.CreateElement("section");
            section.SetAttribute("group", group ?? "");
            section.SetAttribute("key", key ?? "");
            document.DocumentElement.AppendChild(section);
            return section;
        }

        private static XmlElement Find(XmlDocument document, string group, string key, string name, bool create)
        {
            XmlElement section = FindSection(document, group, key, create);
            if (section == null) return null;
            foreach (XmlElement element in section.SelectNodes("setting"))
                if (element.GetAttribute("name") == name) return element;
            if (!create) return null;
            XmlElement setting = document.CreateElement("setting");
            setting.SetAttribute("name", name);
            section.AppendChild(setting);
            return setting;
        }
    }

    public class UiUtils
    {
        /// <summary>A control's settings key: the names of its parents and itself, outermost first (type names where unnamed).</summary>
        public static string CalculateControlKey(Control control)
        {
            List<string> names = new List<string>();
            for (Control current = control; current != null; current = current.Parent)
                names.Insert(0, string.IsNullOrEmpty(current.Name) ? current.GetType().Name : current.Name);
            return string.Join(".", names.ToArray());
        }
    }

    /// <summary>Shows the wait cursor until disposed.</summary>
    public class WaitCursor : System.IDisposable
    {
        private readonly Cursor _previous;

        public WaitCursor()
        {
            _previous = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose() { Cursor.Current = _previous; }
    }

    #endregion
}
