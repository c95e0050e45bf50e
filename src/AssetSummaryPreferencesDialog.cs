/*
 * A modal dialog that edits an AssetSummaryPreferences object. The overloaded constructor builds
 * the controls, then SetUpUI binds the two period combo boxes to their time-frame collections and
 * copies each preference into its control. The preferences are written back only when the accept
 * button is clicked: CapturePreferences copies every control value into the same object, then the
 * dialog result is set to OK. Cancelling returns Cancel without touching the object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Business.Core.Localization;
using ErrorHandling = BrariVan.Framework.ErrorHandling;
using BrariVan.Core.Credential;
using DevExpress.XtraEditors.Controls;
using BrariVan.Application.TechnicianClient.AddIn.Administration;


namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
    /// <summary>
    /// The Asset Summary preferences dialog.
    /// </summary>
    public class AssetSummaryPreferencesDialog : BrariVanDialog
    {
        #region Private Member Variables
        /// <summary>
        /// Collection of BarCode time frames
        /// </summary>
        private MissingTimeFrameCollection _barCodeTimeFrames = new MissingTimeFrameCollection();
        /// <summary>
        /// Collection of Discovered time frames
        /// </summary>
        private MissingTimeFrameCollection _discoveredTimeFrames = new MissingTimeFrameCollection();
        /// <summary>
        /// The preferences object given to the overloaded constructor. SetUpUI reads it and
        /// CapturePreferences writes into it, so it must not be null when either runs.
        /// </summary>
        AssetSummaryPreferences _preferences;   // Instance of Asset Summary Preference. It contains all the options; selection.

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="AssetSummaryPreferencesDialog"/> class.
        /// </summary>
        public AssetSummaryPreferencesDialog()
        {
            // Only builds the layout. The accept handler is not wired, the combo boxes stay
            // unbound and _preferences stays null.
            InitializeComponent();
        }

        /// <summary>
        /// Overloaded Constructor.
        /// </summary>
        /// <param name="preferences"></param>
        public AssetSummaryPreferencesDialog(AssetSummaryPreferences preferences)
        {
            InitializeComponent();
            _preferences = preferences;
            // Must come after InitializeComponent, which creates the controls, and after
            // _preferences is assigned, because SetUpUI reads from both.
            SetUpUI();
        }
        #endregion



        private void SetUpUI()
        {
            LocalizationManager LM = DashboardAddIn.Instance.Localizer;

            // Without this handler, clicking accept would never call CapturePreferences.
            summaryPreferencesdialogButtonBar.AcceptButtonClick += new EventHandler(summaryPreferencesdialogButtonBar_AcceptButtonClick);
            summaryPreferencesdialogButtonBar.CancelResult = System.Windows.Forms.DialogResult.Cancel;
            summaryPreferencesdialogButtonBar.FormDefaultButtons = true;
            
            missingDiscoveredAssetPeriodComboBox.DisplayMember = "Name";
            // The source is bound before SelectedIndex is set at the line below, so that the
            // stored index selects an existing item.
            missingDiscoveredAssetPeriodComboBox.DataSource = _discoveredTimeFrames;

            missingBarCodedAssetPeriodComboBox.DisplayMember = "Name";
            missingBarCodedAssetPeriodComboBox.DataSource = _barCodeTimeFrames;
            
            showDiscoveredAssetsNewCheckbox.Checked = _preferences.ShowDiscoveredAssetsNew;
            showDiscoveredAssetsMissingCheckBox.Checked = _preferences.ShowDiscoveredAssetsMissing;
            // The stored interval is a position in _discoveredTimeFrames, not a time span. For
            // example, an interval of 2 selects the third time frame in the collection, and it
            // must fall within the collection's items.
            missingDiscoveredAssetPeriodComboBox.SelectedIndex = _preferences.DiscoveredAssetsMissingInterval;

            showBarcodedAssetsNewCheckBox.Checked = _preferences.ShowBarCodeAssetsNew;
            showBarcodedAssetsMissingCheckBox.Checked = _preferences.ShowBarCodeAssetsMissing;
            // Same index rule as the discovered period, applied to _barCodeTimeFrames.
            missingBarCodedAssetPeriodComboBox.SelectedIndex = _preferences.BarCodeAssetsMissingInterval;
            
            showAuditedAssetsCheckBox.Checked = _preferences.ShowAuditedAssets;
            showAssetsAuditedForFirstTimeCheckBox.Checked = _preferences.ShowAssetsAuditedFirstTime;
        }

        /// <summary>
        /// Captures the preferences.
        /// </summary>
        private void CapturePreferences()
        {
            // Mirrors SetUpUI field for field, so a preference added in one method needs the
            // matching line in the other.
            _preferences.ShowDiscoveredAssetsNew = showDiscoveredAssetsNewCheckbox.Checked;
            _preferences.ShowDiscoveredAssetsMissing = showDiscoveredAssetsMissingCheckBox.Checked;
            // Saves the combo box position as is. If nothing is selected, this stores -1.
            _preferences.DiscoveredAssetsMissingInterval = missingDiscoveredAssetPeriodComboBox.SelectedIndex;
            _preferences.ShowBarCodeAssetsNew = showBarcodedAssetsNewCheckBox.Checked;
            _preferences.ShowBarCodeAssetsMissing = showBarcodedAssetsMissingCheckBox.Checked;
            _preferences.BarCodeAssetsMissingInterval = missingBarCodedAssetPeriodComboBox.SelectedIndex;
            _preferences.ShowAuditedAssets = showAuditedAssetsCheckBox.Checked;
            _preferences.ShowAssetsAuditedFirstTime = showAssetsAuditedForFirstTimeCheckBox.Checked;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Null when only the parameterless path ran without designer components. The check
                // keeps Dispose from throwing.
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs only for the accept button. The preferences are captured before DialogResult is
        /// set, because setting it closes a modal dialog.
        /// </summary>
        private void summaryPreferencesdialogButtonBar_AcceptButtonClick(object sender, EventArgs e)
        {
            CapturePreferences();
            DialogResult = DialogResult.OK;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf1 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf2 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf3 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf4 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf5 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf6 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf7 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf8 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf9 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf10 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf11 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf12 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataContainer metadataContainer1 = new BrariVan.Application.Framework.WinForms.MetadataContainer();
            this.showDiscoveredAssetsNewCheckbox = new BrariVan.Application.Framework.WinForms.BrariVanCheckBox();
            this.showDiscoveredAssetsMissingCheckBox = new BrariVan.Application.Framework.WinForms.BrariVanCheckBox();
            this.missingDiscoveredAssetPeriodComboBox = new BrariVan.Application.Framework.WinForms.BrariVanLabeledComboBox();
            this.showBarcodedAssetsNewCheckBox = new BrariVan.Application.Framework.WinForms.BrariVanCheckBox();
            this.showBarcodedAssetsMissingCheckBox = new BrariVan.Application.Framework.WinForms.BrariVanCheckBox();
            this.missingBarCodedAssetPeriodComboBox = new BrariVan.Application.Framework.WinForms.BrariVanLabeledComboBox();
            this.showAuditedAssetsCheckBox = new BrariVan.Application.Framework.WinForms.BrariVanCheckBox();
            this.showAssetsAuditedForFirstTimeCheckBox = new BrariVan.Application.Framework.WinForms.BrariVanCheckBox();
            this.infoLabel = new BrariVan.Application.Framework.WinForms.BrariVanLabel();
            this.summaryPreferencesdialogButtonBar = new BrariVan.Application.Framework.WinForms.DialogButtonBar();
            this.summayLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutOrganizer1 = new BrariVan.Application.Framework.WinForms.TableLayoutOrganizer(this.components);
            this.summayLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // showDiscoveredAssetsNewCheckbox
            // 
            this.showDiscoveredAssetsNewCheckbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.showDiscoveredAssetsNewCheckbox.AutoSize = true;
            this.summayLayoutPanel.SetColumnSpan(this.showDiscoveredAssetsNewCheckbox, 3);
            this.showDiscoveredAssetsNewCheckbox.Location = new System.Drawing.Point(0, 23);
            this.showDiscoveredAssetsNewCheckbox.Margin = new System.Windows.Forms.Padding(0, 10, 20, 0);
            this.showDiscoveredAssetsNewCheckbox.Name = "showDiscoveredAssetsNewCheckbox";
            this.showDiscoveredAssetsNewCheckbox.Size = new System.Drawing.Size(494, 17);
            this.showDiscoveredAssetsNewCheckbox.TabIndex = 2;
            this.showDiscoveredAssetsNewCheckbox.Text = "Show Discovered Assets - New";
            this.showDiscoveredAssetsNewCheckbox.UseVisualStyleBackColor = true;
            // 
            // showDiscoveredAssetsMissingCheckBox
            // 
            this.showDiscoveredAssetsMissingCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.showDiscoveredAssetsMissingCheckBox.AutoSize = true;
            this.summayLayoutPanel.SetColumnSpan(this.showDiscoveredAssetsMissingCheckBox, 3);
            this.showDiscoveredAssetsMissingCheckBox.Location = new System.Drawing.Point(0, 50);
            this.showDiscoveredAssetsMissingCheckBox.Margin = new System.Windows.Forms.Padding(0, 10, 20, 0);
            this.showDiscoveredAssetsMissingCheckBox.Name = "showDiscoveredAssetsMissingCheckBox";
            this.showDiscoveredAssetsMissingCheckBox.Size = new System.Drawing.Size(494, 17);
            this.showDiscoveredAssetsMissingCheckBox.TabIndex = 3;
            this.showDiscoveredAssetsMissingCheckBox.Text = "Show Discovered Assets - Missing";
            this.showDiscoveredAssetsMissingCheckBox.UseVisualStyleBackColor = true;
            // 
            // missingDiscoveredAssetPeriodComboBox
            // 
            this.missingDiscoveredAssetPeriodComboBox.Caption = "Missing Period";
            this.missingDiscoveredAssetPeriodComboBox.DataSource = null;
            this.missingDiscoveredAssetPeriodComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.missingDiscoveredAssetPeriodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.missingDiscoveredAssetPeriodComboBox.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this.missingDiscoveredAssetPeriodComboBox.FormKey = null;
            this.missingDiscoveredAssetPeriodComboBox.HasPaddingForErrorIcon = true;
            this.missingDiscoveredAssetPeriodComboBox.Location = new System.Drawing.Point(30, 77);
            this.missingDiscoveredAssetPeriodComboBox.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
            this.missingDiscoveredAssetPeriodComboBox.Name = "missingDiscoveredAssetPeriodComboBox";
            this.missingDiscoveredAssetPeriodComboBox.Size = new System.Drawing.Size(237, 36);
            this.missingDiscoveredAssetPeriodComboBox.TabIndex = 4;
            // 
            // showBarcodedAssetsNewCheckBox
            // 
            this.showBarcodedAssetsNewCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.showBarcodedAssetsNewCheckBox.AutoSize = true;
            this.summayLayoutPanel.SetColumnSpan(this.showBarcodedAssetsNewCheckBox, 3);
            this.showBarcodedAssetsNewCheckBox.Location = new System.Drawing.Point(0, 123);
            this.showBarcodedAssetsNewCheckBox.Margin = new System.Windows.Forms.Padding(0, 10, 20, 0);
            this.showBarcodedAssetsNewCheckBox.Name = "showBarcodedAssetsNewCheckBox";
            this.showBarcodedAssetsNewCheckBox.Size = new System.Drawing.Size(494, 17);
            this.showBarcodedAssetsNewCheckBox.TabIndex = 5;
            this.showBarcodedAssetsNewCheckBox.Text = "Show Bar coded Assets - New";
            this.showBarcodedAssetsNewCheckBox.UseVisualStyleBackColor = true;
            // 
            // showBarcodedAssetsMissingCheckBox
            // 
            this.showBarcodedAssetsMissingCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.showBarcodedAssetsMissingCheckBox.AutoSize = true;
            this.summayLayoutPanel.SetColumnSpan(this.showBarcodedAssetsMissingCheckBox, 3);
            this.showBarcodedAssetsMissingCheckBox.Location = new System.Drawing.Point(0, 150);
            this.showBarcodedAssetsMissingCheckBox.Margin = new System.Windows.Forms.Padding(0, 10, 20, 0);
            this.showBarcodedAssetsMissingCheckBox.Name = "showBarcodedAssetsMissingCheckBox";
            this.showBarcodedAssetsMissingCheckBox.Size = new System.Drawing.Size(494, 17);
            this.showBarcodedAssetsMissingCheckBox.TabIndex = 6;
            this.showBarcodedAssetsMissingCheckBox.Text = "Show Bar coded Assets - Missing";
            this.showBarcodedAssetsMissingCheckBox.UseVisualStyleBackColor = true;
            // 
            // missingBarCodedAssetPeriodComboBox
            // 
            this.missingBarCodedAssetPeriodComboBox.Caption = "Missing Period";
            this.missingBarCodedAssetPeriodComboBox.DataSource = null;
            this.missingBarCodedAssetPeriodComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.missingBarCodedAssetPeriodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.missingBarCodedAssetPeriodComboBox.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this.missingBarCodedAssetPeriodComboBox.FormKey = null;
            this.missingBarCodedAssetPeriodComboBox.HasPaddingForErrorIcon = true;
            this.missingBarCodedAssetPeriodComboBox.Location = new System.Drawing.Point(30, 177);
            this.missingBarCodedAssetPeriodComboBox.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
            this.missingBarCodedAssetPeriodComboBox.Name = "missingBarCodedAssetPeriodComboBox";
            this.missingBarCodedAssetPeriodComboBox.Size = new System.Drawing.Size(237, 36);
            this.missingBarCodedAssetPeriodComboBox.TabIndex = 7;
            // 
            // showAuditedAssetsCheckBox
            // 
            this.showAuditedAssetsCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.showAuditedAssetsCheckBox.AutoSize = true;
            this.summayLayoutPanel.SetColumnSpan(this.showAuditedAssetsCheckBox, 3);
            this.showAuditedAssetsCheckBox.Location = new System.Drawing.Point(0, 223);
            this.showAuditedAssetsCheckBox.Margin = new System.Windows.Forms.Padding(0, 10, 20, 0);
            this.showAuditedAssetsCheckBox.Name = "showAuditedAssetsCheckBox";
            this.showAuditedAssetsCheckBox.Size = new System.Drawing.Size(494, 17);
            this.showAuditedAssetsCheckBox.TabIndex = 8;
            this.showAuditedAssetsCheckBox.Text = "Show Audited Assets";
            this.showAuditedAssetsCheckBox.UseVisualStyleBackColor = true;
            // 
            // showAssetsAuditedForFirstTimeCheckBox
            // 
            this.showAssetsAuditedForFirstTimeCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.showAssetsAuditedForFirstTimeCheckBox.AutoSize = true;
            this.summayLayoutPanel.SetColumnSpan(this.showAssetsAuditedForFirstTimeCheckBox, 3);
            this.showAssetsAuditedForFirstTimeCheckBox.Location = new System.Drawing.Point(0, 250);
            this.showAssetsAuditedForFirstTimeCheckBox.Margin = new System.Windows.Forms.Padding(0, 10, 20, 0);
            this.showAssetsAuditedForFirstTimeCheckBox.Name = "showAssetsAuditedForFirstTimeCheckBox";
            this.showAssetsAuditedForFirstTimeCheckBox.Size = new System.Drawing.Size(494, 17);
            this.showAssetsAuditedForFirstTimeCheckBox.TabIndex = 9;
            this.showAssetsAuditedForFirstTimeCheckBox.Text = "Show Assets audited for the first time";
            this.showAssetsAuditedForFirstTimeCheckBox.UseVisualStyleBackColor = true;
            // 
            // infoLabel
            // 
            this.infoLabel.AutoSize = true;
            this.summayLayoutPanel.SetColumnSpan(this.infoLabel, 3);
            this.infoLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoLabel.Location = new System.Drawing.Point(0, 0);
            this.infoLabel.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.infoLabel.Name = "infoLabel";
            this.summayLayoutPanel.SetRowSpan(this.infoLabel, 2);
            this.infoLabel.Size = new System.Drawing.Size(509, 13);
            this.infoLabel.TabIndex = 0;
            this.infoLabel.Text = "Select the counts to show in the Asset Summary area of the Home Page.";
            // 
            // summaryPreferencesdialogButtonBar
            // 
            this.summaryPreferencesdialogButtonBar.AutoSize = true;
            this.summaryPreferencesdialogButtonBar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.summaryPreferencesdialogButtonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.summaryPreferencesdialogButtonBar.Location = new System.Drawing.Point(10, 322);
            this.summaryPreferencesdialogButtonBar.Margin = new System.Windows.Forms.Padding(0);
            metadataLeaf1.ComponentName = "helpButton";
            metadataLeaf1.Id = 3411;
            metadataLeaf2.ComponentName = "cancelButton";
            metadataLeaf2.Id = 3413;
            metadataLeaf3.ComponentName = "acceptButton";
            metadataLeaf3.Id = 3412;
            this.summaryPreferencesdialogButtonBar.MetadataIds.Add(metadataLeaf1);
            this.summaryPreferencesdialogButtonBar.MetadataIds.Add(metadataLeaf2);
            this.summaryPreferencesdialogButtonBar.MetadataIds.Add(metadataLeaf3);
            this.summaryPreferencesdialogButtonBar.MinimumSize = new System.Drawing.Size(300, 23);
            this.summaryPreferencesdialogButtonBar.Name = "summaryPreferencesdialogButtonBar";
            this.summaryPreferencesdialogButtonBar.Padding = new System.Windows.Forms.Padding(0, 20, 5, 0);
            this.summaryPreferencesdialogButtonBar.Size = new System.Drawing.Size(514, 43);
            this.summaryPreferencesdialogButtonBar.TabIndex = 1;
            this.summaryPreferencesdialogButtonBar.ConsolidateMetadataIds();
            // 
            // summayLayoutPanel
            // 
            this.summayLayoutPanel.ColumnCount = 3;
            this.summayLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.summayLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.summayLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.summayLayoutPanel.Controls.Add(this.showDiscoveredAssetsNewCheckbox, 0, 2);
            this.summayLayoutPanel.Controls.Add(this.showDiscoveredAssetsMissingCheckBox, 0, 3);
            this.summayLayoutPanel.Controls.Add(this.missingDiscoveredAssetPeriodComboBox, 1, 4);
            this.summayLayoutPanel.Controls.Add(this.showBarcodedAssetsNewCheckBox, 0, 5);
            this.summayLayoutPanel.Controls.Add(this.showBarcodedAssetsMissingCheckBox, 0, 6);
            this.summayLayoutPanel.Controls.Add(this.missingBarCodedAssetPeriodComboBox, 1, 7);
            this.summayLayoutPanel.Controls.Add(this.showAuditedAssetsCheckBox, 0, 8);
            this.summayLayoutPanel.Controls.Add(this.showAssetsAuditedForFirstTimeCheckBox, 0, 9);
            this.summayLayoutPanel.Controls.Add(this.infoLabel, 0, 0);
            this.summayLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.summayLayoutPanel.Location = new System.Drawing.Point(10, 10);
            this.summayLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.summayLayoutPanel.Name = "summayLayoutPanel";
            this.summayLayoutPanel.RowCount = 10;
            this.summayLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.summayLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.summayLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.summayLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.summayLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.summayLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.summayLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.summayLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.summayLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.summayLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.summayLayoutPanel.Size = new System.Drawing.Size(514, 312);
            this.summayLayoutPanel.TabIndex = 0;
            // 
            // tableLayoutOrganizer1
            // 
            this.tableLayoutOrganizer1.IsSettingTabIndexes = true;
            // 
            // AssetSummaryPreferencesDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(529, 375);
            this.Controls.Add(this.summayLayoutPanel);
            this.Controls.Add(this.summaryPreferencesdialogButtonBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.FormMetadataId = 3401;
            this.HelpContextId = 12;
            this.MaximumSize = new System.Drawing.Size(535, 407);
            metadataLeaf4.ComponentName = "showDiscoveredAssetsNewCheckbox";
            metadataLeaf4.Id = 3403;
            metadataLeaf4.ThisComponent = this.showDiscoveredAssetsNewCheckbox;
            metadataLeaf5.ComponentName = "showDiscoveredAssetsMissingCheckBox";
            metadataLeaf5.Id = 3404;
            metadataLeaf5.ThisComponent = this.showDiscoveredAssetsMissingCheckBox;
            metadataLeaf6.ComponentName = "BrariVanLabeledComboBox";
            metadataLeaf6.Id = 3405;
            metadataLeaf6.ThisComponent = this.missingDiscoveredAssetPeriodComboBox;
            metadataLeaf7.ComponentName = "showBarcodedAssetsNewCheckBox";
            metadataLeaf7.Id = 3406;
            metadataLeaf7.ThisComponent = this.showBarcodedAssetsNewCheckBox;
            metadataLeaf8.ComponentName = "showBarcodedAssetsMissingCheckBox";
            metadataLeaf8.Id = 3407;
            metadataLeaf8.ThisComponent = this.showBarcodedAssetsMissingCheckBox;
            metadataLeaf9.ComponentName = "BrariVanLabeledComboBox";
            metadataLeaf9.Id = 3408;
            metadataLeaf9.ThisComponent = this.missingBarCodedAssetPeriodComboBox;
            metadataLeaf10.ComponentName = "showAuditedAssetsCheckBox";
            metadataLeaf10.Id = 3409;
            metadataLeaf10.ThisComponent = this.showAuditedAssetsCheckBox;
            metadataLeaf11.ComponentName = "showAssetsAuditedForFirstTimeCheckBox";
            metadataLeaf11.Id = 3410;
            metadataLeaf11.ThisComponent = this.showAssetsAuditedForFirstTimeCheckBox;
            metadataLeaf12.ComponentName = "infoLabel";
            metadataLeaf12.Id = 3402;
            metadataLeaf12.ThisComponent = this.infoLabel;
            metadataContainer1.ComponentName = "DialogButtonBar";
            metadataContainer1.MetadataIds.Add(metadataLeaf1);
            metadataContainer1.MetadataIds.Add(metadataLeaf2);
            metadataContainer1.MetadataIds.Add(metadataLeaf3);
            metadataContainer1.ThisComponent = this.summaryPreferencesdialogButtonBar;
            this.MetadataIds.Add(metadataLeaf4);
            this.MetadataIds.Add(metadataLeaf5);
            this.MetadataIds.Add(metadataLeaf6);
            this.MetadataIds.Add(metadataLeaf7);
            this.MetadataIds.Add(metadataLeaf8);
            this.MetadataIds.Add(metadataLeaf9);
            this.MetadataIds.Add(metadataLeaf10);
            this.MetadataIds.Add(metadataLeaf11);
            this.MetadataIds.Add(metadataLeaf12);
            this.MetadataIds.Add(metadataContainer1);
            this.MinimumSize = new System.Drawing.Size(535, 407);
            this.Name = "AssetSummaryPreferencesDialog";
            this.Padding = new System.Windows.Forms.Padding(10, 10, 5, 10);
            this.Text = "Asset Summary Preferences";
            this.summayLayoutPanel.ResumeLayout(false);
            this.summayLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Created and laid out in InitializeComponent. The check boxes and combo boxes are read by
        /// both SetUpUI and CapturePreferences.
        /// </summary>
        private BrariVanLabeledComboBox missingBarCodedAssetPeriodComboBox;
        private BrariVanCheckBox showBarcodedAssetsNewCheckBox;
        private BrariVanCheckBox showBarcodedAssetsMissingCheckBox;
        private BrariVanLabeledComboBox missingDiscoveredAssetPeriodComboBox;
        private BrariVanCheckBox showDiscoveredAssetsNewCheckbox;
        private BrariVanCheckBox showDiscoveredAssetsMissingCheckBox;
        private BrariVanLabel infoLabel;
        private BrariVan.Application.Framework.WinForms.TableLayoutOrganizer tableLayoutOrganizer1;
        private System.Windows.Forms.TableLayoutPanel summayLayoutPanel;
        private DialogButtonBar summaryPreferencesdialogButtonBar;
        private BrariVanCheckBox showAuditedAssetsCheckBox;
        private BrariVanCheckBox showAssetsAuditedForFirstTimeCheckBox;
    }
}
