// Stand-in for the BrariVan Technician Client host framework (BrariVan.Application.Framework.AOM): the members the Dashboard add-in calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

using BrariVan.Business.Core.Localization;
using BrariVan.Core.Configuration;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Licensing;
using BrariVan.Core.Security;
using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Application.Framework.AOM
{
    public class AddInErrorCode : ErrorCode
    {
        private AddInErrorCode(string code) : base(code) { }
        [DefaultErrorMessage("The {0} module is not initialized.")]
        public static readonly AddInErrorCode ModuleNotInitialized = new AddInErrorCode("ModuleNotInitialized");
    }

    public class ApplicationAddIn : IDisposable
    {
        private readonly List<ApplicationModule> _modules = new List<ApplicationModule>();
        private ConfigurationSection _configuration;
        private LocalizationManager _localizer;

        public virtual int NameMetadataId { get { return 0; } }
        public IList<ApplicationModule> Modules { get { return _modules.AsReadOnly(); } }
        public void Initialize() { InitializeCore(); }
        protected virtual void InitializeCore() { }
        public virtual void LoadModules() { }
        protected virtual void DisposeCore() { }
        protected ApplicationModule AddModule(ApplicationModule module) { _modules.Add(module); return module; }

        private bool _disposed;

        /// <summary>Disposes the modules, then the add-in itself (DisposeCore); once.</summary>
        public void Dispose()
        {
            if (_disposed) return;
            _disposed = true;
            foreach (ApplicationModule module in _modules) module.Dispose();
            DisposeCore();
        }

        public LocalizationManager Localizer
        {
            get { return _localizer ?? (_localizer = new LocalizationManager()); }
        }

        /// <summary>The add-in's settings: the file named after its assembly with ".settings.xml", beside it.</summary>
        public ConfigurationSection Configuration
        {
            get
            {
                if (_configuration == null)
                    _configuration = ConfigurationSection.Load(Path.ChangeExtension(new Uri(GetType().Assembly.CodeBase).LocalPath, ".settings.xml"));
                return _configuration;
            }
        }
        /// <summary>
        /// Asks the user: the warning's text, then the information's text, both with the arguments in their places,
        /// in a message box (or answered through <see cref="TDE.AnswerDialogs"/>).
        /// </summary>
        public DialogResult ShowDialog(WarningId warning, InformationId information, MessageBoxButtons buttons, MessageBoxIcon icon, params object[] args)
        {
            string text = TDE.FormatText(TDE.GetMessage(warning), args) + Environment.NewLine + Environment.NewLine
                + TDE.FormatText(TDE.GetMessage(information), args);
            return TDE.ShowDialog(text, TDE.ProductName, buttons, icon);
        }
    }

    public class ApplicationAddInCollection : IEnumerable<ApplicationAddIn>
    {
        private readonly Dictionary<string, ApplicationAddIn> _addIns = new Dictionary<string, ApplicationAddIn>();
        public ApplicationAddIn this[string key] { get { ApplicationAddIn addIn; _addIns.TryGetValue(key, out addIn); return addIn; } }
        public void Add(string key, ApplicationAddIn addIn) { _addIns[key] = addIn; }
        public void Remove(string key) { _addIns.Remove(key); }
        public IEnumerator<ApplicationAddIn> GetEnumerator() { return _addIns.Values.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ApplicationCommand : ICloneable
    {
        protected ApplicationCommand(ApplicationModule module) { Module = module; }
        public ApplicationModule Module { get; private set; }
        public IWindow ApplicationWindow { get; set; }
        /// <summary>The name given by the command's CommandHandler attribute.</summary>
        public string Name
        {
            get
            {
                object[] handlers = GetType().GetCustomAttributes(typeof(CommandHandlerAttribute), true);
                return handlers.Length > 0 ? ((CommandHandlerAttribute)handlers[0]).CommandName : GetType().Name;
            }
        }
        public bool Enabled { get { return IsEnablingPrerequisiteMet; } }
        /// <summary>Raised when the command's state may have changed; observers follow it.</summary>
        public event EventHandler StateChanged;
        public void ValidateState() { if (StateChanged != null) StateChanged(this, EventArgs.Empty); }
        protected object Result { get; set; }
        protected virtual bool IsEnablingPrerequisiteMet { get { return true; } }
        protected virtual ErrorCode ErrorCode { get { return null; } }
        public virtual object Clone() { return MemberwiseClone(); }
        protected void CloneProperties(ApplicationCommand target) { target.ApplicationWindow = ApplicationWindow; target.Result = Result; }
        protected virtual void ExecuteCore(object sender, CommandExecutionEventArgs args) { }
        /// <summary>Raised before the command runs; a handler may cancel it (args.Cancel).</summary>
        public event EventHandler<CommandExecutionEventArgs> Executing;

        public void Execute(object sender) { Execute(sender, new CommandExecutionEventArgs(Name)); }

        /// <summary>
        /// Runs the command when it is enabled. An exception from the command is shown as its ErrorCode's error
        /// dialog, as the host does; a command without an ErrorCode lets it through.
        /// </summary>
        public void Execute(object sender, CommandExecutionEventArgs args)
        {
            if (!Enabled) return;
            EventHandler<CommandExecutionEventArgs> executing = Executing;
            if (executing != null)
            {
                executing(this, args);
                if (args.Cancel) return;
            }
            ErrorCode errorCode = ErrorCode;
            if (errorCode == null)
            {
                ExecuteCore(sender, args);
                return;
            }
            try
            {
                ExecuteCore(sender, args);
            }
            catch (Exception exception)
            {
                args.Cancel = true;
                TDE.ShowErrorDialog(errorCode, exception);
            }
        }
    }

    public class ApplicationCommandCollection : IEnumerable<ApplicationCommand>
    {
        private readonly Dictionary<string, ApplicationCommand> _commands = new Dictionary<string, ApplicationCommand>();
        public ApplicationCommand this[string name] { get { ApplicationCommand command; _commands.TryGetValue(name, out command); return command; } }
        public void Add(ApplicationCommand command) { _commands[command.Name] = command; }
        public void ValidateCommandsState() { foreach (ApplicationCommand command in _commands.Values) command.ValidateState(); }
        public IEnumerator<ApplicationCommand> GetEnumerator() { return _commands.Values.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ApplicationModule : IDisposable
    {
        protected ApplicationModule(string key, ApplicationAddIn addIn)
        {
            Name = key;
            AddIn = addIn;
            IsVisible = true;
            Commands = new ApplicationCommandCollection();
            MenuItemsCommands = new Dictionary<string, ApplicationCommand>();
            MenuItemsCommandObservers = new Dictionary<string, CommandObserver>();
        }
        public string Name { get; private set; }
        public ApplicationAddIn AddIn { get; private set; }
        public bool IsVisible { get; protected set; }
        public ApplicationCommandCollection Commands { get; private set; }
        public SecurableOperationCollection SecureableOperations { get; protected set; }
        public Dictionary<string, ApplicationCommand> MenuItemsCommands { get; private set; }
        public Dictionary<string, CommandObserver> MenuItemsCommandObservers { get; private set; }
        public string FormatMenuCommandKey(string consoleIdentifier, string commandName) { return consoleIdentifier + "." + commandName; }
        public virtual int NameMetadataId { get { return 0; } }
        public virtual int MenuNameMetadataId { get { return 0; } }
        /// <summary>What the host calls once the module is added: InitializeCore, then LoadCommands.</summary>
        public void Initialize() { InitializeCore(); LoadCommands(); }
        public void Dispose() { DisposeCore(); }
        protected virtual void InitializeCore() { }
        protected virtual void LoadCommands() { }
        protected virtual void DisposeCore() { }
        public virtual void RegisterSecureableOperations() { }
        public virtual void AddCommonMenuItems(CommandBarCollection commandBars) { }
        /// <summary>The module's explorer; none (null) for a module that has no window of its own.</summary>
        public virtual IExplorer CreateExplorer(CommandBarCollection commandBars) { return null; }
        /// <summary>The module's button on the navigation bar; none (null) for a module without an explorer.</summary>
        public virtual NavigationBarItem CreateNavigationBarItem() { return null; }
    }

    /// <summary>The main window's command bars; MainMenu and MenuBar both name its main menu bar.</summary>
    public enum CommandBarName { NavigationBar, MainMenu, MenuBar, ToolBar }

    public class CommandExecutionEventArgs : CancelEventArgs
    {
        public CommandExecutionEventArgs(string commandName) { CommandName = commandName; }
        public string CommandName { get; private set; }
    }

    public class CommandHandlerAttribute : System.Attribute
    {
        public CommandHandlerAttribute(string commandName) { CommandName = commandName; }
        public string CommandName { get; private set; }
    }

    /// <summary>Keeps the Enabled state of the items joined to a command equal to the command's state.</summary>
    public class CommandObserver
    {
        private readonly List<object> _items = new List<object>();

        public CommandObserver(ApplicationCommand command)
        {
            Command = command;
            command.StateChanged += delegate { Update(); };
        }

        public ApplicationCommand Command { get; private set; }
        public IList<object> Items { get { return _items.AsReadOnly(); } }

        public void Add(object observedItem)
        {
            if (observedItem == null) return;
            _items.Add(observedItem);
            SetEnabled(observedItem, Command.Enabled);
        }

        public void Remove(object observedItem) { _items.Remove(observedItem); }

        private void Update()
        {
            bool enabled = Command.Enabled;
            foreach (object item in _items) SetEnabled(item, enabled);
        }

        private static void SetEnabled(object item, bool enabled)
        {
            System.Reflection.PropertyInfo property = item.GetType().GetProperty("Enabled");
            if (property != null && property.CanWrite) property.SetValue(item, enabled, null);
        }
    }

    public enum EditableObjectChangeType { Insert, Deleted }

    public class EntityCollection
    {
    }

    public class ExplorerEventArgs : System.EventArgs
    {
        public ExplorerEventArgs() { }
        public ExplorerEventArgs(IExplorer explorer) { Explorer = explorer; }
        public IExplorer Explorer { get; set; }
    }

    public class ExplorerViewCollection
    {
    }

    /// <summary>A module's window in the main window: its navigation-bar panel and its browse control.</summary>
    public interface IExplorer : IDisposable
    {
        ApplicationModule Module { get; }
        int HelpContextId { get; }
        UserControl NavigationBarPanel { get; }
        UserControl BrowseControl { get; }
        bool IsActive { get; }
        /// <summary>Called once, after the explorer is created.</summary>
        void Initialize();
        /// <summary>Called each time the explorer becomes the active one.</summary>
        void Activate();
        /// <summary>Called when another explorer becomes active or the window closes.</summary>
        void Deactivate();
    }

    public enum InformationId
    {
        [Description("Once deleted, the {0} cannot be restored.")]
        DeleteConfirmation
    }

    public class IntegrationInfo
    {
        public ApplicationAddIn HelpDeskAddIn { get; set; }
        public ApplicationModule InventoryModule { get; set; }
    }

    public class ItemEventArgs : System.EventArgs
    {
        public ItemEventArgs() { }
        public ItemEventArgs(object item) { Item = item; }
        /// <summary>The menu or navigation item that was clicked.</summary>
        public object Item { get; private set; }
    }

    public interface IWindow
    {
        Form ParentForm { get; }
    }

    public class LicensingService
    {
        /// <summary>Stand-in for the licence server: it always refuses, whatever the item.</summary>
        public bool IsItemLicensed(LicenseItemName item) { return false; }
    }

    /// <summary>What the signed-in technician may do: administrators everything, others what technician_permission grants.</summary>
    public class SecurityService
    {
        private readonly int _technicianId;
        private readonly bool _isAdministrator;
        private readonly SecurableOperationCollection _registered = new SecurableOperationCollection();

        public SecurityService(int technicianId, bool isAdministrator)
        {
            _technicianId = technicianId;
            _isAdministrator = isAdministrator;
        }

        /// <summary>The operations the modules registered.</summary>
        public SecurableOperationCollection RegisteredOperations { get { return _registered; } }

        public bool IsAuthorizedForExecution(SecurableOperation operation)
        {
            if (_isAdministrator)
            {
                return true;
            }
            using (DBSession session = DBSession.OpenNew(TDE.Credentials).Connect())
            {
                return Convert.ToInt32(session.Scalar(
                    "SELECT COUNT(*) FROM technician_permission WHERE technician_id = @p0 AND domain = @p1 AND permission = @p2",
                    _technicianId, operation.Domain, operation.Permission)) > 0;
            }
        }

        public void RegisterSecurableOperations(SecurableOperationCollection operations)
        {
            if (operations == null)
            {
                return;
            }
            foreach (SecurableOperation operation in operations)
            {
                if (!_registered.Contains(operation))
                {
                    _registered.Add(operation);
                }
            }
        }

        public bool IsAdministrator() { return _isAdministrator; }
    }

    /// <summary>The signed-in technician.</summary>
    public class SessionInfo
    {
        public SessionInfo(int clientIdentifier, string clientFullName, string principalName)
        {
            ClientIdentifier = clientIdentifier;
            ClientFullName = clientFullName;
            PrincipalName = principalName;
        }

        public int ClientIdentifier { get; private set; }
        public string ClientFullName { get; private set; }
        public string PrincipalName { get; private set; }
    }

    public partial class TDE
    {
        public static bool IsRunning { get; set; }
        public static string ProductName { get; set; }
        private static readonly ApplicationAddInCollection _addIns = new ApplicationAddInCollection();
        private static readonly LicensingService _licensing = new LicensingService();
        public static ApplicationAddInCollection AddIns { get { return _addIns; } }
        public static Credentials Credentials { get; private set; }
        public static IExplorer ActiveExplorer { get; set; }
        public static ApplicationConsole ActiveApplicationConsole { get; set; }
        public static SessionInfo Session { get; private set; }
        public static SecurityService Security { get; private set; }

        /// <summary>Signs in the sample database's first administrator (what the program does at start).</summary>
        public static void SignIn()
        {
            SignIn(null);
        }

        /// <summary>
        /// Signs in a technician of the database by principal name (null: the first administrator): sets
        /// Credentials, Session and Security from the technician table.
        /// </summary>
        public static void SignIn(string principalName)
        {
            DataTable technician;
            using (DBSession session = DBSession.OpenNew(null).Connect())
            {
                technician = principalName == null
                    ? session.Query("SELECT * FROM technician WHERE is_administrator = 1 ORDER BY id LIMIT 1")
                    : session.Query("SELECT * FROM technician WHERE principal_name = @p0", principalName);
            }
            if (technician.Rows.Count == 0)
            {
                throw new ArgumentException("No technician signs in as '" + principalName + "'.", "principalName");
            }
            DataRow row = technician.Rows[0];
            int id = Convert.ToInt32(row["id"]);
            string principal = Convert.ToString(row["principal_name"]);
            Credentials = new Credentials(id, principal);
            Session = new SessionInfo(id, Convert.ToString(row["full_name"]), principal);
            Security = new SecurityService(id, Convert.ToInt32(row["is_administrator"]) != 0);
        }
        public static LicensingService Licensing { get { return _licensing; } }
        public static IntegrationInfo Integration { get; set; }
        public static event EventHandler<TechPreferencesEventArgs> OnTechPreferencesChanged;
        public static event EventHandler<ExplorerEventArgs> BeforeActiveExplorerChanged;
        public static bool IsExplorerShowing(IExplorer explorer) { return IsShowing(explorer); }
        public static DialogResult ShowDialog(string text, string caption) { return ShowDialog(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None); }
        public static DialogResult ShowDialog(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return Ask(text, caption, buttons, icon); }
        public static void ShowErrorDialog(ErrorCode code, params object[] parameters) { Ask(ErrorCode.FormatMessage(code, parameters), ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error); }
    }

    public class TechPreferencesEventArgs : System.EventArgs
    {
    }

    public enum WarningId
    {
        [Description("Do you really want to delete this {0}?")]
        ConfirmElementDelete
    }

}
