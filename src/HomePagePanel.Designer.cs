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
            var metadataTest1 = new MetadataLeaf();
            var metadataTest2 = new MetadataLeaf();
            var metadataTest3 = new MetadataLeaf();
            var metadataTest4 = new MetadataLeaf();
            var metadataTest5 = new MetadataLeaf();
            var metadataTest6 = new MetadataLeaf();
            var metadataTest7 = new MetadataLeaf();
            var metadataTest8 = new MetadataLeaf();
            var metadataTest9 = new MetadataLeaf();
            var metadataTest10 = new MetadataLeaf();
            var metadataTest11 = new MetadataLeaf();
            var metadataTest12 = new MetadataLeaf();
            var metadataTest13 = new MetadataLeaf();
            var metadataTest14 = new MetadataLeaf();
            var metadataTest17 = new MetadataContainer();
            var metadataTest18 = new MetadataLeaf();
            var metadataTest19 = new MetadataLeaf();
            var metadataTest20 = new MetadataContainer();
            var metadataTest21 = new MetadataLeaf();
            var metadataTest22 = new MetadataLeaf();
            var metadataTest23 = new MetadataContainer();
            var metadataTest24 = new MetadataLeaf();
            var metadataTest25 = new MetadataLeaf();
            var metadataTest26 = new MetadataContainer();
            var metadataTest27 = new MetadataContainer();
            var metadataTest28 = new MetadataContainer();
            var metadataTest29 = new MetadataContainer();
            var metadataTest30 = new MetadataContainer();
            var metadataTest31 = new MetadataLeaf();
            var metadataTest32 = new MetadataLeaf();
            var metadataTest33 = new MetadataContainer();
            var metadataTest34 = new MetadataLeaf();
            var metadataTest35 = new MetadataLeaf();
            var metadataTest36 = new MetadataContainer();
            var metadataTest37 = new MetadataLeaf();
            var metadataTest38 = new MetadataLeaf();
            var metadataTest39 = new MetadataContainer();
            var metadataTest40 = new MetadataLeaf();
            var metadataTest41 = new MetadataLeaf();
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
            metadataTest1.ComponentName = "innerGroupControl";
            metadataTest1.Id = -1;
            metadataTest1.ThisComponent = this.assetSummaryEntityPanel.GroupControl;
            metadataTest2.ComponentName = "actionLinkLabel";
            metadataTest2.Id = -1;
            metadataTest2.ThisComponent = this.assetSummaryEntityPanel.LinkLabel;
            metadataTest3.ComponentName = "discoveredAssetsNewLabel";
            metadataTest3.Id = -1;
            metadataTest3.ThisComponent = this.discoveredAssetsNewLabel;
            metadataTest4.ComponentName = "discoveredMissingNewLabel";
            metadataTest4.Id = -1;
            metadataTest4.ThisComponent = this.discoveredMissingNewLabel;
            metadataTest5.ComponentName = "barcodedAssetsNewLabel";
            metadataTest5.Id = -1;
            metadataTest5.ThisComponent = this.barcodedAssetsNewLabel;
            metadataTest6.ComponentName = "barcodedAssetsMissingLabel";
            metadataTest6.Id = -1;
            metadataTest6.ThisComponent = this.barcodedAssetsMissingLabel;
            metadataTest7.ComponentName = "allAuditedAssetsLabel";
            metadataTest7.Id = -1;
            metadataTest7.ThisComponent = this.allAuditedAssetsLabel;
            metadataTest8.ComponentName = "assetsAuditedFirstTimeLabel";
            metadataTest8.Id = -1;
            metadataTest8.ThisComponent = this.assetsAuditedFirstTimeLabel;
            metadataTest9.ComponentName = "discovedAssetsNewCountLabel";
            metadataTest9.Id = -1;
            metadataTest9.ThisComponent = this.discovedAssetsNewCountLabel;
            metadataTest10.ComponentName = "discoveredAssetsMissingCountLabel";
            metadataTest10.Id = -1;
            metadataTest10.ThisComponent = this.discoveredAssetsMissingCountLabel;
            metadataTest11.ComponentName = "barcodedAssetsNewCountLabel";
            metadataTest11.Id = -1;
            metadataTest11.ThisComponent = this.barcodedAssetsNewCountLabel;
            metadataTest12.ComponentName = "barcodedAssetsMissingCountLabel";
            metadataTest12.Id = -1;
            metadataTest12.ThisComponent = this.barcodedAssetsMissingCountLabel;
            metadataTest13.ComponentName = "allAuditedAssetsCountLabel";
            metadataTest13.Id = -1;
            metadataTest13.ThisComponent = this.allAuditedAssetsCountLabel;
            metadataTest14.ComponentName = "assetAuditedFirstTimeCountLabel";
            metadataTest14.Id = -1;
            metadataTest14.ThisComponent = this.assetAuditedFirstTimeCountLabel;
            this.assetSummaryEntityPanel.MetadataIds.Add(metadataTest1);
            this.assetSummaryEntityPanel.MetadataIds.Add(metadataTest2);
            this.assetSummaryEntityPanel.MetadataIds.Add(metadataTest3);
            this.assetSummaryEntityPanel.MetadataIds.Add(metadataTest4);
            this.assetSummaryEntityPanel.MetadataIds.Add(metadataTest5);
            this.assetSummaryEntityPanel.MetadataIds.Add(metadataTest6);
            this.assetSummaryEntityPanel.MetadataIds.Add(metadataTest7);
            this.assetSummaryEntityPanel.MetadataIds.Add(metadataTest8);
            this.assetSummaryEntityPanel.MetadataIds.Add(metadataTest9);
            this.assetSummaryEntityPanel.MetadataIds.Add(metadataTest10);
            this.assetSummaryEntityPanel.MetadataIds.Add(metadataTest11);
            this.assetSummaryEntityPanel.MetadataIds.Add(metadataTest12);
            this.assetSummaryEntityPanel.MetadataIds.Add(metadataTest13);
            this.assetSummaryEntityPanel.MetadataIds.Add(metadataTest14);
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
            metadataTest17.ComponentName = "announcementsHomePageEntityPanel";
            metadataTest18.ComponentName = "innerGroupControl";
            metadataTest18.Id = 3389;
            metadataTest19.ComponentName = "actionLinkLabel";
            metadataTest19.Id = 3390;
            metadataTest17.MetadataIds.Add(metadataTest18);
            metadataTest17.MetadataIds.Add(metadataTest19);
            this.announcementsPanel1.MetadataIds.Add(metadataTest17);
            this.announcementsPanel1.Name = "announcementsPanel1";
            this.announcementsPanel1.Size = new System.Drawing.Size(325, 201);
            this.announcementsPanel1.TabIndex = 2;
            this.announcementsPanel1.ConsolidateMetadataIds();
            // 
            // homePageChart2
            // 
            this.homePageChart2.Dock = DockStyle.Fill;
            this.homePageChart2.Location = new System.Drawing.Point(334, 3);
            metadataTest20.ComponentName = "homePageEntityPanel1";
            metadataTest21.ComponentName = "innerGroupControl";
            metadataTest21.Id = -1;
            metadataTest22.ComponentName = "actionLinkLabel";
            metadataTest22.Id = -1;
            metadataTest20.MetadataIds.Add(metadataTest21);
            metadataTest20.MetadataIds.Add(metadataTest22);
            this.homePageChart2.MetadataIds.Add(metadataTest20);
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
            metadataTest23.ComponentName = "homePageEntityPanel1";
            metadataTest24.ComponentName = "innerGroupControl";
            metadataTest24.Id = -1;
            metadataTest25.ComponentName = "actionLinkLabel";
            metadataTest25.Id = -1;
            metadataTest23.MetadataIds.Add(metadataTest24);
            metadataTest23.MetadataIds.Add(metadataTest25);
            this.homePageChart1.MetadataIds.Add(metadataTest23);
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
            metadataTest26.ComponentName = "HomePageEntityPanel";
            metadataTest26.MetadataIds.Add(metadataTest1);
            metadataTest26.MetadataIds.Add(metadataTest2);
            metadataTest26.MetadataIds.Add(metadataTest3);
            metadataTest26.MetadataIds.Add(metadataTest4);
            metadataTest26.MetadataIds.Add(metadataTest5);
            metadataTest26.MetadataIds.Add(metadataTest6);
            metadataTest26.MetadataIds.Add(metadataTest7);
            metadataTest26.MetadataIds.Add(metadataTest8);
            metadataTest26.MetadataIds.Add(metadataTest9);
            metadataTest26.MetadataIds.Add(metadataTest10);
            metadataTest26.MetadataIds.Add(metadataTest11);
            metadataTest26.MetadataIds.Add(metadataTest12);
            metadataTest26.MetadataIds.Add(metadataTest13);
            metadataTest26.MetadataIds.Add(metadataTest14);
            metadataTest26.ThisComponent = this.assetSummaryEntityPanel;
            metadataTest27.ComponentName = "AnnouncementsPanel";
            metadataTest27.MetadataIds.Add(metadataTest17);
            metadataTest27.ThisComponent = this.announcementsPanel1;
            metadataTest28.ComponentName = "HomePageChart";
            metadataTest28.MetadataIds.Add(metadataTest20);
            metadataTest28.ThisComponent = this.homePageChart2;
            metadataTest29.ComponentName = "HomePageChart";
            metadataTest29.MetadataIds.Add(metadataTest23);
            metadataTest29.ThisComponent = this.homePageChart1;
            metadataTest30.ComponentName = "announcementsHomePageEntityPanel";
            metadataTest31.ComponentName = "innerGroupControl";
            metadataTest31.Id = -1;
            metadataTest31.ThisComponent = null;
            metadataTest32.ComponentName = "actionLinkLabel";
            metadataTest32.Id = -1;
            metadataTest32.ThisComponent = null;
            metadataTest30.MetadataIds.Add(metadataTest31);
            metadataTest30.MetadataIds.Add(metadataTest32);
            metadataTest30.ThisComponent = null;
            metadataTest33.ComponentName = "announcementsHomePageEntityPanel";
            metadataTest34.ComponentName = "innerGroupControl";
            metadataTest34.Id = -1;
            metadataTest34.ThisComponent = null;
            metadataTest35.ComponentName = "actionLinkLabel";
            metadataTest35.Id = -1;
            metadataTest35.ThisComponent = null;
            metadataTest33.MetadataIds.Add(metadataTest34);
            metadataTest33.MetadataIds.Add(metadataTest35);
            metadataTest33.ThisComponent = null;
            metadataTest36.ComponentName = "announcementsHomePageEntityPanel";
            metadataTest37.ComponentName = "innerGroupControl";
            metadataTest37.Id = -1;
            metadataTest37.ThisComponent = null;
            metadataTest38.ComponentName = "actionLinkLabel";
            metadataTest38.Id = -1;
            metadataTest38.ThisComponent = null;
            metadataTest36.MetadataIds.Add(metadataTest37);
            metadataTest36.MetadataIds.Add(metadataTest38);
            metadataTest36.ThisComponent = null;
            metadataTest39.ComponentName = "announcementsHomePageEntityPanel";
            metadataTest40.ComponentName = "innerGroupControl";
            metadataTest40.Id = -1;
            metadataTest40.ThisComponent = null;
            metadataTest41.ComponentName = "actionLinkLabel";
            metadataTest41.Id = -1;
            metadataTest41.ThisComponent = null;
            metadataTest39.MetadataIds.Add(metadataTest40);
            metadataTest39.MetadataIds.Add(metadataTest41);
            metadataTest39.ThisComponent = null;
            this.MetadataIds.Add(metadataTest26);
            this.MetadataIds.Add(metadataTest27);
            this.MetadataIds.Add(metadataTest28);
            this.MetadataIds.Add(metadataTest29);
            this.MetadataIds.Add(metadataTest30);
            this.MetadataIds.Add(metadataTest33);
            this.MetadataIds.Add(metadataTest36);
            this.MetadataIds.Add(metadataTest39);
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
