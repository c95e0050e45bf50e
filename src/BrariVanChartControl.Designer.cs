namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
    partial class BrariVanChartControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            BrariVan.Application.Framework.WinForms.MetadataLinkableContainer metadataLinkableContainer1 =
                new BrariVan.Application.Framework.WinForms.MetadataLinkableContainer();
            BrariVan.Application.Framework.WinForms.MetadataLinkableContainer metadataLinkableContainer2 =
                new BrariVan.Application.Framework.WinForms.MetadataLinkableContainer();
            BrariVan.Application.Framework.WinForms.MetadataLinkableContainer metadataLinkableContainer3 =
                new BrariVan.Application.Framework.WinForms.MetadataLinkableContainer();
            BrariVan.Application.Framework.WinForms.MetadataLinkableContainer metadataLinkableContainer4 =
                new BrariVan.Application.Framework.WinForms.MetadataLinkableContainer();
            BrariVan.Application.Framework.WinForms.MetadataLinkableContainer metadataLinkableContainer5 =
                new BrariVan.Application.Framework.WinForms.MetadataLinkableContainer();
            BrariVan.Application.Framework.WinForms.MetadataLinkableContainer metadataLinkableContainer6 =
                new BrariVan.Application.Framework.WinForms.MetadataLinkableContainer();
            BrariVan.Application.Framework.WinForms.MetadataLinkableContainer metadataLinkableContainer7 =
                new BrariVan.Application.Framework.WinForms.MetadataLinkableContainer();
            BrariVan.Application.Framework.WinForms.MetadataLinkableContainer metadataLinkableContainer8 =
                new BrariVan.Application.Framework.WinForms.MetadataLinkableContainer();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf1 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            this.copyToClipboardToolStripMenuItem = new BrariVan.Application.Framework.WinForms.BrariVanToolStripMenuItem();
            this.printPreviewToolStripMenuItem = new BrariVan.Application.Framework.WinForms.BrariVanToolStripMenuItem();
            this.showTitleToolStripMenuItem = new BrariVan.Application.Framework.WinForms.BrariVanToolStripMenuItem();
            this.showXAxisLabelToolStripMenuItem = new BrariVan.Application.Framework.WinForms.BrariVanToolStripMenuItem();
            this.showYAxisLabelToolStripMenuItem = new BrariVan.Application.Framework.WinForms.BrariVanToolStripMenuItem();
            this.showLegendToolStripMenuItem = new BrariVan.Application.Framework.WinForms.BrariVanToolStripMenuItem();
            this.rotatedToolStripMenuItem = new BrariVan.Application.Framework.WinForms.BrariVanToolStripMenuItem();
            this.refreshToolStripMenuItem = new BrariVan.Application.Framework.WinForms.BrariVanToolStripMenuItem();
            this._statusBrariVanLabel = new BrariVan.Application.Framework.WinForms.BrariVanLabel();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._brariVanChartPopUpMenuStrip = new BrariVan.Application.Framework.WinForms.BrariVanContextMenuStrip(this.components);
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tableLayoutPanel.SuspendLayout();
            this._brariVanChartPopUpMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // copyToClipboardToolStripMenuItem
            // 
            this.copyToClipboardToolStripMenuItem.Name = "copyToClipboardToolStripMenuItem";
            this.copyToClipboardToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.copyToClipboardToolStripMenuItem.Text = "Copy To Clipboard";
            this.copyToClipboardToolStripMenuItem.Click += new System.EventHandler(this.OnCopyToClipboard);
            // 
            // printPreviewToolStripMenuItem
            // 
            this.printPreviewToolStripMenuItem.Image = global::BrariVan.Application.TechnicianClient.AddIn.Dashboard.Properties.Resources.print_kpi;
            this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
            this.printPreviewToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.printPreviewToolStripMenuItem.Text = "Print Preview";
            this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.OnPrintPreview);
            // 
            // showTitleToolStripMenuItem
            // 
            this.showTitleToolStripMenuItem.Name = "showTitleToolStripMenuItem";
            this.showTitleToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.showTitleToolStripMenuItem.Text = "Show Title";
            this.showTitleToolStripMenuItem.Click += new System.EventHandler(this.OnShowTitle);
            // 
            // showXAxisLabelToolStripMenuItem
            // 
            this.showXAxisLabelToolStripMenuItem.Name = "showXAxisLabelToolStripMenuItem";
            this.showXAxisLabelToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.showXAxisLabelToolStripMenuItem.Text = "Show X Label";
            this.showXAxisLabelToolStripMenuItem.Click += new System.EventHandler(this.OnShowXLabel);
            // 
            // showYAxisLabelToolStripMenuItem
            // 
            this.showYAxisLabelToolStripMenuItem.Name = "showYAxisLabelToolStripMenuItem";
            this.showYAxisLabelToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.showYAxisLabelToolStripMenuItem.Text = "Show Y  Label";
            this.showYAxisLabelToolStripMenuItem.Click += new System.EventHandler(this.OnShowYLabel);
            // 
            // showLegendToolStripMenuItem
            // 
            this.showLegendToolStripMenuItem.Name = "showLegendToolStripMenuItem";
            this.showLegendToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.showLegendToolStripMenuItem.Text = "Show Legend";
            this.showLegendToolStripMenuItem.Click += new System.EventHandler(this.OnShowLegend);
            // 
            // rotatedToolStripMenuItem
            // 
            this.rotatedToolStripMenuItem.CheckOnClick = true;
            this.rotatedToolStripMenuItem.Name = "rotatedToolStripMenuItem";
            this.rotatedToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.rotatedToolStripMenuItem.Text = "Rotated";
            this.rotatedToolStripMenuItem.Click += new System.EventHandler(this.OnRotated);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // _statusBrariVanLabel
            // 
            this._statusBrariVanLabel.AutoSize = true;
            this._statusBrariVanLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._statusBrariVanLabel.IsRequired = false;
            this._statusBrariVanLabel.Location = new System.Drawing.Point(0, 383);
            this._statusBrariVanLabel.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this._statusBrariVanLabel.Name = "_statusBrariVanLabel";
            this._statusBrariVanLabel.Size = new System.Drawing.Size(549, 13);
            this._statusBrariVanLabel.TabIndex = 0;
            this._statusBrariVanLabel.Text = "Thsi is the text that will discribe";
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this._statusBrariVanLabel, 0, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(549, 396);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // _brariVanChartPopUpMenuStrip
            // 
            this._brariVanChartPopUpMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToClipboardToolStripMenuItem,
            this.printPreviewToolStripMenuItem,
            this.toolStripSeparator1,
            this.showTitleToolStripMenuItem,
            this.showXAxisLabelToolStripMenuItem,
            this.showYAxisLabelToolStripMenuItem,
            this.showLegendToolStripMenuItem,
            this.rotatedToolStripMenuItem,
            this.toolStripSeparator2,
            this.refreshToolStripMenuItem});
            metadataLinkableContainer1.ComponentName = null;
            metadataLinkableContainer1.Id = -1;
            metadataLinkableContainer1.ThisComponent = this.copyToClipboardToolStripMenuItem;
            metadataLinkableContainer2.ComponentName = null;
            metadataLinkableContainer2.Id = -1;
            metadataLinkableContainer2.ThisComponent = this.printPreviewToolStripMenuItem;
            metadataLinkableContainer3.ComponentName = null;
            metadataLinkableContainer3.Id = -1;
            metadataLinkableContainer3.ThisComponent = this.showTitleToolStripMenuItem;
            metadataLinkableContainer4.ComponentName = null;
            metadataLinkableContainer4.Id = -1;
            metadataLinkableContainer4.ThisComponent = this.showXAxisLabelToolStripMenuItem;
            metadataLinkableContainer5.ComponentName = null;
            metadataLinkableContainer5.Id = -1;
            metadataLinkableContainer5.ThisComponent = this.showYAxisLabelToolStripMenuItem;
            metadataLinkableContainer6.ComponentName = null;
            metadataLinkableContainer6.Id = -1;
            metadataLinkableContainer6.ThisComponent = this.showLegendToolStripMenuItem;
            metadataLinkableContainer7.ComponentName = null;
            metadataLinkableContainer7.Id = -1;
            metadataLinkableContainer7.ThisComponent = this.rotatedToolStripMenuItem;
            metadataLinkableContainer8.ComponentName = null;
            metadataLinkableContainer8.Id = -1;
            metadataLinkableContainer8.ThisComponent = this.refreshToolStripMenuItem;
            this._brariVanChartPopUpMenuStrip.MetadataIds.Add(metadataLinkableContainer1);
            this._brariVanChartPopUpMenuStrip.MetadataIds.Add(metadataLinkableContainer2);
            this._brariVanChartPopUpMenuStrip.MetadataIds.Add(metadataLinkableContainer3);
            this._brariVanChartPopUpMenuStrip.MetadataIds.Add(metadataLinkableContainer4);
            this._brariVanChartPopUpMenuStrip.MetadataIds.Add(metadataLinkableContainer5);
            this._brariVanChartPopUpMenuStrip.MetadataIds.Add(metadataLinkableContainer6);
            this._brariVanChartPopUpMenuStrip.MetadataIds.Add(metadataLinkableContainer7);
            this._brariVanChartPopUpMenuStrip.MetadataIds.Add(metadataLinkableContainer8);
            this._brariVanChartPopUpMenuStrip.Name = "popupBrariVanContextMenu";
            this._brariVanChartPopUpMenuStrip.Size = new System.Drawing.Size(174, 214);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(170, 6);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(170, 6);
            // 
            // BrariVanChartControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            metadataLeaf1.ComponentName = "_statusBrariVanLabel";
            metadataLeaf1.Id = -1;
            metadataLeaf1.ThisComponent = this._statusBrariVanLabel;
            this.MetadataIds.Add(metadataLeaf1);
            this.Name = "BrariVanChartControl";
            this.Size = new System.Drawing.Size(549, 396);
            this.ConsolidateMetadataIds();
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this._brariVanChartPopUpMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private BrariVan.Application.Framework.WinForms.BrariVanLabel _statusBrariVanLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private BrariVan.Application.Framework.WinForms.BrariVanContextMenuStrip _brariVanChartPopUpMenuStrip;
        private BrariVan.Application.Framework.WinForms.BrariVanToolStripMenuItem copyToClipboardToolStripMenuItem;
        private BrariVan.Application.Framework.WinForms.BrariVanToolStripMenuItem printPreviewToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private BrariVan.Application.Framework.WinForms.BrariVanToolStripMenuItem showTitleToolStripMenuItem;
        private BrariVan.Application.Framework.WinForms.BrariVanToolStripMenuItem showXAxisLabelToolStripMenuItem;
        private BrariVan.Application.Framework.WinForms.BrariVanToolStripMenuItem showYAxisLabelToolStripMenuItem;
        private BrariVan.Application.Framework.WinForms.BrariVanToolStripMenuItem rotatedToolStripMenuItem;
        private BrariVan.Application.Framework.WinForms.BrariVanToolStripMenuItem showLegendToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private BrariVan.Application.Framework.WinForms.BrariVanToolStripMenuItem refreshToolStripMenuItem;
    }
}
