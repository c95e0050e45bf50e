// Stand-in for the BrariVan Technician Client host framework (BrariVan.Application.Framework.WinForms): view management (the ViewManager of saved views, its dialogs) and the grid status dialog.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using BrariVan.Application.Framework.AOM;
using BrariVan.Business.Dashboard;
using BrariVan.Core.BOM.Common;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using DevExpress.Utils;

namespace BrariVan.Application.Framework.WinForms
{
    public enum ViewType { Standard, ByPage, PivotGrid, System, User }

    public enum ViewDisplayType { Pivot, NewPage, ByPage, Print, Chart, KpiPointInTimeChart, KpiTrendGrid }

    public enum ViewManagementType { None }

    public class ViewDefinition
    {
        public ViewDefinition() { KeyFields = new FieldObjectCollection(); }
        public int MaxRows { get; set; }
        public string TableName { get; set; }
        public FieldObjectCollection KeyFields { get; private set; }
    }

    public class ViewDefinitionCollection : List<ViewDefinition>
    {
    }

    /// <summary>A view a <see cref="ViewManager"/> manages: its identity as saved, its layout, its changes.</summary>
    public interface IManagedView
    {
        int Id { get; set; }
        string Name { get; set; }
        string Key { get; set; }
        string Module { get; set; }
        string ViewCaption { get; set; }
        string DisplayText { get; set; }
        string TableName { get; set; }
        int MetaDataId { get; set; }
        int VersionNumber { get; set; }
        int DisplayOrder { get; set; }
        ViewType Type { get; set; }
        ViewDisplayType DisplayType { get; }
        bool Active { get; set; }
        bool Modified { get; }
        bool Corrupted { get; set; }
        bool IsSystemDefault { get; set; }
        IViewManageable Controller { get; set; }
        Exception LastError { get; set; }
        /// <summary>Restores a saved layout; an empty stream builds the default layout.</summary>
        void CloneView(Stream layout);
        /// <summary>Takes over another view's layout (and, without deepCopy, its data).</summary>
        void CloneView(IManagedView view, bool deepCopy);
        /// <summary>Writes the layout; the written layout becomes the one the view reverts to.</summary>
        void SaveLayoutToStream(Stream stream, OptionsLayoutBase options);
        /// <summary>Goes back to the layout last saved or restored.</summary>
        void Revert(bool doRefresh);
        event EventHandler ModifiedChanged;
    }

    /// <summary>The control that shows the active view of a <see cref="ViewManager"/> and creates its views.</summary>
    public interface IViewManageable
    {
        IManagedView ActiveView { get; set; }
        IManagedView NewManagedView(ViewDisplayType displayType);
        void RefreshDataSource();
        void AddView(IManagedView view);
        void RemoveView(IManagedView view);
    }

    public class ViewEventArgs : System.EventArgs
    {
        public ViewEventArgs(IManagedView view) { View = view; }
        public IManagedView View { get; private set; }
    }

    public class ManageViewsEventArgs : System.EventArgs
    {
        public ManageViewsEventArgs(bool handled) { Handled = handled; }
        public bool Handled { get; set; }
    }

    /// <summary>The name a user typed, to be accepted (IsValid) or refused by the dialog's owner.</summary>
    public class SaveAsEventArgs : System.EventArgs
    {
        public SaveAsEventArgs(string input) { Input = input; IsValid = true; }
        public string Input { get; private set; }
        public bool IsValid { get; set; }
    }

    /// <summary>
    /// The saved views of a view key (the system views and the signed-in technician's own) built as views of its
    /// managed control: one is active (shown by the control); views are saved, saved under a new name, reverted,
    /// renamed and deleted, and each change is told through the events.
    /// A view's Name is its type, its saved name, "[PIT]" when it reads a point-in-time KPI table, and its render
    /// type (Chart, Pivot): "SystemOverdue Work Orders[PIT]Chart".
    /// </summary>
    public class ViewManager : Component
    {
        public const string PointInTimeTag = "[PIT]";

        private readonly List<IManagedView> _views = new List<IManagedView>();
        private readonly Dictionary<IManagedView, GridView> _saved = new Dictionary<IManagedView, GridView>();
        private IManagedView _activeView;
        private Dashboard _service;

        public ViewManager() { MaxUserViewsCount = int.MaxValue; }
        public ViewManager(IContainer container) : this() { if (container != null) container.Add(this); }

        public int MaxUserViewsCount { get; set; }
        /// <summary>Kept for the callers; views are built once per Initialize either way.</summary>
        public bool AllowViewCaching { get; set; }
        public Credentials Credentials { get; set; }
        public IViewManageable ManagedControl { get; set; }
        public string ViewKey { get; private set; }
        public List<IManagedView> Views { get { return _views; } }

        /// <summary>The view the managed control shows; setting it shows the view with its data.</summary>
        public IManagedView ActiveView
        {
            get { return _activeView; }
            set
            {
                if (value == _activeView) return;
                if (value != null && !_views.Contains(value)) throw new ArgumentException("The view is not one of the manager's views.", "value");
                _activeView = value;
                if (ManagedControl != null)
                {
                    ManagedControl.ActiveView = value;
                    if (value != null) ManagedControl.RefreshDataSource();
                }
                if (value != null) Raise(ViewChanged, value);
            }
        }

        public event EventHandler Initialized;
        public event EventHandler<ViewEventArgs> ViewAdded;
        public event EventHandler<ViewEventArgs> ViewChanged;
        public event EventHandler<ViewEventArgs> ViewRenamed;
        public event EventHandler<ViewEventArgs> ViewRemoved;
        /// <summary>A view's saved layout changed (SaveView, or a save-as over a view of the same name).</summary>
        public event EventHandler<ViewEventArgs> ViewModified;

        /// <summary>
        /// Reads the saved views of the key that the technician sees, builds each through the managed control with
        /// its saved properties and layout (none: the default layout), activates the first one and raises Initialized.
        /// A view whose layout cannot be restored is kept as Corrupted.
        /// </summary>
        public void Initialize(object parameter, string viewKey, Credentials credentials)
        {
            FinalizeViews();
            if (credentials != null) Credentials = credentials;
            ViewKey = viewKey;
            GridViewCollection saved;
            using (DBSession session = DBSession.OpenNew(Credentials).Connect())
            {
                saved = GridView.Load(session, viewKey, Credentials == null ? -1 : Credentials.TechnicianId);
            }
            foreach (GridView record in saved)
            {
                IManagedView view = ManagedControl.NewManagedView((ViewDisplayType)record.RenderType);
                Apply(view, record);
                using (MemoryStream layout = new MemoryStream(Encoding.UTF8.GetBytes(record.Layout ?? string.Empty)))
                {
                    try
                    {
                        view.CloneView(layout);
                    }
                    catch (Exception exception)
                    {
                        view.LastError = exception;
                        view.Corrupted = true;
                    }
                }
                Apply(view, record);
                Add(view, record);
            }
            IManagedView first = _views.Find(v => !v.Corrupted && !v.IsSystemDefault);
            if (first != null) ActiveView = first;
            EventHandler handler = Initialized;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>True when a view of the module has that saved name, type and display type.</summary>
        public bool Contains(string module, string name, ViewType type, ViewDisplayType displayType)
        {
            return Find(module, name, type, displayType) != null;
        }

        /// <summary>Writes the active view's layout (and metadata id, version) to its saved view; the view is no longer modified.</summary>
        public bool SaveView()
        {
            IManagedView view = _activeView;
            GridView record;
            if (view == null || view.Corrupted || !_saved.TryGetValue(view, out record)) return false;
            record.Layout = LayoutOf(view);
            record.MetaDataId = view.MetaDataId;
            record.VersionNumber = view.VersionNumber;
            Save(record);
            Raise(ViewModified, view);
            return true;
        }

        /// <summary>Asks for a name and saves the active view as a user view of that name (DoSaveViewAs).</summary>
        public void SaveViewAs()
        {
            IManagedView view = _activeView;
            if (view == null) return;
            using (ViewNameDialog dialog = new ViewNameDialog("Save Current View As", "Name of the new view:", view.DisplayText, false))
            {
                dialog.AcceptInput += delegate(object sender, SaveAsEventArgs e) { e.IsValid = CanSaveUserViewAs(view, e.Input); };
                if (dialog.ShowDialog(OwnerForm()) != DialogResult.OK) return;
                if (!DoSaveViewAs(view, dialog.Value, ViewType.User, false))
                    TDE.ShowDialog("The view could not be saved.", TDE.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Saves a view under a name and type: a new saved view (a user view belongs to the technician), or the
        /// view of the same name, type and display type, which takes over the layout. The new view takes over the
        /// layout (and without deepCopy the data) of the view, which goes back to its saved layout, and becomes active.
        /// </summary>
        public bool DoSaveViewAs(IManagedView view, string name, ViewType type, bool deepCopy)
        {
            GridView source;
            if (view == null || string.IsNullOrEmpty(name) || !_saved.TryGetValue(view, out source)) return false;
            IManagedView target = Find(view.Module, name, type, view.DisplayType);
            if (target == view) return SaveView();
            if (target == null && type == ViewType.User && UserViewCount >= MaxUserViewsCount) return false;

            GridView record;
            if (target != null)
            {
                record = _saved[target];
            }
            else
            {
                record = new GridView();
                record.ViewKey = ViewKey;
                record.Module = source.Module;
                record.Name = name;
                record.Type = type;
                record.RenderType = source.RenderType;
                record.TableName = source.TableName;
                record.OwnerId = type == ViewType.User && Credentials != null ? Credentials.TechnicianId : -1;
                record.DisplayOrder = NextDisplayOrder();
                target = ManagedControl.NewManagedView((ViewDisplayType)record.RenderType);
                Apply(target, record);
            }
            target.CloneView(view, deepCopy);
            Apply(target, record);
            record.Layout = LayoutOf(target);
            Save(record);
            target.Id = record.Id;
            if (view.Modified) view.Revert(false);

            if (_views.Contains(target))
            {
                Raise(ViewModified, target);
            }
            else
            {
                Add(target, record);
                Raise(ViewAdded, target);
            }
            ActiveView = target;
            return true;
        }

        /// <summary>Throws away the active view's changes: back to its saved layout, with its data.</summary>
        public void AbandonViewChanges()
        {
            if (_activeView != null && _activeView.Modified) _activeView.Revert(true);
        }

        /// <summary>Renames a user view (its saved name, caption and Name); raises ViewRenamed.</summary>
        public bool RenameView(IManagedView view, string name)
        {
            GridView record;
            if (view == null || string.IsNullOrEmpty(name) || !_saved.TryGetValue(view, out record) || view.Type != ViewType.User) return false;
            IManagedView other = Find(view.Module, name, view.Type, view.DisplayType);
            if (other != null && other != view) return false;
            record.Name = name;
            Save(record);
            Apply(view, record);
            view.DisplayText = name;
            Raise(ViewRenamed, view);
            return true;
        }

        /// <summary>Deletes a user view; when it is the active one another view becomes active first. Raises ViewRemoved.</summary>
        public bool RemoveView(IManagedView view)
        {
            GridView record;
            if (view == null || !_saved.TryGetValue(view, out record) || view.Type != ViewType.User) return false;
            using (DBSession session = DBSession.OpenNew(Credentials).Connect())
            {
                GridView.Delete(session, record.Id);
                session.SaveChanges();
            }
            if (view == _activeView) ActiveView = _views.Find(v => v != view && !v.Corrupted && !v.IsSystemDefault);
            _views.Remove(view);
            _saved.Remove(view);
            if (ManagedControl != null) ManagedControl.RemoveView(view);
            Raise(ViewRemoved, view);
            Control control = view as Control;
            if (control != null) control.Dispose();
            return true;
        }

        /// <summary>Lets go of the views: they are disposed and the manager holds none.</summary>
        public void FinalizeViews()
        {
            IManagedView[] views = _views.ToArray();
            _views.Clear();
            _saved.Clear();
            _activeView = null;
            foreach (IManagedView view in views)
            {
                if (ManagedControl != null) ManagedControl.RemoveView(view);
                Control control = view as Control;
                if (control != null) control.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                FinalizeViews();
                if (_service != null) _service.Dispose();
                _service = null;
            }
            base.Dispose(disposing);
        }

        internal int UserViewCount { get { return _views.FindAll(v => v.Type == ViewType.User).Count; } }

        internal string SavedName(IManagedView view)
        {
            GridView record;
            return _saved.TryGetValue(view, out record) ? record.Name : null;
        }

        /// <summary>Whether the active view may be saved as a user view of that name (asks before replacing one).</summary>
        private bool CanSaveUserViewAs(IManagedView view, string name)
        {
            if (string.IsNullOrEmpty(name) || name.Trim().Length == 0) return false;
            if (Contains(view.Module, name, ViewType.User, view.DisplayType))
            {
                return TDE.ShowDialog("A view named '" + name + "' already exists. Do you want to replace it?", TDE.ProductName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
            }
            if (UserViewCount >= MaxUserViewsCount)
            {
                TDE.ShowDialog("No more than " + MaxUserViewsCount + " views of your own can be saved.", TDE.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        private IManagedView Find(string module, string name, ViewType type, ViewDisplayType displayType)
        {
            foreach (IManagedView view in _views)
            {
                GridView record = _saved[view];
                if (string.Equals(record.Module, module, StringComparison.CurrentCultureIgnoreCase) &&
                    string.Equals(record.Name, name, StringComparison.CurrentCultureIgnoreCase) &&
                    view.Type == type && view.DisplayType == displayType)
                {
                    return view;
                }
            }
            return null;
        }

        private void Add(IManagedView view, GridView record)
        {
            _views.Add(view);
            _saved[view] = record;
            if (ManagedControl != null) ManagedControl.AddView(view);
        }

        /// <summary>Gives the view the properties of its saved view.</summary>
        private void Apply(IManagedView view, GridView record)
        {
            view.Id = record.Id;
            view.Key = ViewKey;
            view.Name = Convert.ToString(record.Type) + record.Name + (IsPointInTime(record.TableName) ? PointInTimeTag : "") + Convert.ToString(record.RenderType);
            view.ViewCaption = record.Name;
            view.Module = record.Module;
            view.Type = (ViewType)record.Type;
            view.TableName = record.TableName;
            view.MetaDataId = record.MetaDataId;
            view.VersionNumber = record.VersionNumber;
            view.DisplayOrder = record.DisplayOrder;
            view.IsSystemDefault = record.IsSystemDefault;
        }

        /// <summary>True when the view's table is a KPI table of current values (not trending).</summary>
        private bool IsPointInTime(string tableName)
        {
            if (string.IsNullOrEmpty(tableName)) return false;
            if (_service == null) _service = DashboardFactory.GetInstance(Credentials);
            try
            {
                return !_service.GetDashboardViewDefinition(tableName).IsTrending;
            }
            catch (DashboardException)
            {
                return false;
            }
        }

        private int NextDisplayOrder()
        {
            int order = 0;
            foreach (GridView record in _saved.Values) order = Math.Max(order, record.DisplayOrder);
            return order + 1;
        }

        private void Save(GridView record)
        {
            using (DBSession session = DBSession.OpenNew(Credentials).Connect())
            {
                record.Save(session);
                session.SaveChanges();
            }
        }

        private static string LayoutOf(IManagedView view)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                view.SaveLayoutToStream(stream, OptionsLayoutBase.FullLayout);
                stream.Position = 0;
                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        private void Raise(EventHandler<ViewEventArgs> handler, IManagedView view)
        {
            if (handler != null) handler(this, new ViewEventArgs(view));
        }

        internal static Form OwnerForm()
        {
            Form form = Form.ActiveForm;
            if (form == null && System.Windows.Forms.Application.OpenForms.Count > 0) form = System.Windows.Forms.Application.OpenForms[0];
            return form != null && form.Visible ? form : null;
        }
    }

    /// <summary>Lists the user's own views of a view manager: rename or delete them.</summary>
    public class ManageViewDialog
    {
        public void Execute(ViewManager manager)
        {
            using (Form form = new Form())
            {
                form.Text = "Manage Views";
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MinimizeBox = form.MaximizeBox = form.ShowInTaskbar = false;
                form.StartPosition = FormStartPosition.CenterParent;
                form.ClientSize = new Size(380, 240);

                ListBox list = new ListBox();
                list.SetBounds(12, 12, 260, 216);
                list.DisplayMember = "DisplayText";
                Button rename = new Button { Text = "&Rename...", Bounds = new Rectangle(284, 12, 84, 26) };
                Button delete = new Button { Text = "&Delete", Bounds = new Rectangle(284, 44, 84, 26) };
                Button close = new Button { Text = "Close", Bounds = new Rectangle(284, 202, 84, 26), DialogResult = DialogResult.Cancel };
                form.Controls.AddRange(new Control[] { list, rename, delete, close });
                form.CancelButton = close;

                EventHandler fill = delegate
                {
                    list.Items.Clear();
                    foreach (IManagedView view in manager.Views)
                        if (view.Type == ViewType.User) list.Items.Add(view);
                    rename.Enabled = delete.Enabled = list.Items.Count > 0;
                    if (list.Items.Count > 0) list.SelectedIndex = 0;
                };
                rename.Click += delegate
                {
                    IManagedView view = list.SelectedItem as IManagedView;
                    if (view == null) return;
                    using (ViewNameDialog dialog = new ViewNameDialog("Rename View", "New name of the view:", manager.SavedName(view), false))
                    {
                        dialog.AcceptInput += delegate(object sender, SaveAsEventArgs e)
                        {
                            e.IsValid = e.Input.Trim().Length > 0 && (string.Equals(e.Input, manager.SavedName(view), StringComparison.CurrentCultureIgnoreCase)
                                || !manager.Contains(view.Module, e.Input, view.Type, view.DisplayType));
                        };
                        if (dialog.ShowDialog(form) == DialogResult.OK) manager.RenameView(view, dialog.Value);
                    }
                    fill(null, EventArgs.Empty);
                };
                delete.Click += delegate
                {
                    IManagedView view = list.SelectedItem as IManagedView;
                    if (view == null) return;
                    if (TDE.ShowDialog("Delete the view '" + view.DisplayText + "'?", form.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        manager.RemoveView(view);
                    fill(null, EventArgs.Empty);
                };
                fill(null, EventArgs.Empty);
                form.ShowDialog(ViewManager.OwnerForm());
            }
        }
    }

    /// <summary>Asks for the name (and metadata id and version) under which a view is saved as a system view.</summary>
    public class SystemViewEditor
    {
        public event EventHandler<SaveAsEventArgs> AcceptInput;
        public string Value { get; private set; }
        public int MetaDataID { get; private set; }
        public int VersionNumber { get; private set; }

        public bool ExecuteManagedView(IManagedView view)
        {
            using (ViewNameDialog dialog = new ViewNameDialog("Save as System View", "Name of the system view:", view.DisplayText, true))
            {
                dialog.MetadataId = view.MetaDataId;
                dialog.AcceptInput += delegate(object sender, SaveAsEventArgs e)
                {
                    EventHandler<SaveAsEventArgs> handler = AcceptInput;
                    if (handler != null) handler(this, e);
                };
                if (dialog.ShowDialog(ViewManager.OwnerForm()) != DialogResult.OK) return false;
                Value = dialog.Value;
                MetaDataID = dialog.MetadataId;
                VersionNumber = dialog.VersionNumber;
                return true;
            }
        }
    }

    /// <summary>The small dialog that asks for a view's name; OK closes it only when AcceptInput finds the name valid.</summary>
    internal sealed class ViewNameDialog : Form
    {
        private readonly TextBox _name = new TextBox();
        private readonly NumericUpDown _metadataId = new NumericUpDown { Minimum = -1, Maximum = int.MaxValue };
        private readonly NumericUpDown _version = new NumericUpDown { Minimum = 1, Maximum = int.MaxValue };

        public ViewNameDialog(string caption, string prompt, string name, bool withMetadata)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            int y = 12;
            Controls.Add(new Label { Text = prompt, Bounds = new Rectangle(12, y, 300, 16) });
            _name.Bounds = new Rectangle(12, y += 18, 300, 20);
            _name.Text = name;
            Controls.Add(_name);
            if (withMetadata)
            {
                Controls.Add(new Label { Text = "Metadata id:", Bounds = new Rectangle(12, y += 28, 140, 16) });
                Controls.Add(new Label { Text = "Version:", Bounds = new Rectangle(162, y, 140, 16) });
                _metadataId.Bounds = new Rectangle(12, y += 18, 140, 20);
                _version.Bounds = new Rectangle(162, y, 150, 20);
                Controls.Add(_metadataId);
                Controls.Add(_version);
            }
            Button ok = new Button { Text = "OK", Bounds = new Rectangle(156, y += 32, 75, 24) };
            Button cancel = new Button { Text = "Cancel", Bounds = new Rectangle(237, y, 75, 24), DialogResult = DialogResult.Cancel };
            ok.Click += delegate
            {
                SaveAsEventArgs e = new SaveAsEventArgs(Value);
                EventHandler<SaveAsEventArgs> handler = AcceptInput;
                if (handler != null) handler(this, e);
                if (!e.IsValid || Value.Length == 0) return;
                DialogResult = DialogResult.OK;
            };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(324, y + 36);
        }

        public event EventHandler<SaveAsEventArgs> AcceptInput;
        public string Value { get { return _name.Text.Trim(); } }
        public int MetadataId { get { return (int)_metadataId.Value; } set { _metadataId.Value = Math.Max(-1, value); } }
        public int VersionNumber { get { return (int)_version.Value; } }
    }

    /// <summary>"Please wait" while a grid or KPI is built: shown over the program's window when created, until closed.</summary>
    public class BrariVanGridStatusDialog : Form
    {
        public BrariVanGridStatusDialog(string message, string caption)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(320, 70);
            Controls.Add(new Label { Text = message, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            Form owner = ViewManager.OwnerForm();
            if (owner == null) return;
            Location = new Point(owner.Left + (owner.Width - Width) / 2, owner.Top + (owner.Height - Height) / 2);
            Show(owner);
            Update();
        }
    }
}
