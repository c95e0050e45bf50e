// Stand-in for the Technician Client's Inventory add-in (BrariVan.Application.TechnicianClient.AddIn.Inventory): the members the Dashboard add-in calls.
using System.Windows.Forms;

using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Application.TechnicianClient.AddIn.Administration;

namespace BrariVan.Application.TechnicianClient.AddIn.Inventory
{
    /// <summary>The Inventory add-in: one module, whose explorer holds the asset managers' commands and the browse grid.</summary>
    public class InventoryAddIn : ApplicationAddIn
    {
        public static readonly string Key = typeof(InventoryAddIn).FullName;

        public InventoryAddIn() { Instance = this; }

        /// <summary>The add-in created last (the one the host loaded).</summary>
        public static InventoryAddIn Instance { get; set; }

        public ApplicationModule InventoryModule { get; private set; }

        public override void LoadModules()
        {
            InventoryModule = AddModule(new InventoryModule(this));
        }
    }

    public class InventoryModule : ApplicationModule
    {
        public static readonly string Key = typeof(InventoryModule).FullName;

        public InventoryModule(ApplicationAddIn addIn) : base(Key, addIn) { }

        protected override void LoadCommands()
        {
            Commands.Add(new ManageDiscoveredAssetsCommand(this));
            Commands.Add(new ManageBarcodeDevicesCommand(this));
        }

        public override IExplorer CreateExplorer(CommandBarCollection commandBars) { return new InventoryExplorer(this, commandBars); }

        public override NavigationBarItem CreateNavigationBarItem() { return new NavigationBarItem(this, null); }
    }

    /// <summary>The Inventory explorer: the module's commands, and its browse grid as the content.</summary>
    public class InventoryExplorer : BrariVanApplicationExplorer
    {
        private InventoryBrowseGrid _browseGrid;

        public InventoryExplorer(ApplicationModule module, CommandBarCollection commandBars) : base(module, commandBars) { }

        public override UserControl BrowseControl { get { return Grid; } }
        public override object BrowseGrid { get { return Grid; } }

        private InventoryBrowseGrid Grid
        {
            get { return _browseGrid ?? (_browseGrid = new InventoryBrowseGrid()); }
        }

        protected override void InitializeCore()
        {
            foreach (ApplicationCommand command in Module.Commands)
            {
                command.ApplicationWindow = this;
                ExplorerCommands.Add(command);
            }
        }

        protected override void DisposeCore()
        {
            base.DisposeCore();
            if (_browseGrid != null) _browseGrid.Dispose();
        }
    }

    /// <summary>The inventory's browse grid.</summary>
    public class InventoryBrowseGrid : BrariVanGrid
    {
        public InventoryBrowseGrid()
        {
            Name = "inventoryBrowseGrid";
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.Padding = new Padding(12);
            label.Text = "Inventory: the asset views open from the Home Page's Asset Summary.";
            Controls.Add(label);
        }
    }

    /// <summary>The asset managers' tabs and missing intervals, as their windows name them.</summary>
    internal static class AssetManager
    {
        private static readonly string[] Tabs = { "New", "Reconciled", "Missing" };

        public static void Open(string title, string assets, int tabIndex, int missingIntervalIndex)
        {
            string text = "The " + assets + ", at the " + (tabIndex >= 0 && tabIndex < Tabs.Length ? Tabs[tabIndex] : Tabs[0]) + " tab";
            MissingTimeFrameCollection intervals = new MissingTimeFrameCollection();
            if (missingIntervalIndex >= 0 && missingIntervalIndex < intervals.Count)
                text += ", missing for " + intervals[missingIntervalIndex].Name + " (not seen since " + intervals[missingIntervalIndex].MissingDate.ToShortDateString() + ")";
            StandInWindow.Open(title, text + ".");
        }
    }

    /// <summary>Opens the barcoded assets manager at a tab (and missing interval).</summary>
    [CommandHandler("ManageBarcodeAssets")]
    public class ManageBarcodeDevicesCommand : ApplicationCommand
    {
        public ManageBarcodeDevicesCommand(ApplicationModule module) : base(module) { ActiveMissingIntervalIndex = -1; }

        public int ActiveTabIndex { get; set; }
        public int ActiveMissingIntervalIndex { get; set; }

        protected override void ExecuteCore(object sender, CommandExecutionEventArgs args)
        {
            AssetManager.Open("Manage Barcode Assets", "barcoded assets", ActiveTabIndex, ActiveMissingIntervalIndex);
        }
    }

    /// <summary>Opens the discovered assets manager at a tab (and missing interval).</summary>
    [CommandHandler("ManageDiscoveredAssets")]
    public class ManageDiscoveredAssetsCommand : ApplicationCommand
    {
        public ManageDiscoveredAssetsCommand(ApplicationModule module) : base(module) { ActiveMissingIntervalIndex = -1; }

        public int ActiveTabIndex { get; set; }
        public int ActiveMissingIntervalIndex { get; set; }

        protected override void ExecuteCore(object sender, CommandExecutionEventArgs args)
        {
            AssetManager.Open("Manage Discovered Assets", "discovered assets", ActiveTabIndex, ActiveMissingIntervalIndex);
        }
    }

    /// <summary>Starts an asset discovery now: the stand-in names what was asked for in a small window.</summary>
    public class RunAssetDiscoveryCommand
    {
        public BrariVanForm ParentForm { get; set; }

        public void Execute(object sender)
        {
            StandInWindow.Open("Run Asset Discovery", "An asset discovery, started now.", ParentForm);
        }
    }

}
