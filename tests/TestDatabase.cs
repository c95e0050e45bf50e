using System;
using System.IO;
using BrariVan.Core.DataAccess;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard.Tests
{
    /// <summary>The test run's own database: a new temporary file, created with the sample data on first use.</summary>
    internal static class TestDatabase
    {
        private static readonly string Path = System.IO.Path.Combine(
            System.IO.Path.GetTempPath(), "brarivan-tests-" + Guid.NewGuid().ToString("N") + ".sqlite");

        static TestDatabase()
        {
            EventHandler delete = delegate
            {
                foreach (string file in new[] { Path, Path + "-wal", Path + "-shm" })
                {
                    if (File.Exists(file)) File.Delete(file);
                }
            };
            AppDomain.CurrentDomain.DomainUnload += delete;
            AppDomain.CurrentDomain.ProcessExit += delete;
        }

        public static void Use()
        {
            DBSession.DatabasePath = Path;
        }
    }
}
