/*
 * Drives the technician client with its main window shown to check the home page's announcements,
 * asset summary preferences and refresh. WithHomePage starts a host for a technician, using either
 * a new or a given settings file. It makes any unexpected message box fail the test and waits
 * until all six asset count labels have text before running the test body. Modal dialogs are
 * handled by WhenShown, which polls the open forms on a WinForms timer, so it must be armed before
 * the call that opens the dialog. Query and Execute open their own database sessions to check or
 * change rows outside the program. WaitFor pumps messages while polling for a state of the window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Application.TechnicianClient.AddIn.Administration;
using BrariVan.Core.DataAccess;
using Xunit;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard.Tests
{
    /// <summary>The Home Page's announcements, asset summary and refresh, in the program with its window shown.</summary>
    public class HomePageTests
    {
        [Fact]
        public void AddAnnouncement_FromTheMenu_SavesItOnOkOnly_AndThePageShowsIt()
        {
            WithHomePage(null, (host, panel) =>
            {
                // The GUID makes the message unique, so lookups by message find only this test's
                // row. The markup and the line break check how the message is stored and shown.
                string message = "Printer room <b>closed</b> " + Guid.NewGuid().ToString("N") + Environment.NewLine + "until noon";
                ToolStripItem menuItem = (ToolStripItem)host.Window.MainMenu["File"]["File.New"]["File.AddAnnouncement"].WindowsTag;

                WhenShown<AddAnnouncementDialog>(dialog => Fill(dialog, message, "cancelButton"));
                menuItem.PerformClick();
                // After Cancel, no row with this message may exist.
                Assert.Equal(0, Query("SELECT id FROM announcement WHERE message = @p0", message).Rows.Count);

                WhenShown<AddAnnouncementDialog>(dialog => Fill(dialog, message, "acceptButton"));
                menuItem.PerformClick();
                // The saved message has its line break replaced by "<br>", so the lookup uses that
                // form. The join checks that the row is credited to the signed-in technician.
                DataTable saved = Query("SELECT a.id, t.full_name FROM announcement a JOIN technician t ON t.id = a.created_by WHERE message = @p0",
                                        message.Replace(Environment.NewLine, "<br>"));
                Assert.Equal(TDE.Session.ClientFullName, saved.Rows.Cast<DataRow>().Single()["full_name"]);
                string page = Page(panel);
                // Markup in the message is shown as text; its line break stays one.
                Assert.Contains(message.Replace("<b>closed</b>", "&lt;b&gt;closed&lt;/b&gt;").Replace(Environment.NewLine, "<br>"), page);
                // The page must carry a delete link with the new row's id.
                Assert.Contains("'delete:" + saved.Rows[0]["id"] + "'", page);
            });
        }

        [Fact]
        public void DeleteAnnouncement_KeepsItOnNo_AndRemovesItOnYes()
        {
            WithHomePage(null, (host, panel) =>
            {
                // The row is inserted behind the program's back, so RefreshAnnouncements must load
                // it into the panel before it can be deleted.
                int id = InsertAnnouncement("Delete me " + Guid.NewGuid().ToString("N"));
                AnnouncementsPanel announcements = Find<AnnouncementsPanel>(panel, "announcementsPanel1");
                announcements.RefreshAnnouncements();

                // AnswerDialogs answers the confirmation in place of a user. No must leave both
                // the row and its delete link in place.
                TDE.AnswerDialogs = (text, caption, buttons, icon) => DialogResult.No;
                announcements.DeleteAnnouncement(id);
                Assert.Equal(1, Query("SELECT id FROM announcement WHERE id = @p0", id).Rows.Count);
                Assert.Contains("'delete:" + id + "'", Page(panel));

                TDE.AnswerDialogs = (text, caption, buttons, icon) => DialogResult.Yes;
                announcements.DeleteAnnouncement(id);
                Assert.Equal(0, Query("SELECT id FROM announcement WHERE id = @p0", id).Rows.Count);
                Assert.DoesNotContain("'delete:" + id + "'", Page(panel));
            });
        }

        [Fact]
        public void ATechnicianWhoIsNoAdministrator_GetsDeleteLinksForOwnAnnouncementsOnly()
        {
            // The test signs in as a technician rather than the administrator.
            WithHomePage("jlee", (host, panel) =>
            {
                string page = Page(panel);
                DataTable shown = Query("SELECT id, created_by FROM announcement WHERE expiration_date > @p0", DateTime.Now);
                // At least one shown announcement must belong to someone else, so the loop below
                // checks both the with-link and the without-link case.
                Assert.Contains(shown.Rows.Cast<DataRow>(), row => Convert.ToInt32(row["created_by"]) != TDE.Session.ClientIdentifier);
                foreach (DataRow row in shown.Rows)
                {
                    // A row gets a delete link exactly when its creator is the signed-in
                    // technician.
                    Assert.Equal(Convert.ToInt32(row["created_by"]) == TDE.Session.ClientIdentifier, page.Contains("'delete:" + row["id"] + "'"));
                }
            });
        }

        [Fact]
        public void EditPreferences_HidesALine_ChangesAMissingCount_AndIsKeptForTheNextStart()
        {
            string settings = TestDatabase.NewSettingsFile();
            // Index 2 of the time frames is the same index chosen in the dialog's combo box. The
            // expected missing count is taken with that frame's MissingDate before anything
            // changes.
            MissingTimeFrame month = new MissingTimeFrameCollection()[2];
            int missing = Convert.ToInt32(Query("SELECT COUNT(*) FROM asset WHERE discovered_date IS NOT NULL AND reconciled = 1 " +
                                                "AND last_discovered_date < @p0", month.MissingDate).Rows[0][0]);
            try
            {
                WithHomePage(null, (host, panel) =>
                {
                    WhenShown<AssetSummaryPreferencesDialog>(dialog =>
                    {
                        // The handler unchecks one line, picks the third period and accepts, all
                        // inside the dialog's modal loop.
                        Find<CheckBox>(dialog, "showBarcodedAssetsNewCheckBox").Checked = false;
                        Find<BrariVanLabeledComboBox>(dialog, "missingDiscoveredAssetPeriodComboBox").ComboBox.SelectedIndex = 2;
                        Find<Button>(dialog, "acceptButton").PerformClick();
                    });
                    // WhenShown is armed before this command opens the dialog, so the handler can
                    // act while the dialog is open.
                    DashboardAddIn.Instance.HomePageModule.Commands["EditAssetSummaryPreferences"].Execute(null);

                    // WaitFor pumps messages until the missing count label shows the number
                    // computed above.
                    WaitFor(() => Find<Label>(panel, "discoveredAssetsMissingCountLabel").Text == missing.ToString());
                    Assert.False(Find<Control>(panel, "barcodedAssetsNewLabel").Visible);
                    Assert.Contains(month.Name, Find<Control>(panel, "discoveredMissingNewLabel").Text);
                }, settings);
                // A second start with the same settings file checks that the hidden line and the
                // chosen interval were kept.
                WithHomePage(null, (host, panel) =>
                {
                    Assert.False(Find<Control>(panel, "barcodedAssetsNewLabel").Visible);
                    Assert.Equal(2, panel.SummaryPreferences.DiscoveredAssetsMissingInterval);
                }, settings);
            }
            finally
            {
                File.Delete(settings);
            }
        }

        [Fact]
        public void Refresh_ShowsRowsAddedToTheDatabaseMeanwhile()
        {
            WithHomePage(null, (host, panel) =>
            {
                string message = "Added meanwhile " + Guid.NewGuid().ToString("N");
                InsertAnnouncement(message);
                // A new unreconciled asset is added. The expected count is then read with the
                // filter the new-assets label is compared against.
                Execute("INSERT INTO asset (name, device_type, discovered_date, last_discovered_date) VALUES ('WS-NEW', 'Workstation', @p0, @p0)", DateTime.Now);
                string newAssets = Query("SELECT COUNT(*) FROM asset WHERE discovered_date IS NOT NULL AND reconciled = 0").Rows[0][0].ToString();
                // The panel must not show the announcement before the refresh.
                Assert.DoesNotContain(message, Page(panel));

                ((ToolStripItem)host.Window.MainMenu["View"]["View.Refresh"].WindowsTag).PerformClick();

                WaitFor(() => Find<Label>(panel, "discovedAssetsNewCountLabel").Text == newAssets);
                Assert.Contains(message, Page(panel));
            });
        }

        [Fact]
        public void Refresh_WhenTheDatabaseCannotBeReached_ShowsTheErrorOfEachChartAndCount()
        {
            WithHomePage(null, (host, panel) =>
            {
                List<string> dialogs = new List<string>();
                TDE.AnswerDialogs = (text, caption, buttons, icon) => { dialogs.Add(text); return DialogResult.OK; };
                // A database below a file: no query can connect.
                string unreachable = Path.Combine(typeof(HomePageTests).Assembly.Location, "unreachable.sqlite");
                try
                {
                    // It goes while the preferences dialog is open, and stays gone for View > Refresh.
                    WhenShown<AssetSummaryPreferencesDialog>(dialog =>
                    {
                        // The path is switched while the dialog is open, before Accept. This way
                        // the queries set off by accepting the preferences and by View > Refresh
                        // all meet the unreachable database.
                        DBSession.DatabasePath = unreachable;
                        Find<Button>(dialog, "acceptButton").PerformClick();
                    });
                    DashboardAddIn.Instance.HomePageModule.Commands["EditAssetSummaryPreferences"].Execute(null);
                    ((ToolStripItem)host.Window.MainMenu["View"]["View.Refresh"].WindowsTag).PerformClick();

                    // The two charts' and the six counts' queries.
                    WaitFor(() => dialogs.Count(text => text == HomePageModuleErrorCode.RefreshHomePageError.DefaultMessage) == 8);
                }
                finally
                {
                    // TestDatabase.Use runs whether or not the wait succeeded, after DatabasePath
                    // was pointed at the unreachable file.
                    TestDatabase.Use();
                }
            });
        }

        /// <summary>Starts the program for a technician (null: the administrator), shows its window and waits for the asset counts.</summary>
        private static void WithHomePage(string technician, Action<TechnicianClientHost, HomePagePanel> test, string settings = null)
        {
            TestDatabase.Use();
            // Without a given file, a new settings file is made and deleted at the end. A given
            // file is left for the caller, so it can be reused across starts.
            string settingsFile = settings ?? TestDatabase.NewSettingsFile();
            BrariVanSettingsProvider.SettingsFilePath = settingsFile;
            TestDatabase.ForgetAddIn();
            try
            {
                using (TechnicianClientHost host = TechnicianClientHost.Start(technician))
                {
                    // Any message box fails the test unless the test body installs its own answer.
                    TDE.AnswerDialogs = (text, caption, buttons, icon) => { throw new InvalidOperationException("Unexpected dialog: " + text); };
                    host.Window.Show();
                    HomePagePanel panel = ((HomePageExplorer)TDE.ActiveExplorer).HomePagePanel;
                    string[] counts = { "discovedAssetsNewCountLabel", "discoveredAssetsMissingCountLabel", "barcodedAssetsNewCountLabel",
                                        "barcodedAssetsMissingCountLabel", "allAuditedAssetsCountLabel", "assetAuditedFirstTimeCountLabel" };
                    // Waiting for all six counts lets the page's first load finish before the test
                    // acts.
                    WaitFor(() => counts.All(name => Find<Label>(panel, name).Text.Length > 0));
                    test(host, panel);
                }
            }
            finally
            {
                // The dialog handler is reset and ForgetAddIn runs even when the test fails.
                TDE.AnswerDialogs = null;
                TestDatabase.ForgetAddIn();
                if (settings == null) File.Delete(settingsFile);
            }
        }

        /// <summary>Acts on the form of that type once it is shown (a modal dialog opened next).</summary>
        private static void WhenShown<T>(Action<T> act) where T : Form
        {
            // A WinForms timer ticks on the UI thread, including inside a modal dialog's message
            // loop, so act runs while the dialog is open. The timer is disposed before act, so the
            // action runs once.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // Hidden forms are skipped, so a dialog that is built but not yet shown is not
                // acted on.
                T form = System.Windows.Forms.Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        private static void Fill(AddAnnouncementDialog dialog, string message, string button)
        {
            Find<BrariVanLabeledMemo>(dialog, "announcementMemo").Text = message;
            Find<Button>(dialog, button).PerformClick();
        }

        /// <summary>The HTML page the announcements panel builds from the announcements it holds.</summary>
        private static string Page(HomePagePanel panel)
        {
            AnnouncementsPanel announcements = Find<AnnouncementsPanel>(panel, "announcementsPanel1");
            return (string)typeof(AnnouncementsPanel).GetMethod("BuildAnnouncementsHtmlPage", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(announcements, null);
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // First throws when no control with that name and type exists in the tree.
            return parent.Controls.Find(name, true).OfType<T>().First();
        }

        private static void WaitFor(Func<bool> condition)
        {
            // The wait has a 15 second limit. DoEvents lets timers, dialogs and background results
            // be handled, and the Assert fails the test once the limit passes.
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "Timed out waiting for the Home Page.");
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private static int InsertAnnouncement(string message)
        {
            // The row is credited to technician id 1 and expires a day later, so it is still
            // shown, since shown rows have expiration_date after now.
            Execute("INSERT INTO announcement (message, created_date, created_by, expiration_date) VALUES (@p0, @p1, 1, @p2)",
                    message, DateTime.Now, DateTime.Now.AddDays(1));
            // The id is read back by message, so the message must be unique.
            return Convert.ToInt32(Query("SELECT id FROM announcement WHERE message = @p0", message).Rows[0][0]);
        }

        private static DataTable Query(string sql, params object[] args)
        {
            // Query selects the test database before connecting; Execute does not.
            TestDatabase.Use();
            using (DBSession session = DBSession.OpenNew(null).Connect())
            {
                return session.Query(sql, args);
            }
        }

        internal static void Execute(string sql, params object[] args)
        {
            using (DBSession session = DBSession.OpenNew(null).Connect())
            {
                session.Execute(sql, args);
                // SaveChanges follows Execute so the change is kept once the session is disposed.
                session.SaveChanges();
            }
        }
    }
}
