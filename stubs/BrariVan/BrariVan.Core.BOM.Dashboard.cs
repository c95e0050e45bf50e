// Stand-in for the maker's business and data layer (BrariVan.Core.BOM.Dashboard): the members the Dashboard add-in calls.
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
using BrariVan.Business.Dashboard;

namespace BrariVan.Core.BOM.Dashboard
{
    public enum AggregatedType { Distinct, DistinctMin, DistinctMax, Twist }

    public class DashboardViewDefinition
    {
        public string TableName { get; set; }
        public bool IsTopNReport { get; set; }
        public bool CanDrillAcross { get; set; }
        public string DrillAcrossKeyField { get; set; }
        public string DrillAcrossView { get; set; }
        public List<Dimension> Dimensions { get; set; }
        public MeasureCollection Measures { get; set; }
        public Dimension DefaultDimension { get; set; }
        public Measure DefaultMeasure { get; set; }
        public Core.BOM.Dashboard.TimeSlice DefaultTimeSlice { get; set; }
        public TimeInterval TimeSliceDimension { get; set; }
    }

    public class Dimension
    {
        public string FieldName { get; set; }
        public string LocalizedFieldName { get; set; }
        public DashboardViewDefinition DashboardViewDefinition { get; set; }
    }

    public class Measure
    {
        public string FieldName { get; set; }
        public string LocalizedFieldName { get; set; }
        public string AggregatedFieldName { get; set; }
        public AggregatedType AggregatedType { get; set; }
        public string DataType { get; set; }
    }

    public class MeasureCollection : List<Measure>
    {
    }

    public class TimeInterval : Dimension
    {
    }

    public enum TimeSlice { None }

}
