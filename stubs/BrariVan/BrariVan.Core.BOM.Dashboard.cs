// Stand-in for the maker's business and data layer (BrariVan.Core.BOM.Dashboard): the members the Dashboard add-in calls.
using System.Collections.Generic;

namespace BrariVan.Core.BOM.Dashboard
{
    /// <summary>
    /// How a measure is aggregated: Count and Sum add up across groups; Distinct (average), DistinctMin and
    /// DistinctMax are taken per group and averaged in a pivot; Twist counts the distinct values of a field.
    /// </summary>
    public enum AggregatedType { Count, Sum, Distinct, DistinctMin, DistinctMax, Twist }

    /// <summary>A KPI view definition: the table a KPI reads, its dimensions, measures and defaults.</summary>
    public class DashboardViewDefinition
    {
        public DashboardViewDefinition()
        {
            Dimensions = new List<Dimension>();
            Measures = new MeasureCollection();
        }

        public string TableName { get; set; }
        public string Module { get; set; }
        /// <summary>Trending (values over the time-slice dimension) or point in time (the current state).</summary>
        public bool IsTrending { get; set; }
        public bool IsTopNReport { get; set; }
        /// <summary>How many groups a top-N report keeps.</summary>
        public int TopN { get; set; }
        public bool CanDrillAcross
        {
            get { return !string.IsNullOrEmpty(DrillAcrossView) && !string.IsNullOrEmpty(DrillAcrossKeyField); }
        }
        public string DrillAcrossKeyField { get; set; }
        public string DrillAcrossView { get; set; }
        /// <summary>The dimensions, the time-slice dimension left out.</summary>
        public List<Dimension> Dimensions { get; private set; }
        public MeasureCollection Measures { get; private set; }
        public Dimension DefaultDimension { get; set; }
        public Measure DefaultMeasure { get; set; }
        public TimeSlice DefaultTimeSlice { get; set; }
        /// <summary>The date dimension a time period applies to (null: none).</summary>
        public TimeInterval TimeSliceDimension { get; set; }

        /// <summary>A dimension (the time-slice dimension included) by its field name, or null.</summary>
        public Dimension FindDimension(string fieldName)
        {
            if (TimeSliceDimension != null && string.Equals(TimeSliceDimension.FieldName, fieldName, System.StringComparison.OrdinalIgnoreCase))
            {
                return TimeSliceDimension;
            }
            return Dimensions.Find(d => string.Equals(d.FieldName, fieldName, System.StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>A measure by its field name, or null.</summary>
        public Measure FindMeasure(string fieldName)
        {
            return Measures.Find(m => string.Equals(m.FieldName, fieldName, System.StringComparison.OrdinalIgnoreCase));
        }
    }

    public class Dimension
    {
        public string FieldName { get; set; }
        public string LocalizedFieldName { get; set; }
        public DashboardViewDefinition DashboardViewDefinition { get; set; }
    }

    public class Measure
    {
        /// <summary>The column of the measure in chart data.</summary>
        public string FieldName { get; set; }
        public string LocalizedFieldName { get; set; }
        /// <summary>The column of the measure in analysis (pivot) data; for Twist the field counted.</summary>
        public string AggregatedFieldName { get; set; }
        /// <summary>The column of the table that is aggregated.</summary>
        public string SourceFieldName { get; set; }
        public AggregatedType AggregatedType { get; set; }
        public string DataType { get; set; }
    }

    public class MeasureCollection : List<Measure>
    {
    }

    /// <summary>The date dimension of a view definition that time periods apply to.</summary>
    public class TimeInterval : Dimension
    {
    }

    public enum TimeSlice
    {
        None, Today, Yesterday, ThisWeek, LastWeek, ThisMonth, LastMonth, ThisQuarter, LastQuarter,
        ThisYear, LastYear, Last7Days, Last30Days, Last90Days, Last12Months
    }

}
