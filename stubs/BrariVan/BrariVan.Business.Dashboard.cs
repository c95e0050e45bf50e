// Stand-in for the maker's business and data layer (BrariVan.Business.Dashboard): the members the Dashboard add-in calls.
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
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Common;
using BrariVan.Core.BOM.Dashboard;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Utility.Filter;

namespace BrariVan.Business.Dashboard
{
    public class Analysis
    {
        public bool IsTopQuery { get; set; }
        public string GroupByFields { get; set; }
        public MeasureCollection Measures { get; set; }
        public string TimeDimension { get; set; }
        public string TableName { get; set; }
        public global::BrariVan.Business.Dashboard.TimeSlice TimePeriod { get; set; }
    }

    public class Chart
    {
        public Dimension FirstGrouping { get; set; }
        public Dimension SecondGrouping { get; set; }
        public Measure Measure { get; set; }
        public FilterParameter Filter { get; set; }
        public string TableName { get; set; }
        public global::BrariVan.Business.Dashboard.TimeSlice TimePeriod { get; set; }
        public bool IsTopQuery { get; set; }
        public string ActiveQuery { get; set; }
        public bool DisplayingTwoGroups() { throw new NotImplementedException(); }
    }

    public class Dashboard : System.IDisposable
    {
        public void Dispose() { throw new NotImplementedException(); }
        public void LoadDashboardViewDefinitions() { throw new NotImplementedException(); }
        public DashboardViewDefinition GetDashboardViewDefinition(string tableName) { throw new NotImplementedException(); }
        public TimeSliceCollection GetTimeSlices() { throw new NotImplementedException(); }
        public GridViewCollection GetChartViews(DBSession session, int clientIdentifier) { throw new NotImplementedException(); }
        public GridView GetChartView(DBSession session, int chartId) { throw new NotImplementedException(); }
        public DataSet GetChartDataSet(DBSession session, Chart chart) { throw new NotImplementedException(); }
        public DataSet GetChartDataSet(DBSession session, string timeSlice, string timeDimension, string tableName, string sql) { throw new NotImplementedException(); }
        public DataSet GetAnalysisDataSet(DBSession session, Analysis analysis) { throw new NotImplementedException(); }
        public DataSet GetDrillAcrossDataSet(DBSession session, string drillView, string keyFieldName, IdCollection ids) { throw new NotImplementedException(); }
    }

    public class DashboardErrorCode : ErrorCode
    {
        private DashboardErrorCode(string code) : base(code) { }
        public static readonly DashboardErrorCode NoCorrespondingViewWasFound = new DashboardErrorCode("NoCorrespondingViewWasFound");
    }

    public class DashboardException : BaseException
    {
        public ErrorCode ErrorCode { get; set; }
    }

    public class DashboardFactory
    {
        public static Dashboard GetInstance(Credentials credentials) { throw new NotImplementedException(); }
    }

    public class TimeSlice
    {
        public TimeSlice(global::BrariVan.Core.BOM.Dashboard.TimeSlice timeSlice) { }
        public global::BrariVan.Core.BOM.Dashboard.TimeSlice EnumTimeSlice { get; set; }
        public string Caption { get; set; }
    }

    public class TimeSliceCollection
    {
        public global::BrariVan.Business.Dashboard.TimeSlice this[global::BrariVan.Core.BOM.Dashboard.TimeSlice timeSlice] { get { throw new NotImplementedException(); } }
    }

}
