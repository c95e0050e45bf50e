/*
 * Shows one dashboard view as a pivot grid and keeps its view settings (ids, caption, table, time
 * slice, modified flag) in a custom data object that travels with the serialized layout. The data
 * is fetched from the dashboard service by building an Analysis from the visible fields; the fetch
 * is skipped when the group-by string and the measure list match the last load. A copy of the
 * layout is kept as the "original" so that Revert can restore it. Restoring a layout first checks
 * the XML root. A plain save counts as a commit: it clears Modified and recaptures the original,
 * unless the save comes from capture, shelving or cloning. A nesting counter set by BeginLoad and
 * EndLoad stops layout changes made in code from marking the view modified or reloading data.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.ComponentModel;
using System.Collections.Generic;
using DevExpress.Data.PivotGrid;
using DevExpress.XtraGrid.Localization;
using DevExpress.Utils.Serializing;
using DevExpress.XtraNavBar;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPivotGrid.Data;
using DevExpress.XtraPivotGrid.Localization;
using BrariVan.Core.BOM.Common;
using BrariVan.Core.BOM.Dashboard;
using BrariVan.Core.Credential;
using BrariVan.Core.Localization;
using BrariVan.Core.Licensing;
using BrariVan.Core.DataAccess;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Business.Dashboard;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Application.Framework.AOM;
using TimeSlice = BrariVan.Core.BOM.Dashboard.TimeSlice;


namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
	public class BrariVanPivotGrid : PivotGridControl
	{
		#region Private Member Variables

		/// <summary>
		/// Set only through Corrupted; when true, DisplayText appends a localized marker to the tab
		/// title.
		/// </summary>
		private bool _corrupted;
		private bool _isSystemDefault;
		/// <summary>
		/// Together with _lastMeasureList, records what the last load fetched; LoadDataset compares
		/// against both with != and skips the query on a match. Setting them to "" and null forces
		/// the next load to query.
		/// </summary>
		private string _lastGroupBy;
		private MeasureCollection _lastMeasureList;
		/// <summary>
		/// Nesting depth of BeginLoad/EndLoad. While it is above zero, handlers do not set Modified
		/// and RaiseDataSpecChanged does not reload.
		/// </summary>
		private int _loading;
		/// <summary>
		/// Only stored and returned by the GridViewInfo property; nothing else in this class reads
		/// it.
		/// </summary>
		private GridViewInfo _gridViewInfo;
		private Exception _lastError;
		private bool _active;
		/// <summary>
		/// Fetched on first access using the TableName current at that time, then cached for the
		/// life of the control.
		/// </summary>
		private DashboardViewDefinition _viewDefinition;
		/// <summary>
		/// An empty value makes DisplayText fall back to ViewCaption.
		/// </summary>
		private string _displayText = "";

		#endregion

		#region Constructors

		public BrariVanPivotGrid()
		{
			// Handlers are attached only when TDE.IsRunning, so a design-time instance gets none.
			BindEvents();
		}

		#endregion

		#region Protected Methods
		///// <summary>
		///// Returns the instance of the PivotGridViewInfoData class created for this instance
		///// </summary>
		///// <returns></returns>
		protected override PivotGridViewInfoData CreateData()
		{
			// Every view property below casts Data to BrariVanPivotGridViewInfoData, so all of
			// them depend on this override supplying that type.
			return new BrariVanPivotGridViewInfoData(this);
		}
		#endregion

		#region Internal Properties

		internal DashboardViewDefinition ActiveDashboardViewDefinition
		{
			get
			{
				if (_viewDefinition == null)
				{
					// Looks the definition up by the current TableName; ApplyMetaData,
					// BuildDefaultLayout and the Analysis property all read it.
					_viewDefinition = DashboardAddIn.Instance.HomePageModule.Service.GetDashboardViewDefinition(TableName);
				}
				return _viewDefinition;
			}
		}

		#endregion

		#region Public Methods
		/// <summary>
		///  Uses the passed in XML string message to restore the view layout.
		/// </summary>
		/// <param name="layoutXml">XML representing the View's layout</param>
		public void LoadFromXml(string layoutXml)
		{
			// Raises the load counter so field events fired during the restore neither mark the
			// view modified nor start a data query; the finally block lowers it again even if the
			// restore throws.
			BeginLoad();
			try
			{
				this.RestoreLayoutFromXml(layoutXml);
				// Modified is serialized, so a layout saved while dirty comes back dirty. Only a
				// clean layout becomes the baseline for Revert.
				if (!Modified)
				{
					CaptureLayout();
				}
			}
			finally
			{
				EndLoad();
			}
		}

		#endregion

		#region Public properties

		/// <summary>
		/// Returns the exception if any for this instance
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Exception LastError
		{
			get
			{
				return _lastError;
			}
			set
			{
				_lastError = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int NewId
		{
			get
			{
				// Always -1, the same value as the DefaultValue of Id, MetaDataId and LinkedView.
				return -1;
			}
		}

		/// <summary>
		/// Gets or Sets the metadata id for this instance
		/// </summary>
		[DefaultValue(-1)]
		[XtraSerializableProperty(XtraSerializationVisibility.Visible)]
		public int MetaDataId
		{
			get
			{
				return (this.Data as BrariVanPivotGridViewInfoData).MetaDataId;
			}
			set
			{
				(this.Data as BrariVanPivotGridViewInfoData).MetaDataId = value;
			}
		}

		/// <summary>
		/// Gets or Sets the link view id for this instance
		/// </summary>
		[DefaultValue(-1)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int LinkedView
		{
			get
			{
				return (this.Data as BrariVanPivotGridViewInfoData).LinkedView;
			}
			set
			{
				(this.Data as BrariVanPivotGridViewInfoData).LinkedView = value;
			}
		}

		/// <summary>
		/// Gets or Sets the unique id of the view
		/// </summary>
		[DefaultValue(-1)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Gets or sets the unique id of the view")]
		public int Id
		{
			get
			{
				return (this.Data as BrariVanPivotGridViewInfoData).Id;
			}
			set
			{
				(this.Data as BrariVanPivotGridViewInfoData).Id = value;
			}
		}

		[DefaultValue(1)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int VersionNumber
		{
			get
			{
				return (this.Data as BrariVanPivotGridViewInfoData).VersionNumber;
			}
			set
			{
				(this.Data as BrariVanPivotGridViewInfoData).VersionNumber = value;
			}
		}
		[DefaultValue(0)]
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int DisplayOrder
		{
			get
			{
				return (this.Data as BrariVanPivotGridViewInfoData).DisplayOrder;
			}
			set
			{
				(this.Data as BrariVanPivotGridViewInfoData).DisplayOrder = value;
			}
		}

		/// <summary>
		/// Gets or Sets the type of view.
		/// </summary>
		[Browsable(false)]
		[DefaultValue(ViewType.ByPage)]
		[Description("Gets or Sets the type of view.")]
		[XtraSerializableProperty]
		public ViewType Type
		{
			get
			{
				return (this.Data as BrariVanPivotGridViewInfoData).Type;
			}
			set
			{
				(this.Data as BrariVanPivotGridViewInfoData).Type = value;
			}
		}

		/// <summary>
		/// Gets or Sets the time period for the view.
		/// </summary>
		[DefaultValue(TimeSlice.None)]
		[Description("Gets or Sets the time period for the view.")]
		[XtraSerializableProperty]
		public TimeSlice GraphViewTimeSlice
		{
			get
			{
				return (this.Data as BrariVanPivotGridViewInfoData).GraphViewTimeSlice;
			}
			set
			{
				// Does nothing when the value is unchanged. Otherwise it clears the load cache so
				// the next load is sure to query, reloads now unless loading, and marks the view
				// modified only outside a load.
				if (value != (this.Data as BrariVanPivotGridViewInfoData).GraphViewTimeSlice)
				{
					(this.Data as BrariVanPivotGridViewInfoData).GraphViewTimeSlice = value;
					_lastGroupBy = "";
					_lastMeasureList = null;
					RaiseDataSpecChanged();
					if (_loading == 0)
					{
						this.Modified = true;
					}
				}
			}
		}

		/// <summary>
		/// Gets or Sets the display text used for display in the Tab title
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string DisplayText
		{
			get
			{
				// Installs the custom localizer if another one is active, so the cast on the next
				// line cannot fail.
				if (!(GridLocalizer.Active is BrariVanGridLocalizer))
				{
					GridLocalizer.Active = new BrariVanGridLocalizer();
				}                
				string corruptViewText = ((BrariVanGridLocalizer)GridLocalizer.Active).GetLocalizedString(GridStringKeys.GridGroupColumnUnknown);
				string corruptViewExtension = string.Format(" <{0}>", corruptViewText);
				// Example: _displayText "", ViewCaption "Sales" and Corrupted true give "Sales <"
				// + localized unknown-column text + ">".
				string title = string.IsNullOrEmpty(_displayText) ? ViewCaption : _displayText;
				if (Corrupted)
				{
					title += corruptViewExtension;
				}
				return title;
			}
			set
			{
				_displayText = value;
			}
		}

		/// <summary>
		/// Gets or Sets the time period for the view.
		/// </summary>
		[DefaultValue("")]
		[Description("Gets or Sets the time period for the view.")]
		[XtraSerializableProperty]
		public string TimeDimension
		{
			get
			{
				return (this.Data as BrariVanPivotGridViewInfoData).TimeDimension;
			}
			set
			{
				(this.Data as BrariVanPivotGridViewInfoData).TimeDimension = value;
			}
		}

		/// <summary>
		/// Gets or Sets the type of view.
		/// </summary>
		[Browsable(false)]
		[DefaultValue(ViewDisplayType.ByPage)]
		[Description("Gets or Sets the type of view.")]
		[XtraSerializableProperty]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ViewDisplayType DisplayType
		{
			get
			{
				return (this.Data as BrariVanPivotGridViewInfoData).DisplayType;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets or Sets the caption of the Pivot.
		/// </summary>
		[DefaultValue("")]
		[Browsable(false)]
		[Description("Gets or Sets the caption of the Pivot.")]
		[XtraSerializableProperty]
		public string ViewCaption
		{
			get
			{
				return (this.Data as BrariVanPivotGridViewInfoData).ViewCaption;
			}
			set
			{
				(this.Data as BrariVanPivotGridViewInfoData).ViewCaption = value;
			}
		}

		/// <summary>
		/// Gets or Sets the key of the view.
		/// </summary>
		[DefaultValue("")]
		[Browsable(false)]
		[Description("Gets or Sets the type of view.")]
		[XtraSerializableProperty]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Key
		{
			get
			{
				return (this.Data as BrariVanPivotGridViewInfoData).Key;
			}
			set
			{
				(this.Data as BrariVanPivotGridViewInfoData).Key = value;
			}
		}

		/// <summary>
		/// Gets or Sets the tablename/viewname data is retrieved from.
		/// </summary>
		[DefaultValue("")]
		[Browsable(false)]
		[Description("Gets or Sets the tablename/viewname data is retrieved from.")]
		[XtraSerializableProperty]
		public string TableName
		{
			get
			{
				return (this.Data as BrariVanPivotGridViewInfoData).TableName;
			}
			set
			{
				(this.Data as BrariVanPivotGridViewInfoData).TableName = value;
			}
		}

		/// <summary>
		/// Gets or Sets the module this pivot belongs to.
		/// </summary>
		[DefaultValue("")]
		[Browsable(false)]
		[Description("Gets or Sets the module this pivot belongs to.")]
		[XtraSerializableProperty]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Module
		{
			get
			{
				return (this.Data as BrariVanPivotGridViewInfoData).Module;
			}
			set
			{
				(this.Data as BrariVanPivotGridViewInfoData).Module = value;
			}
		}

		/// <summary>
		/// Plain flag; DisplayText reads it to decide whether to add the corrupt marker.
		/// </summary>
		[DefaultValue(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Corrupted
		{
			get
			{
				return _corrupted;
			}
			set
			{
				_corrupted = value;
			}
		}

		[DefaultValue(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsSystemDefault
		{
			get
			{
				return _isSystemDefault;
			}
			set
			{
				_isSystemDefault = value;
			}
		}

		/// <summary>
		/// Gets whether the view has been modified.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Gets whether the view has been modified.")]
		[XtraSerializableProperty]
		public bool Modified
		{
			get
			{
				return (this.Data as BrariVanPivotGridViewInfoData).Modified;
			}
			set
			{
				(this.Data as BrariVanPivotGridViewInfoData).Modified = value;
				// Raises ModifiedChanged on every assignment, including one that sets the value it
				// already had.
				RaiseModifiedChanged();
			}
		}

		public event EventHandler ModifiedChanged;

		private void RaiseModifiedChanged()
		{
			// Skips raising when nobody is subscribed.
			if (this.ModifiedChanged != null)
			{
				ModifiedChanged(this, new EventArgs());
			}
		}

		/// <summary>
		/// Gets or Sets if the view is active.
		/// </summary>
		[DefaultValue(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Gets or Sets if the view is active.")]
		public bool Active
		{
			get
			{
				return _active;
			}
			set
			{
				_active = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GridViewInfo GridViewInfo
		{
			get
			{
				return _gridViewInfo;
			}
			set
			{
				_gridViewInfo = value;
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Subscribes once per call, so each call should be paired with UnBindEvents.
		/// LoadDatasetCore does this around setting DataSource, and the constructor makes the first
		/// call.
		/// </summary>
		public void BindEvents()
		{
			if (TDE.IsRunning)
			{
				this.CustomSummary += new PivotGridCustomSummaryEventHandler(BrariVanPivotGrid_CustomSummary);
				this.FieldAreaChanged += new PivotFieldEventHandler(BrariVanPivotGrid_FieldAreaChanged);
				this.FieldWidthChanged += new PivotFieldEventHandler(BrariVanPivotGrid_FieldWidthChanged);
				this.FieldFilterChanged += new PivotFieldEventHandler(BrariVanPivotGrid_FieldFilterChanged);
				this.ShowMenu += new PivotGridMenuEventHandler(BrariVanPivotGrid_ShowMenu);
			}			
		}

		public void UnBindEvents()
		{
			// Each removal drops one subscription of that handler on this instance and does
			// nothing if there is none.
			this.CustomSummary -= new PivotGridCustomSummaryEventHandler(BrariVanPivotGrid_CustomSummary);
			this.FieldAreaChanged -= new PivotFieldEventHandler(BrariVanPivotGrid_FieldAreaChanged);
			this.FieldWidthChanged -= new PivotFieldEventHandler(BrariVanPivotGrid_FieldWidthChanged);
			this.FieldFilterChanged -= new PivotFieldEventHandler(BrariVanPivotGrid_FieldFilterChanged);
			this.ShowMenu -= new PivotGridMenuEventHandler(BrariVanPivotGrid_ShowMenu);
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Finds the built-in Refresh Data item by comparing its caption with the localized command
		/// text, then adds a Click handler that requeries. The item's own action still runs.
		/// </summary>
		private void BrariVanPivotGrid_ShowMenu(object sender, PivotGridMenuEventArgs e)
		{
			if (e.Menu != null)
			{
				foreach (DevExpress.Utils.Menu.DXMenuItem item in e.Menu.Items)
				{
					if (item.Caption.Equals(PivotGridLocalizer.Active.GetLocalizedString(PivotGridStringId.MenuCommandRefreshData)))
					{
						item.Click += refreshDataItem_Click;
					}
				}
			}
		}

		private void refreshDataItem_Click(object sender, EventArgs e)
		{            
			// Processes pending window messages so the menu closes and the screen repaints before
			// the blocking query starts.
			System.Windows.Forms.Application.DoEvents();
			// Requery clears the load cache, so the data is fetched again even when no field
			// changed.
			Requery();
		}

		private void BrariVanPivotGrid_FieldFilterChanged(object sender, PivotFieldEventArgs e)
		{
			// A filter change affects only what is displayed, not the Analysis that is queried, so
			// it marks the view modified without reloading.
			if (_loading == 0)
			{
				this.Modified = true;
			}
		}

		private void BrariVanPivotGrid_FieldAreaChanged(object sender, PivotFieldEventArgs e)
		{
			if (_loading == 0)
			{
				this.Modified = true;
			}
			// Moving a field between areas changes the group-by list or the measures, so data is
			// reloaded (unless loading), even while Modified is suppressed.
			RaiseDataSpecChanged();
		}

		private void BrariVanPivotGrid_FieldWidthChanged(object sender, PivotFieldEventArgs e)
		{
			// Width affects only the layout, so nothing is reloaded.
			if (_loading == 0)
			{
				this.Modified = true;
			}
		}

		/// <summary>
		/// Counts distinct non-null values of the data field in each cell for fields whose summary
		/// type is Custom. BuildDefaultLayout gives that type to Twist measures.
		/// </summary>
		private void BrariVanPivotGrid_CustomSummary(object sender, PivotGridCustomSummaryEventArgs e)
		{
			string fieldBinding = e.DataField.FieldName;
			//SummaryType == Custom
			if (e.DataField.SummaryType == PivotSummaryType.Custom)
			{
				IList sourceList = e.CreateDrillDownDataSource();
				Hashtable hash = new Hashtable();
				for (int i = 0; i < sourceList.Count; i++)
				{
					PivotDrillDownDataRow row = sourceList[i] as PivotDrillDownDataRow;
					object o = row[fieldBinding];
					if (o != null && o != DBNull.Value)
					{
						// Only the keys are used; repeated values overwrite the same entry.
						// Example: A, B, A, DBNull gives keys {A, B}, so the cell shows 2.
						hash[o] = null;
					}
				}
				e.CustomValue = hash.Count;
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Calls nest. Each BeginLoad needs a matching EndLoad before events affect Modified or
		/// data loading again.
		/// </summary>
		public void BeginLoad()
		{
			_loading++;
		}

		public void EndLoad()
		{
			_loading--;
			// Clamped so an extra EndLoad cannot push the counter below zero and leave events
			// suppressed after the next BeginLoad.
			if (_loading < 0)
			{
				_loading = 0;
			}
		}

		/// <summary>
		/// Copies another view's full layout into this one through a memory stream, but keeps this
		/// view's caption and Type. BeingCloned stops the source's SaveLayoutCore from clearing its
		/// Modified flag and recapturing its original.
		/// </summary>
		public void CloneView(BrariVanPivotGrid sourceView, bool deepCopy)
		{
			string caption = this.ViewCaption;
			ViewType vwType = Type;
			MemoryStream ms = new MemoryStream();
			(sourceView.Data as BrariVanPivotGridViewInfoData).BeingCloned = true;
			sourceView.SaveLayoutToStream(ms, DevExpress.Utils.OptionsLayoutBase.FullLayout);
			(sourceView.Data as BrariVanPivotGridViewInfoData).BeingCloned = false;
			ms.Seek(0, SeekOrigin.Begin);
			this.RestoreLayoutFromStream(ms, DevExpress.Utils.OptionsLayoutBase.FullLayout);
			ms.Seek(0, SeekOrigin.Begin);
			// Makes the copied layout this view's baseline for Revert.
			CaptureLayout();
			if (sourceView.DataSource != null)
			{
                // Clone copies only the columns and Merge then copies the rows, so this view gets
                // its own table with the same contents. Copying the cache fields means no requery
                // is needed for the same fields.
                DataTable schema = ((DataTable)sourceView.DataSource).Clone();
                schema.Merge((DataTable)sourceView.DataSource);
                this.DataSource = schema;
				_lastGroupBy = sourceView._lastGroupBy;
				_lastMeasureList = sourceView._lastMeasureList;                
			}
			this.Key = sourceView.Key;
			this.TableName = sourceView.TableName;
			this.TimeDimension = sourceView.TimeDimension;
			// The interval setter looks up the field by this view's TimeDimension, so it must run
			// after TimeDimension is assigned.
			this.TimeDimensionGroupInterval = sourceView.TimeDimensionGroupInterval;
			this.ViewCaption = caption;
			this.Type = vwType;
			// A deep copy of a modified source also takes the source's original layout bytes, so
			// Revert on the copy returns to the source's baseline instead of its current state.
			if (deepCopy && sourceView.Modified)
			{
				(this.Data as BrariVanPivotGridViewInfoData).ResetOriginalLayout();
				(this.Data as BrariVanPivotGridViewInfoData)._originalLayout.Seek(0, SeekOrigin.Begin);
				(this.Data as BrariVanPivotGridViewInfoData)._originalLayout.Seek(0, SeekOrigin.Begin);
				(sourceView.Data as BrariVanPivotGridViewInfoData)._originalLayout.Seek(0, SeekOrigin.Begin);
				(sourceView.Data as BrariVanPivotGridViewInfoData)._originalLayout.WriteTo((this.Data as BrariVanPivotGridViewInfoData)._originalLayout);
				// Leaves this copy with no event handlers attached.
				UnBindEvents();
			}
		}

		/// <summary>
		/// Loads a view from a stored layout stream; an empty stream means none is stored.
		/// BeginUpdate and BeginLoad hold off repaints, Modified changes and data queries until the
		/// finally block.
		/// </summary>
		public void CloneView(Stream layout)
		{
			BeginUpdate();
			BeginLoad();

			try
			{
				// TableName and MetaDataId are serialized, so a restored layout would overwrite
				// them; they are saved here and put back after the restore.
				string tableName = this.TableName;
				int metaDataId = this.MetaDataId;

				if (layout.Length == 0)
				{
					// With no stored layout, fields are generated from the view definition, and
					// the result is treated as a clean baseline.
					BuildDefaultLayout();
					this.Modified = false;
				}
				else
				{
					layout.Seek(0, SeekOrigin.Begin);
					RestoreLayoutFromStream(layout, DevExpress.Utils.OptionsLayoutBase.FullLayout);
					// Restored fields get localized captions and the definition's casing of field
					// names.
					ApplyMetaData();
				}

				this.TableName = tableName;
				this.MetaDataId = metaDataId;
				// A clean view takes its baseline either by serializing the generated default or
				// by copying the bytes of the given stream.
				if (!Modified)
				{
					if (layout.Length == 0)
					{
						CaptureLayout();
					}
					else
					{
						CaptureLayout(layout);
					}
				}
			}
			finally
			{
				// EndUpdate runs while the load counter is still raised, so field events it fires
				// neither mark the view modified nor reload data.
				EndUpdate();
				EndLoad();
			}
		}

		/// <summary>
		/// Matches existing fields to the definition's dimensions, measures and time-slice
		/// dimension without regard to case. Each match gets the localized caption and the
		/// definition's spelling of the field name. Fields with no match are left as they are.
		/// </summary>
		private void ApplyMetaData()
		{
			foreach (Dimension dim in ActiveDashboardViewDefinition.Dimensions)
			{
				PivotGridField field = GetFieldByName(dim.FieldName);
				if (field != null)
				{
					field.Caption = dim.LocalizedFieldName;
					field.FieldName = dim.FieldName;
				}
			}
			foreach (Measure mea in ActiveDashboardViewDefinition.Measures)
			{
				PivotGridField field = GetFieldByName(mea.FieldName);
				if (field != null)
				{
					field.Caption = mea.LocalizedFieldName;
					field.FieldName= mea.FieldName;
				}
				else
				{
					// Falls back to the aggregated column name, which is the name
					// BuildDefaultLayout uses for measures that are not distinct-type.
					field = GetFieldByName(mea.AggregatedFieldName);
					if (field != null)
					{
						field.Caption = mea.LocalizedFieldName;
						field.FieldName = mea.AggregatedFieldName;
					}
				}
			}
			if (ActiveDashboardViewDefinition.TimeSliceDimension != null)
			{
				PivotGridField field = GetFieldByName(ActiveDashboardViewDefinition.TimeSliceDimension.FieldName);
				if (field != null)
				{
					field.Caption = ActiveDashboardViewDefinition.TimeSliceDimension.LocalizedFieldName;
					field.FieldName = ActiveDashboardViewDefinition.TimeSliceDimension.FieldName;
				}
			}

		}

		/// <summary>
		/// Returns the first field whose name matches, using an invariant-culture, case-insensitive
		/// comparison, or null if none matches.
		/// </summary>
		private PivotGridField GetFieldByName(string fieldName)
		{
			foreach (PivotGridField field in Fields)
			{
				if (field.FieldName.Equals(fieldName, StringComparison.InvariantCultureIgnoreCase))
				{					
					return field;
				}
			}
			return null;
		}

		/// <summary>
		/// Generates a fresh layout from the view definition. Dimensions go to the column area and
		/// cannot be moved into the data area. Measures can only be in the data area. Only the
		/// default dimension and the default measure start out visible.
		/// </summary>
		private void BuildDefaultLayout()
		{
			foreach (Dimension dim in ActiveDashboardViewDefinition.Dimensions)
			{
				PivotGridField field = new PivotGridField(dim.FieldName, PivotArea.ColumnArea);
				field.AllowedAreas = PivotGridAllowedAreas.All & (~PivotGridAllowedAreas.DataArea);
				// Compares references, so only the definition's own DefaultDimension object counts
				// as the default.
				if (dim != ActiveDashboardViewDefinition.DefaultDimension)
				{
					field.Visible = false;
				}
				else
				{
					field.Visible = true;
				}
				field.Caption = dim.LocalizedFieldName;
				Fields.Add(field);
			}
			foreach (Measure mea in ActiveDashboardViewDefinition.Measures)
			{
				string fieldName = mea.AggregatedFieldName;
				// Distinct, DistinctMin and DistinctMax measures bind to the raw FieldName; all
				// other measures bind to AggregatedFieldName. GetMeasureFromField applies the same
				// rule to map fields back.
				if (mea.AggregatedType == AggregatedType.Distinct || mea.AggregatedType == AggregatedType.DistinctMin || mea.AggregatedType == AggregatedType.DistinctMax)
				{
					fieldName = mea.FieldName;                    
				}
				PivotGridField field = new PivotGridField(fieldName, PivotArea.DataArea);                
				field.AllowedAreas = PivotGridAllowedAreas.DataArea;
				if (mea != ActiveDashboardViewDefinition.DefaultMeasure)
				{
					field.Visible = false;
				}
				else
				{
					field.Visible = true;
				}
				field.Caption = mea.LocalizedFieldName;
                if (mea.AggregatedType == AggregatedType.Twist)
                {
                    // Custom makes BrariVanPivotGrid_CustomSummary compute a distinct count for
                    // Twist measures.
                    field.SummaryType = PivotSummaryType.Custom;
                }
                else if (mea.AggregatedType == AggregatedType.Distinct || mea.AggregatedType == AggregatedType.DistinctMin || mea.AggregatedType == AggregatedType.DistinctMax)
				{
					field.SummaryType = PivotSummaryType.Average;
				}
				else
				{
					field.SummaryType = PivotSummaryType.Sum;
				}
				// Whole-number measures get the "n0" format, e.g. 12345 shows as 12,345 under an
				// en-US culture.
				if (mea.DataType.Equals("System.Int32", StringComparison.CurrentCultureIgnoreCase))
				{
					field.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
					field.CellFormat.FormatString = "n0";
				}
				Fields.Add(field);
			}
			// Runs during CloneView's load, so the setter's reload and Modified change are both
			// suppressed.
			GraphViewTimeSlice = ActiveDashboardViewDefinition.DefaultTimeSlice;

			if (ActiveDashboardViewDefinition.TimeSliceDimension != null)
			{
				TimeDimension = ActiveDashboardViewDefinition.TimeSliceDimension.FieldName;
				PivotGridField field = new PivotGridField(ActiveDashboardViewDefinition.TimeSliceDimension.FieldName, PivotArea.ColumnArea);
				field.AllowedAreas = PivotGridAllowedAreas.All & (~PivotGridAllowedAreas.DataArea);
				// The time-slice field starts visible only if it is the default dimension,
				// compared by field name here rather than by reference.
				if (ActiveDashboardViewDefinition.TimeSliceDimension.FieldName != ActiveDashboardViewDefinition.DefaultDimension.FieldName)
				{
					field.Visible = false;
				}
				else
				{
					field.Visible = true;
				}
				field.Caption = ActiveDashboardViewDefinition.TimeSliceDimension.LocalizedFieldName;
				Fields.Add(field);
			}
		}


		/// <summary>
		/// The getter returns the GroupInterval of the first field whose name equals TimeDimension
		/// exactly (case-sensitive), or Default when none does. The setter updates every matching
		/// field.
		/// </summary>
		internal PivotGroupInterval TimeDimensionGroupInterval
		{
			get
			{
				foreach (PivotGridField field in Fields)
				{
					if (field.FieldName == TimeDimension)
					{
						return field.GroupInterval;
					}
				}
				return PivotGroupInterval.Default;
			}
			set
			{
				foreach (PivotGridField field in Fields)
				{
					if (field.FieldName == TimeDimension)
					{
						field.GroupInterval = value;
					}
				}
			}
		}

		protected override void RestoreLayoutCore(XtraSerializer serializer, object path, DevExpress.Utils.OptionsLayoutBase options)
		{
			// Both an invalid layout and a failing restore store a GridException carrying the path
			// in LastError and then throw it, so callers see one error type.
			if (IsValidLayout(serializer, path))
			{
				try
				{
					base.RestoreLayoutCore(serializer, path, options);
				}
				catch (Exception ee)
				{
					_lastError = new GridException(ee, GridErrorCode.InvalidViewLayout, new object[] { path });
					throw _lastError;
				}
			}
			else
			{
				_lastError = new GridException(GridErrorCode.InvalidViewLayout, new object[] { path });
				throw _lastError;
			}
		}

		/// <summary>
		/// Checks XML layouts only: the root element must be XtraSerializer with
		/// application="PivotGrid". Other serializers always pass.
		/// </summary>
		private bool IsValidLayout(XtraSerializer serializer, object path)
		{
			if (serializer is XmlXtraSerializer)
			{
				bool closeStream = false;
				Stream stream = path as Stream;
				if (stream == null)
				{
					// A non-stream path is taken as a file name. The file is opened here and
					// closed in the finally block.
					stream = new FileStream(path.ToString(), FileMode.Open, FileAccess.Read);
					closeStream = true;
				}
				string controlOptionName;
				controlOptionName = "XtraSerializer";
				stream.Seek(0, SeekOrigin.Begin);
				try
				{
					XmlTextReader xr = new XmlTextReader(stream);
					// Setting XmlResolver to null stops the reader from resolving external
					// resources while checking the root.
					xr.XmlResolver = null;
					xr.MoveToContent();
					return (xr.Name.Equals(controlOptionName) && xr.GetAttribute("application") == "PivotGrid");
				}
				catch (Exception)
				{
					// Any read or parse error counts as an invalid layout, not as an exception.
					return false;
				}
				finally
				{
					if (closeStream)
					{
						stream.Close();
					}
					else
					{
						// A caller's stream is rewound after the check so the base restore reads
						// it from the beginning.
						stream.Seek(0, SeekOrigin.Begin);
					}
				}
			}
			return true;
		}

		protected override void SaveLayoutCore(XtraSerializer serializer, object path, DevExpress.Utils.OptionsLayoutBase options)
		{
			// Only an ordinary save commits: it clears Modified and recaptures the baseline.
			// CaptureLayout saves with CapturingLayout set, so this check also prevents it from
			// recursing.
			if (!(this.Data as BrariVanPivotGridViewInfoData).CapturingLayout && !(this.Data as BrariVanPivotGridViewInfoData).Shelving && !(this.Data as BrariVanPivotGridViewInfoData).BeingCloned)
			{
				this.Modified = false;
				CaptureLayout();
			}
			base.SaveLayoutCore(serializer, path, options);
		}

		/// <summary>
		/// Clears the stored baseline and serializes the current full layout into it. The flag is
		/// reset in finally so that later saves commit again after an error.
		/// </summary>
		private void CaptureLayout()
		{
			(this.Data as BrariVanPivotGridViewInfoData).CapturingLayout = true;
			try
			{
				(this.Data as BrariVanPivotGridViewInfoData).ResetOriginalLayout();
				(this.Data as BrariVanPivotGridViewInfoData)._originalLayout.Seek(0, SeekOrigin.Begin);
				SaveLayoutToStream((this.Data as BrariVanPivotGridViewInfoData)._originalLayout, DevExpress.Utils.OptionsLayoutBase.FullLayout);
			}
			finally
			{
				(this.Data as BrariVanPivotGridViewInfoData).CapturingLayout = false;
			}
		}

		/// <summary>
		/// Makes the baseline a byte copy of the given stream from its start, without a serialize
		/// round trip.
		/// </summary>
		private void CaptureLayout(Stream layout)
		{
			(this.Data as BrariVanPivotGridViewInfoData).ResetOriginalLayout();
			(this.Data as BrariVanPivotGridViewInfoData)._originalLayout.Seek(0, SeekOrigin.Begin);
			layout.Seek(0, SeekOrigin.Begin);
			byte[] vals = new byte[layout.Length];
			layout.Read(vals, 0, vals.Length);
			(this.Data as BrariVanPivotGridViewInfoData)._originalLayout.Write(vals, 0, vals.Length);
		}

		public void Revert()
		{
			Revert(true);
		}

		/// <summary>
		/// Restores the captured baseline when the view is modified and a baseline exists. Type and
		/// TableName survive the restore, and the data source is dropped so the reload fetches
		/// fresh data.
		/// </summary>
		public void Revert(bool doRefresh)
		{
			if (!Modified)
			{
				return;
			}
			BeginUpdate();
			if ((this.Data as BrariVanPivotGridViewInfoData)._originalLayout.Length > 0)
			{
				(this.Data as BrariVanPivotGridViewInfoData)._originalLayout.Seek(0, SeekOrigin.Begin);
				try
				{
					// The baseline bytes are buffered first and written back if the stream is
					// empty after the restore, so a later Revert still has data.
					byte[] vals = new byte[(this.Data as BrariVanPivotGridViewInfoData)._originalLayout.Length];
					(this.Data as BrariVanPivotGridViewInfoData)._originalLayout.Read(vals, 0, vals.Length);
					ViewType type = Type;
					string tableName = TableName;
					(this.Data as BrariVanPivotGridViewInfoData)._originalLayout.Seek(0, SeekOrigin.Begin);
					RestoreLayoutFromStream((this.Data as BrariVanPivotGridViewInfoData)._originalLayout, DevExpress.Utils.OptionsLayoutBase.FullLayout);
					DataSource = null;
					Type = type;
					TableName = tableName;
					if ((this.Data as BrariVanPivotGridViewInfoData)._originalLayout.Length == 0)
					{
						(this.Data as BrariVanPivotGridViewInfoData)._originalLayout.Write(vals, 0, vals.Length);
					}
				}
				catch (BaseException ee)
				{
					// On failure the user sees an error, and the current layout becomes the new
					// baseline.
					TDE.ShowErrorDialog(DashboardModuleErrorCode.RevertChartViewError, new object[] { ee });
					CaptureLayout();
				}
			}
			ApplyMetaData();
			EndUpdate();
			// Set after EndUpdate; this raises ModifiedChanged. Passing false skips the data
			// reload.
			Modified = false;
			if (doRefresh)
			{
				RaiseDataSpecChanged();
			}
		}

		private void RaiseDataSpecChanged()
		{
			// Any change to the data shape made during a load is ignored here; CloneView and
			// LoadFromXml do not reload on their own.
			if (_loading == 0)
			{
				LoadDataset();
			}
		}

		public void Requery()
		{
			_lastGroupBy = "";
			_lastMeasureList = null;
			LoadDataset();
		}

		private void LoadDataset()
		{
			// Builds a new Analysis from the current fields on every call.
			Analysis analysis = Analysis;
			// Queries only when the comma-joined group-by string differs from the last load or
			// when != reports a different measure list. The KPI load calls are paired in finally.
			if (analysis.GroupByFields != _lastGroupBy || analysis.Measures != _lastMeasureList)
			{
				DashboardAddIn.Instance.DashboardModule.BeginKpiLoad();
				try
				{
					LoadDatasetCore(analysis);
				}
				finally
				{
					DashboardAddIn.Instance.DashboardModule.EndKpiLoad();
				}
			}
			analysis = null;
		}

		private void LoadDatasetCore(Analysis analysis)
		{
			// A new session is opened with the current credentials; the finally block closes it if
			// it is still open after the connected session is disposed.
			DBSession session = DBSession.OpenNew(TDE.Credentials);
			try
			{
				using (WaitCursor wc = new WaitCursor())
				{
					using (session = session.Connect())
					{
						// Handlers are off while DataSource changes, so field events raised by the
						// new data do not mark the view modified or start another load; BindEvents
						// puts them back even if the query throws.
						UnBindEvents();
						try
						{
							// With no measures there is nothing to query, so the grid is emptied
							// instead.
							if (analysis.Measures.Count > 0)
							{
								DataSet ds = DashboardAddIn.Instance.HomePageModule.Service.GetAnalysisDataSet(session, analysis);
								DataSource = ds.Tables[0];
							}
							else
							{
								DataSource = null;
							}
							// The cache is updated only after a successful assignment, so a failed
							// query is retried on the next load.
							_lastGroupBy = analysis.GroupByFields;
							_lastMeasureList = analysis.Measures;
							if (ActiveDashboardViewDefinition != null && ActiveDashboardViewDefinition.IsTopNReport)
							{
								SetDimensionSortInfo();
							}							
						}
						finally
						{
							BindEvents();
						}
					}
				}
			}
			finally
			{
				if (session.IsOpen)
				{
					session.Close();
				}
			}
		}

		/// <summary>
		/// For top-N reports, sorts every row and column field in descending order by the first
		/// data field (AreaIndex 0). Example: with Revenue first, regions appear from highest to
		/// lowest revenue. Nothing changes if no data field is at index 0.
		/// </summary>
		private void SetDimensionSortInfo()
		{
			PivotGridField summaryField = null;
			foreach (PivotGridField field in Fields)
			{
				if (field.Area == PivotArea.DataArea && field.AreaIndex == 0)
				{
					summaryField = field;
					break;
				}
			}
			if (summaryField != null)
			{
				foreach (PivotGridField field in Fields)
				{
					if (field.Area != PivotArea.DataArea)
					{
						field.SortBySummaryInfo.Field = summaryField;
						field.SortOrder = PivotSortOrder.Descending;
					}
				}
			}
		}

		/// <summary>
		/// Builds the query spec. Visible non-data fields, plus the drill-across key field even
		/// when hidden, become comma-joined group-by columns in Fields order. Visible data fields
		/// become measures.
		/// </summary>
		private Analysis Analysis
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				string tableName = ActiveDashboardViewDefinition.TableName;				
				Analysis analysis = new Analysis();
				analysis.IsTopQuery = ActiveDashboardViewDefinition.IsTopNReport;
				foreach (PivotGridField field in Fields)
				{					
					if (field.Visible || field.FieldName == ActiveDashboardViewDefinition.DrillAcrossKeyField)						
					{
						if (field.Area != PivotArea.DataArea)
						{
							if (sb.Length > 0)
							{
								sb.Append(",");
							}
							sb.Append(field.FieldName);
						}
						else
						{
                            // A custom-summary field is also grouped by, so its raw values remain
                            // in the drill-down rows that the distinct count reads.
                            if (field.SummaryType == PivotSummaryType.Custom)
							{
								if (sb.Length > 0)
								{
									sb.Append(",");
								}
								sb.Append(field.FieldName);
							}
							// Data fields with no matching measure in the definition are left out
							// of the query.
							Measure mea = GetMeasureFromField(ActiveDashboardViewDefinition, field);
							if (mea != null)
							{
								analysis.Measures.Add(mea);
							}
						}
					}
				}
				// Example: row field Region, column field Year and a Sum field Revenue give
				// GroupByFields "Region,Year" and one measure. A time period is added only when
				// the time slice is not None.
				analysis.TimeDimension = TimeDimension;
				analysis.GroupByFields = sb.ToString();
				analysis.TableName = tableName;
				if (GraphViewTimeSlice != TimeSlice.None)
				{
					analysis.TimePeriod = new BrariVan.Business.Dashboard.TimeSlice(GraphViewTimeSlice);
				}
				return analysis;
			}
		}

		private Measure GetMeasureFromField(DashboardViewDefinition viewDefinition, PivotGridField field)
		{
			foreach (Measure mea in viewDefinition.Measures)
			{
				// Uses the same naming rule as BuildDefaultLayout, but compares with
				// current-culture, case-insensitive rules.
				string fieldName = mea.AggregatedType == AggregatedType.DistinctMin || mea.AggregatedType == AggregatedType.Distinct || mea.AggregatedType == AggregatedType.DistinctMax ? mea.FieldName : mea.AggregatedFieldName;
				if (fieldName.Equals(field.FieldName, StringComparison.CurrentCultureIgnoreCase))
				{
                    if (mea.AggregatedType == AggregatedType.Distinct || mea.AggregatedType == AggregatedType.DistinctMin || mea.AggregatedType == AggregatedType.DistinctMax)                        
					{
						// Besides matching, this resets distinct-type fields to Average, undoing
						// any summary type change made in the UI.
						field.SummaryType = PivotSummaryType.Average;
					}
					return mea;
				}
			}
			return null;
		}
		#endregion

		#region Public Memethods
		/// <summary>
		/// Shelve the view to file system.
		/// </summary>
		/// <param name="path"></param>
		public void ShelveLayoutToXml(string path)
		{
			// Shelving saves the working state without committing it: SaveLayoutCore then neither
			// clears Modified nor recaptures the baseline.
			ShelveLayoutToXml(path, DevExpress.Utils.OptionsLayoutBase.FullLayout);
		}

		/// <summary>
		/// Shelve the view to file system.
		/// </summary>
		/// <param name="path"></param>
		/// <param name="options"></param>
		public void ShelveLayoutToXml(string path, DevExpress.Utils.OptionsLayoutBase options)
		{
			(this.Data as BrariVanPivotGridViewInfoData).Shelving = true;
			try
			{
				SaveLayoutToXml(path, options);
			}
			finally
			{
				(this.Data as BrariVanPivotGridViewInfoData).Shelving = false;
			}
		}

		/// <summary>
		/// Shelve the view to registry.
		/// </summary>
		/// <param name="path"></param>
		public void ShelveLayoutToRegistry(string path)
		{
			ShelveLayoutToRegistry(path, DevExpress.Utils.OptionsLayoutBase.FullLayout);
		}

		/// <summary>
		/// Shelve the view to registry.
		/// </summary>
		/// <param name="path"></param>
		/// <param name="options"></param>
		public void ShelveLayoutToRegistry(string path, DevExpress.Utils.OptionsLayoutBase options)
		{
			(this.Data as BrariVanPivotGridViewInfoData).Shelving = true;
			// Shelving is set before this save and cleared only after it returns.
			SaveLayoutToRegistry(path, options);
			(this.Data as BrariVanPivotGridViewInfoData).Shelving = false;
		}

		/// <summary>
		/// Shelve the view to a stream
		/// </summary>
		/// <param name="stream"></param>
		public void ShelveLayoutToStream(Stream stream)
		{
			ShelveLayoutToStream(stream, DevExpress.Utils.OptionsLayoutBase.FullLayout);
		}

		/// <summary>
		/// Shelve the view to a stream.
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="options"></param>
		public void ShelveLayoutToStream(Stream stream, DevExpress.Utils.OptionsLayoutBase options)
		{
			(this.Data as BrariVanPivotGridViewInfoData).Shelving = true;
			// Rewinds so the layout is written from the start of the stream.
			stream.Seek(0, SeekOrigin.Begin);
			SaveLayoutToStream(stream, options);
			(this.Data as BrariVanPivotGridViewInfoData).Shelving = false;
		}

		public void LinkDataSource(IViewManageable parent)
		{
		}

		/// <summary>
		/// Writes the layout to XML under the Shelving flag, so exporting does not clear Modified
		/// or move the baseline.
		/// </summary>
		public void ExportView(string path, DevExpress.Utils.OptionsLayoutBase options)
		{
			(this.Data as BrariVanPivotGridViewInfoData).Shelving = true;
			try
			{
				SaveLayoutToXml(path, options);
			}
			finally
			{
				(this.Data as BrariVanPivotGridViewInfoData).Shelving = false;
			}
		}
		#endregion
	}
}
