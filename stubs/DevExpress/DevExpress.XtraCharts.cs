// Stand-in for DevExpress (DevExpress.XtraCharts), which no registry here serves: the members the Dashboard add-in calls.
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

namespace DevExpress.XtraCharts
{
    public class Axis
    {
        public AxisLabel Label { get; set; }
        public AxisTitle Title { get; set; }
        public Tickmarks Tickmarks { get; set; }
        public bool Visible { get; set; }
        public bool GridSpacingAuto { get; set; }
        public int MinorCount { get; set; }
    }

    public class AxisLabel
    {
        public int Angle { get; set; }
    }

    public class AxisTitle
    {
        public string Text { get; set; }
    }

    public class ChartControl : Control
    {
        protected virtual void Assign(ChartControl control) { }
        public SeriesCollection Series { get; set; }
        public SeriesBase SeriesTemplate { get; set; }
        public string SeriesDataMember { get; set; }
        public object DataSource { get; set; }
        public Diagram Diagram { get; set; }
        public ChartTitleCollection Titles { get; set; }
        public Legend Legend { get; set; }
        public bool IsPrintingAvailable { get; set; }
        public void Print() { throw new NotImplementedException(); }
        public void ShowPrintPreview() { throw new NotImplementedException(); }
        public void ExportToImage(Stream stream, ImageFormat format) { throw new NotImplementedException(); }
        public void SaveLayoutToStream(Stream stream) { throw new NotImplementedException(); }
        public void RestoreLayoutFromStream(Stream stream) { throw new NotImplementedException(); }
        public void SaveLayoutToFile(string path) { throw new NotImplementedException(); }
    }

    public class ChartTitle
    {
        public Font Font { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; }
    }

    public class ChartTitleCollection
    {
        public void Clear() { throw new NotImplementedException(); }
        public void Add(ChartTitle title) { throw new NotImplementedException(); }
    }

    public class Diagram
    {
    }

    public class Legend
    {
        public bool Visible { get; set; }
    }

    public enum NumericFormat { General }

    public class NumericOptions
    {
        public NumericFormat Format { get; set; }
    }

    public class PercentOptions
    {
        public bool ValueAsPercent { get; set; }
    }

    public class PiePointOptions : PointOptions
    {
        public PercentOptions PercentOptions { get; set; }
    }

    public class PieSeriesView : SeriesViewBase
    {
    }

    public class PointOptions
    {
        public PointView PointView { get; set; }
        public NumericOptions ValueNumericOptions { get; set; }
    }

    public enum PointView { ArgumentAndValues }

    public class Series : SeriesBase
    {
        public string Name { get; set; }
    }

    public class SeriesBase
    {
        public string ArgumentDataMember { get; set; }
        public ValueDataMemberCollection ValueDataMembers { get; set; }
        public SeriesViewBase View { get; set; }
        public string PointOptionsTypeName { get; set; }
        public PointOptions PointOptions { get; set; }
        public SortingMode SeriesPointsSorting { get; set; }
        public SeriesLabelBase Label { get; set; }
    }

    public class SeriesCollection
    {
        public Series this[int index] { get { throw new NotImplementedException(); } }
        public void Clear() { throw new NotImplementedException(); }
        public void AddRange(Series[] series) { throw new NotImplementedException(); }
    }

    public class SeriesLabelBase
    {
        public bool Visible { get; set; }
    }

    public class SeriesViewBase
    {
    }

    public class SideBySideBarSeriesView : SeriesViewBase
    {
    }

    public enum SortingMode { Ascending }

    public class StackedBarSeriesView : SeriesViewBase
    {
    }

    public class Tickmarks
    {
        public bool MinorVisible { get; set; }
    }

    public class ValueDataMemberCollection
    {
        public string this[int index] { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public void AddRange(string[] members) { throw new NotImplementedException(); }
    }

    public class XYDiagram : Diagram
    {
        public Axis AxisX { get; set; }
        public Axis AxisY { get; set; }
        public bool Rotated { get; set; }
    }

}
