// Stand-in for the Technician Client's Inventory add-in (BrariVan.Application.TechnicianClient.AddIn.Inventory): the members the Dashboard add-in calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using System.Drawing.Imaging;
using System.Drawing.Printing;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Business.Inventory;

namespace BrariVan.Application.TechnicianClient.AddIn.Inventory
{
    public class InventoryAddIn
    {
        public static InventoryAddIn Instance { get; set; }
        public ApplicationModule InventoryModule { get; set; }
    }

    public class InventoryExplorer : BrariVanApplicationExplorer
    {
        public InventoryExplorer(ApplicationModule module, CommandBarCollection commandBars) : base(module, commandBars) { }
    }

    public class ManageBarcodeDevicesCommand : ApplicationCommand
    {
        public ManageBarcodeDevicesCommand(ApplicationModule module) : base(module) { }
        public int ActiveTabIndex { get; set; }
        public int ActiveMissingIntervalIndex { get; set; }
    }

    public class ManageDiscoveredAssetsCommand : ApplicationCommand
    {
        public ManageDiscoveredAssetsCommand(ApplicationModule module) : base(module) { }
        public int ActiveTabIndex { get; set; }
        public int ActiveMissingIntervalIndex { get; set; }
    }

    /// <summary>Starts an asset discovery now: the stand-in names what was asked for in a small window.</summary>
    public class RunAssetDiscoveryCommand
    {
        public BrariVanForm ParentForm { get; set; }

        public void Execute(object sender)
        {
            BrariVan.Application.TechnicianClient.AddIn.Administration.StandInWindow.Open("Run Asset Discovery", "An asset discovery, started now.", ParentForm);
        }
    }

}
