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
    public enum AnchorPosition { TopCenter }

    public class BalloonDescriptor
    {
        public BalloonDescriptor(Control control, AnchorPosition anchor, Point offset, BeakPosition beak) { }
    }

    public enum BeakPosition { Bottom }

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
        public string GetLocalizedString(GridStringKeys key) { throw new NotImplementedException(); }
    }

    public class BrariVanGridStatusDialog : Form
    {
        public BrariVanGridStatusDialog(string message, string caption) { }
    }

    public class BrariVanGroupControl : GroupControl
    {
    }

    public class BrariVanLabel : Label
    {
        public bool IsRequired { get; set; }
    }

    public class BrariVanLabeledComboBox : UserControl
    {
        public string Caption { get; set; }
        public string Label { get; set; }
        public object DataSource { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public ComboBoxStyle DropDownStyle { get; set; }
        public int SelectedIndex { get; set; }
        public ComboBox ComboBox { get; set; }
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

    public class BrariVanSplitPanel : UserControl
    {
        public bool ShowRightPanel { get; set; }
        public Control LeftPanel { get; set; }
        public Control RightPanel { get; set; }
        public void LoadComponentSettings() { throw new NotImplementedException(); }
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

    public class GuidedStep
    {
        public string FullName { get; set; }
        public object Context { get; set; }
        public GuidedTask ParentTask { get; set; }
        public int CaptionMetadataId { get; set; }
        public int DescriptionMetadataId { get; set; }
        public int InstructionsMetadataId { get; set; }
    }

    public class GuidedStepCollection
    {
        public GuidedStep this[string name] { get { throw new NotImplementedException(); } }
    }

    public class GuidedTask
    {
        public GuidedStepCollection Steps { get; set; }
        public object Clone() { throw new NotImplementedException(); }
    }

    public class GuidedTaskManager
    {
        public static GuidedTaskManager Instance { get; set; }
        public GuidedStep CurrentStep { get; set; }
        public void CompleteCurrentStep() { throw new NotImplementedException(); }
        public void CancelCurrentTask() { throw new NotImplementedException(); }
    }

    public interface IGuidedStepHost
    {
        void PerformStep(GuidedStep guidedStep);
        BalloonDescriptor RegisterStepHandlers(GuidedStep guidedStep);
        IGuidedStepHost UnregisterStepHandlers(GuidedStep guidedStep);
    }

    public interface IManagedView
    {
        int Id { get; }
        string Name { get; set; }
        string Module { get; }
        string ViewCaption { get; }
        string DisplayText { get; set; }
        int MetaDataId { get; set; }
        int VersionNumber { set; }
        ViewType Type { get; }
        ViewDisplayType DisplayType { get; }
        bool Active { set; }
        bool Modified { get; }
        bool Corrupted { get; }
        bool IsSystemDefault { get; }
        IViewManageable Controller { set; }
        void SaveLayoutToStream(Stream stream, OptionsLayoutBase options);
        event EventHandler ModifiedChanged;
    }

    public interface IViewManageable
    {
    }

    public class ManageViewDialog
    {
        public void Execute(ViewManager manager) { throw new NotImplementedException(); }
    }

    public class ManageViewsEventArgs : System.EventArgs
    {
        public ManageViewsEventArgs(bool handled) { }
        public bool Handled { get; set; }
    }

    public class SaveAsEventArgs : System.EventArgs
    {
        public string Input { get; set; }
        public bool IsValid { get; set; }
    }

    public class SystemViewEditor
    {
        public event EventHandler<SaveAsEventArgs> AcceptInput;
        public bool ExecuteManagedView(IManagedView view) { throw new NotImplementedException(); }
        public string Value { get; set; }
        public int MetaDataID { get; set; }
        public int VersionNumber { get; set; }
    }

    public class TableLayoutOrganizer : Component
    {
        public TableLayoutOrganizer(IContainer container) { }
        public bool IsSettingTabIndexes { get; set; }
    }

    public class ViewDefinition
    {
        public int MaxRows { get; set; }
        public string TableName { get; set; }
        public FieldObjectCollection KeyFields { get; set; }
    }

    public class ViewDefinitionCollection
    {
        public void Add(ViewDefinition definition) { throw new NotImplementedException(); }
    }

    public enum ViewDisplayType { Pivot, NewPage, ByPage, Print, Chart, KpiPointInTimeChart, KpiTrendGrid }

    public class ViewEventArgs : System.EventArgs
    {
        public IManagedView View { get; set; }
    }

    public enum ViewManagementType { None }

    public class ViewManager : Component
    {
        public ViewManager(IContainer container) { }
        public int MaxUserViewsCount { get; set; }
        public bool AllowViewCaching { get; set; }
        public Credentials Credentials { get; set; }
        public IViewManageable ManagedControl { get; set; }
        public IManagedView ActiveView { get; set; }
        public List<IManagedView> Views { get; set; }
        public void Initialize(object parameter, string viewKey, Credentials credentials) { throw new NotImplementedException(); }
        public void FinalizeViews() { throw new NotImplementedException(); }
        public bool DoSaveViewAs(IManagedView view, string name, ViewType type, bool flag) { throw new NotImplementedException(); }
        public bool SaveView() { throw new NotImplementedException(); }
        public void SaveViewAs() { throw new NotImplementedException(); }
        public void AbandonViewChanges() { throw new NotImplementedException(); }
        public bool Contains(string module, string name, ViewType type, ViewDisplayType displayType) { throw new NotImplementedException(); }
        public event EventHandler Initialized;
        public event EventHandler<ViewEventArgs> ViewAdded;
        public event EventHandler<ViewEventArgs> ViewChanged;
        public event EventHandler<ViewEventArgs> ViewRenamed;
        public event EventHandler<ViewEventArgs> ViewRemoved;
        public event EventHandler<ViewEventArgs> ViewModified;
    }

    public enum ViewType { Standard, ByPage, PivotGrid, System, User }

}
