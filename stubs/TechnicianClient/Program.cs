// Stand-in for the BrariVan Technician Client host program: its entry point.
using System;
using System.Threading;
using System.Windows.Forms;

using BrariVan.Application.Framework.AOM;

namespace BrariVan.Application.TechnicianClient
{
    public static class Program
    {
        /// <summary>Starts the client; the first argument, if any, names the technician who signs in.</summary>
        [STAThread]
        public static int Main(string[] args)
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            System.Windows.Forms.Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            System.Windows.Forms.Application.ThreadException += delegate(object sender, ThreadExceptionEventArgs e) { TDE.ShowErrorDialog(e.Exception); };

            TechnicianClientHost host;
            try
            {
                host = TechnicianClientHost.Start(args.Length > 0 ? args[0] : null);
            }
            catch (Exception exception)
            {
                System.Console.Error.WriteLine(exception);
                MessageBox.Show(exception.Message, TechnicianClientHost.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 1;
            }
            using (host)
            {
                System.Windows.Forms.Application.Run(host.Window);
            }
            return 0;
        }
    }
}
