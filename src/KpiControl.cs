/*
 * Hosts one managed view at a time, either a pivot grid or a chart, filling the control's area,
 * and forwards printing, refreshing, exporting and customization to whichever view is active by
 * testing its concrete type. Views are built by the NewManagedView overloads, linked back through
 * AddView and RemoveView, and shown only when assigned to ActiveView, which detaches the previous
 * view first.
 */
using System.Windows.Forms;
using BrariVan.Application.Framework.WinForms;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
    public partial class KpiControl : UserControl, IViewManageable
    {
        /// <summary>
        /// The only view parented to this control; while null, every forwarded call does nothing
        /// and PrintingAvailable is false.
        /// </summary>
        private IManagedView _activeView;

        public KpiControl()
        {
            InitializeComponent();
        }


        #region IViewManageable Members

        public void Print()
        {
            // Views of any other type, or no view, are ignored.
            if (this.ActiveView is BrariVanPivotGridControl)
                ((BrariVanPivotGridControl)this.ActiveView).Print();
            else if (this.ActiveView is BrariVanChartControl)
                ((BrariVanChartControl)this.ActiveView).Print();
        }

        public bool PrintingAvailable
        {
            get
            {
                if (this.ActiveView is BrariVanPivotGridControl)
                    return ((BrariVanPivotGridControl)this.ActiveView).PrintingAvailable;
                if (this.ActiveView is BrariVanChartControl)
                    return ((BrariVanChartControl)this.ActiveView).PrintingAvailable;
                return false;
            }
        }

        public IManagedView NewManagedView(ViewDisplayType displayType)
        {
            // Every display type other than Pivot produces a chart.
            return displayType == ViewDisplayType.Pivot ?
                new BrariVanPivotGridControl() as IManagedView :
                new BrariVanChartControl() as IManagedView;
        }

        public IManagedView NewManagedView(ViewDisplayType displayType, string layoutPath)
        {
            return displayType == ViewDisplayType.Pivot ?
                new BrariVanPivotGridControl(layoutPath) as IManagedView :
                new BrariVanChartControl(layoutPath) as IManagedView;
        }

        /// <summary>
        /// The controller argument is not used, so this builds the same views as the
        /// single-argument overload.
        /// </summary>
        public IManagedView NewManagedView(ViewDisplayType displayType, IViewManageable controller)
        {
            return displayType == ViewDisplayType.Pivot ?
                new BrariVanPivotGridControl() as IManagedView :
                new BrariVanChartControl() as IManagedView;
        }

        public IManagedView BuildDefaultView()
        {
            // No default view is built; callers receive null.
            return null;
        }

        public IManagedView ActiveView
        {
            get { return _activeView; }
            // The assigned view must derive from Control, because it is cast to Control to be
            // parented and docked.
            set 
            {
                SuspendLayout();
                System.Windows.Forms.Application.DoEvents();

                try
                {
                    //hide the last one before we switch to the new one
                    if (_activeView != null)
                    {
                        // Runs while _activeView still holds the outgoing view, so that view's
                        // customization is hidden before it is detached.
                        ShowCustomization(false);
                        (_activeView as Control).Parent = null;
                        _activeView.Active = false;
                    }
                    _activeView = value;
                    if (_activeView != null)
                    {
                        Control control = (Control)_activeView;
                        control.Parent = this;
                        control.Dock = DockStyle.Fill;
                        _activeView.Active = true;
                        // Runs after the assignment, so it reaches the incoming view.
                        ShowCustomization(true);
                    }
                }
                finally
                {
                    // In finally so layout resumes even if detaching or attaching throws.
                    ResumeLayout(true);
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }

        public void RefreshDataSource()
        {
            // The public refresh never forces; forceRefresh is passed unchanged to the view's
            // RefreshData.
            RefreshDataSource(false);
        }

        internal void RefreshDataSource(bool forceRefresh)
        {
            if (_activeView is BrariVanPivotGridControl)
                ((BrariVanPivotGridControl)_activeView).RefreshData(forceRefresh);
            else if (_activeView is BrariVanChartControl)
                ((BrariVanChartControl)_activeView).RefreshData(forceRefresh);
        }

        public void AddView(IManagedView view)
        {
            // Only links the view to this controller; it is not shown until assigned to
            // ActiveView.
            if (view != null)
                view.Controller = this;
        }
        public void RemoveView(IManagedView view)
        {
            if (view != null)
                view.Controller = null;
        }


        public void ExportViewContents()
        {
            if (_activeView is BrariVanPivotGridControl)
                ((BrariVanPivotGridControl)_activeView).ExportViewContents();
            else if (_activeView is BrariVanChartControl)
                ((BrariVanChartControl)_activeView).ExportViewContents();
        }

        #endregion

        /// <summary>
        /// Only a pivot grid receives this call; a chart view is left unchanged.
        /// </summary>
        internal void ShowCustomization(bool show)
        {
            if (_activeView is BrariVanPivotGridControl)
                ((BrariVanPivotGridControl)_activeView).ShowCustomization(show);
        }
    }
}
