/*
 * A WinForms user control that hosts one menu strip whose top item shows the active view's name
 * and drops down views grouped by module, plus commands to manage, save, abandon and refresh. A
 * ViewManager is assigned through the ViewManager property, and LoadViews adds a menu item for
 * each of its views. Its events then keep the menu in step with added, removed, renamed and
 * activated views. Every view item keeps its view in Tag. Choosing one sets the manager's
 * ActiveView, and the manager's change event then updates the check marks and the top item text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.Localization;
using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
	public class KpiViewBar : UserControl
	{
		#region member variables
		
		/// <summary>
		/// Position of a module item's System submenu in that module's drop-down; DoAddView always
		/// adds it first.
		/// </summary>
		private const int SystemIndex = 0;
		/// <summary>
		/// Position of the separator that follows the System submenu; user views are added after
		/// it, so a drop-down count above 2 means at least one user view exists.
		/// </summary>
		private const int PrivateIndex = 1;	
		private const int PointInTimeIndex = 0;
		/// <summary>
		/// Appended to the top item's text while the active view has unsaved modifications.
		/// </summary>
		private const string ModifiedIndicator = "*";

		private string _caption;
		private string _systemItemText = "";
		private string _publicItemText = "";
		private string _trendingText = "";
		private string _pointInTimeText = "";

		/// <summary>
		/// Keys are module names, compared case-insensitively under the current culture, so
		/// differently cased names share one item. Count also decides where the next module item is
		/// inserted.
		/// </summary>
		private Dictionary<string, ToolStripMenuItem> _moduleMenuItems = new Dictionary<string, ToolStripMenuItem>(StringComparer.CurrentCultureIgnoreCase);
		private ViewManager _viewManager;
		private ILocalizer _localizer;
		private string _currentView = "";
		/// <summary>
		/// Set by SetUpMenu so the localized texts are loaded once, on the first DoAddView call.
		/// </summary>
		private bool _isSetup = false;
		/// <summary>
		/// Position in a System submenu where the next point-in-time view is inserted, just before
		/// the trending header item.
		/// </summary>
		private int _trendingIndex = 1;
		#endregion
		public KpiViewBar()
		{
			InitializeComponent();
			// Image order matters: DoAddView uses index 0 for point-in-time charts and index 1 for
			// trend grids.
			kpiImages.Images.Add(Properties.Resources.ChartView);
			kpiImages.Images.Add(Properties.Resources.PivotView);
			this.BackColor = ProfessionalColors.ToolStripPanelGradientEnd;
		}

		/// <summary>
		/// Reads the localizer from the add-in singleton and applies localized texts. Until it
		/// runs, the fixed menus keep their designer texts and CurrentView stays empty.
		/// </summary>
		private void SetUpMenu()
		{
			this._localizer = DashboardAddIn.Instance.Localizer;
			this.manageViewsToolStripMenuItem.Text = this._localizer[LK.STRTITLE_VIEWS_MANAGE];
			this.saveCurrentViewToolStripMenuItem.Text = this._localizer[LK.STRTITLE_VIEWS_SAVE_CURRENT];
			this.saveCurrentViewAsToolStripMenuItem.Text = this._localizer[LK.STRTITLE_VIEWS_SAVE_CURRENT_AS];
			this.abandonChangesToCurrentViewToolStripMenuItem.Text = this._localizer[LK.STRTITLE_VIEWS_ABANDON_CHANGES];
			this.refreshViewToolStripMenuItem.Text = this._localizer[LK.STRBTN_REFRESH];

			this._systemItemText = this._localizer[LK.STRTITLE_VIEWS_SYSTEM_DEFAULT];
			this._publicItemText = this._localizer[LK.STRTITLE_VIEWS_PUBLIC];
			this._trendingText = this._localizer[LK.STRNAME_TRENDEDVALUES_DATA_TYPE_NAME_LOCAL_KEY];
			this._pointInTimeText = this._localizer[LK.STRNAME_POINT_IN_TIME_DATA_TYPE_NAME_LOCAL_KEY];
			this._isSetup = true;
		}

		#region public properties
		[Description("Get or sets the top level items display text")]
		[Category("Appearance")]
		[DefaultValue("KpiViewBar")]
		public string Caption
		{
			get { return _caption; }

			set
			{
				// AssignToTopItem overwrites this text whenever a view becomes active.
				_caption = value;
				topItem.Text = _caption;
			}
		}


		[Category("Appearance")]
		[Description("Get or sets whether the drop down arrow is displayed with the top level item")]
		[DefaultValue(true)]
		public bool DisplayImage
		{
			get
			{
				return topItem.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText;
			}

			set
			{
				if (value)
					topItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				else
					topItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Returns the ToolstripItems currently available for the grid")]
		public ToolStripItem[] ViewActions
		{
			get
			{
				// Syncs first so the enabled states match the active view. Each call returns new
				// clones, and a click on a clone is forwarded to its original.
				SyncMenu();
				ToolStripItem[] items = new ToolStripItem[topItem.DropDownItems.Count];
				int i = 0;
				foreach (ToolStripItem item in topItem.DropDownItems)
				{
					items[i] = CloneMenuItem(item);
					i++;						
				}

				return items;
			}
		}

		/// <summary>
		/// Copies recursively. Separators keep only Available, and menu items keep text, image,
		/// enabled, checked, name and sub-items, with Tag pointing to the source item. Any other
		/// item type yields null, so the returned array can hold nulls.
		/// </summary>
		private ToolStripItem CloneMenuItem(ToolStripItem item)
		{
			if (item is ToolStripSeparator)
				return new ToolStripSeparator() { Available = item.Available };

			if (item is ToolStripMenuItem)
			{
				ToolStripMenuItem ret = new ToolStripMenuItem(item.Text, item.Image);
				foreach (ToolStripItem subitem in (item as ToolStripMenuItem).DropDownItems)
				{
					ret.DropDownItems.Add(CloneMenuItem(subitem));
				}
				ret.Tag = item;
				ret.Click += new EventHandler(ClonedItemClick);
				ret.Enabled = item.Enabled;
				ret.Checked = ((ToolStripMenuItem)item).Checked;
				ret.Name = item.Name;
				return ret;
			}

			return null;
		}

		private void ClonedItemClick(object sender, EventArgs e)
		{
			// PerformClick runs the original item's handlers, so SelectViewClick gets the original
			// as sender, and that item's Tag holds the view.
			ToolStripMenuItem menuItem = (ToolStripMenuItem)(sender as ToolStripMenuItem).Tag;
			menuItem.PerformClick();
		}

		private void UpdateMenuItemCheckState(ToolStripMenuItem parentItem)
		{
			// Only direct children are checked, and an item is checked when its Tag refers to the
			// same object as ActiveView; submenus and header items have no view in Tag, so they
			// come out unchecked.
			for (int itemIdx = 0; itemIdx < parentItem.DropDownItems.Count; itemIdx++)
			{
				if (parentItem.DropDownItems[itemIdx] is ToolStripMenuItem)
				{
					ToolStripMenuItem item = (ToolStripMenuItem)parentItem.DropDownItems[itemIdx];
					item.Checked = item.Tag == _viewManager.ActiveView;
				}
			}
		}

		private void SyncMenu()
		{
			// Without a manager or an active view, the enabled states are left as they were.
			if (_viewManager == null || _viewManager.ActiveView == null)
				return;

			IManagedView view = _viewManager.ActiveView;

			bool isSystemView = view.Type == ViewType.System;
			// Saving in place is offered only for modified non-system views, while abandoning is
			// offered for any modified view.
			this.saveCurrentViewToolStripMenuItem.Enabled = (!isSystemView && view.Modified);
			this.abandonChangesToCurrentViewToolStripMenuItem.Enabled = view.Modified;

			// Next synchronize the module menu items
			moduleSeparatorBottom.Available = _moduleMenuItems.Count > 0;
			// The items between the two module separators are exactly the module items. The bottom
			// index is read again on each pass.
			if (moduleSeparatorBottom.Available)
			{
				// Example: with Manage Views at 0 and the top separator at 1, modules start at 2;
				// with three modules the bottom separator sits at 5 and i runs 2 to 4.
				int start = topItem.DropDownItems.IndexOf(moduleSeparatorTop) + 1;
				for (int i = start; i < topItem.DropDownItems.IndexOf(moduleSeparatorBottom); i++)
				{
					ToolStripMenuItem menuItem = topItem.DropDownItems[i] as ToolStripMenuItem;
					// With PrivateIndex 1, this touches only the System submenu, which is enabled
					// when it has children. The separator after it then shows only when user views
					// follow it.
					for (int j = 0; j < PrivateIndex; j++)
					{
						menuItem.DropDownItems[j].Enabled = ((ToolStripMenuItem)menuItem.DropDownItems[j]).DropDownItems.Count > 0;
					}
					((ToolStripSeparator)menuItem.DropDownItems[PrivateIndex]).Available = menuItem.DropDownItems.Count > 2;
				}				
			}
		}
		#endregion
		/// <summary>
		/// Keeps the hosted strip's color in line with the control's; the constructor sets both to
		/// the professional gradient end color.
		/// </summary>
		public override Color BackColor
		{
			get { return base.BackColor; }
			set
			{
				base.BackColor = value;
				internalMenuStrip.BackColor = value;
			}
		}
		#region manager events

		#region decl

		[Description("Occurs when ManageViews item is selected in the ViewBar menu.")]
		[Category("Actions")]
		public event EventHandler<ManageViewsEventArgs> ManagingViews;

		[Description("Occurs when RefreshGrid item is selected in the ViewBar menu.")]
		[Category("Actions")]
		public event EventHandler RefreshGrid;

		[Description("Occurs when ExportGridContents item is selected in the ViewBar menu.")]
		[Category("Actions")]
		public event EventHandler ExportGrid;

		#endregion

		#region raise

		protected virtual void RaiseManagingViews(ManageViewsEventArgs eventArgs)
		{
			// Copying the delegate before the null check means a handler removed between check and
			// call cannot cause a null invocation.
			EventHandler<ManageViewsEventArgs> eh = ManagingViews;
			if (eh != null)
				eh(this, eventArgs);
		}

		protected virtual void RaiseRefreshGrid()
		{
			EventHandler eh = RefreshGrid;
			if (eh != null)
				eh(this, new EventArgs());
		}

		protected virtual void RaiseExportGrid()
		{
			EventHandler eh = ExportGrid;
			if (eh != null)
				eh(this, new EventArgs());
		}

		#endregion		
		#endregion

		#region view management

		public ViewManager ViewManager
		{
			get { return _viewManager; }

			set
			{
				// Skipping the same instance avoids subscribing the handlers twice. Setting a
				// manager does not add its views; LoadViews does that.
				if (value != _viewManager)
				{
					HookManager(false);
					_viewManager = value;
					HookManager(true);
				}
			}
		}

		/// <summary>
		/// Removing with a new delegate works because delegates compare equal by target and method.
		/// A null manager makes this a no-op.
		/// </summary>
		private void HookManager(bool connecting)
		{
			if (_viewManager == null)
				return;

			if (connecting)
			{
				_viewManager.ViewChanged += new EventHandler<ViewEventArgs>(ManagerActiveViewChanged);
				_viewManager.ViewAdded += new EventHandler<ViewEventArgs>(ManagerViewAdded);
				_viewManager.ViewRemoved += new EventHandler<ViewEventArgs>(ManagerViewRemoved);
				_viewManager.ViewRenamed += new EventHandler<ViewEventArgs>(ManagerViewRenamed);
			}
			else
			{
				_viewManager.ViewChanged -= new EventHandler<ViewEventArgs>(ManagerActiveViewChanged);
				_viewManager.ViewAdded -= new EventHandler<ViewEventArgs>(ManagerViewAdded);
				_viewManager.ViewRemoved -= new EventHandler<ViewEventArgs>(ManagerViewRemoved);
				_viewManager.ViewRenamed -= new EventHandler<ViewEventArgs>(ManagerViewRenamed);
			}
		}

		#region event handlers

		/// <summary>
		/// Stops tracking the view's modified state, then removes its menu item from wherever
		/// DoAddView placed it. The module must already be in the dictionary, or the lookup throws
		/// KeyNotFoundException.
		/// </summary>
		private void ManagerViewRemoved(object sender, ViewEventArgs e)
		{
			IManagedView view = e.View;
			view.ModifiedChanged -= new EventHandler(ViewModifiedChanged);

			this.internalMenuStrip.SuspendLayout();

			try
			{
				ToolStripMenuItem moduleMenuItem = _moduleMenuItems[view.Module];

				int itemIdx;
				ToolStripMenuItem menuItem;
				// User views sit directly under the module item; only the first matching item is
				// removed.
				for (itemIdx = 0; itemIdx < moduleMenuItem.DropDownItems.Count; itemIdx++)
				{
					if (moduleMenuItem.DropDownItems[itemIdx] is ToolStripMenuItem)
					{
						menuItem = (ToolStripMenuItem)moduleMenuItem.DropDownItems[itemIdx];
						if (menuItem.Tag == view)
						{
							moduleMenuItem.DropDownItems.Remove(menuItem);
							break;
						}
					}
				}

				// System views live in the System submenu, so that submenu is searched too.
				ToolStripMenuItem subMenu = (ToolStripMenuItem)moduleMenuItem.DropDownItems[SystemIndex];
				for (int i = 0; i < subMenu.DropDownItems.Count; i++)
				{
					if (subMenu.DropDownItems[i] is ToolStripMenuItem)
					{
						ToolStripMenuItem item = (ToolStripMenuItem)subMenu.DropDownItems[i];
						if (item.Tag == view)
						{
							subMenu.DropDownItems.Remove(item);
							break;
						}
					}
				}
			}
			finally
			{
				// Runs in finally so layout resumes even when the lookup or a removal throws.
				this.internalMenuStrip.ResumeLayout();
			}
		}

		private void ManagerViewRenamed(object sender, ViewEventArgs e)
		{
			IManagedView view = e.View;
			// Only the module item's direct children are searched here.
			ToolStripMenuItem moduleMenuItem = _moduleMenuItems[view.Module];

			foreach (ToolStripItem menuItem in moduleMenuItem.DropDownItems)
			{
				if (menuItem.Tag == view)
				{
					menuItem.Text = view.DisplayText;
					menuItem.Name = view.Name;
				}
			}

			if (view is BrariVanChartControl)
			{
				((BrariVanChartControl)view).ResyncChart();				
			}
			// Passing the view as sender reuses the top-item refresh; the event args are not read.
			ViewModifiedChanged(view,null);
		}

		private void ManagerViewAdded(object sender, ViewEventArgs e)
		{
			IManagedView view = e.View;
			this.internalMenuStrip.SuspendLayout();
			try
			{
				DoAddView(view);
			}
			finally
			{
				this.internalMenuStrip.ResumeLayout();
			}

		}

		/// <summary>
		/// Refreshes check marks at both menu levels for every module, then shows the new active
		/// view on the top item.
		/// </summary>
		private void ManagerActiveViewChanged(object sender, ViewEventArgs e)
		{
			foreach (KeyValuePair<string, ToolStripMenuItem> kvp in _moduleMenuItems)
			{
				ToolStripMenuItem moduleMenuItem = kvp.Value;
				UpdateMenuItemCheckState(moduleMenuItem);
				UpdateMenuItemCheckState((ToolStripMenuItem)moduleMenuItem.DropDownItems[SystemIndex]);
			}

			AssignToTopItem(_viewManager.ActiveView);
		}

		private void ViewModifiedChanged(object sender, EventArgs e)
		{
			IManagedView view = sender as IManagedView;
			// Only the view currently shown on the top item (kept in its Tag) changes its text.
			// Example: a modified view reads "<prefix>Open Tickets*".
			if (topItem.Tag == view)
			{
				topItem.Text = CurrentView + view.DisplayText;
				if (view.Modified)
					topItem.Text = topItem.Text + ModifiedIndicator;
			}
		}
		#endregion

		public void LoadViews()
		{
			// LoadViews needs the ViewManager property to be set first.
			if (_viewManager == null)
				throw new NullReferenceException("ViewManager");
			
			this.internalMenuStrip.SuspendLayout();
			try
			{
				foreach (IManagedView view in _viewManager.Views)
				{
					DoAddView(view);
				}
			}
			finally
			{
				this.internalMenuStrip.ResumeLayout();
				// One explicit layout pass after all items are added, instead of one per item.
				this.internalMenuStrip.PerformLayout();
			}
		}

		private void DoAddView(IManagedView view)
		{
			ToolStripMenuItem moduleMenuItem, subMenu;
			// Enum ToString gives the member name, so these are "[PIT]Chart" and "[PIT]Pivot";
			// system view names ending with them count as point-in-time views.
			string pitChartPostFix = "[PIT]" + ViewDisplayType.Chart.ToString();
			string pitPivotPostFix = "[PIT]" + ViewDisplayType.Pivot.ToString();
			// Lazy setup, because the localizer is only read when the first view arrives.
			if(!_isSetup)
				SetUpMenu();
			if (!_moduleMenuItems.ContainsKey(view.Module))
			{
				// Only the "Help Desk" module gets a localized label; other module names are shown
				// as they are.
				string moduleText = view.Module == "Help Desk" ? _localizer.GetLabelLocalized(Help_Desk.ModulesNameLabelKeyID) : view.Module;
				moduleMenuItem = new ToolStripMenuItem(moduleText);
				moduleMenuItem.Name = view.Module;
				
				ToolStripMenuItem systemItem = new ToolStripMenuItem(this._systemItemText);
				systemItem.Name = view.Module + "SystemMenuItem";

				// A disabled header item whose custom paint draws its text in bold over a
				// gradient. The trending header below works the same way.
				ToolStripMenuItem pitItem = new ToolStripMenuItem(this._pointInTimeText);
				pitItem.Name = view.Module + "PointInTimeMenuItem";
				pitItem.Enabled = false;
				pitItem.Paint += new PaintEventHandler(pointInTimeItem_Paint);
				systemItem.DropDownItems.Add(pitItem);

				ToolStripMenuItem trendingItem = new ToolStripMenuItem(this._trendingText);
				trendingItem.Name = view.Module + "TrendingMenuItem";
				trendingItem.Enabled = false;
				trendingItem.Paint += new PaintEventHandler(trendingItem_Paint);
				systemItem.DropDownItems.Add(trendingItem);

				// After the two headers are added, this is 1, the trending header's position.
				this._trendingIndex = systemItem.DropDownItems.Count - 1;
				
				moduleMenuItem.DropDownItems.Add(systemItem);

				moduleMenuItem.DropDownItems.Add(new ToolStripSeparator());

				((ToolStripSeparator)moduleMenuItem.DropDownItems[PrivateIndex]).Name = view.Module + "PrivateSeparator";


				// Inserting at beginning plus Count puts new modules after the existing ones, in
				// first-seen order. Example: with two modules and the top separator at 1, the
				// third goes to index 4.
				int beginning = topItem.DropDownItems.IndexOf(moduleSeparatorTop) + 1;
				this.topItem.DropDownItems.Insert(beginning + _moduleMenuItems.Count, moduleMenuItem);

				// Registered after the insert, so the Count used above does not include this
				// module.
				_moduleMenuItems.Add(view.Module, moduleMenuItem);
			}
			else
			{
				moduleMenuItem = _moduleMenuItems[view.Module];
			}
			ToolStripMenuItem menuItem;
			// A corrupted view appears disabled and has no click handler.
			if (view.Corrupted)
			{
				menuItem = new ToolStripMenuItem(view.DisplayText);
				menuItem.Enabled = false;
			}
			else
			{
				menuItem = new ToolStripMenuItem(view.DisplayText, null, new EventHandler(SelectViewClick));
			}

			if (view.DisplayType == ViewDisplayType.KpiPointInTimeChart)
			{
				menuItem.Image = kpiImages.Images[0];
			}
			else if (view.DisplayType == ViewDisplayType.KpiTrendGrid)
			{
				menuItem.Image = kpiImages.Images[1];
			}
			// User views go under the module item after the separator. Non-default system views go
			// into the System submenu. The system default view gets an item that is never added to
			// a menu, but it is still tracked and tagged.
			if (view.Type == ViewType.User)
			{			
				moduleMenuItem.DropDownItems.Add(menuItem);				
			}
			else if (view.Type == ViewType.System && ! view.IsSystemDefault)
			{
				// Example: the System submenu holds [PIT header, Trending header]; a point-in-time
				// view is inserted at 1, giving [PIT header, view, Trending header], and the next
				// goes to 2. Other system views are added after the trending header.
				if (view.Name.EndsWith(pitChartPostFix) || view.Name.EndsWith(pitPivotPostFix))
				{
					// Found again by name each time because this field is shared across all
					// modules.
					_trendingIndex = ((ToolStripMenuItem)moduleMenuItem.DropDownItems[SystemIndex]).DropDownItems.IndexOfKey(view.Module + "TrendingMenuItem");
					((ToolStripMenuItem)moduleMenuItem.DropDownItems[SystemIndex]).DropDownItems.Insert(_trendingIndex, menuItem);
					_trendingIndex++;
				}
				else
				{
					((ToolStripMenuItem)moduleMenuItem.DropDownItems[SystemIndex]).DropDownItems.Add(menuItem);
				}
			}

			// Every view is tracked, including ones with no visible menu item, so the top item can
			// show its modified marker.
			view.ModifiedChanged += new EventHandler(ViewModifiedChanged);
			menuItem.Tag = view;
			menuItem.Name = view.Name;

			// An active view that arrives later is checked and shown at once.
			if (view == _viewManager.ActiveView)
			{
				menuItem.Checked = true;
				AssignToTopItem(view);				
			}
		}

		void pointInTimeItem_Paint(object sender, PaintEventArgs e)
		{
			this.PaintItem(sender, e, _pointInTimeText);
		}
		void trendingItem_Paint(object sender, PaintEventArgs e)
		{
			this.PaintItem(sender, e, _trendingText);
		}

		/// <summary>
		/// Paints over the default rendering: a gradient fill, then bold text starting at the
		/// image-margin width and roughly centered vertically. The font and brush are disposed by
		/// hand.
		/// </summary>
		void PaintItem(object sender, PaintEventArgs e, string text)
		{
			ToolStripMenuItem item = sender as ToolStripMenuItem;
			using (LinearGradientBrush brush = new LinearGradientBrush(item.ContentRectangle, ProfessionalColors.ToolStripGradientMiddle, ProfessionalColors.ToolStripGradientEnd, 0.0f, false))
				e.Graphics.FillRectangle(brush, item.ContentRectangle);
			Font font = new System.Drawing.Font(item.Font, System.Drawing.FontStyle.Bold);
			System.Drawing.SolidBrush foreBrush = new System.Drawing.SolidBrush(item.ForeColor);
			float verticalCenter = item.ContentRectangle.Height / 2 - font.Height / 2;
			float imageMargin = this.internalMenuStrip.ImageScalingSize.Width;
			PointF pointF = new System.Drawing.PointF(imageMargin, verticalCenter);
			e.Graphics.DrawString(text, font, foreBrush, pointF);
			font.Dispose();
			foreBrush.Dispose();
		}

		private void AssignToTopItem(IManagedView view)
		{
			topItem.Text = CurrentView + view.DisplayText;
			if (view.Modified)
				topItem.Text = topItem.Text + ModifiedIndicator;
			// The Tag tells ViewModifiedChanged which view's changes should update this text.
			this.topItem.Tag = view;
		}

		private void SelectView(ToolStripMenuItem selectedItem)
		{
			using (new WaitCursor())
			{
				IManagedView view = (IManagedView)selectedItem.Tag;				
				// Only the manager is changed here; its ViewChanged event drives the check marks
				// and the top item.
				_viewManager.ActiveView = view;
			}
		}
		
		#endregion view management

		public void ManageViews()
		{
			ManageViewsEventArgs eventArgs = new ManageViewsEventArgs(false);
			// A subscriber can set Handled to suppress the built-in dialog.
			RaiseManagingViews(eventArgs);

			if (eventArgs.Handled)
				return;

			ManageViewDialog dialog = new ManageViewDialog();
			dialog.Execute(_viewManager);
		}

		#region UI Event handlers

		private void SelectViewClick(object sender, EventArgs e)
		{
			// Closing the drop-down and pumping messages lets the menu disappear before a possibly
			// slow view switch.
			topItem.HideDropDown();
			System.Windows.Forms.Application.DoEvents();
			SelectView((ToolStripMenuItem)sender);			
		}

		private void MenuDropDownOpening(object sender, EventArgs e)
		{
			SyncMenu();
		}

		private void SaveViewAsClick(object sender, EventArgs e)
		{
			_viewManager.SaveViewAs();
		}

		private void SaveCurrentViewClick(object sender, EventArgs e)
		{
			// A false result from the manager is reported through the error dialog.
			if(! _viewManager.SaveView())
				TDE.ShowErrorDialog(DashboardModuleErrorCode.SaveChartViewError);			
		}

		private void AbandonViewChangesClick(object sender, EventArgs e)
		{
			topItem.HideDropDown();
			System.Windows.Forms.Application.DoEvents();
			using (new WaitCursor())
			{
				_viewManager.AbandonViewChanges();				
			}
		}

		private void RefreshGridClick(object sender, EventArgs e)
		{
			topItem.HideDropDown();
			System.Windows.Forms.Application.DoEvents();
			using (new WaitCursor())
			{
				RaiseRefreshGrid();
			}
		}

		private void ExportGridClick(object sender, EventArgs e)
		{
			topItem.HideDropDown();
			System.Windows.Forms.Application.DoEvents();
			RaiseExportGrid();			
		}

		private void ManageViewsToolStripMenuItemClick(object sender, EventArgs e)
		{
			topItem.HideDropDown();
			System.Windows.Forms.Application.DoEvents();
			ManageViews();
		}
		#endregion

		/// <summary>
		/// The localized prefix is cached once a localizer exists. Before that it returns an empty
		/// string, and it tries again on the next call.
		/// </summary>
		private string CurrentView
		{
			get
			{
				if (string.IsNullOrEmpty(_currentView) && _localizer != null)
					_currentView = _localizer[LK.STRBOMCVTABCURRENTVIEW] + " - ";
				return _currentView;
			}
		}

		#region Add-in omponent designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Removes this control's handler from every view still held by the manager, so
				// those views stop referring to the disposed control.
				if (_viewManager != null)
					foreach (IManagedView view in _viewManager.Views)
						view.ModifiedChanged -= new EventHandler(ViewModifiedChanged);
				if (null != components)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{this.components = new System.ComponentModel.Container();
			BrariVan.Application.Framework.WinForms.MetadataLinkableContainer metadataLinkableContainer;
			this.topItem = new BrariVan.Application.Framework.WinForms.BrariVanToolStripMenuItem();
			this.manageViewsToolStripMenuItem = new BrariVan.Application.Framework.WinForms.BrariVanToolStripMenuItem();
			this.moduleSeparatorTop = new System.Windows.Forms.ToolStripSeparator();
			this.moduleSeparatorBottom = new System.Windows.Forms.ToolStripSeparator();
			this.saveCurrentViewToolStripMenuItem = new BrariVan.Application.Framework.WinForms.BrariVanToolStripMenuItem();
			this.saveCurrentViewAsToolStripMenuItem = new BrariVan.Application.Framework.WinForms.BrariVanToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.abandonChangesToCurrentViewToolStripMenuItem = new BrariVan.Application.Framework.WinForms.BrariVanToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.refreshViewToolStripMenuItem = new BrariVan.Application.Framework.WinForms.BrariVanToolStripMenuItem();
			this.internalMenuStrip = new BrariVan.Application.Framework.WinForms.BrariVanMenuStrip();
			this.kpiImages = new System.Windows.Forms.ImageList(this.components);
			this.internalMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// topItem
			// 
			this.topItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.manageViewsToolStripMenuItem,
            this.moduleSeparatorTop,
            this.moduleSeparatorBottom,
            this.saveCurrentViewToolStripMenuItem,
            this.saveCurrentViewAsToolStripMenuItem,
            this.toolStripMenuItem3,
            this.abandonChangesToCurrentViewToolStripMenuItem,
            this.toolStripMenuItem5,
            this.refreshViewToolStripMenuItem});
			this.topItem.Image = global::BrariVan.Application.TechnicianClient.AddIn.Dashboard.Properties.Resources.TopItem;
			this.topItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.topItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.topItem.ImageTransparentColor = System.Drawing.Color.White;
			this.topItem.Name = "topItem";
			this.topItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.topItem.Size = new System.Drawing.Size(92, 20);
			this.topItem.Text = "CurrentView - ";
			this.topItem.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.topItem.DropDownOpening += new System.EventHandler(this.MenuDropDownOpening);
			// 
			// manageViewsToolStripMenuItem
			// 
			this.manageViewsToolStripMenuItem.Name = "manageViewsToolStripMenuItem";
			this.manageViewsToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
			this.manageViewsToolStripMenuItem.Text = "Manage Views...";
			this.manageViewsToolStripMenuItem.Click += new System.EventHandler(this.ManageViewsToolStripMenuItemClick);
			// 
			// moduleSeparatorTop
			// 
			this.moduleSeparatorTop.Name = "moduleSeparatorTop";
			this.moduleSeparatorTop.Size = new System.Drawing.Size(237, 6);
			// 
			// moduleSeparatorBottom
			// 
			this.moduleSeparatorBottom.Name = "moduleSeparatorBottom";
			this.moduleSeparatorBottom.Size = new System.Drawing.Size(237, 6);
			// 
			// saveCurrentViewToolStripMenuItem
			// 
			this.saveCurrentViewToolStripMenuItem.Name = "saveCurrentViewToolStripMenuItem";
			this.saveCurrentViewToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
			this.saveCurrentViewToolStripMenuItem.Text = "Save Current View";
			this.saveCurrentViewToolStripMenuItem.Click += new System.EventHandler(this.SaveCurrentViewClick);
			// 
			// saveCurrentViewAsToolStripMenuItem
			// 
			this.saveCurrentViewAsToolStripMenuItem.Name = "saveCurrentViewAsToolStripMenuItem";
			this.saveCurrentViewAsToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
			this.saveCurrentViewAsToolStripMenuItem.Text = "Save Current View As...";
			this.saveCurrentViewAsToolStripMenuItem.Click += new System.EventHandler(this.SaveViewAsClick);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(237, 6);
			// 
			// abandonChangesToCurrentViewToolStripMenuItem
			// 
			this.abandonChangesToCurrentViewToolStripMenuItem.Name = "abandonChangesToCurrentViewToolStripMenuItem";
			this.abandonChangesToCurrentViewToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
			this.abandonChangesToCurrentViewToolStripMenuItem.Text = "Abandon Changes to Current View";
			this.abandonChangesToCurrentViewToolStripMenuItem.Click += new System.EventHandler(this.AbandonViewChangesClick);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(237, 6);
			this.toolStripMenuItem5.Visible = false;
			// 
			// refreshViewToolStripMenuItem
			// 
			this.refreshViewToolStripMenuItem.Name = "refreshViewToolStripMenuItem";
			this.refreshViewToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
			this.refreshViewToolStripMenuItem.Text = "Refresh View";
			this.refreshViewToolStripMenuItem.Click += new System.EventHandler(this.RefreshGridClick);
			// 
			// internalMenuStrip
			// 
			this.internalMenuStrip.BackColor = System.Drawing.SystemColors.Control;
			this.internalMenuStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.internalMenuStrip.Dock = System.Windows.Forms.DockStyle.Fill;
			this.internalMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.topItem});
			this.internalMenuStrip.Location = new System.Drawing.Point(0, 0);
			metadataLinkableContainer = new BrariVan.Application.Framework.WinForms.MetadataLinkableContainer();
			metadataLinkableContainer.ComponentName = null;
			metadataLinkableContainer.Id = -1;
			metadataLinkableContainer.ThisComponent = this.topItem;
			this.internalMenuStrip.MetadataIds.Add(metadataLinkableContainer);
			this.internalMenuStrip.Name = "internalMenuStrip";
			this.internalMenuStrip.Size = new System.Drawing.Size(198, 24);
			this.internalMenuStrip.TabIndex = 0;
			// 
			// kpiImages
			// 
			this.kpiImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.kpiImages.ImageSize = new System.Drawing.Size(16, 16);
			this.kpiImages.TransparentColor = System.Drawing.Color.Fuchsia;
			// 
			// KpiViewBar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.internalMenuStrip);
			this.Name = "KpiViewBar";
			this.Size = new System.Drawing.Size(198, 24);
			this.internalMenuStrip.ResumeLayout(false);
			this.internalMenuStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList kpiImages;
		internal BrariVanMenuStrip internalMenuStrip;
		/// <summary>
		/// The Tag holds the view whose name this item currently shows.
		/// </summary>
		private BrariVanToolStripMenuItem topItem;
		private BrariVanToolStripMenuItem manageViewsToolStripMenuItem;
		private ToolStripSeparator moduleSeparatorTop;
		private ToolStripSeparator moduleSeparatorBottom;
		private BrariVanToolStripMenuItem saveCurrentViewToolStripMenuItem;
		private BrariVanToolStripMenuItem saveCurrentViewAsToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem3;
		private BrariVanToolStripMenuItem abandonChangesToCurrentViewToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem5;
        private BrariVanToolStripMenuItem refreshViewToolStripMenuItem;
		#endregion
	}
}
