// Stand-in for the BrariVan Technician Client host framework (BrariVan.Application.Framework.WinForms): the members the Dashboard add-in calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using BrariVan.Application.Framework.AOM;
using BrariVan.Core.BOM;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Framework.ErrorHandling;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraNavBar;

namespace BrariVan.Application.Framework.WinForms
{
    public class BrariVanCheckBox : CheckBox
    {
    }

    /// <summary>
    /// A dialog that edits one object (its EditableObject). When it loads it opens a DBSession and binds the object
    /// (BindFormToData). SaveAndClose writes the bound controls' values into the object, calls Persist, commits,
    /// calls NotifyEditableObjectChanged and closes with OK; CancelAndClose closes with Cancel and saves nothing.
    /// </summary>
    public class BrariVanDialog : BrariVanForm
    {
        private readonly EditableObjectChangeType _changeType;

        public BrariVanDialog()
        {
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
        }

        public BrariVanDialog(object editableObject, EditableObjectChangeType changeType) : this()
        {
            EditableObject = editableObject;
            _changeType = changeType;
        }

        protected object EditableObject { get; private set; }

        /// <summary>The dialog's session, open while the dialog is (for a dialog that edits an object).</summary>
        protected DBSession DBSession { get; private set; }

        protected virtual void BindFormToData() { }
        public virtual void NotifyEditableObjectChanged(EditableObjectChangeType changeType) { }
        public virtual void Persist() { }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            IWindow main = TDE.ActiveExplorer as IWindow;
            Form parent = Owner ?? (main == null ? null : main.ParentForm);
            if (StartPosition == FormStartPosition.CenterParent && parent != null && parent.Visible && parent != this)
                Location = new Point(parent.Left + (parent.Width - Width) / 2, parent.Top + (parent.Height - Height) / 2);
            if (EditableObject != null && DBSession == null) DBSession = DBSession.OpenNew(TDE.Credentials).Connect();
            BindFormToData();
        }

        protected void CancelAndClose()
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>Saves the object (a failure is shown, rolled back, and the dialog stays open), then closes with OK.</summary>
        protected void SaveAndClose()
        {
            if (!ValidateChildren()) return;
            WriteBoundValues(this);
            try
            {
                Persist();
                DBSession.SaveChanges();
            }
            catch (Exception exception)
            {
                DBSession.Close();
                DBSession = DBSession.OpenNew(TDE.Credentials).Connect();
                TDE.ShowErrorDialog(exception);
                return;
            }
            NotifyEditableObjectChanged(_changeType);
            DialogResult = DialogResult.OK;
        }

        /// <summary>Shows the application help at the dialog's help context.</summary>
        protected void Help()
        {
            TechnicianClient.AddIn.Administration.AdministrationAddIn help = TechnicianClient.AddIn.Administration.AdministrationAddIn.Instance;
            if (help != null) help.ShowApplicationHelpWindow(HelpContextId);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (DBSession != null) DBSession.Close();
        }

        private static void WriteBoundValues(Control control)
        {
            foreach (Binding binding in control.DataBindings) binding.WriteValue();
            foreach (Control child in control.Controls) WriteBoundValues(child);
        }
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

        /// <summary>Shows the view in a small window (the stand-in shows no asset views); its name is its type (System or User) followed by its caption.</summary>
        public void SelectViewByName(string viewName)
        {
            string view = "the view " + viewName;
            foreach (string type in new[] { "System", "User" })
                if (viewName.StartsWith(type, StringComparison.Ordinal) && viewName.Length > type.Length)
                    view = "the " + type.ToLowerInvariant() + " view " + viewName.Substring(type.Length);
            global::BrariVan.Application.TechnicianClient.AddIn.Administration.StandInWindow.Open("Inventory View", "The inventory's browse grid, showing " + view + ".");
        }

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

    /// <summary>A date-time picker with its caption above it; EditValue is the value it binds.</summary>
    public class BrariVanLabeledDateTimePicker : UserControl
    {
        private readonly Label _label = new Label();
        private readonly DateTimePicker _picker = new DateTimePicker();
        private string _displayFormatString;

        public BrariVanLabeledDateTimePicker()
        {
            _label.Dock = DockStyle.Top;
            _label.Height = 15;
            _picker.Dock = DockStyle.Top;
            _picker.Format = DateTimePickerFormat.Custom;
            _picker.ValueChanged += delegate { if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty); };
            Controls.Add(_picker);
            Controls.Add(_label);
            Height = 36;
        }

        public string Caption { get { return _label.Text; } set { _label.Text = value; } }

        /// <summary>The value (kept within the dates the picker can show).</summary>
        public DateTime DateTime
        {
            get { return _picker.Value; }
            set { _picker.Value = value < _picker.MinDate ? _picker.MinDate : value > _picker.MaxDate ? _picker.MaxDate : value; }
        }

        [Bindable(true)]
        public object EditValue
        {
            get { return _picker.Value; }
            set { if (value is DateTime) DateTime = (DateTime)value; }
        }

        public event EventHandler EditValueChanged;

        /// <summary>The format shown: a .NET date-time format ("g": short date and time).</summary>
        public string DisplayFormatString
        {
            get { return _displayFormatString; }
            set
            {
                _displayFormatString = value;
                string pattern = value;
                if (value != null && value.Length == 1)
                {
                    try { pattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetAllDateTimePatterns(value[0])[0]; }
                    catch (ArgumentException) { }
                }
                _picker.CustomFormat = pattern;
            }
        }

        public string EditFormatString { get; set; }
        public string EditMask { get; set; }
        public ErrorIconAlignment ErrorIconAlignment { get; set; }
        public string FormKey { get; set; }
        public bool HasPaddingForErrorIcon { get; set; }
    }

    /// <summary>A multi-line text box with its caption above it; its Text is the text box's.</summary>
    public class BrariVanLabeledMemo : UserControl
    {
        private readonly Label _label = new Label();
        private readonly TextBox _textBox = new TextBox();

        public BrariVanLabeledMemo()
        {
            _label.Dock = DockStyle.Top;
            _label.Height = 15;
            _textBox.Multiline = true;
            _textBox.AcceptsReturn = true;
            _textBox.ScrollBars = ScrollBars.Vertical;
            _textBox.Dock = DockStyle.Fill;
            _textBox.TextChanged += delegate { OnTextChanged(EventArgs.Empty); };
            Controls.Add(_textBox);
            Controls.Add(_label);
        }

        public string Caption { get { return _label.Text; } set { _label.Text = value; } }

        [Browsable(true), Bindable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text { get { return _textBox.Text; } set { _textBox.Text = value; } }

        public ErrorIconAlignment ErrorIconAlignment { get; set; }
        public string FormKey { get; set; }
        public bool HasPaddingForErrorIcon { get; set; }
    }

    /// <summary>
    /// A link label. Mono's LinkLabel lays out no link in a label lower than a line, nor in text aligned right or centred
    /// (it puts it outside the label): this one is at least a line high and aligns its text left, fitting its width to
    /// the text with its right edge (or centre) where it was.
    /// </summary>
    public class BrariVanLinkLabel : LinkLabel
    {
        private ContentAlignment _placement = ContentAlignment.TopLeft;

        public override ContentAlignment TextAlign
        {
            get { return base.TextAlign; }
            set
            {
                _placement = value;
                string name = value.ToString();
                base.TextAlign = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), name.Substring(0, name.IndexOfAny("LCR".ToCharArray(), 1)) + "Left");
                FitToText();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            FitToText();
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, width, AutoSize ? height : Math.Max(height, FontHeight + 4), specified);
        }

        private void FitToText()
        {
            string placement = _placement.ToString();
            if (AutoSize || placement.EndsWith("Left", StringComparison.Ordinal)) return;
            int width = PreferredWidth;
            SetBounds(placement.EndsWith("Right", StringComparison.Ordinal) ? Right - width : Left + (Width - width) / 2, Top, width, Height);
        }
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

    /// <summary>
    /// The OK, Cancel and Help buttons at the bottom of a dialog. A click raises the button's event, then gives the form
    /// AcceptResult or CancelResult when set; FormDefaultButtons makes OK and Cancel the form's Enter and Esc buttons.
    /// </summary>
    public class DialogButtonBar : UserControl
    {
        private readonly FlowLayoutPanel _buttons = new FlowLayoutPanel();
        private readonly Button _acceptButton = new Button();
        private readonly Button _cancelButton = new Button();
        private readonly Button _helpButton = new Button();
        private readonly MetadataIdCollection _metadataIds = new MetadataIdCollection();
        private bool _formDefaultButtons;

        public DialogButtonBar()
        {
            _acceptButton.Name = "acceptButton";
            _acceptButton.Text = "OK";
            _acceptButton.Click += delegate { Raise(AcceptButtonClick); SetResult(AcceptResult); };
            _cancelButton.Name = "cancelButton";
            _cancelButton.Text = "Cancel";
            _cancelButton.Click += delegate { Raise(CancelButtonClick); SetResult(CancelResult); };
            _helpButton.Name = "helpButton";
            _helpButton.Text = "Help";
            _helpButton.Click += delegate { OnHelp(); };
            _buttons.FlowDirection = FlowDirection.RightToLeft;
            _buttons.WrapContents = false;
            _buttons.Dock = DockStyle.Fill;
            _buttons.Controls.Add(_cancelButton);
            _buttons.Controls.Add(_acceptButton);
            _buttons.Controls.Add(_helpButton);
            Controls.Add(_buttons);
        }

        public Button CancelButton { get { return _cancelButton; } }
        public DialogResult AcceptResult { get; set; }
        public DialogResult CancelResult { get; set; }

        public bool FormDefaultButtons
        {
            get { return _formDefaultButtons; }
            set { _formDefaultButtons = value; SetFormButtons(); }
        }

        public MetadataIdCollection MetadataIds { get { return _metadataIds; } }

        /// <summary>Joins the metadata items to the buttons they name (acceptButton, cancelButton, helpButton).</summary>
        public void ConsolidateMetadataIds()
        {
            foreach (MetadataItem item in _metadataIds)
            {
                if (item.ThisComponent != null || item.ComponentName == null) continue;
                Control[] found = _buttons.Controls.Find(item.ComponentName, false);
                if (found.Length > 0) item.ThisComponent = found[0];
            }
        }

        public event EventHandler AcceptButtonClick;
        public event EventHandler CancelButtonClick;
        public event EventHandler HelpButtonClick;

        public override Size GetPreferredSize(Size proposedSize)
        {
            return new Size(Math.Max(MinimumSize.Width, proposedSize.Width), Padding.Vertical + _acceptButton.Height + _acceptButton.Margin.Vertical);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            SetFormButtons();
        }

        private void SetFormButtons()
        {
            Form form = FindForm();
            if (!_formDefaultButtons || form == null) return;
            form.AcceptButton = _acceptButton;
            form.CancelButton = _cancelButton;
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null) handler(this, EventArgs.Empty);
        }

        private void SetResult(DialogResult result)
        {
            Form form = FindForm();
            if (result != DialogResult.None && form != null) form.DialogResult = result;
        }

        /// <summary>Raises HelpButtonClick; without a handler shows the application help at the form's help context.</summary>
        private void OnHelp()
        {
            if (HelpButtonClick != null)
            {
                HelpButtonClick(this, EventArgs.Empty);
                return;
            }
            BrariVanForm form = FindForm() as BrariVanForm;
            TechnicianClient.AddIn.Administration.AdministrationAddIn help = TechnicianClient.AddIn.Administration.AdministrationAddIn.Instance;
            if (form != null && help != null) help.ShowApplicationHelpWindow(form.HelpContextId);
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
