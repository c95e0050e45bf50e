/*
 * Registers a new DashboardAddIn in TDE.AddIns, initializes it and loads its modules. It then
 * checks that it becomes DashboardAddIn.Instance, that HomePageModule is its only module, and that
 * reading DashboardModule throws DashboardAddInException.
 */
using BrariVan.Application.Framework.AOM;
using Xunit;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard.Tests
{
    public class AddInLoadingTests
    {
        [Fact]
        public void LoadModules_LoadsHomePage_AndTheRefusedLicenceKeepsTheDashboardModuleOut()
        {
            DashboardAddIn addIn = new DashboardAddIn();
            TDE.AddIns.Add(DashboardAddIn.Key, addIn);
            addIn.Initialize();
            addIn.LoadModules();

            Assert.Same(addIn, DashboardAddIn.Instance);
            Assert.Contains(addIn.HomePageModule, addIn.Modules);
            // Single together with Contains pins the module list to the home page module alone, so
            // a loaded Dashboard module would fail here as well as at the Throws below.
            Assert.Single(addIn.Modules);
            Assert.Throws<DashboardAddInException>(() => addIn.DashboardModule);
        }
    }
}
