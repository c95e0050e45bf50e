// Stand-in for the Technician Client's Administration add-in (BrariVan.Application.TechnicianClient.AddIn.Administration): the add-in, its commands and windows.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using BrariVan.Application.Framework.AOM;
using BrariVan.Business.Administration;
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

    /// <summary>
    /// Opens the signed-in technician's preferences: whether and how often the Home Page refreshes itself. OK saves them
    /// and tells the client (TDE.OnTechPreferencesChanged).
    /// </summary>
    [CommandHandler("DisplayUserPreferences")]
    public class DisplayUserPreferencesCommand : ApplicationCommand
    {
        public DisplayUserPreferencesCommand(ApplicationModule module) : base(module) { }

        protected override void ExecuteCore(object sender, CommandExecutionEventArgs args)
        {
            string principal = TDE.Session.PrincipalName;
            TechnicianPreferencesConfiguration preferences = Business.Administration.Administration.ConfigurationManager.GetTechnicianPreferencesConfiguration(principal);
            using (Form dialog = new Form())
            {
                CheckBox autoRefresh = new CheckBox { Name = "autoRefreshCheckBox", Text = "Refresh the Home Page every", Checked = preferences.AutoRefreshHomePage, Location = new Point(12, 14), AutoSize = true };
                NumericUpDown minutes = new NumericUpDown { Name = "intervalUpDown", Minimum = 1, Maximum = 1440, Location = new Point(200, 12), Width = 60 };
                minutes.Value = Math.Max(1, Math.Min(1440, preferences.AutoRefreshHomePageInterval));
                Button ok = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(162, 50) };
                Button cancel = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(244, 50) };
                dialog.Text = "User Preferences of " + TDE.Session.ClientFullName;
                dialog.Name = "UserPreferencesDialog";
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.ShowInTaskbar = false;
                dialog.MinimizeBox = dialog.MaximizeBox = false;
                dialog.ClientSize = new Size(330, 86);
                dialog.Controls.AddRange(new Control[] { autoRefresh, minutes, new Label { Text = "minutes", Location = new Point(264, 15), AutoSize = true }, ok, cancel });
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                IWindow main = TDE.ActiveExplorer as IWindow;
                if (dialog.ShowDialog(main == null ? null : main.ParentForm) != DialogResult.OK) return;
                preferences.AutoRefreshHomePage = autoRefresh.Checked;
                preferences.AutoRefreshHomePageInterval = (int)minutes.Value;
            }
            Business.Administration.Administration.ConfigurationManager.SaveTechnicianPreferencesConfiguration(principal, preferences);
            TDE.RaiseTechPreferencesChanged();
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
