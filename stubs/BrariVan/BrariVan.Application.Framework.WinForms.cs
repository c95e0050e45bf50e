// Stand-in for the BrariVan Technician Client host framework (BrariVan.Application.Framework.WinForms): the members the Dashboard add-in calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using System.Drawing.Imaging;
using System.Drawing.Printing;
using BrariVan.Application.Framework.AOM;
using BrariVan.Business.Dashboard;
using BrariVan.Core.BOM;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Framework.ErrorHandling;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraNavBar;

namespace BrariVan.Application.Framework.WinForms
{
    public class BrariVanCheckBox : CheckBox
    {
    }

    public class BrariVanDialog : BrariVanForm
    {
        public BrariVanDialog() { }
        public BrariVanDialog(object editableObject, EditableObjectChangeType changeType) { }
        protected object EditableObject { get; set; }
        protected DBSession DBSession { get; set; }
        protected virtual void BindFormToData() { }
        public virtual void NotifyEditableObjectChanged(EditableObjectChangeType changeType) { }
        public virtual void Persist() { }
        protected void CancelAndClose() { throw new NotImplementedException(); }
        protected void SaveAndClose() { throw new NotImplementedException(); }
        protected void Help() { throw new NotImplementedException(); }
    }

    /// <summary>
    /// A read-only grid of a DataTable's rows (InitializeGrid), whole rows selected. A double-click on a row raises
    /// DoubleClick; the grid's ContextMenuStrip opens on the row right-clicked. FocusedDataRow is the selected row.
    /// </summary>
    public class BrariVanGrid : UserControl
    {
        private readonly DataGridView _grid = new DataGridView();
        private readonly GridRenderer _renderer = new GridRenderer();
        private readonly ViewDefinitionCollection _viewDefinitions = new ViewDefinitionCollection();
        private readonly MetadataIdCollection _metadataIds = new MetadataIdCollection();

        public BrariVanGrid()
        {
            _grid.Dock = DockStyle.Fill;
            _grid.ReadOnly = true;
            _grid.AllowUserToAddRows = false;
            _grid.AllowUserToDeleteRows = false;
            _grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _grid.MultiSelect = false;
            _grid.BackgroundColor = SystemColors.Window;
            _grid.DataBindingComplete += delegate { _grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells); };
            _grid.CellDoubleClick += delegate(object sender, DataGridViewCellEventArgs e) { if (e.RowIndex >= 0) OnDoubleClick(e); };
            _grid.CellMouseDown += delegate(object sender, DataGridViewCellMouseEventArgs e)
            {
                if (e.Button == MouseButtons.Right && e.RowIndex >= 0) _grid.CurrentCell = _grid.Rows[e.RowIndex].Cells[Math.Max(0, e.ColumnIndex)];
            };
            Controls.Add(_grid);
        }

        public bool AllowPreviewing { get; set; }
        public bool AllowViewManagement { get; set; }
        public bool SaveSettings { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowIndicator { get { return _grid.RowHeadersVisible; } set { _grid.RowHeadersVisible = value; } }
        public bool StoreFilter { get; set; }
        public string ViewKey { get; set; }
        public GridRenderer Renderer { get { return _renderer; } }
        public ViewDefinitionCollection ViewDefinitions { get { return _viewDefinitions; } }

        /// <summary>The view shown: the first view definition (one is added when there is none).</summary>
        public ViewDefinition ActiveViewDefinition
        {
            get
            {
                if (_viewDefinitions.Count == 0) _viewDefinitions.Add(new ViewDefinition());
                return _viewDefinitions[0];
            }
        }

        public ViewManagementType ViewManagementType { get; set; }
        public MetadataIdCollection MetadataIds { get { return _metadataIds; } }

        /// <summary>The rows shown (null before InitializeGrid).</summary>
        public DataTable DataTable { get { return _grid.DataSource as DataTable; } }

        /// <summary>The row the user selected, or null.</summary>
        public DataRow FocusedDataRow
        {
            get
            {
                DataRowView row = _grid.CurrentRow == null ? null : _grid.CurrentRow.DataBoundItem as DataRowView;
                return row == null ? null : row.Row;
            }
        }

        /// <summary>Selects the row at that position.</summary>
        public void FocusRow(int rowIndex) { _grid.CurrentCell = _grid.Rows[rowIndex].Cells[0]; }

        /// <summary>Metadata is gathered when the form is shown; nothing to do beforehand.</summary>
        public void ConsolidateMetadataIds() { }

        /// <summary>The grid keeps no user settings of its own.</summary>
        public void LoadComponentSettings() { }

        /// <summary>Shows the rows of the table (at most the active view's MaxRows), first row selected.</summary>
        public void InitializeGrid(Credentials credentials, DataTable table)
        {
            int maxRows = ActiveViewDefinition.MaxRows;
            if (table != null && maxRows > 0 && table.Rows.Count > maxRows)
            {
                DataTable first = table.Clone();
                for (int i = 0; i < maxRows; i++) first.ImportRow(table.Rows[i]);
                table = first;
            }
            _grid.DataSource = table;
        }

        public void SelectViewByName(string viewName) { throw new NotImplementedException(); }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            _grid.ContextMenuStrip = ContextMenuStrip;
        }
    }

    public class BrariVanGridLocalizer : GridLocalizer
    {
        /// <summary>The grid's texts, in English.</summary>
        public string GetLocalizedString(GridStringKeys key)
        {
            switch (key)
            {
                case GridStringKeys.GridGroupColumnUnknown: return "(unknown)";
                case GridStringKeys.CorruptViewName: return "Corrupt";
                case GridStringKeys.ViewManagerOverrideExistingSystemView: return "A system view named '{0}' already exists. Do you want to replace it?";
                default: return "Replace System View";
            }
        }
    }

    public class BrariVanGroupControl : GroupControl
    {
    }

    public class BrariVanLabel : Label
    {
        public bool IsRequired { get; set; }
    }

    /// <summary>A combo box with its caption above it.</summary>
    public class BrariVanLabeledComboBox : UserControl
    {
        private readonly Label _label = new Label();
        private readonly ComboBox _comboBox = new ComboBox();

        public BrariVanLabeledComboBox()
        {
            _label.Dock = DockStyle.Top;
            _label.Height = 15;
            _comboBox.Dock = DockStyle.Top;
            Controls.Add(_comboBox);
            Controls.Add(_label);
            Height = 36;
        }

        public string Caption { get { return _label.Text; } set { _label.Text = value; } }
        public string Label { get { return _label.Text; } set { _label.Text = value; } }
        public object DataSource { get { return _comboBox.DataSource; } set { _comboBox.DataSource = value; } }
        public string DisplayMember { get { return _comboBox.DisplayMember; } set { _comboBox.DisplayMember = value; } }
        public string ValueMember { get { return _comboBox.ValueMember; } set { _comboBox.ValueMember = value; } }
        public ComboBoxStyle DropDownStyle { get { return _comboBox.DropDownStyle; } set { _comboBox.DropDownStyle = value; } }
        public int SelectedIndex { get { return _comboBox.SelectedIndex; } set { _comboBox.SelectedIndex = value; } }
        public ComboBox ComboBox { get { return _comboBox; } }
        public ErrorIconAlignment ErrorIconAlignment { get; set; }
        public string FormKey { get; set; }
        public bool HasPaddingForErrorIcon { get; set; }
    }

    public class BrariVanLabeledDateTimePicker : UserControl
    {
        public string Caption { get; set; }
        public DateTime DateTime { get; set; }
        public string DisplayFormatString { get; set; }
        public string EditFormatString { get; set; }
        public string EditMask { get; set; }
        public ErrorIconAlignment ErrorIconAlignment { get; set; }
        public string FormKey { get; set; }
        public bool HasPaddingForErrorIcon { get; set; }
    }

    public class BrariVanLabeledMemo : UserControl
    {
        public string Caption { get; set; }
        public ErrorIconAlignment ErrorIconAlignment { get; set; }
        public string FormKey { get; set; }
        public bool HasPaddingForErrorIcon { get; set; }
    }

    public class BrariVanLinkLabel : LinkLabel
    {
    }

    public class BrariVanNavBarGroup : NavBarGroup
    {
    }

    public class BrariVanNavBarItem : NavBarItem
    {
    }

    /// <summary>Two panels side by side; the right one can be hidden.</summary>
    public class BrariVanSplitPanel : UserControl
    {
        private readonly SplitContainer _splitContainer = new SplitContainer();
        private Control _leftPanel;
        private Control _rightPanel;
        private int _rightPanelWidth;

        public BrariVanSplitPanel()
        {
            _splitContainer.Dock = DockStyle.Fill;
            _splitContainer.FixedPanel = FixedPanel.Panel2;
            _splitContainer.SizeChanged += delegate { KeepRightPanelWidth(); };
            Controls.Add(_splitContainer);
        }

        public bool ShowRightPanel
        {
            get { return !_splitContainer.Panel2Collapsed; }
            set { _splitContainer.Panel2Collapsed = !value; }
        }

        public Control LeftPanel
        {
            get { return _leftPanel; }
            set { SetPanel(_splitContainer.Panel1, ref _leftPanel, value); }
        }

        public Control RightPanel
        {
            get { return _rightPanel; }
            set
            {
                _rightPanelWidth = value == null ? 0 : value.Width;
                SetPanel(_splitContainer.Panel2, ref _rightPanel, value);
                KeepRightPanelWidth();
            }
        }

        /// <summary>Gives the right panel the width it came with, as soon as the split panel is wide enough for it.</summary>
        private void KeepRightPanelWidth()
        {
            int distance = _splitContainer.Width - _rightPanelWidth - _splitContainer.SplitterWidth;
            if (_rightPanelWidth <= 0 || distance <= _splitContainer.Panel1MinSize) return;
            _splitContainer.SplitterDistance = distance;
            _rightPanelWidth = 0;
        }

        /// <summary>The split panel keeps no user settings of its own.</summary>
        public void LoadComponentSettings() { }

        private static void SetPanel(SplitterPanel panel, ref Control field, Control value)
        {
            if (field != null) panel.Controls.Remove(field);
            field = value;
            if (value == null) return;
            value.Dock = DockStyle.Fill;
            panel.Controls.Add(value);
        }
    }

    public class BrariVanToolStripButton : ToolStripButton
    {
    }

    public class BrariVanWindow : BrariVanForm
    {
        /// <summary>Called as the window loads, before its metadata is applied: a window registers further ids here.</summary>
        protected virtual void PreApplyMetadata() { }

        protected override void OnLoad(EventArgs e)
        {
            PreApplyMetadata();
            base.OnLoad(e);
        }
    }

    /// <summary>The OK, Cancel and Help buttons at the bottom of a window, right-aligned; each raises its event.</summary>
    public class DialogButtonBar : UserControl
    {
        private readonly Button _acceptButton = new Button();
        private readonly Button _cancelButton = new Button();
        private readonly Button _helpButton = new Button();
        private readonly MetadataIdCollection _metadataIds = new MetadataIdCollection();

        public DialogButtonBar()
        {
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Fill;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.WrapContents = false;
            AddButton(buttons, _helpButton, "helpButton", "Help", delegate { Raise(HelpButtonClick); });
            AddButton(buttons, _cancelButton, "cancelButton", "Cancel", delegate { Raise(CancelButtonClick); });
            AddButton(buttons, _acceptButton, "acceptButton", "OK", delegate { Raise(AcceptButtonClick); });
            Controls.Add(buttons);
        }

        public Button CancelButton { get { return _cancelButton; } }
        public DialogResult AcceptResult { get; set; }
        public DialogResult CancelResult { get; set; }
        public bool FormDefaultButtons { get; set; }
        public MetadataIdCollection MetadataIds { get { return _metadataIds; } }

        /// <summary>Joins each metadata id named after one of the buttons to that button.</summary>
        public void ConsolidateMetadataIds()
        {
            foreach (MetadataItem item in _metadataIds)
            {
                Control[] found = item.ComponentName == null ? new Control[0] : Controls.Find(item.ComponentName, true);
                if (item.ThisComponent == null && found.Length > 0) item.ThisComponent = found[0];
            }
        }

        public event EventHandler AcceptButtonClick;
        public event EventHandler CancelButtonClick;
        public event EventHandler HelpButtonClick;

        public override Size GetPreferredSize(Size proposedSize)
        {
            return new Size(Math.Max(MinimumSize.Width, 3 * (_acceptButton.Width + 6)), Padding.Vertical + _acceptButton.Height + 6);
        }

        private static void AddButton(FlowLayoutPanel panel, Button button, string name, string text, EventHandler click)
        {
            button.Name = name;
            button.Text = text;
            button.Click += click;
            panel.Controls.Add(button);
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }

    public class FieldObjectCollection : List<FieldObject>
    {
    }

    public class GridErrorCode : ErrorCode
    {
        private GridErrorCode(string code) : base(code) { }
        public static readonly GridErrorCode InvalidViewLayout = new GridErrorCode("InvalidViewLayout");
    }

    public class GridException : BaseException
    {
        public GridException(Exception inner, GridErrorCode code, params object[] parameters) : base(inner, code, parameters) { }
        public GridException(GridErrorCode code, params object[] parameters) : base(code, parameters) { }
    }

    public class GridRenderer
    {
        public object Source { get; set; }
    }

    public enum GridStringKeys { GridGroupColumnUnknown, CorruptViewName, ViewManagerOverrideExistingSystemView, ViewManagerOverrideExistingSystemViewCaption }

    public class GridViewInfo
    {
    }

    public class TableLayoutOrganizer : Component
    {
        public TableLayoutOrganizer(IContainer container) { }
        public bool IsSettingTabIndexes { get; set; }
    }

}
