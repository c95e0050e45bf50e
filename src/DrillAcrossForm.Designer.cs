using BrariVan.Application.Framework.WinForms;
namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
    partial class DrillAcrossForm
    {
        private System.ComponentModel.IContainer components = null;
        private DialogButtonBar drillAcrossButtonBar;
        private System.Windows.Forms.TableLayoutPanel drillAcrossTableLayout;
        private BrariVanLabel headerLabel;
        private BrariVanGrid drillAcrossGrid;
        private BrariVanToolStripMenuItem openMenuItem;
        private TableLayoutOrganizer tableLayoutOrganizer1;
        private BrariVanContextMenuStrip gridMenu;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            BrariVan.Application.Framework.WinForms.MetadataContainer metadataContainer2 = new BrariVan.Application.Framework.WinForms.MetadataContainer();
            BrariVan.Application.Framework.WinForms.MetadataLinkableContainer metadataLinkableContainer7 = new BrariVan.Application.Framework.WinForms.MetadataLinkableContainer();
            BrariVan.Application.Framework.WinForms.ViewDefinition viewDefinition1 = new BrariVan.Application.Framework.WinForms.ViewDefinition();
            BrariVan.Application.Framework.WinForms.MetadataLinkableContainer metadataLinkableContainer8 = new BrariVan.Application.Framework.WinForms.MetadataLinkableContainer();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf6 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf7 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf8 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf9 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataContainer metadataContainer3 = new BrariVan.Application.Framework.WinForms.MetadataContainer();
            BrariVan.Application.Framework.WinForms.MetadataContainer metadataContainer4 = new BrariVan.Application.Framework.WinForms.MetadataContainer();
            this.openMenuItem = new BrariVan.Application.Framework.WinForms.BrariVanToolStripMenuItem();
            this.headerLabel = new BrariVan.Application.Framework.WinForms.BrariVanLabel();
            this.drillAcrossGrid = new BrariVan.Application.Framework.WinForms.BrariVanGrid();
            this.gridMenu = new BrariVan.Application.Framework.WinForms.BrariVanContextMenuStrip(this.components);
            this.drillAcrossButtonBar = new BrariVan.Application.Framework.WinForms.DialogButtonBar();
            this.drillAcrossTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutOrganizer1 = new BrariVan.Application.Framework.WinForms.TableLayoutOrganizer(this.components);
            this.gridMenu.SuspendLayout();
            this.drillAcrossTableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // openMenuItem
            // 
            this.openMenuItem.Image = global::BrariVan.Application.TechnicianClient.AddIn.Dashboard.Properties.Resources.workorder_edit;
            this.openMenuItem.Name = "openMenuItem";
            this.openMenuItem.Size = new System.Drawing.Size(152, 22);
            this.openMenuItem.Text = "Open Incident";
            // 
            // headerLabel
            // 
            this.headerLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.headerLabel.AutoSize = true;
            this.drillAcrossTableLayout.SetColumnSpan(this.headerLabel, 2);
            this.headerLabel.Location = new System.Drawing.Point(0, 0);
            this.headerLabel.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new System.Drawing.Size(772, 13);
            this.headerLabel.TabIndex = 0;
            this.headerLabel.Text = "Records meeting cell criteria:";
            // 
            // drillAcrossGrid
            // 
            this.drillAcrossGrid.AllowPreviewing = false;
            this.drillAcrossGrid.AllowViewManagement = false;
            this.drillAcrossTableLayout.SetColumnSpan(this.drillAcrossGrid, 2);
            this.drillAcrossGrid.ContextMenuStrip = this.gridMenu;
            this.drillAcrossGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drillAcrossGrid.Location = new System.Drawing.Point(0, 23);
            this.drillAcrossGrid.Margin = new System.Windows.Forms.Padding(0, 10, 5, 0);
            metadataContainer2.ComponentName = "internalMenuStrip";
            metadataLinkableContainer7.ComponentName = null;
            metadataLinkableContainer7.Id = -1;
            metadataContainer2.MetadataIds.Add(metadataLinkableContainer7);
            this.drillAcrossGrid.MetadataIds.Add(metadataContainer2);
            this.drillAcrossGrid.Name = "drillAcrossGrid";
            this.drillAcrossGrid.Renderer.Source = null;
            this.drillAcrossGrid.SaveSettings = true;
            this.drillAcrossGrid.ShowAutoFilterRow = false;
            this.drillAcrossGrid.ShowIndicator = false;
            this.drillAcrossGrid.Size = new System.Drawing.Size(772, 480);
            this.drillAcrossGrid.StoreFilter = false;
            this.drillAcrossGrid.TabIndex = 1;
            viewDefinition1.MaxRows = 5000;
            this.drillAcrossGrid.ViewDefinitions.Add(viewDefinition1);
            this.drillAcrossGrid.ViewManagementType = BrariVan.Application.Framework.WinForms.ViewManagementType.None;
            this.drillAcrossGrid.DoubleClick += new System.EventHandler(this.drillAcrossGrid_DoubleClick);
            this.drillAcrossGrid.ConsolidateMetadataIds();
            // 
            // gridMenu
            // 
            this.gridMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openMenuItem});
            metadataLinkableContainer8.ComponentName = null;
            metadataLinkableContainer8.Id = -1;
            metadataLinkableContainer8.ThisComponent = this.openMenuItem;
            this.gridMenu.MetadataIds.Add(metadataLinkableContainer8);
            this.gridMenu.Name = "gridMenu";
            this.gridMenu.Size = new System.Drawing.Size(153, 48);
            // 
            // drillAcrossButtonBar
            // 
            this.drillAcrossButtonBar.AcceptResult = System.Windows.Forms.DialogResult.OK;
            this.drillAcrossButtonBar.AutoSize = true;
            this.drillAcrossButtonBar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.drillAcrossButtonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.drillAcrossButtonBar.Location = new System.Drawing.Point(10, 513);
            this.drillAcrossButtonBar.Margin = new System.Windows.Forms.Padding(0);
            metadataLeaf6.ComponentName = "helpButton";
            metadataLeaf6.Id = 3554;
            metadataLeaf7.ComponentName = "cancelButton";
            metadataLeaf7.Id = -1;
            metadataLeaf8.ComponentName = "acceptButton";
            metadataLeaf8.Id = 3555;
            this.drillAcrossButtonBar.MetadataIds.Add(metadataLeaf6);
            this.drillAcrossButtonBar.MetadataIds.Add(metadataLeaf7);
            this.drillAcrossButtonBar.MetadataIds.Add(metadataLeaf8);
            this.drillAcrossButtonBar.MinimumSize = new System.Drawing.Size(300, 23);
            this.drillAcrossButtonBar.Name = "drillAcrossButtonBar";
            this.drillAcrossButtonBar.Padding = new System.Windows.Forms.Padding(0, 20, 5, 0);
            this.drillAcrossButtonBar.Size = new System.Drawing.Size(777, 43);
            this.drillAcrossButtonBar.TabIndex = 1;
            this.drillAcrossButtonBar.AcceptButtonClick += new System.EventHandler(this.drillAcrossButtonBar_AcceptButtonClick);
            this.drillAcrossButtonBar.ConsolidateMetadataIds();
            // 
            // drillAcrossTableLayout
            // 
            this.drillAcrossTableLayout.ColumnCount = 2;
            this.drillAcrossTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.drillAcrossTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.drillAcrossTableLayout.Controls.Add(this.headerLabel, 0, 0);
            this.drillAcrossTableLayout.Controls.Add(this.drillAcrossGrid, 0, 1);
            this.drillAcrossTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drillAcrossTableLayout.Location = new System.Drawing.Point(10, 10);
            this.drillAcrossTableLayout.Margin = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.drillAcrossTableLayout.Name = "drillAcrossTableLayout";
            this.drillAcrossTableLayout.RowCount = 2;
            this.drillAcrossTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.drillAcrossTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.drillAcrossTableLayout.Size = new System.Drawing.Size(777, 503);
            this.drillAcrossTableLayout.TabIndex = 0;
            // 
            // tableLayoutOrganizer1
            // 
            this.tableLayoutOrganizer1.IsSettingTabIndexes = true;
            // 
            // DrillAcrossForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.Controls.Add(this.drillAcrossTableLayout);
            this.Controls.Add(this.drillAcrossButtonBar);
            this.FormMetadataId = 3552;
            metadataLeaf9.ComponentName = "headerLabel";
            metadataLeaf9.Id = 3553;
            metadataLeaf9.ThisComponent = this.headerLabel;
            metadataContainer3.ComponentName = "BrariVanGrid";
            metadataContainer3.MetadataIds.Add(metadataContainer2);
            metadataContainer3.ThisComponent = this.drillAcrossGrid;
            metadataContainer4.ComponentName = "DialogButtonBar";
            metadataContainer4.MetadataIds.Add(metadataLeaf6);
            metadataContainer4.MetadataIds.Add(metadataLeaf7);
            metadataContainer4.MetadataIds.Add(metadataLeaf8);
            metadataContainer4.ThisComponent = this.drillAcrossButtonBar;
            this.MetadataIds.Add(metadataLeaf9);
            this.MetadataIds.Add(metadataContainer3);
            this.MetadataIds.Add(metadataContainer4);
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "DrillAcrossForm";
            this.Padding = new System.Windows.Forms.Padding(10, 10, 5, 10);
            this.Text = "Pivot Drill Across";
            this.drillAcrossGrid.LoadComponentSettings();
            this.gridMenu.ResumeLayout(false);
            this.drillAcrossTableLayout.ResumeLayout(false);
            this.drillAcrossTableLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
