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

    public class BrariVanGrid : UserControl
    {
        public bool AllowPreviewing { get; set; }
        public bool AllowViewManagement { get; set; }
        public bool SaveSettings { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowIndicator { get; set; }
        public bool StoreFilter { get; set; }
        public string ViewKey { get; set; }
        public GridRenderer Renderer { get; set; }
        public ViewDefinitionCollection ViewDefinitions { get; set; }
        public ViewDefinition ActiveViewDefinition { get; set; }
        public ViewManagementType ViewManagementType { get; set; }
        public MetadataIdCollection MetadataIds { get; set; }
        public void ConsolidateMetadataIds() { throw new NotImplementedException(); }
        public void LoadComponentSettings() { throw new NotImplementedException(); }
        public void InitializeGrid(Credentials credentials, DataTable table) { throw new NotImplementedException(); }
        public void SelectViewByName(string viewName) { throw new NotImplementedException(); }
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

        public BrariVanSplitPanel()
        {
            _splitContainer.Dock = DockStyle.Fill;
            _splitContainer.FixedPanel = FixedPanel.Panel2;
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
                SetPanel(_splitContainer.Panel2, ref _rightPanel, value);
                if (value != null && _splitContainer.Width > value.Width) _splitContainer.SplitterDistance = _splitContainer.Width - value.Width;
            }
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
        protected virtual void PreApplyMetadata() { }
    }

    public class DialogButtonBar : UserControl
    {
        public Button CancelButton { get; set; }
        public DialogResult AcceptResult { get; set; }
        public DialogResult CancelResult { get; set; }
        public bool FormDefaultButtons { get; set; }
        public MetadataIdCollection MetadataIds { get; set; }
        public void ConsolidateMetadataIds() { throw new NotImplementedException(); }
        public event EventHandler AcceptButtonClick;
        public event EventHandler CancelButtonClick;
        public event EventHandler HelpButtonClick;
    }

    public class FieldObjectCollection
    {
        public void Add(FieldObject field) { throw new NotImplementedException(); }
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
