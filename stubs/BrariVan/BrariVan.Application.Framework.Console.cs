// Stand-in for the BrariVan Technician Client host framework (BrariVan.Application.Framework.AOM): the console that loads add-ins and runs their explorers.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// The host's console in the main window: loads the add-ins (and their modules' commands, menu items and navigation
    /// buttons) into the command bars, and activates the modules' explorers in the content area.
    /// </summary>
    public class ApplicationConsole : IDisposable
    {
        private readonly List<KeyValuePair<string, ApplicationAddIn>> _addIns = new List<KeyValuePair<string, ApplicationAddIn>>();
        private readonly Dictionary<ApplicationModule, IExplorer> _explorers = new Dictionary<ApplicationModule, IExplorer>();
        private IExplorer _activeExplorer;
        private bool _disposed;

        public ApplicationConsole(string identifier, CommandBarCollection commandBars, Control contentArea)
        {
            Identifier = identifier;
            CommandBars = commandBars;
            ContentArea = contentArea;
            if (commandBars.ConsoleIdentifier == null) commandBars.ConsoleIdentifier = identifier;
        }

        public string Identifier { get; private set; }
        public CommandBarCollection CommandBars { get; private set; }

        /// <summary>Where the active explorer's browse control is shown.</summary>
        public Control ContentArea { get; private set; }

        public IExplorer ActiveExplorer { get { return _activeExplorer; } }

        /// <summary>Raised after another explorer became the active one.</summary>
        public event EventHandler ActiveExplorerChanged;

        public MainNavigationBar NavigationBar { get { return (MainNavigationBar)CommandBars[CommandBarName.NavigationBar]; } }

        /// <summary>
        /// Loads an add-in as the host does: registers it under its key, Initialize, LoadModules, then loads each
        /// of its modules (LoadModule).
        /// </summary>
        public void LoadAddIn(string key, ApplicationAddIn addIn)
        {
            TDE.AddIns.Add(key, addIn);
            _addIns.Add(new KeyValuePair<string, ApplicationAddIn>(key, addIn));
            addIn.Initialize();
            addIn.LoadModules();
            foreach (ApplicationModule module in addIn.Modules) LoadModule(module);
        }

        /// <summary>
        /// Loads a module as the host does: Initialize (which loads its commands), RegisterSecureableOperations,
        /// AddCommonMenuItems and, when it is visible, CreateNavigationBarItem (its button on the navigation bar).
        /// </summary>
        public void LoadModule(ApplicationModule module)
        {
            module.Initialize();
            module.RegisterSecureableOperations();
            module.AddCommonMenuItems(CommandBars);
            if (!module.IsVisible) return;
            NavigationBarItem item = module.CreateNavigationBarItem();
            if (item == null || NavigationBar == null) return;
            NavigationBar.Add(item);
            item.Click += delegate { ActivateModule(item.Module); };
        }

        /// <summary>The explorer created for a module (null while it has none).</summary>
        public IExplorer GetExplorer(ApplicationModule module)
        {
            IExplorer explorer;
            _explorers.TryGetValue(module, out explorer);
            return explorer;
        }

        /// <summary>
        /// Shows a module's explorer, as the host activates an explorer: creates and initializes it the first time,
        /// deactivates the active one, selects the module's navigation item, activates the explorer and puts its
        /// browse control in the content area.
        /// </summary>
        public void ActivateModule(ApplicationModule module)
        {
            IExplorer explorer = GetExplorer(module);
            if (explorer == null)
            {
                explorer = module.CreateExplorer(CommandBars);
                if (explorer == null) return;
                _explorers[module] = explorer;
                explorer.Initialize();
            }
            if (ReferenceEquals(explorer, _activeExplorer)) return;

            TDE.RaiseBeforeActiveExplorerChanged(explorer);
            DeactivateActiveExplorer();

            _activeExplorer = explorer;
            TDE.ActiveExplorer = explorer;
            if (NavigationBar != null) NavigationBar.SelectedItem = NavigationBar[module.Name];
            explorer.Activate();
            if (ContentArea != null && explorer.BrowseControl != null)
            {
                explorer.BrowseControl.Dock = DockStyle.Fill;
                ContentArea.Controls.Add(explorer.BrowseControl);
            }

            EventHandler handler = ActiveExplorerChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        private void DeactivateActiveExplorer()
        {
            if (_activeExplorer == null) return;
            IExplorer explorer = _activeExplorer;
            _activeExplorer = null;
            if (ReferenceEquals(TDE.ActiveExplorer, explorer)) TDE.ActiveExplorer = null;
            explorer.Deactivate();
            if (ContentArea != null && explorer.BrowseControl != null) ContentArea.Controls.Remove(explorer.BrowseControl);
        }

        /// <summary>Closes the console: deactivates and disposes the explorers, then disposes the add-ins (their modules, then DisposeCore).</summary>
        public void Dispose()
        {
            if (_disposed) return;
            _disposed = true;
            DeactivateActiveExplorer();
            foreach (IExplorer explorer in _explorers.Values) explorer.Dispose();
            _explorers.Clear();
            for (int i = _addIns.Count - 1; i >= 0; i--)
            {
                _addIns[i].Value.Dispose();
                if (ReferenceEquals(TDE.AddIns[_addIns[i].Key], _addIns[i].Value)) TDE.AddIns.Remove(_addIns[i].Key);
            }
            _addIns.Clear();
            if (ReferenceEquals(TDE.ActiveApplicationConsole, this)) TDE.ActiveApplicationConsole = null;
        }
    }
}
