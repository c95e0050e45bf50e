// Stand-in for the BrariVan Technician Client host program: its start.
using System;

using BrariVan.Application.Framework.AOM;
using BrariVan.Application.TechnicianClient.AddIn.Administration;
using BrariVan.Application.TechnicianClient.AddIn.Dashboard;
using BrariVan.Application.TechnicianClient.AddIn.HelpDesk;
using BrariVan.Application.TechnicianClient.AddIn.Inventory;

namespace BrariVan.Application.TechnicianClient
{
    /// <summary>
    /// Starts the Technician Client as its host does: signs the technician in, builds the main window, loads the
    /// Administration, Dashboard, Inventory and Help Desk add-ins into its console and activates the first module's explorer (the Home Page).
    /// The window is built but not shown: the program runs it; a test can look into it.
    /// </summary>
    public sealed class TechnicianClientHost : IDisposable
    {
        public const string ConsoleIdentifier = "TechnicianConsole";
        public const string ProductName = "BrariVan Technician Client";

        private readonly bool _wasRunning;

        private TechnicianClientHost(bool wasRunning) { _wasRunning = wasRunning; }

        public MainWindow Window { get; private set; }
        public ApplicationConsole Console { get; private set; }

        /// <summary>Starts the client for a technician by principal name (null: the sample database's first administrator).</summary>
        public static TechnicianClientHost Start(string principalName)
        {
            TechnicianClientHost host = new TechnicianClientHost(TDE.IsRunning);
            try
            {
                TDE.IsRunning = true;
                TDE.ProductName = ProductName;
                // The sign-in (the data layer's): TDE.Credentials, TDE.Session and TDE.Security of the technician.
                TDE.SignIn(principalName);

                host.Window = new MainWindow(ConsoleIdentifier);
                host.Console = new ApplicationConsole(ConsoleIdentifier, host.Window.CommandBars, host.Window.ContentArea);
                host.Window.Console = host.Console;
                TDE.ActiveApplicationConsole = host.Console;

                host.Console.LoadAddIn(AdministrationAddIn.Key, new AdministrationAddIn());
                host.Console.LoadAddIn(DashboardAddIn.Key, new DashboardAddIn());
                host.Console.LoadAddIn(InventoryAddIn.Key, new InventoryAddIn());
                host.Console.LoadAddIn(HelpDeskAddIn.Key, new HelpDeskAddIn());
                TDE.Integration = new IntegrationInfo { HelpDeskAddIn = HelpDeskAddIn.Instance, InventoryModule = InventoryAddIn.Instance.InventoryModule };

                if (host.Window.NavigationBar.Items.Count > 0)
                    host.Console.ActivateModule(host.Window.NavigationBar.Items[0].Module);
            }
            catch
            {
                host.Dispose();
                throw;
            }
            return host;
        }

        /// <summary>Closes the window and the console (explorers, modules and add-ins are disposed).</summary>
        public void Dispose()
        {
            if (Window != null) Window.Close();
            if (Console != null) Console.Dispose();
            if (Window != null) Window.Dispose();
            TDE.IsRunning = _wasRunning;
        }
    }
}
