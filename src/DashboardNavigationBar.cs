using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraNavBar;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
  /// <summary>
  /// Navigation panel for the dashboard explorer. It has a Tasks group holding Print Kpi, plus See
  /// Also and Search groups that start hidden here because they have no links.
  /// </summary>
  public class DashboardNavigationBar : BrariVanPanel
  {
    #region Field Definitions

    private IContainer components;

    private DashboardExplorer _dashBoardExplorer;
    private NavBarControl dashBoardNavBar;
    private BrariVanNavBarItem _printKpiNavBarItem;

    #endregion

    #region · Constructor ·

    public DashboardNavigationBar(DashboardExplorer dashboardExplorer)
    {
      _dashBoardExplorer = dashboardExplorer;

      // The order matters. InitializeComponent creates dashBoardNavBar, BuildNavBarItems fills it
      // and creates _printKpiNavBarItem, and SetUpCommands needs that item.
      InitializeComponent();
      BuildNavBarItems();
      SetUpCommands();
    }

    #endregion

    #region · Setup Commands ·

    private void SetUpCommands()
    {
      _dashBoardExplorer.ExplorerCommandObservers["PrintKpi"].Add(_printKpiNavBarItem);
    }

    #endregion

    #region Build NavBarItems

    private void BuildNavBarItems()
    {
      // Clear all groups.
      dashBoardNavBar.Groups.Clear();
      // Items are cleared along with groups so that a rebuild does not leave orphaned or duplicate
      // items.
      dashBoardNavBar.Items.Clear();

      // Tasks group.
      BrariVanNavBarGroup tasksNavBarGroup = BuildNavBarGroup("tasksNavBarGroup", "Tasks",
        427, dashBoardNavBar);
      tasksNavBarGroup.Expanded = true;

      _printKpiNavBarItem = BuildNavBarItem("printKpiNavBarItem", "Print Kpi",
        Properties.Resources.print_kpi, DashboardMenuBarKeys.PrintKpiNavBarId,
        dashBoardNavBar, tasksNavBarGroup);
      // The click handler is attached here, while the command observer link is made in
      // SetUpCommands.
      _printKpiNavBarItem.LinkClicked += _dashBoardExplorer.OnPrintKpi;

      // See Also group.
      BrariVanNavBarGroup seeAlsoNavBarGroup = BuildNavBarGroup("seeAlsoNavBarGroup", "See Also",
        3754, dashBoardNavBar);

      // Nothing above adds links to See Also, so it is hidden unless links are added later.
      if (seeAlsoNavBarGroup.ItemLinks.Count == 0)
        seeAlsoNavBarGroup.Visible = false;

      // Search group
      BrariVanNavBarGroup searchNavBarGroup = BuildNavBarGroup("searchNavBarGroup", "Search", -1, dashBoardNavBar);

      if (searchNavBarGroup.ItemLinks.Count == 0)
        searchNavBarGroup.Visible = false;

      // Tasks is made the active group, since it is the only group with content.
      dashBoardNavBar.ActiveGroup = tasksNavBarGroup;
    }

    private BrariVanNavBarGroup BuildNavBarGroup(string name, string caption,
      int metadataId, NavBarControl navBarControl)
    {
      BrariVanNavBarGroup navGrp = new BrariVanNavBarGroup();

      navGrp.Caption = caption;
      navGrp.Expanded = false;
      navGrp.GroupStyle = NavBarGroupStyle.SmallIconsText;
      navGrp.Name = name;

      navBarControl.Groups.Add(navGrp);
      // The group is added to the control before its metadata id is set.
      SetMetadataId(navGrp, metadataId);

      return navGrp;
    }

    private BrariVanNavBarItem BuildNavBarItem(string name, string caption, Icon icon, int metadataId,
      NavBarControl navBarControl, BrariVanNavBarGroup navBarGroup)
    {
      // The Icon overload only converts the icon to a bitmap and delegates.
      return BuildNavBarItem(name, caption, icon.ToBitmap(), metadataId, navBarControl, navBarGroup);
    }

    private BrariVanNavBarItem BuildNavBarItem(string name, string caption, System.Drawing.Image image, int metadataId,
      NavBarControl navBarControl, BrariVanNavBarGroup navBarGroup)
    {
      BrariVanNavBarItem newItem = new BrariVanNavBarItem();

      newItem.Appearance.Options.UseTextOptions = true;
      newItem.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      newItem.Caption = caption;
      newItem.Name = name;
      newItem.SmallImage = image;
      // Items start disabled; Print Kpi is linked to its command only afterwards, in
      // SetUpCommands.
      newItem.Enabled = false;

      navBarControl.Items.Add(newItem);
      // The item is added to the control's Items before a link to it is put in the group.
      navBarGroup.ItemLinks.Add(new NavBarItemLink(newItem));
      SetMetadataId(newItem, metadataId);

      return newItem;
    }

    #endregion

    #region · Call BeginUpdate and EndUpdate in this Method ·
    /// <summary>
    /// Use BeginUpdate and EndUpdate to decrease flicker that results when 
    /// ApplyMetadata modifies properties of child controls
    /// </summary>
    /// <remarks>
    /// (ApplyMetadata does not iterate over the child Controls collection to apply 
    /// metadata. ApplyMetadata only iterates over those Controls that were added 
    /// to a MetadataContainer. The Panel (DashboardNavigationBar) must call BeginUpdate 
    /// and EndUpdate explicitly if 
    /// you want to decrease flicker. The user may have added grandchild Controls 
    /// to the containers, caused by child Controls that have Docking = DockStyle.Fill.
    /// </remarks>
    protected override void BeginApplyMetadata()
    {
      dashBoardNavBar.BeginUpdate();
    }

    protected override void EndApplyMetadata()
    {
      dashBoardNavBar.EndUpdate();
    }

    #endregion

    #region Windows Form Designer generated code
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

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.dashBoardNavBar = new DevExpress.XtraNavBar.NavBarControl();
      ((System.ComponentModel.ISupportInitialize)(this.dashBoardNavBar)).BeginInit();
      this.SuspendLayout();
      // 
      // dashBoardNavBar
      // 
      this.dashBoardNavBar.ActiveGroup = null;
      this.dashBoardNavBar.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dashBoardNavBar.Location = new System.Drawing.Point(0, 0);
      this.dashBoardNavBar.Name = "dashBoardNavBar";
      this.dashBoardNavBar.Size = new System.Drawing.Size(181, 439);
      this.dashBoardNavBar.TabIndex = 1;
      this.dashBoardNavBar.View = new DevExpress.XtraNavBar.ViewInfo.XPExplorerBarViewInfoRegistrator();
      // 
      // DashboardNavigationBar
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.dashBoardNavBar);
      this.Name = "DashboardNavigationBar";
      this.Size = new System.Drawing.Size(181, 439);
      this.ConsolidateMetadataIds();
      ((System.ComponentModel.ISupportInitialize)(this.dashBoardNavBar)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
