using System.ComponentModel;
using System.Windows.Forms;
using BrariVan.Application.Framework.WinForms;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
    partial class BrariVanPivotGridControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            MetadataLinkableContainer metadataLinkableContainer1 = new MetadataLinkableContainer();
            this.drillAcrossToolStripMenuItem = new BrariVanToolStripMenuItem();
            this.timeSlicePanel = new System.Windows.Forms.Panel();
            this.timeSliceLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.timeDisplayIntervalComboBox = new BrariVan.Application.Framework.WinForms.BrariVanLabeledComboBox();
            this.timePeriodComboBox = new BrariVan.Application.Framework.WinForms.BrariVanLabeledComboBox();
            this.pivotContextMenuStrip = new BrariVan.Application.Framework.WinForms.BrariVanContextMenuStrip(this.components);
            this.innerPivotGrid = new BrariVanPivotGrid();
            this.timeSlicePanel.SuspendLayout();
            this.timeSliceLayoutPanel.SuspendLayout();
            this.pivotContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.innerPivotGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // drillAcrossToolStripMenuItem
            // 
            this.drillAcrossToolStripMenuItem.Name = "drillAcrossToolStripMenuItem";
            this.drillAcrossToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.drillAcrossToolStripMenuItem.Text = "Drill Across";
            this.drillAcrossToolStripMenuItem.Click += new System.EventHandler(this.drillAcrossToolStripMenuItem_Click);
            // 
            // timeSlicePanel
            // 
            this.timeSlicePanel.BackColor = System.Drawing.SystemColors.Control;
            this.timeSlicePanel.Controls.Add(this.timeSliceLayoutPanel);
            this.timeSlicePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.timeSlicePanel.Location = new System.Drawing.Point(0, 0);
            this.timeSlicePanel.Name = "timeSlicePanel";
            this.timeSlicePanel.Size = new System.Drawing.Size(467, 56);
            this.timeSlicePanel.TabIndex = 0;
            // 
            // timeSliceLayoutPanel
            // 
            this.timeSliceLayoutPanel.ColumnCount = 2;
            this.timeSliceLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.timeSliceLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.timeSliceLayoutPanel.Controls.Add(this.timeDisplayIntervalComboBox, 0, 0);
            this.timeSliceLayoutPanel.Controls.Add(this.timePeriodComboBox, 1, 0);
            this.timeSliceLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeSliceLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.timeSliceLayoutPanel.Name = "timeSliceLayoutPanel";
            this.timeSliceLayoutPanel.RowCount = 1;
            this.timeSliceLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.timeSliceLayoutPanel.Size = new System.Drawing.Size(467, 56);
            this.timeSliceLayoutPanel.TabIndex = 0;
            // 
            // timeDisplayIntervalComboBox
            // 
            this.timeDisplayIntervalComboBox.Caption = "Time Display Interval";
            this.timeDisplayIntervalComboBox.DataSource = null;
            this.timeDisplayIntervalComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.timeDisplayIntervalComboBox.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this.timeDisplayIntervalComboBox.FormKey = null;
            this.timeDisplayIntervalComboBox.HasPaddingForErrorIcon = true;
            this.timeDisplayIntervalComboBox.Location = new System.Drawing.Point(10, 5);
            this.timeDisplayIntervalComboBox.Margin = new System.Windows.Forms.Padding(10, 5, 0, 0);
            this.timeDisplayIntervalComboBox.Name = "timeDisplayIntervalComboBox";
            this.timeDisplayIntervalComboBox.Size = new System.Drawing.Size(200, 36);
            this.timeDisplayIntervalComboBox.TabIndex = 0;
            // 
            // timePeriodComboBox
            // 
            this.timePeriodComboBox.Caption = "Time Period";
            this.timePeriodComboBox.DataSource = null;
            this.timePeriodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.timePeriodComboBox.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this.timePeriodComboBox.FormKey = null;
            this.timePeriodComboBox.HasPaddingForErrorIcon = true;
            this.timePeriodComboBox.Location = new System.Drawing.Point(220, 5);
            this.timePeriodComboBox.Margin = new System.Windows.Forms.Padding(10, 5, 0, 0);
            this.timePeriodComboBox.Name = "timePeriodComboBox";
            this.timePeriodComboBox.Size = new System.Drawing.Size(200, 36);
            this.timePeriodComboBox.TabIndex = 1;
            // 
            // pivotContextMenuStrip
            // 
            this.pivotContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drillAcrossToolStripMenuItem});
            metadataLinkableContainer1.ComponentName = null;
            metadataLinkableContainer1.Id = -1;
            metadataLinkableContainer1.ThisComponent = this.drillAcrossToolStripMenuItem;
            this.pivotContextMenuStrip.MetadataIds.Add(metadataLinkableContainer1);
            this.pivotContextMenuStrip.Name = "pivotContextMenuStrip";
            this.pivotContextMenuStrip.Size = new System.Drawing.Size(138, 26);
            this.pivotContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.pivotContextMenuStrip_Opening);
            // 
            // innerPivotGrid
            // 
            this.innerPivotGrid.ContextMenuStrip = this.pivotContextMenuStrip;
            this.innerPivotGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.innerPivotGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.innerPivotGrid.Location = new System.Drawing.Point(0, 56);
            this.innerPivotGrid.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.innerPivotGrid.LookAndFeel.UseDefaultLookAndFeel = false;
            this.innerPivotGrid.Name = "innerPivotGrid";
            this.innerPivotGrid.OptionsLayout.Columns.StoreAllOptions = true;
            this.innerPivotGrid.OptionsLayout.StoreAllOptions = true;
            this.innerPivotGrid.OptionsView.ShowCustomTotalsForSingleValues = true;
            this.innerPivotGrid.OptionsView.ShowGrandTotalsForSingleValues = true;
            this.innerPivotGrid.OptionsView.ShowTotalsForSingleValues = true;
            this.innerPivotGrid.Size = new System.Drawing.Size(467, 318);
            this.innerPivotGrid.TabIndex = 1;
            this.innerPivotGrid.ModifiedChanged += new System.EventHandler(this.innerPivotGrid_ModifiedChanged);
            this.innerPivotGrid.CellDoubleClick += new DevExpress.XtraPivotGrid.PivotCellEventHandler(this.innerPivotGrid_CellDoubleClick);
            this.innerPivotGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.innerPivotGrid_MouseDown);
            // 
            // BrariVanPivotGridControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.innerPivotGrid);
            this.Controls.Add(this.timeSlicePanel);
            this.Name = "BrariVanPivotGridControl";
            this.Size = new System.Drawing.Size(467, 374);
            this.timeSlicePanel.ResumeLayout(false);
            this.timeSliceLayoutPanel.ResumeLayout(false);
            this.pivotContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.innerPivotGrid)).EndInit();
            this.ResumeLayout(false);

        }

        BrariVanContextMenuStrip pivotContextMenuStrip;
        #endregion

        private BrariVanPivotGrid innerPivotGrid;
        private BrariVanLabeledComboBox timeDisplayIntervalComboBox;
        private BrariVanLabeledComboBox timePeriodComboBox;
        private Panel timeSlicePanel;
        private TableLayoutPanel timeSliceLayoutPanel;
        private BrariVanToolStripMenuItem drillAcrossToolStripMenuItem;
    }

    public enum ChartTypeEnum
    {
        Bar,
        StackedBar,
        SideBySideBar,
        Pie
    }
}
