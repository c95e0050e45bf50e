// Stand-in for the BrariVan Technician Client host program: its main window.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Application.TechnicianClient.AddIn.Dashboard;

namespace BrariVan.Application.TechnicianClient
{
    /// <summary>
    /// The main window: the menu bar (File with New, Edit, View, Help), the tool strip area, the navigation bar
    /// (module buttons and the active explorer's navigation panel) and the content area (the explorer's browse control).
    /// Help > Guided Tasks starts the host's guided tasks in their modules' explorers; the window is the host of the
    /// steps a module's panel hands over to it.
    /// </summary>
    public class MainWindow : BrariVanForm, IGuidedStepHost
    {
        private readonly BrariVanMenuStrip _menuStrip = new BrariVanMenuStrip();
        private readonly FlowLayoutPanel _toolStripArea = new FlowLayoutPanel();
        private readonly MainNavigationBar _navigationBar = new MainNavigationBar();
        private readonly Panel _contentArea = new Panel();
        private readonly StatusStrip _statusStrip = new StatusStrip();
        private readonly MainMenuBar _mainMenu;

        public MainWindow(string consoleIdentifier)
        {
            Name = "MainWindow";
            Text = TDE.ProductName;
            ClientSize = new Size(1100, 720);
            StartPosition = FormStartPosition.CenterScreen;
            HelpContextId = 1;

            _mainMenu = new MainMenuBar(_menuStrip);
            _menuStrip.Name = "mainMenuStrip";
            MainMenuStrip = _menuStrip;
            BuildMenus();

            _toolStripArea.Name = "toolStripArea";
            _toolStripArea.Dock = DockStyle.Top;
            _toolStripArea.AutoSize = true;
            _toolStripArea.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _toolStripArea.BackColor = SystemColors.Control;
            _navigationBar.Dock = DockStyle.Fill;
            _contentArea.Name = "contentArea";
            _contentArea.Dock = DockStyle.Fill;
            _contentArea.BackColor = SystemColors.Window;

            SplitContainer split = new SplitContainer();
            split.Name = "mainSplitContainer";
            split.Dock = DockStyle.Fill;
            split.FixedPanel = FixedPanel.Panel1;
            split.Panel1.Controls.Add(_navigationBar);
            split.Panel2.Controls.Add(_contentArea);

            _statusStrip.Name = "statusStrip";
            ToolStripStatusLabel technician = new ToolStripStatusLabel();
            technician.Text = TDE.Session != null && !string.IsNullOrEmpty(TDE.Session.ClientFullName)
                ? "Technician: " + TDE.Session.ClientFullName
                : string.Empty;
            _statusStrip.Items.Add(technician);

            Controls.Add(split);
            Controls.Add(_toolStripArea);
            Controls.Add(_menuStrip);
            Controls.Add(_statusStrip);
            split.SplitterDistance = 220;

            CommandBars = new CommandBarCollection(this, consoleIdentifier);
            CommandBars.Add(CommandBarName.MainMenu, _mainMenu);
            CommandBars.Add(CommandBarName.NavigationBar, _navigationBar);
            CommandBars.Add(CommandBarName.ToolBar, _toolStripArea);
        }

        public CommandBarCollection CommandBars { get; private set; }
        public MainMenuBar MainMenu { get { return _mainMenu; } }
        public MainNavigationBar NavigationBar { get { return _navigationBar; } }
        public Control ToolStripArea { get { return _toolStripArea; } }
        public Control ContentArea { get { return _contentArea; } }

        /// <summary>The console running in the window; closing the window closes it.</summary>
        public ApplicationConsole Console { get; set; }

        private void BuildMenus()
        {
            MenuBarItem file = _mainMenu.Add("File", 0, "&File");
            file.Add("File.New", 0);
            file.AddSeparator("FileExitSeparator");
            file.Add("File.Exit", 0).Click += delegate { Close(); };

            MenuBarItem edit = _mainMenu.Add("Edit", 0, "&Edit");
            AddEditItem(edit, "Edit.Cut", Keys.Control | Keys.X, delegate(TextBoxBase box) { box.Cut(); });
            AddEditItem(edit, "Edit.Copy", Keys.Control | Keys.C, delegate(TextBoxBase box) { box.Copy(); });
            AddEditItem(edit, "Edit.Paste", Keys.Control | Keys.V, delegate(TextBoxBase box) { box.Paste(); });

            _mainMenu.Add("View", 0, "&View");

            MenuBarItem help = _mainMenu.Add("Help", 0, "&Help");
            MenuBarItem contents = help.Add("Help.Contents", 0);
            contents.ShortcutKeys = Keys.F1;
            contents.Click += delegate
            {
                BrariVanApplicationExplorer explorer = TDE.ActiveExplorer as BrariVanApplicationExplorer;
                if (explorer != null) explorer.OnHelp(this, EventArgs.Empty);
            };
            MenuBarItem guidedTasks = help.Add("Help.GuidedTasks", 0);
            foreach (GuidedTask task in GuidedTasks())
            {
                GuidedTask guidedTask = task;
                MenuBarItem item = guidedTasks.Add("Help.GuidedTasks." + task.Name, task.CaptionMetadataId);
                item.Click += delegate { StartGuidedTask(guidedTask); };
                // A task can start only where its module is loaded.
                ((ToolStripMenuItem)guidedTasks.WindowsTag).DropDownOpening += delegate
                {
                    ((ToolStripItem)item.WindowsTag).Enabled = _navigationBar[guidedTask.ModuleName] != null;
                };
            }
            help.Add("Help.About", 0).Click += delegate
            {
                TDE.ShowDialog(TDE.ProductName + Environment.NewLine + "Stand-in host of the Dashboard add-in.", TDE.ProductName);
            };
        }

        /// <summary>The host's guided tasks (added to GuidedTaskManager.Tasks once).</summary>
        private static IEnumerable<GuidedTask> GuidedTasks()
        {
            List<GuidedTask> tasks = GuidedTaskManager.Instance.Tasks;
            if (tasks.Find(task => task.Name == "ViewDashboard") == null)
            {
                GuidedTask viewDashboard = new GuidedTask("ViewDashboard", 3878, DashboardModule.Key);
                viewDashboard.AddStep(new GuidedStep("SelectWorkOrderActivityFromMenu", 3879, 3880, 3881));
                viewDashboard.AddStep(new GuidedStep("SelectHelpDeskFromMenu", 3882, 3883, 3884));
                viewDashboard.AddStep(new GuidedStep("SelectSystemViewsFromMenu", 3885, 3886, 3887));
                viewDashboard.AddStep(new GuidedStep("SelectOverdueWorkOrdersFromMenu", 3888, 3889, 3890));
                tasks.Add(viewDashboard);
            }
            return tasks.ToArray();
        }

        /// <summary>Shows the explorer of the task's module and starts the task in its browse control.</summary>
        private void StartGuidedTask(GuidedTask task)
        {
            NavigationBarItem item = _navigationBar[task.ModuleName];
            if (item == null || Console == null) return;
            Console.ActivateModule(item.Module);
            IGuidedStepHost host = Console.ActiveExplorer == null ? null : Console.ActiveExplorer.BrowseControl as IGuidedStepHost;
            if (host != null) GuidedTaskManager.Instance.StartTask(task, host);
        }

        void IGuidedStepHost.PerformStep(GuidedStep guidedStep) { }

        BalloonDescriptor IGuidedStepHost.RegisterStepHandlers(GuidedStep guidedStep)
        {
            return new BalloonDescriptor(_contentArea, AnchorPosition.TopCenter, Point.Empty, BeakPosition.Bottom);
        }

        IGuidedStepHost IGuidedStepHost.UnregisterStepHandlers(GuidedStep guidedStep) { return null; }

        private void AddEditItem(MenuBarItem edit, string key, Keys shortcut, Action<TextBoxBase> action)
        {
            MenuBarItem item = edit.Add(key, 0);
            item.ShortcutKeys = shortcut;
            item.Click += delegate
            {
                TextBoxBase box = FocusedControl(this) as TextBoxBase;
                if (box != null) action(box);
            };
        }

        private static Control FocusedControl(ContainerControl container)
        {
            Control active = container.ActiveControl;
            while (active is ContainerControl && ((ContainerControl)active).ActiveControl != null)
                active = ((ContainerControl)active).ActiveControl;
            return active;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (Console != null) Console.Dispose();
        }
    }
}
