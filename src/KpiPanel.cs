/*
 * KpiPanel puts a KPI view bar above a KPI control, and both are tied to one view manager that
 * loads, switches and saves KPI views. View-manager events pass on to the add-in's event hub, and
 * the views are finalized when the parent form closes. As a guided-step host, the
 * work-order-activity step hooks the bar's nested menu (top item, help desk, system views, overdue
 * view). As each submenu opens or closes, the current step's text ids are swapped with those of
 * the matching sub-step of a cloned task. RegisterStepHandlers attaches these handlers and
 * UnregisterStepHandlers removes them, so the two calls must come in pairs.
 */
namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.XtraPivotGrid;
	using DevExpress.XtraPivotGrid.Customization;
	using DevExpress.XtraPivotGrid.Localization;
	using BrariVan.Application.Framework.AOM;
	using BrariVan.Application.Framework.WinForms;
	using BrariVan.Core.Credential;

	/// <summary>
	/// Displays the KPI panel inside its tab page and manages Kpi grid
	/// initialization and lifetime.
	/// </summary>
	public class KpiPanel : BrariVanPanel, IGuidedStepHost
	{
		/// <summary>
		/// Serves both as the key of the last menu item under the system views submenu and as the
		/// view name that ViewManager_ViewChanged compares the chosen view against.
		/// </summary>
		private const string OverDueWorkOrderViewName = "SystemOverdue Work Orders[PIT]Chart";
		/// <summary>
		/// These three keys name the menu levels that RegisterStepEvents walks: the top item of the
		/// bar's menu strip, the help desk item under it, and the system views item under that.
		/// </summary>
		private const string CurrentViewMenuItemName = "topItem";
		private const string HelpDeskMenuItemName = "Help Desk";
		private const string HelpDeskSystemViewMenuItemName = "Help DeskSystemMenuItem";

		private DashboardExplorer _dashboardExplorer;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The controls and the view manager are created in InitializeComponent, where the view
		/// manager is given innerKpiControl as its managed control and is assigned to the view bar.
		/// </summary>
		private KpiControl innerKpiControl;
		private KpiViewBar innerKpiViewBar;
		private ViewManager innerViewManager;

		#region Public Methods

		/// <summary>
		/// The steps hosted here move forward through the menu click handler, not through this
		/// method.
		/// </summary>
		void IGuidedStepHost.PerformStep(GuidedStep guidedStep)
		{
			// Do nothing here.
		}

		/// <summary>
		/// For all four dashboard menu steps the balloon is anchored at the top center of the view
		/// bar with its beak at the bottom. For a step name not listed here, control stays null and
		/// the descriptor is built with a null control.
		/// </summary>
		BalloonDescriptor IGuidedStepHost.RegisterStepHandlers(GuidedStep guidedStep)
		{
			Control control = null;
			switch (guidedStep.FullName)
			{
				case "ViewDashboard.SelectWorkOrderActivityFromMenu":
					control = this.innerKpiViewBar;
					// The clone is stored in Context before the handlers are attached, because
					// every handler reads it through CopyStringsFromStep. Without it, those
					// handlers change nothing.
					guidedStep.Context = guidedStep.ParentTask.Clone();
					this.RegisterStepEvents(guidedStep, true);
					break;
				case "ViewDashboard.SelectHelpDeskFromMenu":
					control = this.innerKpiViewBar;
					break;
				case "ViewDashboard.SelectSystemViewsFromMenu":
					control = this.innerKpiViewBar;
					break;
				case "ViewDashboard.SelectOverdueWorkOrdersFromMenu":
					control = this.innerKpiViewBar;
					break;
			}
			return new BalloonDescriptor(control, AnchorPosition.TopCenter, Point.Empty, BeakPosition.Bottom);
		}

		/// <summary>
		/// Returns the host of the next step. This is the panel for the first three steps and the
		/// parent form for the overdue step, where the cast requires the form to implement
		/// IGuidedStepHost. For any other name it returns null.
		/// </summary>
		IGuidedStepHost IGuidedStepHost.UnregisterStepHandlers(GuidedStep guidedStep)
		{
			IGuidedStepHost guidedStepHost = null;
			switch (guidedStep.FullName)
			{
				case "ViewDashboard.SelectWorkOrderActivityFromMenu":
					// The step's own texts are put back before its handlers are detached, so that
					// text swapped in during the menu walk does not remain.
					this.CopyStringsFromStep("SelectWorkOrderActivityFromMenu");
					this.RegisterStepEvents(guidedStep, false);
					guidedStepHost = this;
					break;
				case "ViewDashboard.SelectHelpDeskFromMenu":
					guidedStepHost = this;
					break;
				case "ViewDashboard.SelectSystemViewsFromMenu":
					guidedStepHost = this;
					break;
				case "ViewDashboard.SelectOverdueWorkOrdersFromMenu":
					guidedStepHost = (IGuidedStepHost)this.FindForm();
					break;
			}
			return guidedStepHost;
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Each opening of a menu level shows the texts of the next sub-step, and each closing
		/// restores the level above. For example, opening the top item shows the help desk texts,
		/// and closing it returns to the work-order-activity texts. This happens only while the
		/// current step is the work-order-activity step.
		/// </summary>
		private void currentViewMenuItem_DropDownOpened(object sender, System.EventArgs e)
		{
			if (GuidedTaskManager.Instance.CurrentStep != null)
			{
				switch (GuidedTaskManager.Instance.CurrentStep.FullName)
				{
					case "ViewDashboard.SelectWorkOrderActivityFromMenu":
						this.CopyStringsFromStep("SelectHelpDeskFromMenu");
						break;
				}
			}
		}

		private void currentViewMenuItem_DropDownClosed(object sender, System.EventArgs e)
		{
			if (GuidedTaskManager.Instance.CurrentStep != null)
			{
				switch (GuidedTaskManager.Instance.CurrentStep.FullName)
				{
					case "ViewDashboard.SelectWorkOrderActivityFromMenu":
						this.CopyStringsFromStep("SelectWorkOrderActivityFromMenu");
						break;
				}
			}
		}

		/// <summary>
		/// Opening the help desk submenu moves the texts on to the system views step.
		/// </summary>
		private void helpDeskMenuItem_DropDownOpened(object sender, System.EventArgs e)
		{
			if (GuidedTaskManager.Instance.CurrentStep != null)
			{
				switch (GuidedTaskManager.Instance.CurrentStep.FullName)
				{
					case "ViewDashboard.SelectWorkOrderActivityFromMenu":
						this.CopyStringsFromStep("SelectSystemViewsFromMenu");
						break;
				}
			}
		}

		private void helpDeskMenuItem_DropDownClosed(object sender, System.EventArgs e)
		{
			if (GuidedTaskManager.Instance.CurrentStep != null)
			{
				switch (GuidedTaskManager.Instance.CurrentStep.FullName)
				{
					case "ViewDashboard.SelectWorkOrderActivityFromMenu":
						this.CopyStringsFromStep("SelectHelpDeskFromMenu");
						break;
				}
			}
		}

		/// <summary>
		/// Opening the system views submenu moves the texts on to the overdue work orders step.
		/// </summary>
		private void systemViewsMenuItem_DropDownOpened(object sender, System.EventArgs e)
		{
			if (GuidedTaskManager.Instance.CurrentStep != null)
			{
				switch (GuidedTaskManager.Instance.CurrentStep.FullName)
				{
					case "ViewDashboard.SelectWorkOrderActivityFromMenu":
						this.CopyStringsFromStep("SelectOverdueWorkOrdersFromMenu");
						break;
				}
			}
		}

		private void systemViewsMenuItem_DropDownClosed(object sender, System.EventArgs e)
		{
			if (GuidedTaskManager.Instance.CurrentStep != null)
			{
				switch (GuidedTaskManager.Instance.CurrentStep.FullName)
				{
					case "ViewDashboard.SelectWorkOrderActivityFromMenu":
						this.CopyStringsFromStep("SelectSystemViewsFromMenu");
						break;
				}
			}
		}

		/// <summary>
		/// The whole menu walk ran under the first step, with only its texts swapped, so four
		/// CompleteCurrentStep calls move the task past all four menu steps at once.
		/// </summary>
		private void viewMenuItem_Click(object sender, System.EventArgs e)
		{
			if (GuidedTaskManager.Instance.CurrentStep != null)
			{
				switch (GuidedTaskManager.Instance.CurrentStep.FullName)
				{
					case "ViewDashboard.SelectWorkOrderActivityFromMenu":
						GuidedTaskManager.Instance.CompleteCurrentStep();
						GuidedTaskManager.Instance.CompleteCurrentStep();
						GuidedTaskManager.Instance.CompleteCurrentStep();
						GuidedTaskManager.Instance.CompleteCurrentStep();
						break;
				}
			}
		}

		/// <summary>
		/// If a view other than the overdue view is chosen, the texts go back to the first step.
		/// </summary>
		private void ViewManager_ViewChanged(object sender, ViewEventArgs e)
		{
			if (GuidedTaskManager.Instance.CurrentStep != null)
			{
				switch (GuidedTaskManager.Instance.CurrentStep.FullName)
				{
					case "ViewDashboard.SelectWorkOrderActivityFromMenu":
						if (e.View.Name != OverDueWorkOrderViewName)
						{
							this.CopyStringsFromStep("SelectWorkOrderActivityFromMenu");
						}
						break;
				}
			}
		}

		/// <summary>
		/// Only explorers on the same form as this panel count. Moving to an explorer whose module
		/// name is not the dashboard module cancels the whole task.
		/// </summary>
		private void TDE_BeforeActiveExplorerChanged(object sender, ExplorerEventArgs e)
		{
			if (GuidedTaskManager.Instance.CurrentStep != null && ((IWindow)e.Explorer).ParentForm == this.FindForm())
			{
				switch (GuidedTaskManager.Instance.CurrentStep.FullName)
				{
					case "ViewDashboard.SelectWorkOrderActivityFromMenu":
						if (e.Explorer.Module.Name != "BrariVan.Application.TechnicianClient.AddIn.Dashboard.DashboardModule")
						{
							GuidedTaskManager.Instance.CancelCurrentTask();
						}
						break;
				}
			}
		}

		/// <summary>
		/// Reads the GuidedTask stored in the current step's Context, which is the clone made in
		/// RegisterStepHandlers. It then copies that task's caption, description and instruction
		/// metadata ids for stepName into the live step. Nothing happens when there is no current
		/// step or no context.
		/// </summary>
		private void CopyStringsFromStep(string stepName)
		{
			GuidedStep currentStep = GuidedTaskManager.Instance.CurrentStep;
			if (currentStep != null)
			{
				GuidedTask task = (GuidedTask)GuidedTaskManager.Instance.CurrentStep.Context;
				if (task != null)
				{
					currentStep.CaptionMetadataId = task.Steps[stepName].CaptionMetadataId;
					currentStep.DescriptionMetadataId = task.Steps[stepName].DescriptionMetadataId;
					currentStep.InstructionsMetadataId = task.Steps[stepName].InstructionsMetadataId;
				}
			}
		}

		/// <summary>
		/// Walks the menu path from the top item to the overdue view item and stops at the first
		/// missing level. Handlers are then added or removed on each item found, on the view
		/// manager's ViewChanged, and on TDE.BeforeActiveExplorerChanged. Removal with new delegate
		/// instances works because delegates for the same method on the same instance compare
		/// equal.
		/// </summary>
		private void RegisterStepEvents(GuidedStep guidedStep, bool register)
		{
			switch (guidedStep.FullName)
			{
				case "ViewDashboard.SelectWorkOrderActivityFromMenu":
					// With no view bar or menu strip, nothing is attached or removed, and that
					// includes the TDE handler.
					if (this.innerKpiViewBar != null && this.innerKpiViewBar.internalMenuStrip != null)
					{
						ToolStripMenuItem currentViewMenuItem = this.innerKpiViewBar.internalMenuStrip.Items[CurrentViewMenuItemName] as ToolStripMenuItem;
						ToolStripMenuItem helpDeskMenuItem = null;
						ToolStripMenuItem systemViewsMenuItem = null;
						ToolStripItem viewMenuItem = null;
						if (currentViewMenuItem != null)
						{
							helpDeskMenuItem = currentViewMenuItem.DropDownItems[HelpDeskMenuItemName] as ToolStripMenuItem;
							if (helpDeskMenuItem != null)
							{
								systemViewsMenuItem = helpDeskMenuItem.DropDownItems[HelpDeskSystemViewMenuItemName] as ToolStripMenuItem;
								if (systemViewsMenuItem != null)
								{
									viewMenuItem = systemViewsMenuItem.DropDownItems[OverDueWorkOrderViewName];
								}
							}
						}
						if (register)
						{
							if (currentViewMenuItem != null)
							{
								currentViewMenuItem.DropDownOpened += new EventHandler(currentViewMenuItem_DropDownOpened);
								currentViewMenuItem.DropDownClosed += new EventHandler(currentViewMenuItem_DropDownClosed);
							}
							if (helpDeskMenuItem != null)
							{
								helpDeskMenuItem.DropDownOpened += new EventHandler(helpDeskMenuItem_DropDownOpened);
								helpDeskMenuItem.DropDownClosed += new EventHandler(helpDeskMenuItem_DropDownClosed);
							}
							if (systemViewsMenuItem != null)
							{
								systemViewsMenuItem.DropDownOpened += new EventHandler(systemViewsMenuItem_DropDownOpened);
								systemViewsMenuItem.DropDownClosed += new EventHandler(systemViewsMenuItem_DropDownClosed);
							}
							if (viewMenuItem != null)
							{
								viewMenuItem.Click += new EventHandler(viewMenuItem_Click);
							}
							if (this.innerKpiViewBar.ViewManager != null)
							{
								this.innerKpiViewBar.ViewManager.ViewChanged += new EventHandler<ViewEventArgs>(ViewManager_ViewChanged);
							}
							// This handler sits on an object outside the panel's controls, so it
							// stays attached until this method is called with register set to
							// false.
							TDE.BeforeActiveExplorerChanged += new EventHandler<ExplorerEventArgs>(this.TDE_BeforeActiveExplorerChanged);
						}
						else
						{
							if (currentViewMenuItem != null)
							{
								currentViewMenuItem.DropDownOpened -= new EventHandler(currentViewMenuItem_DropDownOpened);
								currentViewMenuItem.DropDownClosed -= new EventHandler(currentViewMenuItem_DropDownClosed);
							}
							if (helpDeskMenuItem != null)
							{
								helpDeskMenuItem.DropDownOpened -= new EventHandler(helpDeskMenuItem_DropDownOpened);
								helpDeskMenuItem.DropDownClosed -= new EventHandler(helpDeskMenuItem_DropDownClosed);
							}
							if (systemViewsMenuItem != null)
							{
								systemViewsMenuItem.DropDownOpened -= new EventHandler(systemViewsMenuItem_DropDownOpened);
								systemViewsMenuItem.DropDownClosed -= new EventHandler(systemViewsMenuItem_DropDownClosed);
							}
							if (viewMenuItem != null)
							{
								viewMenuItem.Click -= new EventHandler(viewMenuItem_Click);
							}
							if (this.innerKpiViewBar.ViewManager != null)
							{
								this.innerKpiViewBar.ViewManager.ViewChanged -= new EventHandler<ViewEventArgs>(ViewManager_ViewChanged);
							}
							TDE.BeforeActiveExplorerChanged -= new EventHandler<ExplorerEventArgs>(this.TDE_BeforeActiveExplorerChanged);
						}
					}
					break;
			}
		}
		#endregion

		#region Events

		/// <summary>
		/// Constructs the Kpi panel and initializes its internals.
		/// </summary>
		public KpiPanel(DashboardExplorer dashboardExplorer)
		{
			// InitializeComponent creates the view bar, so it must run before the bar's color is
			// set.
			this.InitializeComponent();
			this.innerKpiViewBar.BackColor = ProfessionalColors.ToolStripPanelGradientEnd;
			//Store the parent explorer
			this._dashboardExplorer = dashboardExplorer;

			//Set pivot grid localizer
			if (!(PivotGridLocalizer.Active is BrariVanPivotGridLocalizer))
				PivotGridLocalizer.Active = new BrariVanPivotGridLocalizer();
			
			// The view manager is only initialized when TDE.IsRunning. Without that, the panel
			// keeps its designer state and no add-in events are forwarded.
			if (TDE.IsRunning)
			{
				// int.MaxValue removes any practical limit on the number of user views.
				this.innerViewManager.MaxUserViewsCount = int.MaxValue;
				using (new WaitCursor())
				{
					// The views stored under the "Dashboard.KpiView" key are loaded with the
					// current credentials under a wait cursor. The Initialized handler was wired
					// in InitializeComponent, before this call.
					this.innerViewManager.Initialize(null, "Dashboard.KpiView", TDE.Credentials);
				}
				// These handlers are attached after Initialize, so any events raised during
				// initialization do not reach them.
				this.innerViewManager.ViewAdded += innerViewManager_ViewAdded;
				this.innerViewManager.ViewChanged += innerViewManager_ViewChanged;
				this.innerViewManager.ViewRenamed += innerViewManager_ViewRenamed;
				this.innerViewManager.ViewRemoved += innerViewManager_ViewRemoved;
				this.innerViewManager.ViewModified += innerViewManager_ViewModified;
			}
		}

		/// <summary>
		/// Hooks the closing of the parent form so the grid is finalized when the form closes.
		/// </summary>
		protected override void PostBindPanelToData()
		{
			// FindForm returns null when the panel is not yet on a form, and then FinalizeGrid is
			// not tied to closing.
			Form parentForm = this.FindForm();
			if (parentForm != null)
			{
				parentForm.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.parentForm_FormClosing);
			}
		}

		private void parentForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			Form parentForm = this.FindForm();
			if (parentForm != null)
			{
				// The handler removes itself, so the views are finalized only once, even if the
				// close is cancelled and the form later closes again.
				parentForm.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(this.parentForm_FormClosing);
			}
			this.FinalizeGrid();
		}

		/// <summary>
		/// This handler and the four below pass sender and arguments unchanged to the matching
		/// add-in event.
		/// </summary>
		private void innerViewManager_ViewModified(object sender, ViewEventArgs e)
		{
			DashboardAddIn.Instance.Events.DashboardViewModified(sender, e);
		}

		private void innerViewManager_ViewRemoved(object sender, ViewEventArgs e)
		{
			DashboardAddIn.Instance.Events.DashboardViewRemoved(sender, e);
		}

		private void innerViewManager_ViewRenamed(object sender, ViewEventArgs e)
		{
			DashboardAddIn.Instance.Events.DashboardViewRenamed(sender, e);
		}

		private void innerViewManager_ViewChanged(object sender, ViewEventArgs e)
		{
			DashboardAddIn.Instance.Events.DashboardActiveViewChanged(sender, e);
		}

		private void innerViewManager_ViewAdded(object sender, ViewEventArgs e)
		{
			DashboardAddIn.Instance.Events.DashboardViewAdded(sender, e);
		}

		private void innerViewManager_Initialized(object sender, EventArgs e)
		{
			// Display texts are set before LoadViews runs, so the bar loads views that already
			// carry them.
			this.SetViewMetaData();
			//Load all the views currenlty in the view manager
			this.innerKpiViewBar.LoadViews();
		}
		#endregion

		#region Public Members

		/// <summary>
		/// Finalizes the grid control.
		/// </summary>
		public void FinalizeGrid()
		{
			// The condition mirrors the constructor's TDE.IsRunning check, and credentials must
			// also be present before FinalizeViews is called.
			if (TDE.IsRunning && TDE.Credentials != null)
				this.innerViewManager.FinalizeViews();
		}

		/// <summary>
		/// Set metadata column and caption values for each known view.
		/// </summary>
		private void SetViewMetaData()
		{
			// A MetaDataId of -1 means the view has no metadata. Such views, and views whose id
			// the localizer rejects, keep their current DisplayText. The others get the localized
			// label, with ViewCaption passed along.
			int metaDataId;
			foreach (IManagedView view in this.innerViewManager.Views)
			{
				metaDataId = view.MetaDataId;
				if (metaDataId != -1 && DashboardAddIn.Instance.Localizer.IsValidMetadataId(metaDataId))
				{
					view.DisplayText = DashboardAddIn.Instance.Localizer.GetLabelLocalized(metaDataId, view.ViewCaption);
				}
			}
		}

		/// <summary>
		/// Print the KpiControl
		/// </summary>
		public void Print()
		{
			// Printing and its availability are handled entirely by the KPI control.
			this.innerKpiControl.Print();
		}

		/// <summary>
		/// Gets printing available
		/// </summary>
		public bool PrintingAvailable
		{
			get { return this.innerKpiControl.PrintingAvailable; }
		}

		/// <summary>
		/// Convert view to a system view and save to the database
		/// </summary>
		/// <param name="sender">The sending object</param>
		/// <param name="e">The event arguments</param>
		private void saveSystemViewButton_Click(object sender, EventArgs e)
		{
			// The editor checks the name through SystemViewEditorAcceptInput. A cancelled editor
			// does nothing, a failed save-as shows a warning, and a successful one stamps metadata
			// and version, saves, writes the layout and shows a confirmation.
			SystemViewEditor editor = new SystemViewEditor();
			editor.AcceptInput += this.SystemViewEditorAcceptInput;
			if (editor.ExecuteManagedView(this.innerViewManager.ActiveView))
			{
				if (this.innerViewManager.DoSaveViewAs(this.innerViewManager.ActiveView, editor.Value, ViewType.System, false))
				{
					// The metadata id and version from the editor are set on the active view after
					// the save-as, then stored by the SaveView call that follows.
					this.innerViewManager.ActiveView.MetaDataId = editor.MetaDataID;
					this.innerViewManager.ActiveView.VersionNumber = editor.VersionNumber;
					this.innerViewManager.SaveView();

					//Save the local view
					System.IO.FileStream ms = new System.IO.FileStream(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Test.xml"), System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
					ms.Seek(0, System.IO.SeekOrigin.Begin);
					// FullLayout writes every layout option of the view to the file in the temp
					// folder. FileMode.Create truncates that file on each save.
					this.innerViewManager.ActiveView.SaveLayoutToStream(ms, DevExpress.Utils.OptionsLayoutBase.FullLayout);
					ms.Close();

					TDE.ShowDialog("View saved as system view.", "View Saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					TDE.ShowDialog("View not saved.", "View Not Saved", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		/// <summary>
		/// Provides return value validation for view editor
		/// </summary>
		/// <param name="sender">The sending object</param>
		/// <param name="e">The event arguments</param>
		private void SystemViewEditorAcceptInput(object sender, SaveAsEventArgs e)
		{
			const ViewType type = ViewType.System;
			// The name check covers system views only, within the same module and display type as
			// the active view. Answering Yes to the overwrite prompt accepts the name and No
			// rejects it.
			if (this.innerViewManager.Contains(this.innerViewManager.ActiveView.Module, e.Input, type, this.innerViewManager.ActiveView.DisplayType))
			{
				// The prompt texts come from the active grid localizer, which must be a
				// BrariVanGridLocalizer here.
				BrariVanGridLocalizer localizer = DevExpress.XtraGrid.Localization.GridLocalizer.Active as BrariVanGridLocalizer;
				DialogResult result = TDE.ShowDialog(
					localizer.GetLocalizedString(GridStringKeys.ViewManagerOverrideExistingSystemView),
					localizer.GetLocalizedString(GridStringKeys.ViewManagerOverrideExistingSystemViewCaption),
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question);

				e.IsValid = (result == DialogResult.Yes);
			}
			else
			{
				// A name that is new, when null or empty, is rejected; any other new name is
				// accepted.
				e.IsValid = !string.IsNullOrEmpty(e.Input);
			}
		}
		#endregion

		private void innerKpiViewBar_ExportGrid(object sender, EventArgs e)
		{
			// Export and refresh from the view bar both go straight to the KPI control.
			this.innerKpiControl.ExportViewContents();
		}

		private void innerKpiViewBar_RefreshGrid(object sender, EventArgs e)
		{
			this.innerKpiControl.RefreshDataSource(true);
		}

		public void RefreshKpi()
		{
			// Does the same refresh as the view bar's refresh button, for callers outside the
			// panel.
			this.innerKpiControl.RefreshDataSource(true);
		}

		/// <summary>
		/// Returns the ToolstripItems currently available for the grid
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false), System.ComponentModel.Description("Returns the ToolstripItems currently available for the grid")]
		public ToolStripItem[] ViewMenuItems
		{
			// Returns the view bar's current action items as they are, for hosts that merge them
			// into their own menus.
			get { return this.innerKpiViewBar.ViewActions; }
		}

		internal void ShowCustomization(bool show)
		{
			// Shows or hides the KPI control's customization as requested.
			this.innerKpiControl.ShowCustomization(show);
		}

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components is the container passed to the ViewManager constructor in
			// InitializeComponent.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			MetadataContainer metadataContainer1 = new MetadataContainer();
			MetadataLinkableContainer metadataLinkableContainer1 = new MetadataLinkableContainer();
			MetadataContainer metadataContainer2 = new MetadataContainer();
			MetadataLinkableContainer metadataLinkableContainer2 = new MetadataLinkableContainer();
			MetadataContainer metadataContainer3 = new MetadataContainer();
			MetadataLinkableContainer metadataLinkableContainer3 = new MetadataLinkableContainer();
			MetadataContainer metadataContainer4 = new MetadataContainer();
			MetadataLinkableContainer metadataLinkableContainer4 = new MetadataLinkableContainer();
			MetadataContainer metadataContainer5 = new MetadataContainer();
			MetadataLinkableContainer metadataLinkableContainer5 = new MetadataLinkableContainer();
			MetadataContainer metadataContainer6 = new MetadataContainer();
			MetadataLinkableContainer metadataLinkableContainer6 = new MetadataLinkableContainer();
			this.innerKpiControl = new KpiControl();
			this.innerKpiViewBar = new KpiViewBar();
			this.innerViewManager = new ViewManager(this.components);
			this.SuspendLayout();
			// 
			// innerKpiControl
			// 
			this.innerKpiControl.ActiveView = null;
			this.innerKpiControl.BackColor = System.Drawing.SystemColors.Control;
			this.innerKpiControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.innerKpiControl.Location = new System.Drawing.Point(0, 24);
			this.innerKpiControl.Name = "innerKpiControl";
			this.innerKpiControl.Size = new System.Drawing.Size(497, 310);
			this.innerKpiControl.TabIndex = 0;
			// 
			// innerKpiViewBar
			// 
			this.innerKpiViewBar.BackColor = System.Drawing.SystemColors.Control;
			this.innerKpiViewBar.Caption = null;
			this.innerKpiViewBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.innerKpiViewBar.Location = new System.Drawing.Point(0, 0);
			this.innerKpiViewBar.Name = "innerKpiViewBar";
			this.innerKpiViewBar.Size = new System.Drawing.Size(497, 24);
			this.innerKpiViewBar.TabIndex = 1;
			this.innerKpiViewBar.ViewManager = this.innerViewManager;
			this.innerKpiViewBar.RefreshGrid += new System.EventHandler(this.innerKpiViewBar_RefreshGrid);
			this.innerKpiViewBar.ExportGrid += new System.EventHandler(this.innerKpiViewBar_ExportGrid);
			// 
			// innerViewManager
			// 
			this.innerViewManager.AllowViewCaching = false;
			this.innerViewManager.Credentials = null;
			this.innerViewManager.ManagedControl = this.innerKpiControl;
			this.innerViewManager.Initialized += new System.EventHandler(this.innerViewManager_Initialized);
			// 
			// KpiPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.innerKpiControl);
			this.Controls.Add(this.innerKpiViewBar);
			metadataContainer1.ComponentName = "internalMenuStrip";
			metadataLinkableContainer1.ComponentName = null;
			metadataLinkableContainer1.Id = -1;
			metadataContainer1.MetadataIds.Add(metadataLinkableContainer1);
			metadataContainer2.ComponentName = "internalMenuStrip";
			metadataLinkableContainer2.ComponentName = null;
			metadataLinkableContainer2.Id = -1;
			metadataLinkableContainer2.ThisComponent = null;
			metadataContainer2.MetadataIds.Add(metadataLinkableContainer2);
			metadataContainer2.ThisComponent = null;
			metadataContainer3.ComponentName = "internalMenuStrip";
			metadataLinkableContainer3.ComponentName = null;
			metadataLinkableContainer3.Id = -1;
			metadataLinkableContainer3.ThisComponent = null;
			metadataContainer3.MetadataIds.Add(metadataLinkableContainer3);
			metadataContainer3.ThisComponent = null;
			metadataContainer4.ComponentName = "internalMenuStrip";
			metadataLinkableContainer4.ComponentName = null;
			metadataLinkableContainer4.Id = -1;
			metadataLinkableContainer4.ThisComponent = null;
			metadataContainer4.MetadataIds.Add(metadataLinkableContainer4);
			metadataContainer4.ThisComponent = null;
			metadataContainer5.ComponentName = "internalMenuStrip";
			metadataLinkableContainer5.ComponentName = null;
			metadataLinkableContainer5.Id = -1;
			metadataLinkableContainer5.ThisComponent = null;
			metadataContainer5.MetadataIds.Add(metadataLinkableContainer5);
			metadataContainer5.ThisComponent = null;
			metadataContainer6.ComponentName = "internalMenuStrip";
			metadataLinkableContainer6.ComponentName = null;
			metadataLinkableContainer6.Id = -1;
			metadataLinkableContainer6.ThisComponent = null;
			metadataContainer6.MetadataIds.Add(metadataLinkableContainer6);
			metadataContainer6.ThisComponent = null;
			this.MetadataIds.Add(metadataContainer1);
			this.MetadataIds.Add(metadataContainer2);
			this.MetadataIds.Add(metadataContainer3);
			this.MetadataIds.Add(metadataContainer4);
			this.MetadataIds.Add(metadataContainer5);
			this.MetadataIds.Add(metadataContainer6);
			this.Name = "KpiPanel";
			this.Size = new System.Drawing.Size(497, 334);
			this.ConsolidateMetadataIds();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
