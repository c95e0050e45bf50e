// Stand-in for the maker's business and data layer (BrariVan.Business.Dashboard): the members the Dashboard add-in calls.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Common;
using BrariVan.Core.BOM.Dashboard;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Utility.Filter;
using TimeSliceValue = BrariVan.Core.BOM.Dashboard.TimeSlice;

namespace BrariVan.Business.Dashboard
{
    /// <summary>What a pivot view asks for: the fields to group by, the measures, the time period.</summary>
    public class Analysis
    {
        public Analysis()
        {
            Measures = new MeasureCollection();
        }

        public bool IsTopQuery { get; set; }
        /// <summary>Comma-separated field names.</summary>
        public string GroupByFields { get; set; }
        public MeasureCollection Measures { get; private set; }
        public string TimeDimension { get; set; }
        public string TableName { get; set; }
        public TimeSlice TimePeriod { get; set; }
    }

    /// <summary>What a chart view asks for; ActiveQuery is the query GetChartDataSet built for it.</summary>
    public class Chart
    {
        public Dimension FirstGrouping { get; set; }
        public Dimension SecondGrouping { get; set; }
        public Measure Measure { get; set; }
        public FilterParameter Filter { get; set; }
        public string TableName { get; set; }
        public TimeSlice TimePeriod { get; set; }
        public bool IsTopQuery { get; set; }
        public string ActiveQuery { get; internal set; }

        /// <summary>Whether the chart groups by a second dimension besides the first.</summary>
        public bool DisplayingTwoGroups()
        {
            return SecondGrouping != null && !string.IsNullOrEmpty(SecondGrouping.FieldName) &&
                   (FirstGrouping == null ||
                    !string.Equals(SecondGrouping.FieldName, FirstGrouping.FieldName, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>
    /// The dashboard service: KPI view definitions, time slices, saved chart views and the KPI queries, run on
    /// the tables the definitions name. Queries are built from the callers' arguments; field and table names
    /// are checked against the definitions (and the table's columns) before they are put in SQL text.
    /// </summary>
    public class Dashboard : IDisposable
    {
        /// <summary>The view key of the KPI panel's saved views.</summary>
        public const string KpiViewKey = "Dashboard.KpiView";

        /// <summary>Where a saved chart query takes its time period.</summary>
        public const string TimePeriodToken = "{TimePeriod}";

        private readonly object _sync = new object();
        private readonly Credentials _credentials;
        private Dictionary<string, DashboardViewDefinition> _definitions;

        internal Dashboard(Credentials credentials)
        {
            _credentials = credentials;
        }

        public void Dispose()
        {
            lock (_sync)
            {
                _definitions = null;
            }
        }

        /// <summary>Reads the KPI view definitions from the kpi_definition, kpi_dimension and kpi_measure tables.</summary>
        public void LoadDashboardViewDefinitions()
        {
            Dictionary<string, DashboardViewDefinition> definitions =
                new Dictionary<string, DashboardViewDefinition>(StringComparer.OrdinalIgnoreCase);
            using (DBSession session = DBSession.OpenNew(_credentials).Connect())
            {
                foreach (DataRow row in session.Query("SELECT * FROM kpi_definition").Rows)
                {
                    DashboardViewDefinition definition = new DashboardViewDefinition();
                    definition.TableName = Convert.ToString(row["table_name"]);
                    definition.Module = Convert.ToString(row["module"]);
                    definition.IsTrending = Convert.ToString(row["kpi_type"]) == "Trending";
                    definition.IsTopNReport = Convert.ToInt32(row["is_top_n"]) != 0;
                    definition.TopN = Convert.ToInt32(row["top_n"]);
                    definition.DrillAcrossView = row["drill_across_view"] as string;
                    definition.DrillAcrossKeyField = row["drill_across_key_field"] as string;
                    definition.DefaultTimeSlice = ParseTimeSlice(Convert.ToString(row["default_time_slice"]));
                    definitions[definition.TableName] = definition;
                }
                foreach (DataRow row in session.Query(
                    "SELECT d.*, l.text FROM kpi_dimension d LEFT JOIN label l ON l.metadata_id = d.label_id AND l.data_type = 'Label' " +
                    "ORDER BY d.table_name, d.sort_order").Rows)
                {
                    DashboardViewDefinition definition = definitions[Convert.ToString(row["table_name"])];
                    bool isTimeSlice = Convert.ToInt32(row["is_time_slice"]) != 0;
                    Dimension dimension = isTimeSlice ? new TimeInterval() : new Dimension();
                    dimension.FieldName = Convert.ToString(row["field_name"]);
                    dimension.LocalizedFieldName = row["text"] as string ?? dimension.FieldName;
                    dimension.DashboardViewDefinition = definition;
                    if (isTimeSlice)
                    {
                        definition.TimeSliceDimension = (TimeInterval)dimension;
                    }
                    else
                    {
                        definition.Dimensions.Add(dimension);
                    }
                }
                foreach (DataRow row in session.Query(
                    "SELECT m.*, l.text FROM kpi_measure m LEFT JOIN label l ON l.metadata_id = m.label_id AND l.data_type = 'Label' " +
                    "ORDER BY m.table_name, m.sort_order").Rows)
                {
                    Measure measure = new Measure();
                    measure.FieldName = Convert.ToString(row["field_name"]);
                    measure.AggregatedFieldName = Convert.ToString(row["aggregated_field_name"]);
                    measure.SourceFieldName = Convert.ToString(row["source_field"]);
                    measure.AggregatedType = (AggregatedType)Enum.Parse(typeof(AggregatedType), Convert.ToString(row["aggregated_type"]));
                    measure.DataType = Convert.ToString(row["data_type"]);
                    measure.LocalizedFieldName = row["text"] as string ?? measure.FieldName;
                    definitions[Convert.ToString(row["table_name"])].Measures.Add(measure);
                }
                foreach (DataRow row in session.Query("SELECT table_name, default_dimension, default_measure FROM kpi_definition").Rows)
                {
                    DashboardViewDefinition definition = definitions[Convert.ToString(row["table_name"])];
                    definition.DefaultDimension = definition.FindDimension(Convert.ToString(row["default_dimension"]));
                    definition.DefaultMeasure = definition.FindMeasure(Convert.ToString(row["default_measure"]));
                }
            }
            lock (_sync)
            {
                _definitions = definitions;
            }
        }

        /// <summary>The definition of a KPI table; DashboardException NoCorrespondingViewWasFound when there is none.</summary>
        public DashboardViewDefinition GetDashboardViewDefinition(string tableName)
        {
            DashboardViewDefinition definition;
            if (tableName == null || !Definitions.TryGetValue(tableName, out definition))
            {
                throw new DashboardException(DashboardErrorCode.NoCorrespondingViewWasFound, tableName);
            }
            return definition;
        }

        /// <summary>A caption and a date range for each TimeSlice value, computed now.</summary>
        public TimeSliceCollection GetTimeSlices()
        {
            TimeSliceCollection slices = new TimeSliceCollection();
            foreach (TimeSliceValue value in Enum.GetValues(typeof(TimeSliceValue)))
            {
                slices.Add(new TimeSlice(value));
            }
            return slices;
        }

        /// <summary>The saved chart views of the KPI panel that the technician sees (system views and his own).</summary>
        public GridViewCollection GetChartViews(DBSession session, int clientIdentifier)
        {
            GridViewCollection charts = new GridViewCollection();
            foreach (GridView view in GridView.Load(session, KpiViewKey, clientIdentifier))
            {
                if (Equals(view.RenderType, ViewDisplayType.Chart))
                {
                    charts.Add(view);
                }
            }
            return charts;
        }

        public GridView GetChartView(DBSession session, int chartId)
        {
            return GridView.Load(session, chartId);
        }

        /// <summary>
        /// Builds the grouped query of a chart (second and first grouping, the measure aggregated, the filter,
        /// the top N groups of the first grouping for a top-N report), keeps it in chart.ActiveQuery with the
        /// time period as TimePeriodToken, and runs it with the chart's time period.
        /// </summary>
        public DataSet GetChartDataSet(DBSession session, Chart chart)
        {
            DashboardViewDefinition definition = GetDashboardViewDefinition(chart.TableName);
            Dimension first = chart.FirstGrouping != null && !string.IsNullOrEmpty(chart.FirstGrouping.FieldName)
                                  ? CheckedDimension(definition, chart.FirstGrouping.FieldName)
                                  : definition.DefaultDimension;
            Dimension second = chart.DisplayingTwoGroups() ? CheckedDimension(definition, chart.SecondGrouping.FieldName) : null;
            Measure measure = chart.Measure != null ? definition.FindMeasure(chart.Measure.FieldName) : definition.DefaultMeasure;
            if (first == null || measure == null)
            {
                throw new DashboardException(DashboardErrorCode.UnknownField,
                                             chart.Measure != null ? chart.Measure.FieldName : "(measure)", definition.TableName);
            }

            string groups = second != null ? second.FieldName + ", " + first.FieldName : first.FieldName;
            string where = TimePeriodToken;
            string filter = BuildFilter(definition, chart.Filter);
            if (filter != null)
            {
                where += " AND " + filter;
            }
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT ").Append(groups).Append(", ").Append(Aggregate(measure)).Append(" AS ").Append(measure.FieldName);
            sql.Append(" FROM ").Append(definition.TableName).Append(" WHERE ").Append(where);
            if (chart.IsTopQuery && definition.TopN > 0)
            {
                sql.Append(" AND ").Append(first.FieldName).Append(" IN (SELECT ").Append(first.FieldName)
                   .Append(" FROM ").Append(definition.TableName).Append(" WHERE ").Append(where)
                   .Append(" GROUP BY ").Append(first.FieldName).Append(" ORDER BY ").Append(Aggregate(measure))
                   .Append(" DESC LIMIT ").Append(definition.TopN).Append(")");
            }
            sql.Append(" GROUP BY ").Append(groups).Append(" ORDER BY ").Append(groups);

            chart.ActiveQuery = sql.ToString();
            TimeInterval timeDimension = definition.TimeSliceDimension;
            return GetChartDataSet(session,
                                   chart.TimePeriod != null ? chart.TimePeriod.EnumTimeSlice.ToString() : null,
                                   timeDimension != null ? timeDimension.FieldName : null,
                                   definition.TableName, chart.ActiveQuery);
        }

        /// <summary>
        /// Runs a saved chart query of a KPI table: its TimePeriodToken becomes the range of the time slice
        /// (a TimeSlice name; empty or None: no restriction) on the time dimension.
        /// </summary>
        public DataSet GetChartDataSet(DBSession session, string timeSlice, string timeDimension, string tableName, string sql)
        {
            DashboardViewDefinition definition = GetDashboardViewDefinition(tableName);
            TimeSlice period = new TimeSlice(ParseTimeSlice(timeSlice));
            string condition = "1 = 1";
            if (period.EnumTimeSlice != TimeSliceValue.None && !string.IsNullOrEmpty(timeDimension))
            {
                condition = TimeCondition(CheckedDimension(definition, timeDimension).FieldName);
            }
            return ToDataSet(session.Query(sql.Replace(TimePeriodToken, condition), period.StartDate, period.EndDate));
        }

        /// <summary>
        /// The data of a pivot view: grouped by analysis.GroupByFields, each measure aggregated (Count and Sum under
        /// its AggregatedFieldName; Distinct, DistinctMin and DistinctMax under its FieldName; a Twist measure's field
        /// is grouped by, to be counted by the pivot), the time period applied to the time dimension.
        /// </summary>
        public DataSet GetAnalysisDataSet(DBSession session, Analysis analysis)
        {
            DashboardViewDefinition definition = GetDashboardViewDefinition(analysis.TableName);
            IList<string> columns = session.GetColumnNames(definition.TableName);
            List<string> groups = new List<string>();
            foreach (string name in (analysis.GroupByFields ?? string.Empty).Split(','))
            {
                AddColumn(groups, columns, name.Trim(), definition);
            }
            List<string> selected = new List<string>(groups);
            List<string> aliases = new List<string>();
            foreach (Measure requested in analysis.Measures)
            {
                Measure measure = definition.FindMeasure(requested.FieldName);
                if (measure == null)
                {
                    throw new DashboardException(DashboardErrorCode.UnknownField, requested.FieldName, definition.TableName);
                }
                if (measure.AggregatedType == AggregatedType.Twist)
                {
                    if (!selected.Contains(measure.AggregatedFieldName))
                    {
                        AddColumn(groups, columns, measure.AggregatedFieldName, definition);
                        selected.Add(measure.AggregatedFieldName);
                    }
                    continue;
                }
                string alias = measure.AggregatedType == AggregatedType.Count || measure.AggregatedType == AggregatedType.Sum
                                   ? measure.AggregatedFieldName
                                   : measure.FieldName;
                if (!aliases.Contains(alias))
                {
                    aliases.Add(alias);
                    selected.Add(Aggregate(measure) + " AS " + alias);
                }
            }

            TimeSlice period = analysis.TimePeriod ?? new TimeSlice(TimeSliceValue.None);
            string where = "1 = 1";
            if (period.EnumTimeSlice != TimeSliceValue.None && !string.IsNullOrEmpty(analysis.TimeDimension))
            {
                where = TimeCondition(CheckedDimension(definition, analysis.TimeDimension).FieldName);
            }
            StringBuilder sql = new StringBuilder("SELECT ");
            sql.Append(selected.Count > 0 ? string.Join(", ", selected.ToArray()) : "COUNT(*) AS RowCount");
            sql.Append(" FROM ").Append(definition.TableName).Append(" WHERE ").Append(where);
            if (groups.Count > 0)
            {
                string groupBy = string.Join(", ", groups.ToArray());
                sql.Append(" GROUP BY ").Append(groupBy).Append(" ORDER BY ").Append(groupBy);
            }
            return ToDataSet(session.Query(sql.ToString(), period.StartDate, period.EndDate));
        }

        /// <summary>The rows of a drill-across view (the DrillAcrossView of a definition) whose key is one of the ids.</summary>
        public DataSet GetDrillAcrossDataSet(DBSession session, string drillView, string keyFieldName, IdCollection ids)
        {
            bool known = false;
            foreach (DashboardViewDefinition definition in Definitions.Values)
            {
                known |= string.Equals(definition.DrillAcrossView, drillView, StringComparison.OrdinalIgnoreCase) &&
                         string.Equals(definition.DrillAcrossKeyField, keyFieldName, StringComparison.OrdinalIgnoreCase);
            }
            if (!known)
            {
                throw new DashboardException(DashboardErrorCode.NoCorrespondingViewWasFound, drillView);
            }
            List<string> keys = new List<string>();
            foreach (int id in ids)
            {
                keys.Add(id.ToString(CultureInfo.InvariantCulture));
            }
            string sql = "SELECT * FROM " + drillView + " WHERE " +
                         (keys.Count > 0 ? keyFieldName + " IN (" + string.Join(", ", keys.ToArray()) + ")" : "0 = 1") +
                         " ORDER BY " + keyFieldName;
            return ToDataSet(session.Query(sql));
        }

        /// <summary>The definitions by table name, read when not yet loaded.</summary>
        private Dictionary<string, DashboardViewDefinition> Definitions
        {
            get
            {
                lock (_sync)
                {
                    if (_definitions != null)
                    {
                        return _definitions;
                    }
                }
                LoadDashboardViewDefinitions();
                lock (_sync)
                {
                    return _definitions;
                }
            }
        }

        private static void AddColumn(List<string> groups, IList<string> columns, string name, DashboardViewDefinition definition)
        {
            if (name.Length == 0)
            {
                return;
            }
            string column = null;
            foreach (string candidate in columns)
            {
                if (string.Equals(candidate, name, StringComparison.OrdinalIgnoreCase))
                {
                    column = candidate;
                }
            }
            if (column == null || !DBSession.IsIdentifier(column))
            {
                throw new DashboardException(DashboardErrorCode.UnknownField, name, definition.TableName);
            }
            if (!groups.Contains(column))
            {
                groups.Add(column);
            }
        }

        private static Dimension CheckedDimension(DashboardViewDefinition definition, string fieldName)
        {
            Dimension dimension = definition.FindDimension(fieldName);
            if (dimension == null)
            {
                throw new DashboardException(DashboardErrorCode.UnknownField, fieldName, definition.TableName);
            }
            return dimension;
        }

        private static string TimeCondition(string timeDimension)
        {
            return "(" + timeDimension + " >= @p0 AND " + timeDimension + " < @p1)";
        }

        private static string Aggregate(Measure measure)
        {
            string source = measure.SourceFieldName;
            switch (measure.AggregatedType)
            {
                case AggregatedType.Count: return "COUNT(" + source + ")";
                case AggregatedType.Sum: return "SUM(" + source + ")";
                case AggregatedType.DistinctMin: return "MIN(" + source + ")";
                case AggregatedType.DistinctMax: return "MAX(" + source + ")";
                case AggregatedType.Twist: return "COUNT(DISTINCT " + source + ")";
                default: return "AVG(" + source + ")";
            }
        }

        /// <summary>The filter as SQL with literal values (so that the saved query keeps it), or null for none.</summary>
        private static string BuildFilter(DashboardViewDefinition definition, FilterParameter filter)
        {
            if (filter == null || filter.Type == ParameterType.EmptyParameter)
            {
                return null;
            }
            if (filter.Type == ParameterType.And || filter.Type == ParameterType.Or)
            {
                List<string> parts = new List<string>();
                foreach (FilterParameter part in filter.Parameters)
                {
                    string sql = BuildFilter(definition, part);
                    if (sql != null)
                    {
                        parts.Add(sql);
                    }
                }
                return parts.Count == 0 ? null : "(" + string.Join(filter.Type == ParameterType.And ? " AND " : " OR ", parts.ToArray()) + ")";
            }
            string field = CheckedDimension(definition, filter.FieldName).FieldName;
            string value = filter.Values.Count > 0 ? DBSession.ToSqlLiteral(filter.Values[0]) : "NULL";
            switch (filter.Type)
            {
                case ParameterType.Equal: return field + " = " + value;
                case ParameterType.NotEqual: return field + " <> " + value;
                case ParameterType.Like: return field + " LIKE " + value;
                default:
                    List<string> values = new List<string>();
                    foreach (string item in filter.Values)
                    {
                        values.Add(DBSession.ToSqlLiteral(item));
                    }
                    return values.Count == 0 ? "0 = 1" : field + " IN (" + string.Join(", ", values.ToArray()) + ")";
            }
        }

        private static TimeSliceValue ParseTimeSlice(string name)
        {
            TimeSliceValue value;
            if (string.IsNullOrEmpty(name) || !Enum.TryParse(name, true, out value))
            {
                return TimeSliceValue.None;
            }
            return value;
        }

        private static DataSet ToDataSet(DataTable table)
        {
            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(table);
            return dataSet;
        }
    }

    public class DashboardErrorCode : ErrorCode
    {
        private DashboardErrorCode(string code) : base(code) { }

        [DefaultErrorMessage("There is no dashboard view definition for the table '{0}'.")]
        public static readonly DashboardErrorCode NoCorrespondingViewWasFound = new DashboardErrorCode("NoCorrespondingViewWasFound");

        [DefaultErrorMessage("The field '{0}' is not one of the view definition of '{1}'.")]
        public static readonly DashboardErrorCode UnknownField = new DashboardErrorCode("UnknownField");
    }

    public class DashboardException : BaseException
    {
        private readonly string _message;

        public DashboardException(ErrorCode errorCode, params object[] parameters) : base(errorCode, parameters)
        {
            ErrorCode = errorCode;
            _message = errorCode.Code + ": " + string.Join(", ", Array.ConvertAll(parameters ?? new object[0], Convert.ToString));
        }

        public ErrorCode ErrorCode { get; private set; }

        public override string Message
        {
            get { return _message; }
        }
    }

    public class DashboardFactory
    {
        public static Dashboard GetInstance(Credentials credentials)
        {
            return new Dashboard(credentials);
        }
    }

    /// <summary>A time period: a caption and the date range [StartDate, EndDate) it stands for now.</summary>
    public class TimeSlice
    {
        public TimeSlice(TimeSliceValue timeSlice)
        {
            EnumTimeSlice = timeSlice;
            DateTime today = DateTime.Today;
            DateTime weekStart = today.AddDays(-(((int)today.DayOfWeek - (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek + 7) % 7));
            DateTime monthStart = new DateTime(today.Year, today.Month, 1);
            DateTime quarterStart = new DateTime(today.Year, (today.Month - 1) / 3 * 3 + 1, 1);
            DateTime yearStart = new DateTime(today.Year, 1, 1);
            DateTime tomorrow = today.AddDays(1);
            switch (timeSlice)
            {
                case TimeSliceValue.Today: Set("Today", today, tomorrow); break;
                case TimeSliceValue.Yesterday: Set("Yesterday", today.AddDays(-1), today); break;
                case TimeSliceValue.ThisWeek: Set("This Week", weekStart, weekStart.AddDays(7)); break;
                case TimeSliceValue.LastWeek: Set("Last Week", weekStart.AddDays(-7), weekStart); break;
                case TimeSliceValue.ThisMonth: Set("This Month", monthStart, monthStart.AddMonths(1)); break;
                case TimeSliceValue.LastMonth: Set("Last Month", monthStart.AddMonths(-1), monthStart); break;
                case TimeSliceValue.ThisQuarter: Set("This Quarter", quarterStart, quarterStart.AddMonths(3)); break;
                case TimeSliceValue.LastQuarter: Set("Last Quarter", quarterStart.AddMonths(-3), quarterStart); break;
                case TimeSliceValue.ThisYear: Set("This Year", yearStart, yearStart.AddYears(1)); break;
                case TimeSliceValue.LastYear: Set("Last Year", yearStart.AddYears(-1), yearStart); break;
                case TimeSliceValue.Last7Days: Set("Last 7 Days", tomorrow.AddDays(-7), tomorrow); break;
                case TimeSliceValue.Last30Days: Set("Last 30 Days", tomorrow.AddDays(-30), tomorrow); break;
                case TimeSliceValue.Last90Days: Set("Last 90 Days", tomorrow.AddDays(-90), tomorrow); break;
                case TimeSliceValue.Last12Months: Set("Last 12 Months", tomorrow.AddMonths(-12), tomorrow); break;
                default: Set("All Dates", DateTime.MinValue, DateTime.MaxValue); break;
            }
        }

        public TimeSliceValue EnumTimeSlice { get; private set; }
        public string Caption { get; private set; }
        public DateTime StartDate { get; private set; }
        /// <summary>The first moment after the range.</summary>
        public DateTime EndDate { get; private set; }

        private void Set(string caption, DateTime start, DateTime end)
        {
            Caption = caption;
            StartDate = start;
            EndDate = end;
        }

        public override string ToString()
        {
            return Caption;
        }
    }

    /// <summary>The time slices, by position or by TimeSlice value.</summary>
    public class TimeSliceCollection : List<TimeSlice>
    {
        public TimeSlice this[TimeSliceValue timeSlice]
        {
            get { return Find(slice => slice.EnumTimeSlice == timeSlice); }
        }
    }

}
