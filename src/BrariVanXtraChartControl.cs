using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using DevExpress.Utils;
using DevExpress.Utils.Serializing;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraCharts;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.BOM.Dashboard;
using BrariVan.Utility.Filter;
using BrariVan.Core.DataAccess;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
	[Serializable]
	public class BrariVanXtraChartControl: ChartControl
	{
		#region class members
		/// <summary>
		/// Filter and filter string are kept separately; Assign copies both.
		/// </summary>
		private FilterParameter filter = new FilterParameter();
		private string _filterString = "";
		/// <summary>
		/// Field initializers match the DefaultValue attributes below, so values left at default
		/// are not serialized; change both together.
		/// </summary>
		private TimeSlice _chartViewTimeSlice = TimeSlice.None;
        private int _metaDataId = -1;
		private ViewType _type = ViewType.Standard;
		private string _viewCaption = "";
		private string _key = "";
		private string _tableName;
		private string _module = "";
		private bool _modified;
		internal bool _shelving;
		/// <summary>
		/// Starts empty, so OriginalLayoutString reads an empty string until a layout is stored.
		/// </summary>
		private MemoryStream _originalLayout = new MemoryStream();
		#endregion

		/// <summary>
		/// Copies the base chart first, then the dashboard settings only when the source is also a
		/// BrariVanXtraChartControl; a plain ChartControl leaves them unchanged.
		/// </summary>
		protected override void Assign(ChartControl control)
		{
			base.Assign(control);
			BrariVanXtraChartControl chart = control as BrariVanXtraChartControl;
            if (chart!= null)
            {
                Filter = chart.Filter;
				FilterString = chart.FilterString;
				ChartViewTimeSlice = chart.ChartViewTimeSlice;
				Type = chart.Type;
				MetaDataId = chart.MetaDataId;
				ViewCaption = chart.ViewCaption;
				Key = chart.Key;
				TableName = chart.TableName;
				Module = chart.Module;
				Modified = chart.Modified;
				// Goes through the string, so this chart gets its own stream holding the source's
				// layout rather than sharing the source's stream.
				OriginalLayoutString = chart.OriginalLayoutString;
            }
		}

		// Summary:
		//   Gets or Sets the filter.
		[Browsable(false)]
		public FilterParameter Filter
		{
			get{return filter;}
			set{filter = value;}
		}

		// Summary:
		//   Gets or Sets the XML string containing the filter.
		[DefaultValue(""), Browsable(false)]
		public string FilterString
		{
			get{return _filterString;}
			set{_filterString = value;}
		}

		// Summary:
		//   Get or Set the Timeslice of the view
		public TimeSlice ChartViewTimeSlice
		{
			get { return _chartViewTimeSlice; }
			set { _chartViewTimeSlice = value; }
		}

        // Summary:
        //   Gets or sets the MetaDataId of the view
        [DefaultValue(-1)]
        public int MetaDataId
        {
            get { return _metaDataId; }
            set { _metaDataId = value; }
        }

		// Summary:
		//   Gets or Sets the type of view.
		[Browsable(false), DefaultValue(ViewType.Standard), Description("Gets or Sets the type of view.")]
		public ViewType Type
		{
			get{return _type;}
			set{_type = value;}
		}

		// Summary:
		//   Gets or Sets the caption of the chart.
		[Description("Gets or Sets the caption of the chart."), DefaultValue(""), Browsable(false)]
		public string ViewCaption
		{
			get{return _viewCaption;}
			set
			{
				_viewCaption = value;
			}
		}

		// Summary:
		//   Gets or Sets the key of the view
		[Browsable(false), DefaultValue(""), Description("Gets or Sets the type of view.")]
		public string Key
		{
			get{return _key;}
			set{_key = value;}
		}

		// Summary:
		//   Gets or Sets the table name.
		[Description("Gets or Sets the DashboardViewDefinition name."), DefaultValue(""), Browsable(false)]
		public string TableName
		{
			get{return _tableName;}
			set{_tableName = value;}
		}

		// Summary:
		//   Gets or Sets the module.
		[DefaultValue(""), Browsable(false), Description("Gets or Sets the module this chart belongs to.")]
		public string Module
		{
			get{return _module;}
			set{_module = value;}
		}

		// Summary:
		//   Gets whether the view has been modified.
		[Description("Gets whether the view has been modified."), Browsable(false)]
		public bool Modified
		{
			get{return _modified;}
			set{_modified = value;}
		}
		// Summary:
		//   Gets or Sets original layout stream. Setting it closes the previous stream.
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MemoryStream OriginalLayout
		{
			get{return _originalLayout;}
			set
			{
				// The control owns the layout stream, so the previous one is closed when it is
				// replaced.
				if(_originalLayout != null)	_originalLayout.Close();
				_originalLayout = value;
			}
		}
		
		// Summary:
		//   Gets or Sets original layout stream as string.
		[Browsable(false)]
		public string OriginalLayoutString
		{
			get
			{
                // Rewinds so the whole layout is read whatever the last read or write left the
                // position at.
                _originalLayout.Seek(0, System.IO.SeekOrigin.Begin);
                // The reader is not disposed because disposing a StreamReader closes the stream it
                // reads.
                StreamReader sr = new StreamReader(_originalLayout);
                string str = sr.ReadToEnd();
				return str;
			}
			set
			{
				string str = value;
				_originalLayout = new MemoryStream();
				_originalLayout.Seek(0, System.IO.SeekOrigin.Begin);
				StreamWriter stream = new StreamWriter(_originalLayout);
				stream.Write(str);
				// Flush moves the writer's buffered text into the stream; the writer is not
				// disposed, since that would close the stream. The position is left at the end,
				// which the getter's seek undoes.
				stream.Flush();
			}
		}
	}
}
