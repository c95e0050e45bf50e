using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using BrariVan.Application.Framework.WinForms;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
    public partial class HomePagePanel
    {
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "components")]
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel homePageLayoutPanel;
        private HomePageEntityPanel assetSummaryEntityPanel;
        private BrariVanGroupControl HomePageEntityGroupControl;
        private AnnouncementsPanel announcementsPanel1;
        private HomePageChart homePageChart2;
        private HomePageChart homePageChart1;
        private TableLayoutPanel tableLayoutPanel1;
        private BrariVanLinkLabel discoveredAssetsNewLabel;
        private BrariVanLinkLabel discoveredMissingNewLabel;
        private BrariVanLinkLabel barcodedAssetsNewLabel;
        private BrariVanLinkLabel barcodedAssetsMissingLabel;
        private BrariVanLinkLabel allAuditedAssetsLabel;
        private BrariVanLabel assetsAuditedFirstTimeLabel;
        private BrariVanLabel discovedAssetsNewCountLabel;
        private BrariVanLabel discoveredAssetsMissingCountLabel;
        private BrariVanLabel barcodedAssetsNewCountLabel;
        private BrariVanLabel barcodedAssetsMissingCountLabel;
        private BrariVanLabel allAuditedAssetsCountLabel;
        private BrariVanLabel assetAuditedFirstTimeCountLabel;
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed",
            MessageId = "System.ComponentModel.Component.components")]
        private Timer refreshTimer;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var metadataLeaf1 = new MetadataLeaf();
            var metadataLeaf2 = new MetadataLeaf();
            var metadataLeaf3 = new MetadataLeaf();
            var metadataLeaf4 = new MetadataLeaf();
            var metadataLeaf5 = new MetadataLeaf();
            var metadataLeaf6 = new MetadataLeaf();
            var metadataLeaf7 = new MetadataLeaf();
            var metadataLeaf8 = new MetadataLeaf();
            var metadataLeaf9 = new MetadataLeaf();
            var metadataLeaf10 = new MetadataLeaf();
            var metadataLeaf11 = new MetadataLeaf();
            var metadataLeaf12 = new MetadataLeaf();
            var metadataLeaf13 = new MetadataLeaf();
            var metadataLeaf14 = new MetadataLeaf();
            var metadataContainer17 = new MetadataContainer();
            var metadataLeaf18 = new MetadataLeaf();
            var metadataLeaf19 = new MetadataLeaf();
            var metadataContainer20 = new MetadataContainer();
            var metadataLeaf21 = new MetadataLeaf();
            var metadataLeaf22 = new MetadataLeaf();
            var metadataContainer23 = new MetadataContainer();
            var metadataLeaf24 = new MetadataLeaf();
            var metadataLeaf25 = new MetadataLeaf();
            var metadataContainer26 = new MetadataContainer();
            var metadataContainer27 = new MetadataContainer();
            var metadataContainer28 = new MetadataContainer();
            var metadataContainer29 = new MetadataContainer();
            var metadataContainer30 = new MetadataContainer();
            var metadataLeaf31 = new MetadataLeaf();
            var metadataLeaf32 = new MetadataLeaf();
            var metadataContainer33 = new MetadataContainer();
            var metadataLeaf34 = new MetadataLeaf();
            var metadataLeaf35 = new MetadataLeaf();
            var metadataContainer36 = new MetadataContainer();
            var metadataLeaf37 = new MetadataLeaf();
            var metadataLeaf38 = new MetadataLeaf();
            var metadataContainer39 = new MetadataContainer();
            var metadataLeaf40 = new MetadataLeaf();
            var metadataLeaf41 = new MetadataLeaf();
            this.assetSummaryEntityPanel = new BrariVan.Application.TechnicianClient.AddIn.Dashboard.HomePageEntityPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.discoveredAssetsNewLabel = new BrariVan.Application.Framework.WinForms.BrariVanLinkLabel();
            this.discoveredMissingNewLabel = new BrariVan.Application.Framework.WinForms.BrariVanLinkLabel();
            this.barcodedAssetsNewLabel = new BrariVan.Application.Framework.WinForms.BrariVanLinkLabel();
            this.barcodedAssetsMissingLabel = new BrariVan.Application.Framework.WinForms.BrariVanLinkLabel();
            this.allAuditedAssetsLabel = new BrariVan.Application.Framework.WinForms.BrariVanLinkLabel();
            this.assetsAuditedFirstTimeLabel = new BrariVan.Application.Framework.WinForms.BrariVanLabel();
            this.discovedAssetsNewCountLabel = new BrariVan.Application.Framework.WinForms.BrariVanLabel();
            this.discoveredAssetsMissingCountLabel = new BrariVan.Application.Framework.WinForms.BrariVanLabel();
            this.barcodedAssetsNewCountLabel = new BrariVan.Application.Framework.WinForms.BrariVanLabel();
            this.barcodedAssetsMissingCountLabel = new BrariVan.Application.Framework.WinForms.BrariVanLabel();
            this.allAuditedAssetsCountLabel = new BrariVan.Application.Framework.WinForms.BrariVanLabel();
            this.assetAuditedFirstTimeCountLabel = new BrariVan.Application.Framework.WinForms.BrariVanLabel();
            this.announcementsPanel1 = new AnnouncementsPanel();
            this.homePageChart2 = new BrariVan.Application.TechnicianClient.AddIn.Dashboard.HomePageChart();
            this.homePageChart1 = new BrariVan.Application.TechnicianClient.AddIn.Dashboard.HomePageChart();
            this.homePageLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.HomePageEntityGroupControl = new BrariVan.Application.Framework.WinForms.BrariVanGroupControl();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize) (this.assetSummaryEntityPanel.GroupControl)).BeginInit();
            this.assetSummaryEntityPanel.GroupControl.SuspendLayout();
            this.assetSummaryEntityPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.homePageLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.HomePageEntityGroupControl)).BeginInit();
            this.SuspendLayout();
            // 
            // assetSummaryEntityPanel
            // 
            this.assetSummaryEntityPanel.ActiveLinkColor = System.Drawing.Color.Red;
            this.assetSummaryEntityPanel.BackColor = System.Drawing.SystemColors.Window;
            this.assetSummaryEntityPanel.Dock = DockStyle.Fill;
            this.assetSummaryEntityPanel.GroupBackColor = System.Drawing.Color.Empty;
            this.assetSummaryEntityPanel.GroupCaptionBackColor = System.Drawing.Color.Empty;
            this.assetSummaryEntityPanel.GroupCaptionForeColor = System.Drawing.Color.Empty;
            this.assetSummaryEntityPanel.GroupCaptionText = "Group Caption";
            this.assetSummaryEntityPanel.GroupControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.assetSummaryEntityPanel.GroupControl.CausesValidation = false;
            this.assetSummaryEntityPanel.GroupControl.Controls.Add(this.tableLayoutPanel1);
            this.assetSummaryEntityPanel.GroupControl.Dock = DockStyle.Fill;
            this.assetSummaryEntityPanel.GroupControl.Location = new System.Drawing.Point(5, 5);
            this.assetSummaryEntityPanel.GroupControl.LookAndFeel.SkinName = "Blue";
            this.assetSummaryEntityPanel.GroupControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.assetSummaryEntityPanel.GroupControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.assetSummaryEntityPanel.GroupControl.Name = "HomePageEntityGroupControl";
            this.assetSummaryEntityPanel.GroupControl.Size = new System.Drawing.Size(315, 191);
            this.assetSummaryEntityPanel.GroupControl.TabIndex = 2;
            this.assetSummaryEntityPanel.GroupControl.Text = "Group Caption";
            this.assetSummaryEntityPanel.LinkColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.assetSummaryEntityPanel.LinkLabel.ActiveLinkColor = System.Drawing.Color.Red;
            this.assetSummaryEntityPanel.LinkLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.assetSummaryEntityPanel.LinkLabel.BackColor = System.Drawing.Color.Transparent;
            this.assetSummaryEntityPanel.LinkLabel.LinkColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.assetSummaryEntityPanel.LinkLabel.Location = new System.Drawing.Point(89, 0);
            this.assetSummaryEntityPanel.LinkLabel.Name = "HomePageEntityLinkLabel";
            this.assetSummaryEntityPanel.LinkLabel.Size = new System.Drawing.Size(223, 13);
            this.assetSummaryEntityPanel.LinkLabel.TabIndex = 0;
            this.assetSummaryEntityPanel.LinkLabel.TabStop = true;
            this.assetSummaryEntityPanel.LinkLabel.Text = "Action Label";
            this.assetSummaryEntityPanel.LinkLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.assetSummaryEntityPanel.LinkLabel.VisitedLinkColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.assetSummaryEntityPanel.LinkText = "Action Label";
            this.assetSummaryEntityPanel.LinkVisible = true;
            this.assetSummaryEntityPanel.Location = new System.Drawing.Point(3, 267);
            metadataLeaf1.ComponentName = "innerGroupControl";
            metadataLeaf1.Id = -1;
            metadataLeaf1.ThisComponent = this.assetSummaryEntityPanel.GroupControl;
            metadataLeaf2.ComponentName = "actionLinkLabel";
            metadataLeaf2.Id = -1;
            metadataLeaf2.ThisComponent = this.assetSummaryEntityPanel.LinkLabel;
            metadataLeaf3.ComponentName = "discoveredAssetsNewLabel";
            metadataLeaf3.Id = -1;
            metadataLeaf3.ThisComponent = this.discoveredAssetsNewLabel;
            metadataLeaf4.ComponentName = "discoveredMissingNewLabel";
            metadataLeaf4.Id = -1;
            metadataLeaf4.ThisComponent = this.discoveredMissingNewLabel;
            metadataLeaf5.ComponentName = "barcodedAssetsNewLabel";
            metadataLeaf5.Id = -1;
            metadataLeaf5.ThisComponent = this.barcodedAssetsNewLabel;
            metadataLeaf6.ComponentName = "barcodedAssetsMissingLabel";
            metadataLeaf6.Id = -1;
            metadataLeaf6.ThisComponent = this.barcodedAssetsMissingLabel;
            metadataLeaf7.ComponentName = "allAuditedAssetsLabel";
            metadataLeaf7.Id = -1;
            metadataLeaf7.ThisComponent = this.allAuditedAssetsLabel;
            metadataLeaf8.ComponentName = "assetsAuditedFirstTimeLabel";
            metadataLeaf8.Id = -1;
            metadataLeaf8.ThisComponent = this.assetsAuditedFirstTimeLabel;
            metadataLeaf9.ComponentName = "discovedAssetsNewCountLabel";
            metadataLeaf9.Id = -1;
            metadataLeaf9.ThisComponent = this.discovedAssetsNewCountLabel;
            metadataLeaf10.ComponentName = "discoveredAssetsMissingCountLabel";
            metadataLeaf10.Id = -1;
            metadataLeaf10.ThisComponent = this.discoveredAssetsMissingCountLabel;
            metadataLeaf11.ComponentName = "barcodedAssetsNewCountLabel";
            metadataLeaf11.Id = -1;
            metadataLeaf11.ThisComponent = this.barcodedAssetsNewCountLabel;
            metadataLeaf12.ComponentName = "barcodedAssetsMissingCountLabel";
            metadataLeaf12.Id = -1;
            metadataLeaf12.ThisComponent = this.barcodedAssetsMissingCountLabel;
            metadataLeaf13.ComponentName = "allAuditedAssetsCountLabel";
            metadataLeaf13.Id = -1;
            metadataLeaf13.ThisComponent = this.allAuditedAssetsCountLabel;
            metadataLeaf14.ComponentName = "assetAuditedFirstTimeCountLabel";
            metadataLeaf14.Id = -1;
            metadataLeaf14.ThisComponent = this.assetAuditedFirstTimeCountLabel;
            this.assetSummaryEntityPanel.MetadataIds.Add(metadataLeaf1);
            this.assetSummaryEntityPanel.MetadataIds.Add(metadataLeaf2);
            this.assetSummaryEntityPanel.MetadataIds.Add(metadataLeaf3);
            this.assetSummaryEntityPanel.MetadataIds.Add(metadataLeaf4);
            this.assetSummaryEntityPanel.MetadataIds.Add(metadataLeaf5);
            this.assetSummaryEntityPanel.MetadataIds.Add(metadataLeaf6);
            this.assetSummaryEntityPanel.MetadataIds.Add(metadataLeaf7);
            this.assetSummaryEntityPanel.MetadataIds.Add(metadataLeaf8);
            this.assetSummaryEntityPanel.MetadataIds.Add(metadataLeaf9);
            this.assetSummaryEntityPanel.MetadataIds.Add(metadataLeaf10);
            this.assetSummaryEntityPanel.MetadataIds.Add(metadataLeaf11);
            this.assetSummaryEntityPanel.MetadataIds.Add(metadataLeaf12);
            this.assetSummaryEntityPanel.MetadataIds.Add(metadataLeaf13);
            this.assetSummaryEntityPanel.MetadataIds.Add(metadataLeaf14);
            this.assetSummaryEntityPanel.Name = "assetSummaryEntityPanel";
            this.assetSummaryEntityPanel.Padding = new System.Windows.Forms.Padding(5);
            this.assetSummaryEntityPanel.Size = new System.Drawing.Size(325, 201);
            this.assetSummaryEntityPanel.TabIndex = 1;
            this.assetSummaryEntityPanel.VisitedLinkColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.assetSummaryEntityPanel.ConsolidateMetadataIds();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.discoveredAssetsNewLabel, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.discoveredMissingNewLabel, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.barcodedAssetsNewLabel, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.barcodedAssetsMissingLabel, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.allAuditedAssetsLabel, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.assetsAuditedFirstTimeLabel, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.discovedAssetsNewCountLabel, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.discoveredAssetsMissingCountLabel, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.barcodedAssetsNewCountLabel, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.barcodedAssetsMissingCountLabel, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.allAuditedAssetsCountLabel, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.assetAuditedFirstTimeCountLabel, 1, 6);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 20);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(311, 169);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // discoveredAssetsNewLabel
            // 
            this.discoveredAssetsNewLabel.AutoSize = true;
            this.discoveredAssetsNewLabel.BackColor = System.Drawing.Color.Transparent;
            this.discoveredAssetsNewLabel.Dock = DockStyle.Fill;
            this.discoveredAssetsNewLabel.Location = new System.Drawing.Point(40, 23);
            this.discoveredAssetsNewLabel.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.discoveredAssetsNewLabel.Name = "discoveredAssetsNewLabel";
            this.discoveredAssetsNewLabel.Size = new System.Drawing.Size(268, 13);
            this.discoveredAssetsNewLabel.TabIndex = 0;
            this.discoveredAssetsNewLabel.TabStop = true;
            this.discoveredAssetsNewLabel.Text = "Discovered Assets - New";
            // 
            // discoveredMissingNewLabel
            // 
            this.discoveredMissingNewLabel.AutoSize = true;
            this.discoveredMissingNewLabel.BackColor = System.Drawing.Color.Transparent;
            this.discoveredMissingNewLabel.Dock = DockStyle.Fill;
            this.discoveredMissingNewLabel.Location = new System.Drawing.Point(40, 44);
            this.discoveredMissingNewLabel.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.discoveredMissingNewLabel.Name = "discoveredMissingNewLabel";
            this.discoveredMissingNewLabel.Size = new System.Drawing.Size(268, 13);
            this.discoveredMissingNewLabel.TabIndex = 1;
            this.discoveredMissingNewLabel.TabStop = true;
            this.discoveredMissingNewLabel.Text = "Discovered Assets - Missing";
            // 
            // barcodedAssetsNewLabel
            // 
            this.barcodedAssetsNewLabel.AutoSize = true;
            this.barcodedAssetsNewLabel.BackColor = System.Drawing.Color.Transparent;
            this.barcodedAssetsNewLabel.Dock = DockStyle.Fill;
            this.barcodedAssetsNewLabel.Location = new System.Drawing.Point(40, 65);
            this.barcodedAssetsNewLabel.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.barcodedAssetsNewLabel.Name = "barcodedAssetsNewLabel";
            this.barcodedAssetsNewLabel.Size = new System.Drawing.Size(268, 13);
            this.barcodedAssetsNewLabel.TabIndex = 2;
            this.barcodedAssetsNewLabel.TabStop = true;
            this.barcodedAssetsNewLabel.Text = "Barcoded Assets - New";
            // 
            // barcodedAssetsMissingLabel
            // 
            this.barcodedAssetsMissingLabel.AutoSize = true;
            this.barcodedAssetsMissingLabel.BackColor = System.Drawing.Color.Transparent;
            this.barcodedAssetsMissingLabel.Dock = DockStyle.Fill;
            this.barcodedAssetsMissingLabel.Location = new System.Drawing.Point(40, 86);
            this.barcodedAssetsMissingLabel.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.barcodedAssetsMissingLabel.Name = "barcodedAssetsMissingLabel";
            this.barcodedAssetsMissingLabel.Size = new System.Drawing.Size(268, 13);
            this.barcodedAssetsMissingLabel.TabIndex = 3;
            this.barcodedAssetsMissingLabel.TabStop = true;
            this.barcodedAssetsMissingLabel.Text = "Barcoded Assets - Missing";
            // 
            // allAuditedAssetsLabel
            // 
            this.allAuditedAssetsLabel.AutoSize = true;
            this.allAuditedAssetsLabel.BackColor = System.Drawing.Color.Transparent;
            this.allAuditedAssetsLabel.Dock = DockStyle.Fill;
            this.allAuditedAssetsLabel.Location = new System.Drawing.Point(40, 107);
            this.allAuditedAssetsLabel.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.allAuditedAssetsLabel.Name = "allAuditedAssetsLabel";
            this.allAuditedAssetsLabel.Size = new System.Drawing.Size(268, 13);
            this.allAuditedAssetsLabel.TabIndex = 4;
            this.allAuditedAssetsLabel.TabStop = true;
            this.allAuditedAssetsLabel.Text = "All Audited Assets";
            // 
            // assetsAuditedFirstTimeLabel
            // 
            this.assetsAuditedFirstTimeLabel.AutoSize = true;
            this.assetsAuditedFirstTimeLabel.BackColor = System.Drawing.Color.Transparent;
            this.assetsAuditedFirstTimeLabel.Dock = DockStyle.Fill;
            this.assetsAuditedFirstTimeLabel.Location = new System.Drawing.Point(40, 128);
            this.assetsAuditedFirstTimeLabel.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.assetsAuditedFirstTimeLabel.Name = "assetsAuditedFirstTimeLabel";
            this.assetsAuditedFirstTimeLabel.Size = new System.Drawing.Size(268, 41);
            this.assetsAuditedFirstTimeLabel.TabIndex = 5;
            this.assetsAuditedFirstTimeLabel.Text = "Asset audited for the first time.";
            // 
            // discovedAssetsNewCountLabel
            // 
            this.discovedAssetsNewCountLabel.AutoSize = true;
            this.discovedAssetsNewCountLabel.Dock = DockStyle.Fill;
            this.discovedAssetsNewCountLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                                            ((byte) (0)));
            this.discovedAssetsNewCountLabel.Location = new System.Drawing.Point(34, 23);
            this.discovedAssetsNewCountLabel.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.discovedAssetsNewCountLabel.Name = "discovedAssetsNewCountLabel";
            this.discovedAssetsNewCountLabel.Size = new System.Drawing.Size(1, 13);
            this.discovedAssetsNewCountLabel.TabIndex = 6;
            this.discovedAssetsNewCountLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // discoveredAssetsMissingCountLabel
            // 
            this.discoveredAssetsMissingCountLabel.AutoSize = true;
            this.discoveredAssetsMissingCountLabel.Dock = DockStyle.Fill;
            this.discoveredAssetsMissingCountLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                                                  ((byte) (0)));
            this.discoveredAssetsMissingCountLabel.Location = new System.Drawing.Point(34, 44);
            this.discoveredAssetsMissingCountLabel.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.discoveredAssetsMissingCountLabel.Name = "discoveredAssetsMissingCountLabel";
            this.discoveredAssetsMissingCountLabel.Size = new System.Drawing.Size(1, 13);
            this.discoveredAssetsMissingCountLabel.TabIndex = 7;
            this.discoveredAssetsMissingCountLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // barcodedAssetsNewCountLabel
            // 
            this.barcodedAssetsNewCountLabel.AutoSize = true;
            this.barcodedAssetsNewCountLabel.Dock = DockStyle.Fill;
            this.barcodedAssetsNewCountLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                                           ((byte) (0)));
            this.barcodedAssetsNewCountLabel.Location = new System.Drawing.Point(34, 65);
            this.barcodedAssetsNewCountLabel.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.barcodedAssetsNewCountLabel.Name = "barcodedAssetsNewCountLabel";
            this.barcodedAssetsNewCountLabel.Size = new System.Drawing.Size(1, 13);
            this.barcodedAssetsNewCountLabel.TabIndex = 8;
            this.barcodedAssetsNewCountLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // barcodedAssetsMissingCountLabel
            // 
            this.barcodedAssetsMissingCountLabel.AutoSize = true;
            this.barcodedAssetsMissingCountLabel.Dock = DockStyle.Fill;
            this.barcodedAssetsMissingCountLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                                               ((byte) (0)));
            this.barcodedAssetsMissingCountLabel.Location = new System.Drawing.Point(34, 86);
            this.barcodedAssetsMissingCountLabel.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.barcodedAssetsMissingCountLabel.Name = "barcodedAssetsMissingCountLabel";
            this.barcodedAssetsMissingCountLabel.Size = new System.Drawing.Size(1, 13);
            this.barcodedAssetsMissingCountLabel.TabIndex = 9;
            this.barcodedAssetsMissingCountLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // allAuditedAssetsCountLabel
            // 
            this.allAuditedAssetsCountLabel.AutoSize = true;
            this.allAuditedAssetsCountLabel.Dock = DockStyle.Fill;
            this.allAuditedAssetsCountLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                                          ((byte) (0)));
            this.allAuditedAssetsCountLabel.Location = new System.Drawing.Point(34, 107);
            this.allAuditedAssetsCountLabel.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.allAuditedAssetsCountLabel.Name = "allAuditedAssetsCountLabel";
            this.allAuditedAssetsCountLabel.Size = new System.Drawing.Size(1, 13);
            this.allAuditedAssetsCountLabel.TabIndex = 10;
            this.allAuditedAssetsCountLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // assetAuditedFirstTimeCountLabel
            // 
            this.assetAuditedFirstTimeCountLabel.AutoSize = true;
            this.assetAuditedFirstTimeCountLabel.Dock = DockStyle.Fill;
            this.assetAuditedFirstTimeCountLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                                                ((byte) (0)));
            this.assetAuditedFirstTimeCountLabel.Location = new System.Drawing.Point(34, 128);
            this.assetAuditedFirstTimeCountLabel.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.assetAuditedFirstTimeCountLabel.Name = "assetAuditedFirstTimeCountLabel";
            this.assetAuditedFirstTimeCountLabel.Size = new System.Drawing.Size(1, 41);
            this.assetAuditedFirstTimeCountLabel.TabIndex = 11;
            this.assetAuditedFirstTimeCountLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // announcementsPanel1
            // 
            this.announcementsPanel1.Dock = DockStyle.Fill;
            this.announcementsPanel1.Location = new System.Drawing.Point(334, 267);
            metadataContainer17.ComponentName = "announcementsHomePageEntityPanel";
            metadataLeaf18.ComponentName = "innerGroupControl";
            metadataLeaf18.Id = 3389;
            metadataLeaf19.ComponentName = "actionLinkLabel";
            metadataLeaf19.Id = 3390;
            metadataContainer17.MetadataIds.Add(metadataLeaf18);
            metadataContainer17.MetadataIds.Add(metadataLeaf19);
            this.announcementsPanel1.MetadataIds.Add(metadataContainer17);
            this.announcementsPanel1.Name = "announcementsPanel1";
            this.announcementsPanel1.Size = new System.Drawing.Size(325, 201);
            this.announcementsPanel1.TabIndex = 2;
            this.announcementsPanel1.ConsolidateMetadataIds();
            // 
            // homePageChart2
            // 
            this.homePageChart2.Dock = DockStyle.Fill;
            this.homePageChart2.Location = new System.Drawing.Point(334, 3);
            metadataContainer20.ComponentName = "homePageEntityPanel1";
            metadataLeaf21.ComponentName = "innerGroupControl";
            metadataLeaf21.Id = -1;
            metadataLeaf22.ComponentName = "actionLinkLabel";
            metadataLeaf22.Id = -1;
            metadataContainer20.MetadataIds.Add(metadataLeaf21);
            metadataContainer20.MetadataIds.Add(metadataLeaf22);
            this.homePageChart2.MetadataIds.Add(metadataContainer20);
            this.homePageChart2.Name = "homePageChart2";
            this.homePageChart2.Size = new System.Drawing.Size(325, 258);
            this.homePageChart2.TabIndex = 3;
            this.homePageChart2.UserSettingsKey = "BottomHomePageChartSettings";
            this.homePageChart2.ConsolidateMetadataIds();
            // 
            // homePageChart1
            // 
            this.homePageChart1.Dock = DockStyle.Fill;
            this.homePageChart1.Location = new System.Drawing.Point(3, 3);
            metadataContainer23.ComponentName = "homePageEntityPanel1";
            metadataLeaf24.ComponentName = "innerGroupControl";
            metadataLeaf24.Id = -1;
            metadataLeaf25.ComponentName = "actionLinkLabel";
            metadataLeaf25.Id = -1;
            metadataContainer23.MetadataIds.Add(metadataLeaf24);
            metadataContainer23.MetadataIds.Add(metadataLeaf25);
            this.homePageChart1.MetadataIds.Add(metadataContainer23);
            this.homePageChart1.Name = "homePageChart1";
            this.homePageChart1.Size = new System.Drawing.Size(325, 258);
            this.homePageChart1.TabIndex = 4;
            this.homePageChart1.UserSettingsKey = "TopHomePageChartSettings";
            this.homePageChart1.ConsolidateMetadataIds();
            // 
            // homePageLayoutPanel
            // 
            this.homePageLayoutPanel.ColumnCount = 2;
            this.homePageLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.homePageLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.homePageLayoutPanel.Controls.Add(this.assetSummaryEntityPanel, 0, 1);
            this.homePageLayoutPanel.Controls.Add(this.announcementsPanel1, 1, 1);
            this.homePageLayoutPanel.Controls.Add(this.homePageChart2, 1, 0);
            this.homePageLayoutPanel.Controls.Add(this.homePageChart1, 0, 0);
            this.homePageLayoutPanel.Dock = DockStyle.Fill;
            this.homePageLayoutPanel.Location = new System.Drawing.Point(0, 48);
            this.homePageLayoutPanel.Name = "homePageLayoutPanel";
            this.homePageLayoutPanel.RowCount = 2;
            this.homePageLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 53F));
            this.homePageLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 47F));
            this.homePageLayoutPanel.Size = new System.Drawing.Size(662, 471);
            this.homePageLayoutPanel.TabIndex = 1;
            // 
            // HomePageEntityGroupControl
            // 
            this.HomePageEntityGroupControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.HomePageEntityGroupControl.CausesValidation = false;
            this.HomePageEntityGroupControl.Dock = DockStyle.Fill;
            this.HomePageEntityGroupControl.Location = new System.Drawing.Point(5, 5);
            this.HomePageEntityGroupControl.LookAndFeel.SkinName = "Blue";
            this.HomePageEntityGroupControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.HomePageEntityGroupControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.HomePageEntityGroupControl.Name = "HomePageEntityGroupControl";
            this.HomePageEntityGroupControl.Size = new System.Drawing.Size(315, 220);
            this.HomePageEntityGroupControl.TabIndex = 2;
            // 
            // HomePagePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.homePageLayoutPanel);
            metadataContainer26.ComponentName = "HomePageEntityPanel";
            metadataContainer26.MetadataIds.Add(metadataLeaf1);
            metadataContainer26.MetadataIds.Add(metadataLeaf2);
            metadataContainer26.MetadataIds.Add(metadataLeaf3);
            metadataContainer26.MetadataIds.Add(metadataLeaf4);
            metadataContainer26.MetadataIds.Add(metadataLeaf5);
            metadataContainer26.MetadataIds.Add(metadataLeaf6);
            metadataContainer26.MetadataIds.Add(metadataLeaf7);
            metadataContainer26.MetadataIds.Add(metadataLeaf8);
            metadataContainer26.MetadataIds.Add(metadataLeaf9);
            metadataContainer26.MetadataIds.Add(metadataLeaf10);
            metadataContainer26.MetadataIds.Add(metadataLeaf11);
            metadataContainer26.MetadataIds.Add(metadataLeaf12);
            metadataContainer26.MetadataIds.Add(metadataLeaf13);
            metadataContainer26.MetadataIds.Add(metadataLeaf14);
            metadataContainer26.ThisComponent = this.assetSummaryEntityPanel;
            metadataContainer27.ComponentName = "AnnouncementsPanel";
            metadataContainer27.MetadataIds.Add(metadataContainer17);
            metadataContainer27.ThisComponent = this.announcementsPanel1;
            metadataContainer28.ComponentName = "HomePageChart";
            metadataContainer28.MetadataIds.Add(metadataContainer20);
            metadataContainer28.ThisComponent = this.homePageChart2;
            metadataContainer29.ComponentName = "HomePageChart";
            metadataContainer29.MetadataIds.Add(metadataContainer23);
            metadataContainer29.ThisComponent = this.homePageChart1;
            metadataContainer30.ComponentName = "announcementsHomePageEntityPanel";
            metadataLeaf31.ComponentName = "innerGroupControl";
            metadataLeaf31.Id = -1;
            metadataLeaf31.ThisComponent = null;
            metadataLeaf32.ComponentName = "actionLinkLabel";
            metadataLeaf32.Id = -1;
            metadataLeaf32.ThisComponent = null;
            metadataContainer30.MetadataIds.Add(metadataLeaf31);
            metadataContainer30.MetadataIds.Add(metadataLeaf32);
            metadataContainer30.ThisComponent = null;
            metadataContainer33.ComponentName = "announcementsHomePageEntityPanel";
            metadataLeaf34.ComponentName = "innerGroupControl";
            metadataLeaf34.Id = -1;
            metadataLeaf34.ThisComponent = null;
            metadataLeaf35.ComponentName = "actionLinkLabel";
            metadataLeaf35.Id = -1;
            metadataLeaf35.ThisComponent = null;
            metadataContainer33.MetadataIds.Add(metadataLeaf34);
            metadataContainer33.MetadataIds.Add(metadataLeaf35);
            metadataContainer33.ThisComponent = null;
            metadataContainer36.ComponentName = "announcementsHomePageEntityPanel";
            metadataLeaf37.ComponentName = "innerGroupControl";
            metadataLeaf37.Id = -1;
            metadataLeaf37.ThisComponent = null;
            metadataLeaf38.ComponentName = "actionLinkLabel";
            metadataLeaf38.Id = -1;
            metadataLeaf38.ThisComponent = null;
            metadataContainer36.MetadataIds.Add(metadataLeaf37);
            metadataContainer36.MetadataIds.Add(metadataLeaf38);
            metadataContainer36.ThisComponent = null;
            metadataContainer39.ComponentName = "announcementsHomePageEntityPanel";
            metadataLeaf40.ComponentName = "innerGroupControl";
            metadataLeaf40.Id = -1;
            metadataLeaf40.ThisComponent = null;
            metadataLeaf41.ComponentName = "actionLinkLabel";
            metadataLeaf41.Id = -1;
            metadataLeaf41.ThisComponent = null;
            metadataContainer39.MetadataIds.Add(metadataLeaf40);
            metadataContainer39.MetadataIds.Add(metadataLeaf41);
            metadataContainer39.ThisComponent = null;
            this.MetadataIds.Add(metadataContainer26);
            this.MetadataIds.Add(metadataContainer27);
            this.MetadataIds.Add(metadataContainer28);
            this.MetadataIds.Add(metadataContainer29);
            this.MetadataIds.Add(metadataContainer30);
            this.MetadataIds.Add(metadataContainer33);
            this.MetadataIds.Add(metadataContainer36);
            this.MetadataIds.Add(metadataContainer39);
            this.Name = "HomePagePanel";
            this.Size = new System.Drawing.Size(662, 519);
            this.ConsolidateMetadataIds();
            ((System.ComponentModel.ISupportInitialize) (this.assetSummaryEntityPanel.GroupControl)).EndInit();
            this.assetSummaryEntityPanel.GroupControl.ResumeLayout(false);
            this.assetSummaryEntityPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.Configuration.IPersistComponentSettings) (this.homePageChart2)).LoadComponentSettings();
            ((System.Configuration.IPersistComponentSettings) (this.homePageChart1)).LoadComponentSettings();
            this.homePageLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.HomePageEntityGroupControl)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
