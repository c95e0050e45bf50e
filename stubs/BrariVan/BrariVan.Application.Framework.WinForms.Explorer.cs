// Stand-in for the BrariVan Technician Client host framework (BrariVan.Application.Framework.WinForms): the explorer base and the toolbar manager.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using BrariVan.Application.Framework.AOM;
using BrariVan.Application.TechnicianClient.AddIn.Administration;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Base of the modules' explorers: the host initializes an explorer once, activates it when it is shown and
    /// deactivates it when another one is; it keeps the explorer's commands and the observers joining items to them.
    /// </summary>
    public class BrariVanApplicationExplorer : IExplorer, IWindow
    {
        protected ToolbarManager _toolbarManager;
        private bool _initialized;
        private bool _disposed;

        protected BrariVanApplicationExplorer(ApplicationModule module, CommandBarCollection commandBars)
        {
            Module = module;
            CommandBars = commandBars;
            ExplorerCommands = new ApplicationCommandCollection();
            ExplorerCommandObservers = new Dictionary<string, CommandObserver>();
            _toolbarManager = new ToolbarManager(commandBars);
        }

        public ApplicationModule Module { get; private set; }
        public CommandBarCollection CommandBars { get; private set; }
        public int HelpContextId { get; set; }
        public NavigationBarItem NavigationBarItem { get; set; }
        public BrariVanForm Form { get { return ParentForm as BrariVanForm; } }
        public Form ParentForm { get { return CommandBars == null ? null : CommandBars.ParentForm; } }
        public ApplicationCommandCollection ExplorerCommands { get; private set; }
        public Dictionary<string, CommandObserver> ExplorerCommandObservers { get; private set; }
        public bool IsActive { get; private set; }
        public virtual UserControl NavigationBarPanel { get { return null; } }
        public virtual UserControl BrowseControl { get { return null; } }
        public virtual object BrowseGrid { get { return null; } }
        public virtual EntityCollection Entities { get { return null; } }
        public virtual EntityCollection SelectedEntities { get { return null; } }
        public virtual ExplorerViewCollection Views { get { return null; } }

        public void Initialize()
        {
            if (_initialized) return;
            _initialized = true;
            InitializeCore();
        }

        public void Activate()
        {
            Initialize();
            if (IsActive) return;
            IsActive = true;
            ActivateCore();
        }

        public void Deactivate()
        {
            if (!IsActive) return;
            IsActive = false;
            DeactivateCore();
        }

        /// <summary>Closes the explorer's window (CloseCore).</summary>
        public void Close() { CloseCore(); }

        protected virtual void InitializeCore() { }
        protected virtual void ActivateCore() { }
        protected virtual void DeactivateCore() { }
        protected virtual void CloseCore() { }

        /// <summary>Takes the explorer's toolbars out of the main window.</summary>
        protected virtual void DisposeCore()
        {
            _toolbarManager.CleanUp();
        }

        /// <summary>
        /// Adds a menu item for a command at a position of the menu: its click runs the handler, its shortcut keys
        /// are set, and the command's observer keeps it enabled like the command.
        /// </summary>
        protected void RegisterMenuItem(MenuBarItem menu, string key, int metadataId, Image image, string commandName, EventHandler<ItemEventArgs> handler, Keys shortcutKeys, int position)
        {
            MenuBarItem item = menu.Insert(position, key, metadataId, image);
            item.ShortcutKeys = shortcutKeys;
            if (handler != null) item.Click += handler;
            CommandObserver observer;
            if (commandName != null && ExplorerCommandObservers.TryGetValue(commandName, out observer)) observer.Add(item.CommandObserver);
        }

        /// <summary>Takes back what RegisterMenuItem did.</summary>
        protected void UnRegisterMenuItem(MenuBarItem menu, string key, string commandName, EventHandler<ItemEventArgs> handler)
        {
            MenuBarItem item = menu[key];
            if (item == null) return;
            if (handler != null) item.Click -= handler;
            CommandObserver observer;
            if (commandName != null && ExplorerCommandObservers.TryGetValue(commandName, out observer)) observer.Remove(item.CommandObserver);
            menu.Remove(key);
        }

        /// <summary>Runs one of the explorer's commands (when it is enabled).</summary>
        public void ExecuteCommand(string commandName)
        {
            ApplicationCommand command = ExplorerCommands[commandName];
            if (command == null) throw new ArgumentException("The explorer has no command " + commandName + ".", "commandName");
            command.Execute(this);
        }

        /// <summary>Shows the application help for the explorer's help context.</summary>
        public void OnHelp(object sender, EventArgs e)
        {
            if (AdministrationAddIn.Instance != null) AdministrationAddIn.Instance.ShowApplicationHelpWindow(HelpContextId);
        }

        /// <summary>Deactivates the explorer if it is active, then disposes it (DisposeCore); once.</summary>
        public void Dispose()
        {
            if (_disposed) return;
            _disposed = true;
            Deactivate();
            DisposeCore();
        }
    }

    /// <summary>
    /// Puts an explorer's toolbars (the tool strips of its tool-strip panels) into the main window's tool strip
    /// area while it is active, and lists them under View > Toolbars.
    /// </summary>
    public class ToolbarManager
    {
        private const string ToolbarsMenuKey = "View.Toolbars";
        private readonly CommandBarCollection _commandBars;
        private readonly List<BrariVanToolStripPanel> _panels = new List<BrariVanToolStripPanel>();

        public ToolbarManager(CommandBarCollection commandBars) { _commandBars = commandBars; }

        /// <summary>The tool strips the manager has put into the main window.</summary>
        public IList<BrariVanToolStrip> ToolStrips
        {
            get
            {
                List<BrariVanToolStrip> strips = new List<BrariVanToolStrip>();
                foreach (BrariVanToolStripPanel panel in _panels)
                    if (panel.ToolStrip != null) strips.Add(panel.ToolStrip);
                return strips;
            }
        }

        /// <summary>The main window's tool strip area, where the toolbars go side by side.</summary>
        private Control Area
        {
            get { return _commandBars == null ? null : _commandBars[CommandBarName.ToolBar] as Control; }
        }

        /// <summary>Applies the panels' metadata and puts their tool strips, in order, into the tool strip area.</summary>
        public void BuildToolbar(BrariVanToolStripPanel[] panels)
        {
            CleanUp();
            Control area = Area;
            if (area != null) area.SuspendLayout();
            foreach (BrariVanToolStripPanel panel in panels)
            {
                panel.ApplyMetadataOnce();
                BrariVanToolStrip strip = panel.ToolStrip;
                if (strip == null) continue;
                _panels.Add(panel);
                if (area == null) continue;
                panel.Controls.Remove(strip);
                strip.Dock = DockStyle.None;
                strip.Visible = strip.ShowToolbar;
                area.Controls.Add(strip);
            }
            if (area != null) area.ResumeLayout(true);

            MainMenuBar menuBar = _commandBars == null ? null : _commandBars[CommandBarName.MainMenu] as MainMenuBar;
            MenuBarItem view = menuBar == null ? null : menuBar["View"];
            MenuBarItem toolbars = view == null ? null : view[ToolbarsMenuKey];
            if (toolbars != null) BuildViewToolbarsMenu((BrariVanToolStripMenuItem)toolbars.WindowsTag);
        }

        /// <summary>Gives the tool strips back to their panels.</summary>
        public void CleanUp()
        {
            foreach (BrariVanToolStripPanel panel in _panels) panel.TakeBackToolStrip();
            _panels.Clear();
        }

        /// <summary>Lists the toolbars under the menu item, checked when shown; a click shows or hides one.</summary>
        public void BuildViewToolbarsMenu(BrariVanToolStripMenuItem toolbarsMenuItem)
        {
            toolbarsMenuItem.DropDownOpening -= ToolbarsMenuOpening;
            toolbarsMenuItem.DropDownOpening += ToolbarsMenuOpening;
            FillToolbarsMenu(toolbarsMenuItem);
        }

        private void ToolbarsMenuOpening(object sender, EventArgs e)
        {
            FillToolbarsMenu((ToolStripMenuItem)sender);
        }

        private void FillToolbarsMenu(ToolStripMenuItem toolbarsMenuItem)
        {
            toolbarsMenuItem.DropDownItems.Clear();
            foreach (BrariVanToolStrip strip in ToolStrips)
            {
                BrariVanToolStrip toolStrip = strip;
                BrariVanToolStripMenuItem item = new BrariVanToolStripMenuItem();
                item.Text = toolStrip.Text;
                item.Checked = toolStrip.ShowToolbar;
                item.Click += delegate
                {
                    toolStrip.ShowToolbar = !toolStrip.ShowToolbar;
                    toolStrip.SaveComponentSettings();
                };
                toolbarsMenuItem.DropDownItems.Add(item);
            }
        }
    }
}
