/*
 * A dialog for editing the Announcement it is given, with controls for its expiration date,
 * message and visibility bound through announcementBindingSource. The inherited BrariVanDialog
 * supplies the edited object, the database session and the close helpers. The button bar's Accept,
 * Cancel and Help clicks map to SaveAndClose, CancelAndClose and Help. Persist rewrites line
 * breaks in the message before sending it to the administration module service, and change
 * notifications are forwarded as AnnouncementChanged events.
 */
namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
    using BrariVan.Application.Framework.AOM;
    using BrariVan.Application.Framework.WinForms;
    using BrariVan.Application.TechnicianClient.AddIn.Administration;
    using BrariVan.Core.BOM.Administration;

    public class AddAnnouncementDialog : BrariVanDialog
    {
        public AddAnnouncementDialog(BrariVan.Core.BOM.Administration.Announcement announcement, EditableObjectChangeType editableObjectChangeType) : base(announcement, editableObjectChangeType)
        {
            this.InitializeComponent();
            this.HelpContextId = 13;
        }

        protected override void BindFormToData()
        {
            base.BindFormToData();

            // The designer binds the source only to the Announcement type; this swaps in the
            // actual edited object so the controls show and update its values.
            this.announcementBindingSource.DataSource = base.EditableObject as Announcement;
        }

        public override void NotifyEditableObjectChanged(EditableObjectChangeType editableObjectChangeType)
        {
            base.NotifyEditableObjectChanged(editableObjectChangeType);

            AnnouncementChangeEventArgs e = new AnnouncementChangeEventArgs(this.Announcement, editableObjectChangeType);
            // Re-raises the base notification as a module-wide event, with this dialog as sender
            // and the same change type.
            AdministrationAddIn.Instance.AdministrationModule.Events.AnnouncementChanged(this, e);
        }

        public override void Persist()
        {
            base.Persist();

            // Newlines are stored as HTML breaks: on Windows "Hello\r\nWorld" becomes
            // "Hello<br>World". The bound object itself is changed before the service call.
            this.Announcement.Message = this.Announcement.Message.Replace(System.Environment.NewLine, "<br>");

            AdministrationAddIn.Instance.AdministrationModule.Service.PersistAnnouncement(base.DBSession, this.Announcement);
        }

        public Announcement Announcement 
        { 
            // Returns null when the edited object is not an Announcement.
            get { return base.EditableObject as Announcement; } 
        }

        protected override System.Boolean ProcessDialogKey(System.Windows.Forms.Keys keyData)
        {
            // Masking with KeyCode drops modifiers, so Enter, Shift+Enter and Ctrl+Enter all
            // match. Returning false while the memo has focus keeps the dialog from handling Enter
            // itself, so the key reaches the memo and starts a new line.
            if((keyData & System.Windows.Forms.Keys.KeyCode) == System.Windows.Forms.Keys.Return && this.announcementMemo.ContainsFocus)
            {
                return false;
            }

            return base.ProcessDialogKey(keyData);
        }

        private void dialogButtonBar_CancelButtonClick(object sender, System.EventArgs e)
        {
            CancelAndClose();
        }

        private void dialogButtonBar_AcceptButtonClick(object sender, System.EventArgs e)
        {
            SaveAndClose();
        }

        private void dialogButtonBar_HelpButtonClick(object sender, System.EventArgs e)
        {
            Help();
        }

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(System.Boolean disposing)
        {
            // Disposes the designer container, which owns announcementBindingSource and
            // tableLayoutOrganizer1.
            if(disposing && (this.components != null))
            {
                this.components.Dispose();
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
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf1 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf2 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf3 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf4 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf5 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf6 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf7 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataContainer metadataContainer1 = new BrariVan.Application.Framework.WinForms.MetadataContainer();
            this.infoLabel = new BrariVan.Application.Framework.WinForms.BrariVanLabel();
            this.expirationDateTimePicker = new BrariVan.Application.Framework.WinForms.BrariVanLabeledDateTimePicker();
            this.announcementBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.announcementMemo = new BrariVan.Application.Framework.WinForms.BrariVanLabeledMemo();
            this.visibleInSelfServiceCheckBox = new BrariVan.Application.Framework.WinForms.BrariVanCheckBox();
            this.announcementDialogButtonBar = new BrariVan.Application.Framework.WinForms.DialogButtonBar();
            this.announcementPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutOrganizer1 = new BrariVan.Application.Framework.WinForms.TableLayoutOrganizer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.announcementBindingSource)).BeginInit();
            this.announcementPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // infoLabel
            // 
            this.infoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.infoLabel.AutoSize = true;
            this.announcementPanel.SetColumnSpan(this.infoLabel, 2);
            this.infoLabel.Location = new System.Drawing.Point(0, 0);
            this.infoLabel.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new System.Drawing.Size(408, 13);
            this.infoLabel.TabIndex = 0;
            this.infoLabel.Text = "Announcements can be used to .....";
            // 
            // expirationDateTimePicker
            // 
            this.expirationDateTimePicker.Caption = "Announcement Expiration";
            this.expirationDateTimePicker.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.announcementBindingSource, "ExpirationDate", true));
            this.expirationDateTimePicker.DateTime = new System.DateTime(((long)(0)));
            this.expirationDateTimePicker.DisplayFormatString = "g";
            this.expirationDateTimePicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expirationDateTimePicker.EditFormatString = "g";
            this.expirationDateTimePicker.EditMask = "g";
            this.expirationDateTimePicker.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this.expirationDateTimePicker.FormKey = null;
            this.expirationDateTimePicker.HasPaddingForErrorIcon = true;
            this.expirationDateTimePicker.Location = new System.Drawing.Point(0, 23);
            this.expirationDateTimePicker.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.expirationDateTimePicker.Name = "expirationDateTimePicker";
            this.expirationDateTimePicker.Size = new System.Drawing.Size(206, 36);
            this.expirationDateTimePicker.TabIndex = 1;
            this.expirationDateTimePicker.Text = "1/1/0001";
            // 
            // announcementBindingSource
            // 
            this.announcementBindingSource.DataSource = typeof(BrariVan.Core.BOM.Administration.Announcement);
            // 
            // announcementMemo
            // 
            this.announcementMemo.Caption = "Announcement";
            this.announcementPanel.SetColumnSpan(this.announcementMemo, 2);
            this.announcementMemo.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.announcementBindingSource, "Message", true));
            this.announcementMemo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.announcementMemo.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.TopRight;
            this.announcementMemo.FormKey = null;
            this.announcementMemo.HasPaddingForErrorIcon = true;
            this.announcementMemo.Location = new System.Drawing.Point(0, 69);
            this.announcementMemo.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.announcementMemo.Name = "announcementMemo";
            this.announcementMemo.Size = new System.Drawing.Size(413, 103);
            this.announcementMemo.TabIndex = 2;
            // 
            // visibleInSelfServiceCheckBox
            // 
            this.visibleInSelfServiceCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.visibleInSelfServiceCheckBox.AutoSize = true;
            this.visibleInSelfServiceCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.announcementBindingSource, "VisibilityMask", true));
            this.visibleInSelfServiceCheckBox.Location = new System.Drawing.Point(0, 182);
            this.visibleInSelfServiceCheckBox.Margin = new System.Windows.Forms.Padding(0, 10, 15, 0);
            this.visibleInSelfServiceCheckBox.Name = "visibleInSelfServiceCheckBox";
            this.visibleInSelfServiceCheckBox.Size = new System.Drawing.Size(191, 17);
            this.visibleInSelfServiceCheckBox.TabIndex = 3;
            this.visibleInSelfServiceCheckBox.Text = "Visible in Self-Service";
            this.visibleInSelfServiceCheckBox.UseVisualStyleBackColor = true;
            // 
            // announcementDialogButtonBar
            // 
            this.announcementDialogButtonBar.AutoSize = true;
            this.announcementDialogButtonBar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.announcementDialogButtonBar.CausesValidation = false;
            this.announcementDialogButtonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.announcementDialogButtonBar.FormDefaultButtons = true;
            this.announcementDialogButtonBar.Location = new System.Drawing.Point(10, 209);
            this.announcementDialogButtonBar.Margin = new System.Windows.Forms.Padding(0);
            metadataLeaf1.ComponentName = "helpButton";
            metadataLeaf1.Id = 3398;
            metadataLeaf2.ComponentName = "cancelButton";
            metadataLeaf2.Id = 3400;
            metadataLeaf3.ComponentName = "acceptButton";
            metadataLeaf3.Id = 3399;
            this.announcementDialogButtonBar.MetadataIds.Add(metadataLeaf1);
            this.announcementDialogButtonBar.MetadataIds.Add(metadataLeaf2);
            this.announcementDialogButtonBar.MetadataIds.Add(metadataLeaf3);
            this.announcementDialogButtonBar.MinimumSize = new System.Drawing.Size(300, 23);
            this.announcementDialogButtonBar.Name = "announcementDialogButtonBar";
            this.announcementDialogButtonBar.Padding = new System.Windows.Forms.Padding(0, 20, 5, 0);
            this.announcementDialogButtonBar.Size = new System.Drawing.Size(413, 43);
            this.announcementDialogButtonBar.TabIndex = 1;
            this.announcementDialogButtonBar.CancelButtonClick += new System.EventHandler(this.dialogButtonBar_CancelButtonClick);
            this.announcementDialogButtonBar.AcceptButtonClick += new System.EventHandler(this.dialogButtonBar_AcceptButtonClick);
            this.announcementDialogButtonBar.HelpButtonClick += new System.EventHandler(this.dialogButtonBar_HelpButtonClick);
            this.announcementDialogButtonBar.ConsolidateMetadataIds();
            // 
            // announcementPanel
            // 
            this.announcementPanel.ColumnCount = 2;
            this.announcementPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.announcementPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.announcementPanel.Controls.Add(this.infoLabel, 0, 0);
            this.announcementPanel.Controls.Add(this.expirationDateTimePicker, 0, 1);
            this.announcementPanel.Controls.Add(this.announcementMemo, 0, 2);
            this.announcementPanel.Controls.Add(this.visibleInSelfServiceCheckBox, 0, 3);
            this.announcementPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.announcementPanel.Location = new System.Drawing.Point(10, 10);
            this.announcementPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.announcementPanel.Name = "announcementPanel";
            this.announcementPanel.RowCount = 4;
            this.announcementPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.announcementPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.announcementPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.announcementPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.announcementPanel.Size = new System.Drawing.Size(413, 199);
            this.announcementPanel.TabIndex = 0;
            // 
            // tableLayoutOrganizer1
            // 
            this.tableLayoutOrganizer1.IsSettingTabIndexes = true;
            // 
            // AddAnnouncementDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(428, 262);
            this.Controls.Add(this.announcementPanel);
            this.Controls.Add(this.announcementDialogButtonBar);
            this.FormMetadataId = 3393;
            metadataLeaf4.ComponentName = "infoLabel";
            metadataLeaf4.Id = 3394;
            metadataLeaf4.ThisComponent = this.infoLabel;
            metadataLeaf5.ComponentName = "BrariVanLabeledDateTimePicker";
            metadataLeaf5.Id = 3395;
            metadataLeaf5.ThisComponent = this.expirationDateTimePicker;
            metadataLeaf6.ComponentName = "BrariVanLabeledMemo";
            metadataLeaf6.Id = 3396;
            metadataLeaf6.ThisComponent = this.announcementMemo;
            metadataLeaf7.ComponentName = "visibleInSelfServiceCheckBox";
            metadataLeaf7.Id = 3397;
            metadataLeaf7.ThisComponent = this.visibleInSelfServiceCheckBox;
            metadataContainer1.ComponentName = "DialogButtonBar";
            metadataContainer1.MetadataIds.Add(metadataLeaf1);
            metadataContainer1.MetadataIds.Add(metadataLeaf2);
            metadataContainer1.MetadataIds.Add(metadataLeaf3);
            metadataContainer1.ThisComponent = this.announcementDialogButtonBar;
            this.MetadataIds.Add(metadataLeaf4);
            this.MetadataIds.Add(metadataLeaf5);
            this.MetadataIds.Add(metadataLeaf6);
            this.MetadataIds.Add(metadataLeaf7);
            this.MetadataIds.Add(metadataContainer1);
            this.MinimumSize = new System.Drawing.Size(436, 289);
            this.Name = "AddAnnouncementDialog";
            this.Padding = new System.Windows.Forms.Padding(10, 10, 5, 10);
            this.Text = "Announcement";
            ((System.ComponentModel.ISupportInitialize)(this.announcementBindingSource)).EndInit();
            this.announcementPanel.ResumeLayout(false);
            this.announcementPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private BrariVan.Application.Framework.WinForms.DialogButtonBar announcementDialogButtonBar;
        private System.Windows.Forms.TableLayoutPanel announcementPanel;
        private BrariVan.Application.Framework.WinForms.BrariVanLabel infoLabel;
        private BrariVan.Application.Framework.WinForms.BrariVanLabeledDateTimePicker expirationDateTimePicker;
        private BrariVan.Application.Framework.WinForms.BrariVanLabeledMemo announcementMemo;
        private BrariVan.Application.Framework.WinForms.BrariVanCheckBox visibleInSelfServiceCheckBox;
        private BrariVan.Application.Framework.WinForms.TableLayoutOrganizer tableLayoutOrganizer1;
        private System.Windows.Forms.BindingSource announcementBindingSource;
    }
}
