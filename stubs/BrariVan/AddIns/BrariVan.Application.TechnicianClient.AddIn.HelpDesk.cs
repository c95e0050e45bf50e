// Stand-in for the Technician Client's HelpDesk add-in (BrariVan.Application.TechnicianClient.AddIn.HelpDesk): the members the Dashboard add-in calls.
using System.Data;

using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Application.TechnicianClient.AddIn.Administration;

namespace BrariVan.Application.TechnicianClient.AddIn.HelpDesk
{
    /// <summary>The Help Desk add-in: one module holding the Open Work Order command the other add-ins call.</summary>
    public class HelpDeskAddIn : ApplicationAddIn
    {
        public static readonly string Key = typeof(HelpDeskAddIn).FullName;

        /// <summary>The add-in created last (the one the host loaded).</summary>
        public static HelpDeskAddIn Instance { get; set; }

        public HelpDeskAddIn() { Instance = this; }

        public ApplicationModule HelpDeskModule { get; private set; }

        public override void LoadModules() { HelpDeskModule = AddModule(new HelpDeskModule(this)); }
    }

    public class HelpDeskModule : ApplicationModule
    {
        public static readonly string Key = typeof(HelpDeskModule).FullName;

        public HelpDeskModule(ApplicationAddIn addIn) : base(Key, addIn) { }

        protected override void LoadCommands() { Commands.Add(new OpenWorkOrderCommand(this)); }
    }

    /// <summary>Opens the work order of the row selected in the grid given as Data (a window naming it, in the stand-in).</summary>
    [CommandHandler("OpenWorkOrder")]
    public class OpenWorkOrderCommand : ApplicationCommand
    {
        public OpenWorkOrderCommand(ApplicationModule module) : base(module) { }

        /// <summary>The BrariVanGrid whose selected row is the work order; its first key field is the work order id.</summary>
        public object Data { get; set; }

        protected override void ExecuteCore(object sender, CommandExecutionEventArgs args)
        {
            BrariVanGrid grid = Data as BrariVanGrid;
            DataRow row = grid == null ? null : grid.FocusedDataRow;
            if (row == null) return;
            string key = grid.ActiveViewDefinition.KeyFields.Count > 0 ? grid.ActiveViewDefinition.KeyFields[0].FieldName : "WorkOrderId";
            string text = "Work order " + row[key];
            if (row.Table.Columns.Contains("Subject")) text += ": " + row["Subject"];
            StandInWindow.Open("Work Order " + row[key], text + ".", grid.FindForm());
        }
    }
}
