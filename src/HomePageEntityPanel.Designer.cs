namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard {
    partial class HomePageEntityPanel {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf1 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf2 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            this.innerGroupControl = new BrariVan.Application.Framework.WinForms.BrariVanGroupControl();
            this.actionLinkLabel = new BrariVan.Application.Framework.WinForms.BrariVanLinkLabel();

            ((System.ComponentModel.ISupportInitialize)(this.innerGroupControl)).BeginInit();
            this.innerGroupControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // innerGroupControl
            // 
            this.innerGroupControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.innerGroupControl.CausesValidation = false;
            this.innerGroupControl.Controls.Add(this.actionLinkLabel);
            this.innerGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.innerGroupControl.Location = new System.Drawing.Point(5, 5);
            this.innerGroupControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.innerGroupControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.innerGroupControl.Name = "innerGroupControl";
            this.innerGroupControl.Size = new System.Drawing.Size(384, 269);
            this.innerGroupControl.TabIndex = 2;
            this.innerGroupControl.Text = "Group Caption";
            // 
            // actionLinkLabel
            // 
            this.actionLinkLabel.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.actionLinkLabel.BackColor = System.Drawing.Color.Transparent;
            this.actionLinkLabel.LinkColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.actionLinkLabel.Location = new System.Drawing.Point(158, 0);
            this.actionLinkLabel.Name = "actionLinkLabel";
            this.actionLinkLabel.Size = new System.Drawing.Size(223, 13);
            this.actionLinkLabel.TabIndex = 0;
            this.actionLinkLabel.TabStop = true;
            this.actionLinkLabel.Text = "Action Label";
            this.actionLinkLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.actionLinkLabel.VisitedLinkColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.actionLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.actionLinkLabel_LinkClicked);
            // 
            // HomePageEntityPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.innerGroupControl);
            metadataLeaf1.ComponentName = "innerGroupControl";
            metadataLeaf1.Id = -1;
            metadataLeaf1.ThisComponent = this.innerGroupControl;
            metadataLeaf2.ComponentName = "actionLinkLabel";
            metadataLeaf2.Id = -1;
            metadataLeaf2.ThisComponent = this.actionLinkLabel;
            this.MetadataIds.Add(metadataLeaf1);
            this.MetadataIds.Add(metadataLeaf2);
            this.Name = "HomePageEntityPanel";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(394, 279);
            this.ConsolidateMetadataIds();
            
            ((System.ComponentModel.ISupportInitialize)(this.innerGroupControl)).EndInit();
            this.innerGroupControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private BrariVan.Application.Framework.WinForms.BrariVanGroupControl innerGroupControl;
        private BrariVan.Application.Framework.WinForms.BrariVanLinkLabel actionLinkLabel;
    }
}
