// Stand-in for the Technician Client's Administration add-in (BrariVan.Application.TechnicianClient.AddIn.Administration): the add-in, its commands and windows.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using BrariVan.Application.Framework.AOM;
using BrariVan.Core.BOM.Administration;

namespace BrariVan.Application.TechnicianClient.AddIn.Administration
{
    /// <summary>The Administration add-in: one module holding the administration commands the other add-ins call.</summary>
    public class AdministrationAddIn : ApplicationAddIn
    {
        public static readonly string Key = typeof(AdministrationAddIn).FullName;
        private readonly Dictionary<int, Form> _helpWindows = new Dictionary<int, Form>();

        /// <summary>The add-in created last (the one the host loaded).</summary>
        public static AdministrationAddIn Instance { get; set; }

        public AdministrationAddIn() { Instance = this; }

        public AdministrationModule AdministrationModule { get; private set; }

        public override void LoadModules()
        {
            AdministrationModule = (AdministrationModule)AddModule(new AdministrationModule(AdministrationModule.Key, this) { Events = new AdministrationModuleEvents() });
        }

        /// <summary>Shows the application help window at the topic of the help context (one window per topic).</summary>
        public void ShowApplicationHelpWindow(int helpContextId)
        {
            Form window;
            if (_helpWindows.TryGetValue(helpContextId, out window) && !window.IsDisposed)
            {
                window.Activate();
                return;
            }
            window = StandInWindow.Open("Help", "Application help, topic " + helpContextId + ".");
            _helpWindows[helpContextId] = window;
        }

        protected override void DisposeCore()
        {
            foreach (Form window in _helpWindows.Values) window.Dispose();
            _helpWindows.Clear();
        }
    }

    public partial class AdministrationModule
    {
        public static readonly string Key = typeof(AdministrationModule).FullName;

        protected override void LoadCommands()
        {
            Commands.Add(new DisplayAdministrationConsole(this));
            Commands.Add(new DisplayConfigurationWizardCommand(this));
            Commands.Add(new DisplayUserPreferencesCommand(this));
        }
    }

    public class AdministrationModuleEvents
    {
        public event EventHandler<AnnouncementChangeEventArgs> AnnouncementChange;

        /// <summary>Tells the listeners that an announcement was added, changed or deleted.</summary>
        public void AnnouncementChanged(object sender, AnnouncementChangeEventArgs e)
        {
            EventHandler<AnnouncementChangeEventArgs> handler = AnnouncementChange;
            if (handler != null) handler(sender, e);
        }
    }

    public class AnnouncementChangeEventArgs : System.EventArgs
    {
        public AnnouncementChangeEventArgs(Announcement announcement, EditableObjectChangeType changeType)
        {
            Announcement = announcement;
            ChangeType = changeType;
        }

        public Announcement Announcement { get; private set; }
        public EditableObjectChangeType ChangeType { get; private set; }
    }

    /// <summary>Opens the Administration Console (for administrators), at the panel asked for.</summary>
    [CommandHandler("DisplayAdministrationConsole")]
    public class DisplayAdministrationConsole : ApplicationCommand
    {
        public DisplayAdministrationConsole(ApplicationModule module) : base(module) { }

        public string PanelToOpenName { get; set; }

        protected override bool IsEnablingPrerequisiteMet { get { return StandInWindow.IsAdministrator; } }

        protected override void ExecuteCore(object sender, CommandExecutionEventArgs args)
        {
            StandInWindow.Open("Administration Console", string.IsNullOrEmpty(PanelToOpenName)
                ? "The Administration Console, at its start page."
                : "The Administration Console, at the panel " + PanelToOpenName + ".");
        }

        public override object Clone()
        {
            DisplayAdministrationConsole command = new DisplayAdministrationConsole(Module);
            CloneProperties(command);
            command.PanelToOpenName = PanelToOpenName;
            return command;
        }
    }

    /// <summary>Opens the Configuration Wizard (for administrators).</summary>
    [CommandHandler("DisplayConfigurationWizard")]
    public partial class DisplayConfigurationWizardCommand : ApplicationCommand
    {
        static DisplayConfigurationWizardCommand() { IsConfigWizardAvailable = true; }

        public DisplayConfigurationWizardCommand(ApplicationModule module) : base(module) { }

        protected override bool IsEnablingPrerequisiteMet { get { return IsConfigWizardAvailable && StandInWindow.IsAdministrator; } }

        protected override void ExecuteCore(object sender, CommandExecutionEventArgs args)
        {
            StandInWindow.Open("Configuration Wizard", "The Configuration Wizard.");
        }
    }

    /// <summary>Opens the signed-in technician's preferences.</summary>
    [CommandHandler("DisplayUserPreferences")]
    public class DisplayUserPreferencesCommand : ApplicationCommand
    {
        public DisplayUserPreferencesCommand(ApplicationModule module) : base(module) { }

        protected override void ExecuteCore(object sender, CommandExecutionEventArgs args)
        {
            string technician = TDE.Session != null ? TDE.Session.ClientFullName : null;
            StandInWindow.Open("User Preferences", string.IsNullOrEmpty(technician)
                ? "The user preferences."
                : "The user preferences of " + technician + ".");
        }
    }

    /// <summary>The stand-in of an add-in window that can't be had: a small window naming what was asked for.</summary>
    internal static class StandInWindow
    {
        public static bool IsAdministrator { get { return TDE.Security != null && TDE.Security.IsAdministrator(); } }

        public static Form Open(string title, string text) { return Open(title, text, null); }

        public static Form Open(string title, string text, Form owner)
        {
            Form window = new Form();
            window.Text = title;
            window.Name = title.Replace(" ", string.Empty) + "Window";
            window.FormBorderStyle = FormBorderStyle.FixedDialog;
            window.MinimizeBox = false;
            window.MaximizeBox = false;
            window.ShowInTaskbar = false;
            window.StartPosition = FormStartPosition.CenterParent;
            window.ClientSize = new Size(380, 110);

            Label label = new Label();
            label.Text = text;
            label.Location = new Point(12, 12);
            label.Size = new Size(356, 50);
            Button close = new Button();
            close.Text = "Close";
            close.DialogResult = DialogResult.OK;
            close.Location = new Point(293, 72);
            close.Click += delegate { window.Close(); };
            window.Controls.Add(label);
            window.Controls.Add(close);
            window.AcceptButton = close;
            window.CancelButton = close;

            if (owner == null)
            {
                IWindow active = TDE.ActiveExplorer as IWindow;
                owner = active == null ? null : active.ParentForm;
            }
            if (owner != null && owner.Visible) window.Show(owner);
            else window.Show();
            return window;
        }
    }
}
