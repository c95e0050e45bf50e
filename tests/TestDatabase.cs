using System;
using System.IO;
using System.Reflection;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.DataAccess;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard.Tests
{
    /// <summary>The test run's own database and user settings: new temporary files, the database created with the sample data on first use.</summary>
    internal static class TestDatabase
    {
        /// <summary>
        /// A new GUID per AppDomain keeps concurrent test runs from sharing a database.
        /// </summary>
        private static readonly string Path = System.IO.Path.Combine(
            System.IO.Path.GetTempPath(), "brarivan-tests-" + Guid.NewGuid().ToString("N") + ".sqlite");
        private static readonly string SettingsPath = System.IO.Path.ChangeExtension(Path, ".settings.xml");

        static TestDatabase()
        {
            EventHandler delete = delegate
            {
                // The -wal and -shm files are SQLite's write-ahead log side files. Missing files
                // are skipped, so running this twice is harmless.
                foreach (string file in new[] { Path, Path + "-wal", Path + "-shm", SettingsPath })
                {
                    if (File.Exists(file)) File.Delete(file);
                }
            };
            // DomainUnload is not raised for the default domain, so ProcessExit covers that case.
            // Either event may run the handler.
            AppDomain.CurrentDomain.DomainUnload += delete;
            AppDomain.CurrentDomain.ProcessExit += delete;
        }

        public static void Use()
        {
            DBSession.DatabasePath = Path;
            BrariVanSettingsProvider.SettingsFilePath = SettingsPath;
        }

        /// <summary>A new temporary user settings file's path (the caller deletes the file).</summary>
        public static string NewSettingsFile()
        {
            // A name distinct from SettingsPath, which the static cleanup does not delete.
            return System.IO.Path.Combine(System.IO.Path.GetTempPath(), "brarivan-tests-" + Guid.NewGuid().ToString("N") + ".xml");
        }

        /// <summary>Makes DashboardAddIn.Instance find the add-in registered next, as at a new start of the program.</summary>
        public static void ForgetAddIn()
        {
            // Clears the private static field by reflection, so renaming it breaks every test that
            // uses this.
            typeof(DashboardAddIn).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>Puts a new Dashboard module into the add-in, which the refused licence keeps out.</summary>
        public static DashboardModule InstallDashboardModule(DashboardAddIn addIn)
        {
            DashboardModule module = new DashboardModule(addIn);
            // Set by reflection on the private field, bypassing the licence check that normally
            // fills it.
            typeof(DashboardAddIn).GetField("_dashboardModule", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(addIn, module);
            return module;
        }
    }
}
