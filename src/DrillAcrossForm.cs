/*
 * Lists the records behind a pivot grid cell. The data constructor turns each drill-down row's key
 * field into an integer id, fetches those records through the dashboard service, and binds the
 * first returned table to the grid. When the help desk add-in is present, the menu item and a grid
 * double-click both run its shared open work order command; otherwise the menu item is disabled.
 */
using System;
using System.Data;
using DevExpress.XtraPivotGrid;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Application.TechnicianClient.AddIn.HelpDesk;
using BrariVan.Core.BOM;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Localization;
using BrariVan.Core.Security;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
    public partial class DrillAcrossForm : BrariVanWindow
    {
        /// <summary>
        /// Set only when the help desk add-in is present, so both handlers check for null before
        /// executing it.
        /// </summary>
        private OpenWorkOrderCommand _openCommand;
        private CommandObserver _openCommandObserver;

        public DrillAcrossForm()
        {
            InitializeComponent();
        }

        public DrillAcrossForm(PivotDrillDownDataSource drillData, string drillView, PivotGridField keyField)
        {
            InitializeComponent();
            // Only the accept button stays visible, and it closes the form.
            drillAcrossButtonBar.CancelButton.Visible = false;

            IdCollection ids = new IdCollection();
            // Three drill rows with keys 12, 15 and 12 give ids 12, 15 and 12; duplicates are
            // kept.
            for (int i = 0; i < drillData.RowCount; i++)
            {
                ids.Add(Convert.ToInt32(drillData.GetValue(i, keyField)));
            }

            DBSession session = DBSession.OpenNew(TDE.Credentials);
            try
            {
                // The connected session replaces the opened one, so the finally block closes that
                // instance.
                using (session = session.Connect())
                {
                    DataSet ds = DashboardAddIn.Instance.DashboardModule.Service.GetDrillAcrossDataSet(session, drillView, keyField.FieldName, ids);

                    // For view "V" and key field "Id", the key is "V.Id".
                    drillAcrossGrid.ViewKey = drillView + "." + keyField.FieldName;
                    drillAcrossGrid.ActiveViewDefinition.TableName = drillView;
                    drillAcrossGrid.ActiveViewDefinition.KeyFields.Add(new FieldObject(keyField.FieldName));

                    drillAcrossGrid.InitializeGrid(TDE.Credentials, ds.Tables[0]);
                }
            }
            finally
            {
                if (session != null)
                {
                    session.Close();
                }
            }

            SetupCommands();
        }

        protected override void PreApplyMetadata()
        {
            base.PreApplyMetadata();
            SetMetadataId(openMenuItem, 7454);
        }

        private void SetupCommands()
        {
            if (TDE.Integration.HelpDeskAddIn != null)
            {
                _openCommand = (OpenWorkOrderCommand)BrariVan.Application.TechnicianClient.AddIn.HelpDesk.HelpDeskAddIn.Instance.HelpDeskModule.Commands["OpenWorkOrder"];
                _openCommandObserver = new CommandObserver(_openCommand);
                _openCommandObserver.Add(openMenuItem);
                // Both handlers call Execute(null), so the command works on this grid.
                _openCommand.Data = drillAcrossGrid;

                openMenuItem.Click += new EventHandler(openMenuItem_Click);
            }
            else
            {
                openMenuItem.Enabled = false;
            }
        }

        private void openMenuItem_Click(object sender, EventArgs e)
        {
            if (_openCommand != null)
            {
                _openCommand.Execute(null);
            }
        }

        /// <summary>
        /// Does the same as the open menu item.
        /// </summary>
        private void drillAcrossGrid_DoubleClick(object sender, EventArgs e)
        {
            if (_openCommand != null)
            {
                _openCommand.Execute(null);
            }
        }

        private void drillAcrossButtonBar_AcceptButtonClick(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
