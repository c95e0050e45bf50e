/*
 * Builds the dashboard explorer's standard toolbar with print, refresh and help buttons, and ties
 * them to the explorer that owns the panel. The constructor first creates the designer controls.
 * It then registers the print and refresh buttons as observers of the explorer's "PrintKpi" and
 * "RefreshKpi" commands and wires all three buttons' clicks to explorer handlers. Disposing
 * reverses both registrations once, while the explorer reference is still held, and then clears
 * that reference.
 */
using System.ComponentModel;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
  internal class DashboardExplorerStandardToolStripPanel : BrariVanToolStripPanel
	{
    #region Field Definitions

    /// <summary>
    /// Held until disposal; null afterwards marks that the panel has already detached from the
    /// explorer.
    /// </summary>
    private DashboardExplorer _dashBoardExplorer;

    private IContainer components;
    private ToolStripSeparator toolStripSeparator;
    private BrariVanToolStripButton helpToolStripButton;
    private BrariVanToolStrip dashboardToolStrip;
    private BrariVanToolStripButton printKpiToolStripButton;
    private BrariVanToolStripButton refreshKpiToolStripButton;

    #endregion

    #region · Properties ·

    /// <summary>
    /// Overrides BrariVanToolStripPanel.ToolStrip.
    /// </summary>
    /// <remarks>
    /// By overriding this, base.ApplyMetadata has no effect,
    /// and can be omitted. Load/Save ToolStrip state is also handled here.
    /// </remarks>
    public override BrariVanToolStrip ToolStrip
    {
      get { return dashboardToolStrip; }
    }

    #endregion

    #region	· Constructor ·
    internal DashboardExplorerStandardToolStripPanel(DashboardExplorer dashBoardExplorer)
    {
      _dashBoardExplorer = dashBoardExplorer;
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      // Must follow InitializeComponent, because the buttons it registers are created there and
      // would still be null before it.
      SetUpCommands(true);
      SetUpEventHandlers(true);
    }
    #endregion

    #region Setup Commands
    /// <summary>
    /// True registers and false unregisters; both branches use the same keys and buttons, so
    /// disposal removes exactly what construction added.
    /// </summary>
    private void SetUpCommands(bool doAdd)
    {
      if (doAdd)
      {
        _dashBoardExplorer.ExplorerCommandObservers["PrintKpi"].Add(printKpiToolStripButton);
        _dashBoardExplorer.ExplorerCommandObservers["RefreshKpi"].Add(refreshKpiToolStripButton);
      }
      else
      {
        _dashBoardExplorer.ExplorerCommandObservers["PrintKpi"].Remove(printKpiToolStripButton);
        _dashBoardExplorer.ExplorerCommandObservers["RefreshKpi"].Remove(refreshKpiToolStripButton);
      }
    }
    #endregion

    #region Setup Event Handlers
    private void SetUpEventHandlers(bool doAdd)
    {
      if (doAdd)
      {
        printKpiToolStripButton.Click += _dashBoardExplorer.OnPrintKpi;
        refreshKpiToolStripButton.Click += _dashBoardExplorer.OnRefreshKpi;
        // The help button has no command observer, so only its click is wired.
        helpToolStripButton.Click += _dashBoardExplorer.OnHelp;
      }
      else
      {
        printKpiToolStripButton.Click -= _dashBoardExplorer.OnPrintKpi;
        refreshKpiToolStripButton.Click -= _dashBoardExplorer.OnRefreshKpi;
        helpToolStripButton.Click -= _dashBoardExplorer.OnHelp;
      }
    }
    #endregion

    #region · Dispose ·

    public void Dispose()
    {
      base.Dispose();

    }
    #endregion

    #region Windows Form Designer generated code
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Once, whether the explorer, the parent control or IDisposable disposes the panel first.
      if (disposing && _dashBoardExplorer != null)
      {
        // Clean up panel resources.
        CleanupPanelResources();

        // Unsubscribe from all commands.
        SetUpCommands(false);

        // Unsubscribe from all event notifications.
        SetUpEventHandlers(false);

        // Clearing the reference makes a second Dispose skip the unsubscribe block, which would
        // otherwise dereference a null explorer.
        _dashBoardExplorer = null;
      }
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      // Base disposal runs after detaching, so the buttons leave the explorer's observer lists and
      // events before the controls themselves are disposed.
      base.Dispose(disposing);
    }

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
			BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf1 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
			BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf2 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
			BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf3 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
			BrariVan.Application.Framework.WinForms.MetadataContainer metadataContainer1 = new BrariVan.Application.Framework.WinForms.MetadataContainer();
			this.printKpiToolStripButton = new BrariVan.Application.Framework.WinForms.BrariVanToolStripButton();
			this.refreshKpiToolStripButton = new BrariVan.Application.Framework.WinForms.BrariVanToolStripButton();
			this.helpToolStripButton = new BrariVan.Application.Framework.WinForms.BrariVanToolStripButton();
			this.dashboardToolStrip = new BrariVan.Application.Framework.WinForms.BrariVanToolStrip();
			this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			((System.ComponentModel.ISupportInitialize)(this.dashboardToolStrip)).BeginInit();
			this.dashboardToolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// printKpiToolStripButton
			// 
			this.printKpiToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.printKpiToolStripButton.Image = ((System.Drawing.Image)(Properties.Resources.print_kpi));
			this.printKpiToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.printKpiToolStripButton.Name = "printKpiToolStripButton";
			this.printKpiToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.printKpiToolStripButton.Text = "Print";
			this.printKpiToolStripButton.ToolTipText = "Print";
			// 
			// refreshKpiToolStripButton
			// 
			this.refreshKpiToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.refreshKpiToolStripButton.Image = ((System.Drawing.Image)(Properties.Resources.refresh_16));
			this.refreshKpiToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.refreshKpiToolStripButton.Name = "refreshKpiToolStripButton";
			this.refreshKpiToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.refreshKpiToolStripButton.Text = "Refresh";
			this.refreshKpiToolStripButton.ToolTipText = "Refresh";
			// 
			// helpToolStripButton
			// 
			this.helpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.helpToolStripButton.Image = ((System.Drawing.Image)(Properties.Resources.help));
			this.helpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.helpToolStripButton.Name = "helpToolStripButton";
			this.helpToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.helpToolStripButton.Text = "Help";
			// 
			// dashboardToolStrip
			// 
			this.dashboardToolStrip.Dock = System.Windows.Forms.DockStyle.None;
			this.dashboardToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printKpiToolStripButton,
            this.refreshKpiToolStripButton,
            this.toolStripSeparator,
            this.helpToolStripButton});
			this.dashboardToolStrip.Location = new System.Drawing.Point(0, 0);
			metadataLeaf1.ComponentName = null;
			metadataLeaf1.Id = 569;
			metadataLeaf1.ThisComponent = this.printKpiToolStripButton;
			metadataLeaf2.ComponentName = null;
			metadataLeaf2.Id = 5028;
			metadataLeaf2.ThisComponent = this.refreshKpiToolStripButton;
			metadataLeaf3.ComponentName = null;
			metadataLeaf3.Id = 584;
			metadataLeaf3.ThisComponent = this.helpToolStripButton;
			this.dashboardToolStrip.MetadataIds.Add(metadataLeaf1);
			this.dashboardToolStrip.MetadataIds.Add(metadataLeaf2);
			this.dashboardToolStrip.MetadataIds.Add(metadataLeaf3);
			this.dashboardToolStrip.Name = "dashboardToolStrip";
			this.dashboardToolStrip.SettingsKey = "DashboardToolbar.toolStripContainer.dashboardToolStrip";
			this.dashboardToolStrip.Size = new System.Drawing.Size(85, 25);
			this.dashboardToolStrip.TabIndex = 0;
			this.dashboardToolStrip.Text = "Standard Toolbar";
			this.dashboardToolStrip.ToolStripMetadataId = 535;
			// 
			// toolStripSeparator
			// 
			this.toolStripSeparator.Name = "toolStripSeparator";
			this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
			// 
			// DashboardExplorerStandardToolStripPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dashboardToolStrip);
			metadataContainer1.ComponentName = "dashboardToolStrip";
			metadataContainer1.MetadataIds.Add(metadataLeaf1);
			metadataContainer1.MetadataIds.Add(metadataLeaf2);
			metadataContainer1.MetadataIds.Add(metadataLeaf3);
			metadataContainer1.ThisComponent = this.dashboardToolStrip;
			this.MetadataIds.Add(metadataContainer1);
			this.Name = "DashboardExplorerStandardToolStripPanel";
			this.Size = new System.Drawing.Size(147, 46);
			this.ConsolidateMetadataIds();
      ((System.Configuration.IPersistComponentSettings)(this.dashboardToolStrip)).LoadComponentSettings();
      ((System.ComponentModel.ISupportInitialize)(this.dashboardToolStrip)).EndInit();
			this.dashboardToolStrip.ResumeLayout(false);
			this.dashboardToolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

    }
    #endregion
  }
}
