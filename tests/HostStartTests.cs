/*
 * Starts the technician client host for a technician who is no administrator and checks the home
 * page explorer that the start activates. All three Add Announcement entry points run the same
 * module command: the main menu, the navigation bar item and the tool strip drop-down. Disposing
 * the standard tool strip panel removes its items from the command's observer, and the See Also
 * group stays empty and hidden. The database and a new settings file are set first. The add-in
 * singleton is cleared before and after the test, so the host registers its own add-in and the
 * next test starts clean.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.DataAccess;
using DevExpress.XtraNavBar;
using Xunit;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard.Tests
{
    public class HostStartTests
    {
        [Fact]
        public void Start_ActivatesTheHomePage_JoinsItsAddAnnouncementItems_AndShowsATechnicianNoSeeAlsoItems()
        {
            TestDatabase.Use();
            // This test gets a settings file of its own in place of the run's shared one, and the
            // finally block deletes it.
            string settingsFile = TestDatabase.NewSettingsFile();
            BrariVanSettingsProvider.SettingsFilePath = settingsFile;
            string technician;
            using (DBSession session = DBSession.OpenNew(null).Connect())
            {
                // The lowest-id technician who is no administrator; the See Also assertions at the
                // end rely on this.
                technician = (string)session.Scalar("SELECT principal_name FROM technician WHERE is_administrator = 0 ORDER BY id LIMIT 1");
            }
            // Clears the add-in's static instance, so the host's start registers a new add-in
            // rather than one left by another test.
            TestDatabase.ForgetAddIn();
            try
            {
                using (TechnicianClientHost host = TechnicianClientHost.Start(technician))
                {
                    HomePageExplorer explorer = Assert.IsType<HomePageExplorer>(TDE.ActiveExplorer);
                    Assert.True(explorer.IsActive);
                    Assert.Contains(explorer.HomePagePanel, host.Window.ContentArea.Controls.Cast<Control>());

                    // A click on each of the three items runs the module's AddAnnouncement command (cancelled before its dialog).
                    ApplicationCommand addAnnouncement = DashboardAddIn.Instance.HomePageModule.Commands["AddAnnouncement"];
                    List<object> ran = new List<object>();
                    // Cancelling here keeps each click from opening the dialog, and the recorded
                    // sender shows which command ran.
                    addAnnouncement.Executing += delegate(object sender, CommandExecutionEventArgs e) { ran.Add(sender); e.Cancel = true; };

                    ((ToolStripItem)host.Window.MainMenu["File"]["File.New"]["File.AddAnnouncement"].WindowsTag).PerformClick();
                    NavBarControl navBar = explorer.NavigationBarPanel.Controls.OfType<NavBarControl>().Single();
                    navBar.Groups["tasksNavBarGroup"].ItemLinks.Single(link => link.Item.Name == "addAnnouncementNavBarItem").PerformClick();
                    host.Window.ToolStripArea.Controls.OfType<ToolStrip>()
                        .SelectMany(strip => strip.Items.OfType<ToolStripDropDownItem>())
                        .SelectMany(button => button.DropDownItems.Cast<ToolStripItem>())
                        .Single(item => item.Name == "newAnnouncementToolStripMenuItem").PerformClick();

                    Assert.Equal(new object[] { addAnnouncement, addAnnouncement, addAnnouncement }, ran);

                    // Disposed as a parent control or IDisposable does it, the tool strip panel leaves the explorer's observers.
                    CommandObserver observer = explorer.ExplorerCommandObservers["AddAnnouncement"];
                    int observed = observer.Items.Count;
                    ((IDisposable)typeof(HomePageExplorer).GetField("_standardToolStripPanel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(explorer)).Dispose();
                    Assert.Equal(observed - 2, observer.Items.Count);

                    // The technician is no administrator: the See Also group has no items and is hidden.
                    NavBarGroup seeAlso = navBar.Groups["seeAlsoNavBarGroup"];
                    Assert.Equal(0, seeAlso.ItemLinks.Count);
                    Assert.False(seeAlso.Visible);
                }
            }
            finally
            {
                // This also runs when an assertion fails, so the next test never finds this host's
                // add-in instance.
                TestDatabase.ForgetAddIn();
                File.Delete(settingsFile);
            }
        }
    }
}
