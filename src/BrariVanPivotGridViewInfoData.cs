using System;
using System.IO;
using System.ComponentModel;
using DevExpress.Utils.Serializing;
using BrariVan.Core.BOM.Dashboard;
using BrariVan.Core.Localization;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
    // Summary:
    //   A BrariVanPivotGridViewInfoData is a PivotGridViewInfoData with the extra 
    //   properties BrariVan needs to hold with a dashboard view
    public class BrariVanPivotGridViewInfoData : DevExpress.XtraPivotGrid.Data.PivotGridViewInfoData
    {
        /// <summary>
        /// Only the properties marked XtraSerializableProperty are written to the saved layout. Id,
        /// LinkedView, VersionNumber, DisplayOrder and the internal flags stay out of it.
        /// </summary>
        private int _displayOrder;
        private bool _modified;
        private bool _capturingLayout;
        private bool _shelving;
        private bool _beingCloned = false;

        /// <summary>
        /// Internal so the assembly can write it directly. ResetOriginalLayout disposes whatever
        /// stream this field holds at the time.
        /// </summary>
        internal MemoryStream _originalLayout = new MemoryStream();
        private BrariVan.Core.BOM.Dashboard.TimeSlice _timeSlice;
        /// <summary>
        /// The -1 values match the DefaultValue(-1) on MetaDataId, LinkedView and Id, and are the
        /// same value NewId returns.
        /// </summary>
        private int _metaDataId = -1;
        private int _linkedView = -1;
        private int _id = -1;
        private int _versionNumber = 1; 
        private BrariVan.Application.Framework.WinForms.ViewType _type = BrariVan.Application.Framework.WinForms.ViewType.Standard;
        /// <summary>
        /// Strings start empty, matching their DefaultValue(""), so they are null only if a caller
        /// assigns null.
        /// </summary>
        private string _viewCaption = "";
        private string _key = "";
        private string _tableName = "";
        private string _module = "";  
        
        private string _timeDimension = "";

        // Summary:
        //   Constructor
        public BrariVanPivotGridViewInfoData(DevExpress.XtraPivotGrid.ViewInfo.IViewInfoControl control) : base(control) { }

        /// <summary>
        /// Runtime flag only. Like Shelving and CapturingLayout, it has no serialization attribute.
        /// </summary>
        internal bool BeingCloned
        {
            get{return _beingCloned;}
            set{_beingCloned = value;}
        }

        // Summary:
        //   Gets the New Id
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int NewId
        {
            // Always -1, the same as the initial Id.
            get{ return -1; }
        }

        // Summary:
        //   Gets or sets the MetaDataId of the view
        [XtraSerializableProperty]
        [DefaultValue(-1)]
        public int MetaDataId
        {
          get{return _metaDataId;}
          set{	_metaDataId = value;}
        }

        // Summary:
        //   Gets or sets the unique id of an chart being linked to
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(-1),Browsable(false)]
        public int LinkedView
        {
            get{return _linkedView;}
            set{_linkedView = value;}
        }

        // Summary:
        //   Gets or sets the unique id of the view
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Gets or sets the unique id of the view"),Browsable(false),DefaultValue(-1)]
        public int Id
        {
            get{return _id;}
            set{_id = value;}
        }        

        // Summary:
        //   Gets or sets the version of Id
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false),DefaultValue(1)]
        public int  VersionNumber
        {
            get{return _versionNumber;}
            set{_versionNumber = value;}
        }

        // Summary:
        //   Gets or sets the display order of view
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false),DefaultValue(0)]
        public int DisplayOrder
        {
            get{return _displayOrder;}
            set{_displayOrder = value;}
        }

        // Summary:
        //   Gets or Sets the view type.
        [Browsable(false)]
        [DefaultValue(BrariVan.Application.Framework.WinForms.ViewType.Standard)]
        [XtraSerializableProperty]
        [Description("Gets or Sets the type of view.")]
        public BrariVan.Application.Framework.WinForms.ViewType Type
        {
            get{return _type;}
            set{_type = value;}
        }

        // Summary:
        //   Gets or Sets the time period for the view.
        [DefaultValue(BrariVan.Core.BOM.Dashboard.TimeSlice.None)]
        [Description("Gets or Sets the time period for the view.")]
        [XtraSerializableProperty]
        public BrariVan.Core.BOM.Dashboard.TimeSlice GraphViewTimeSlice
        {
            get { return _timeSlice; }
            set { _timeSlice = value; }
        }

        [XtraSerializableProperty]
        [DefaultValue("")]
        [Description("Gets or Sets the time period for the view.")]  
        public string TimeDimension
        {
            get { return _timeDimension; }
            set { _timeDimension = value; }
        }

        // Summary:
        //   Gets the display type of the view; always opened in
        //   a new page
        [Description("Gets or Sets the type of view.")]
        [DefaultValue(BrariVan.Application.Framework.WinForms.ViewDisplayType.NewPage)]
        [XtraSerializableProperty]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public BrariVan.Application.Framework.WinForms.ViewDisplayType DisplayType
        {
            // Always NewPage. The setter discards its value, so assigning or deserializing another
            // display type has no effect.
            get { return BrariVan.Application.Framework.WinForms.ViewDisplayType.NewPage; }
            set { }
        }

        // Summary:
        //   Gets or Sets the caption of the view.
        [Browsable(false)]
        [Description("Gets or Sets the caption of the Pivot.")]
        [DefaultValue("")]
        [XtraSerializableProperty]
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
        [DefaultValue(""), Browsable(false)]
        [XtraSerializableProperty]
        [Description("Gets or Sets the type of view."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Key
        {
            get{return _key;}
            set{_key = value;}
        }

        // Summary:
        //   Gets or Sets the table name.
        [Description("Gets or Sets the tablename/viewname data is retrieved from."), DefaultValue(""), Browsable(false)]
        [XtraSerializableProperty]
        public string TableName
        {
            get{return _tableName;}
            set{_tableName = value;}
        }
        
        // Summary:
        //   Gets or Sets the module.
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), DefaultValue("")]
        [XtraSerializableProperty]
        [Description("Gets or Sets the module this pivot belongs to.")]
        public string Module
        {
            get{return _module;}
            set{_module = value;}
        }
        // Summary:
        //   Gets whether the view has been modified.
        [Description("Gets whether the view has been modified.")]
        [XtraSerializableProperty, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool Modified
        {
            get{return _modified;}
            set{_modified = value;}
        }

        // Summary:
        //   Gets or Sets original layout stream. Returned only while shelving a modified view.
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), Description("Gets or Sets original layout stream.")]
        [XtraSerializableProperty]
        public MemoryStream OriginalLayout
        {
            // The stored stream is returned only while Shelving and Modified are both true.
            // Otherwise each read yields a fresh empty stream, so a layout serialized outside
            // shelving carries an empty original layout.
            get
            { 
                
                if(_shelving && Modified) return  _originalLayout;
                return new MemoryStream();
                    
            }
            // Replaces the reference without closing the previous stream.
            set{_originalLayout = value;}
        }

        /// <summary>
        /// Closes the current stream before replacing it, so any reference obtained earlier through
        /// OriginalLayout is unusable afterwards.
        /// </summary>
        internal void ResetOriginalLayout()
        {
            _originalLayout.Close();
            _originalLayout.Dispose();
            _originalLayout = new MemoryStream();
        }

        // Summary:
        //   Gets whether chart is shelving.
        internal bool Shelving
        {
            // Not serialized. Together with Modified it decides what OriginalLayout returns.
            get{return _shelving;}
            set{_shelving = value;}
        }

        // Summary:
        //   Gets whether chart is capturing layout.
        internal bool CapturingLayout
        {
            get{return _capturingLayout;}
            set{_capturingLayout = value;}
        }
    }
}
