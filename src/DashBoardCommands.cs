/*
 * Defines the two dashboard toolbar commands, print and refresh, on a shared base that casts the
 * owning module to DashboardModule. Each command decides whether it is enabled by checking that
 * ApplicationWindow is a DashboardExplorer with a browser. When run, each command looks up
 * TDE.ActiveExplorer again and forwards the call to that explorer's DashboardBrowser. Clone
 * rebuilds a command on the same module and copies its properties, and ErrorCode picks the module
 * error reported for that command.
 */
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Utility.Filter;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
  public abstract class DashboardCommand : ApplicationCommand
  {
    public const string PrintKpi = DashboardModuleCommandName.PrintKpi;
    public const string RefreshKpi = DashboardModuleCommandName.RefreshKpi;

    protected DashboardModule DashboardModule
    {
      // This is a direct cast, so a module of another type throws InvalidCastException instead of
      // yielding null.
      get { return (DashboardModule) Module; }
    }

    protected DashboardCommand(ApplicationModule module) : base(module)
    {
    }
  }

  [CommandHandler("PrintKpi")]
  public sealed class PrintKpiCommand : DashboardCommand
  {

    public PrintKpiCommand(ApplicationModule module) : base(module)
    {
    }

    protected override  bool IsEnablingPrerequisiteMet
    {
    	get
    	{
      // Get active explorer.
      DashboardExplorer dashboardExplorer = ApplicationWindow as DashboardExplorer;

      // Printing also needs PrintingAvailable, so a missing explorer, a missing browser or
      // unavailable printing each disable the command.
      if ((dashboardExplorer == null) ||
        (dashboardExplorer.DashboardBrowser == null) ||
        (dashboardExplorer.DashboardBrowser.PrintingAvailable == false))
      {
        return false;
      }

      return true;
    	}
    }

    public override object Clone()
    {
      PrintKpiCommand clone = new PrintKpiCommand(Module);
      CloneProperties(clone);
      return clone;
    }


    protected override ErrorCode ErrorCode
    {
    	get { return DashboardModuleErrorCode.PrintViewError; }
    }

    protected override void ExecuteCore(object sender, CommandExecutionEventArgs args)
    {
      // Get active explorer.
      DashboardExplorer dashboardExplorer = TDE.ActiveExplorer as DashboardExplorer;

      // The enabling check reads ApplicationWindow, but this reads TDE.ActiveExplorer, so the
      // explorer and browser are checked again here and the call does nothing when either is
      // absent.
      if ((dashboardExplorer != null) && (dashboardExplorer.DashboardBrowser != null))
        dashboardExplorer.DashboardBrowser.Print();
    }

    
  }

  [CommandHandler("RefreshKpi")]
  public sealed class RefreshKpiCommand : DashboardCommand
  {

    public RefreshKpiCommand(ApplicationModule module)
      : base(module)
    {
    }

    protected override bool IsEnablingPrerequisiteMet
    {
      get
      {
        // Get active explorer.
        DashboardExplorer dashboardExplorer = ApplicationWindow as DashboardExplorer;

        // Unlike printing, refresh needs only the explorer and its browser.
        if ((dashboardExplorer == null) || (dashboardExplorer.DashboardBrowser == null))
          return false;

        return true;
      }
    }

    public override object Clone()
    {
      RefreshKpiCommand clone = new RefreshKpiCommand(Module);
      CloneProperties(clone);
      return clone;
    }


    protected override ErrorCode ErrorCode
    {
      get { return DashboardModuleErrorCode.RefreshViewError; }
    }

    protected override void ExecuteCore(object sender, CommandExecutionEventArgs args)
    {
      // Get active explorer.
      DashboardExplorer dashboardExplorer = TDE.ActiveExplorer as DashboardExplorer;

      if ((dashboardExplorer != null) && (dashboardExplorer.DashboardBrowser != null))
        dashboardExplorer.DashboardBrowser.RefreshKpi();
    }
  }
}
