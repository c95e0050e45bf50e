// Stand-in for DevExpress (DevExpress.XtraCharts), which no registry here serves: the members the Dashboard add-in calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace DevExpress.XtraCharts
{
    /// <summary>A part of a chart: tells the chart that owns it to redraw when one of its settings changes.</summary>
    public abstract class ChartElement
    {
        internal ChartElement Owner;

        internal virtual void Changed()
        {
            if (Owner != null)
            {
                Owner.Changed();
            }
        }

        internal void Set<T>(ref T field, T value)
        {
            field = value;
            Changed();
        }
    }

    public class Axis : ChartElement
    {
        private readonly AxisLabel _label = new AxisLabel();
        private readonly AxisTitle _title = new AxisTitle();
        private readonly Tickmarks _tickmarks = new Tickmarks();
        private bool _visible = true;
        private bool _gridSpacingAuto = true;
        private int _minorCount = 2;

        public Axis()
        {
            _label.Owner = this;
            _title.Owner = this;
            _tickmarks.Owner = this;
        }

        public AxisLabel Label { get { return _label; } }
        public AxisTitle Title { get { return _title; } }
        public Tickmarks Tickmarks { get { return _tickmarks; } }
        /// <summary>Whether the axis (its line, labels and title) is drawn.</summary>
        public bool Visible { get { return _visible; } set { Set(ref _visible, value); } }
        public bool GridSpacingAuto { get { return _gridSpacingAuto; } set { Set(ref _gridSpacingAuto, value); } }
        /// <summary>Number of minor tickmarks between two major ones.</summary>
        public int MinorCount { get { return _minorCount; } set { Set(ref _minorCount, Math.Max(0, value)); } }
    }

    public class AxisLabel : ChartElement
    {
        private int _angle;

        /// <summary>Counter-clockwise rotation of the labels' text, in degrees.</summary>
        public int Angle { get { return _angle; } set { Set(ref _angle, value); } }
    }

    public class AxisTitle : ChartElement
    {
        private string _text = "";

        /// <summary>The axis title; drawn beside the axis when not empty.</summary>
        public string Text { get { return _text; } set { Set(ref _text, value); } }
    }

    public class ChartTitle : ChartElement
    {
        private Font _font = new Font("Tahoma", 18f);
        private string _text = "";
        private bool _visible = true;

        public Font Font { get { return _font; } set { Set(ref _font, value); } }
        public string Text { get { return _text; } set { Set(ref _text, value); } }
        public bool Visible { get { return _visible; } set { Set(ref _visible, value); } }
    }

    public class ChartTitleCollection : ChartElement, IEnumerable<ChartTitle>
    {
        private readonly List<ChartTitle> _items = new List<ChartTitle>();

        public int Count { get { return _items.Count; } }
        public ChartTitle this[int index] { get { return _items[index]; } }

        public void Clear()
        {
            _items.Clear();
            Changed();
        }

        public void Add(ChartTitle title)
        {
            title.Owner = this;
            _items.Add(title);
            Changed();
        }

        public IEnumerator<ChartTitle> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    /// <summary>The diagram a chart draws its series in: a plain one for pies, an <see cref="XYDiagram"/> for bars.</summary>
    public class Diagram : ChartElement
    {
    }

    public class XYDiagram : Diagram
    {
        private readonly Axis _axisX = new Axis();
        private readonly Axis _axisY = new Axis();
        private bool _rotated;

        public XYDiagram()
        {
            _axisX.Owner = this;
            _axisY.Owner = this;
        }

        /// <summary>The argument axis.</summary>
        public Axis AxisX { get { return _axisX; } }
        /// <summary>The value axis.</summary>
        public Axis AxisY { get { return _axisY; } }
        /// <summary>Whether the argument axis stands upright and bars grow to the right.</summary>
        public bool Rotated { get { return _rotated; } set { Set(ref _rotated, value); } }
    }

    public class Legend : ChartElement
    {
        private bool _visible = true;

        public bool Visible { get { return _visible; } set { Set(ref _visible, value); } }
    }

    public enum NumericFormat { General }

    public class NumericOptions : ChartElement
    {
        private NumericFormat _format = NumericFormat.General;

        public NumericFormat Format { get { return _format; } set { Set(ref _format, value); } }
    }

    public class PercentOptions : ChartElement
    {
        private bool _valueAsPercent = true;

        /// <summary>Whether a pie label shows the point's share of the whole instead of its value.</summary>
        public bool ValueAsPercent { get { return _valueAsPercent; } set { Set(ref _valueAsPercent, value); } }
    }

    public enum PointView { Values, Argument, ArgumentAndValues }

    /// <summary>What the label of a point says.</summary>
    public class PointOptions : ChartElement
    {
        private readonly NumericOptions _valueNumericOptions = new NumericOptions();
        private PointView _pointView = PointView.Values;

        public PointOptions()
        {
            _valueNumericOptions.Owner = this;
        }

        public PointView PointView { get { return _pointView; } set { Set(ref _pointView, value); } }
        public NumericOptions ValueNumericOptions { get { return _valueNumericOptions; } }

        internal string GetText(string argument, double value, double total)
        {
            string valueText;
            PiePointOptions pie = this as PiePointOptions;
            if (pie != null && pie.PercentOptions.ValueAsPercent)
            {
                valueText = (total == 0 ? 0 : value / total).ToString("P1");
            }
            else
            {
                valueText = ChartData.FormatValue(value);
            }
            switch (PointView)
            {
                case PointView.Argument:
                    return argument;
                case PointView.ArgumentAndValues:
                    return argument + ": " + valueText;
                default:
                    return valueText;
            }
        }
    }

    public class PiePointOptions : PointOptions
    {
        private readonly PercentOptions _percentOptions = new PercentOptions();

        public PiePointOptions()
        {
            _percentOptions.Owner = this;
        }

        public PercentOptions PercentOptions { get { return _percentOptions; } }
    }

    public abstract class SeriesViewBase
    {
        internal static SeriesViewBase Create(string name)
        {
            switch (name)
            {
                case "PieSeriesView":
                    return new PieSeriesView();
                case "StackedBarSeriesView":
                    return new StackedBarSeriesView();
                default:
                    return new SideBySideBarSeriesView();
            }
        }
    }

    /// <summary>Bars of the series of one argument stand beside each other.</summary>
    public class SideBySideBarSeriesView : SeriesViewBase
    {
    }

    /// <summary>Bars of the series of one argument are stacked into one bar.</summary>
    public class StackedBarSeriesView : SeriesViewBase
    {
    }

    /// <summary>Each series is a pie, each of its points a slice.</summary>
    public class PieSeriesView : SeriesViewBase
    {
    }

    public enum SortingMode { None, Ascending, Descending }

    public class SeriesLabelBase : ChartElement
    {
        private bool _visible = true;

        /// <summary>Whether each point's label (value, or argument and value, see PointOptions) is drawn.</summary>
        public bool Visible { get { return _visible; } set { Set(ref _visible, value); } }
    }

    /// <summary>What a series shows and where its points come from in the chart's DataSource.</summary>
    public class SeriesBase : ChartElement
    {
        private readonly ValueDataMemberCollection _valueDataMembers = new ValueDataMemberCollection();
        private readonly SeriesLabelBase _label = new SeriesLabelBase();
        private string _argumentDataMember = "";
        private SeriesViewBase _view = new SideBySideBarSeriesView();
        private PointOptions _pointOptions = new PointOptions();
        private SortingMode _seriesPointsSorting = SortingMode.None;

        public SeriesBase()
        {
            _valueDataMembers.Owner = this;
            _label.Owner = this;
            _pointOptions.Owner = this;
        }

        /// <summary>The DataSource column whose values are the points' arguments.</summary>
        public string ArgumentDataMember { get { return _argumentDataMember; } set { Set(ref _argumentDataMember, value); } }
        /// <summary>The DataSource column(s) of the points' values; the first one is drawn.</summary>
        public ValueDataMemberCollection ValueDataMembers { get { return _valueDataMembers; } }
        public SeriesLabelBase Label { get { return _label; } }
        public SortingMode SeriesPointsSorting { get { return _seriesPointsSorting; } set { Set(ref _seriesPointsSorting, value); } }
        public PointOptions PointOptions { get { return _pointOptions; } }

        public SeriesViewBase View
        {
            get { return _view; }
            set
            {
                _view = value ?? new SideBySideBarSeriesView();
                bool pie = _view is PieSeriesView;
                if (pie != (_pointOptions is PiePointOptions))
                {
                    PointOptionsTypeName = pie ? "PiePointOptions" : "PointOptions";
                }
                Changed();
            }
        }

        /// <summary>"PiePointOptions" or "PointOptions": the kind of <see cref="PointOptions"/> the series has.</summary>
        public string PointOptionsTypeName
        {
            get { return _pointOptions.GetType().Name; }
            set
            {
                if (value == PointOptionsTypeName)
                {
                    return;
                }
                PointOptions options = value == "PiePointOptions" ? new PiePointOptions() : new PointOptions();
                options.PointView = _pointOptions.PointView;
                options.ValueNumericOptions.Format = _pointOptions.ValueNumericOptions.Format;
                options.Owner = this;
                _pointOptions = options;
                Changed();
            }
        }

        internal void CopyFrom(SeriesBase source)
        {
            _argumentDataMember = source.ArgumentDataMember;
            _valueDataMembers.CopyFrom(source.ValueDataMembers);
            View = SeriesViewBase.Create(source.View.GetType().Name);
            PointOptionsTypeName = source.PointOptionsTypeName;
            _pointOptions.PointView = source.PointOptions.PointView;
            _pointOptions.ValueNumericOptions.Format = source.PointOptions.ValueNumericOptions.Format;
            PiePointOptions pie = _pointOptions as PiePointOptions;
            PiePointOptions sourcePie = source.PointOptions as PiePointOptions;
            if (pie != null && sourcePie != null)
            {
                pie.PercentOptions.ValueAsPercent = sourcePie.PercentOptions.ValueAsPercent;
            }
            _seriesPointsSorting = source.SeriesPointsSorting;
            _label.Visible = source.Label.Visible;
        }
    }

    /// <summary>A series of the chart: the explicit ones in ChartControl.Series, or one made from SeriesTemplate per SeriesDataMember value.</summary>
    public class Series : SeriesBase
    {
        private string _name = "";
        internal List<SeriesPoint> PointList = new List<SeriesPoint>();

        public Series()
        {
        }

        public Series(string name, SeriesViewBase view)
        {
            _name = name;
            View = view;
        }

        public string Name { get { return _name; } set { Set(ref _name, value); } }

        /// <summary>The points built from the chart's DataSource when the chart was last drawn or asked for its series.</summary>
        public ReadOnlyCollection<SeriesPoint> Points { get { return PointList.AsReadOnly(); } }
    }

    /// <summary>One point of a series: an argument and its value(s).</summary>
    public class SeriesPoint
    {
        internal readonly object ArgumentValue;

        internal SeriesPoint(object argumentValue, string argument, double[] values)
        {
            ArgumentValue = argumentValue;
            Argument = argument;
            Values = values;
        }

        public string Argument { get; private set; }
        public double[] Values { get; private set; }
    }

    public class SeriesCollection : ChartElement, IEnumerable<Series>
    {
        private readonly List<Series> _items = new List<Series>();

        public int Count { get { return _items.Count; } }
        public Series this[int index] { get { return _items[index]; } }

        public void Add(Series series)
        {
            series.Owner = this;
            _items.Add(series);
            Changed();
        }

        public void AddRange(Series[] series)
        {
            foreach (Series item in series)
            {
                Add(item);
            }
        }

        public void Clear()
        {
            _items.Clear();
            Changed();
        }

        public IEnumerator<Series> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    /// <summary>The names of the DataSource columns that hold a series' values (one per value level; bars and pies have one).</summary>
    public class ValueDataMemberCollection : ChartElement, IEnumerable<string>
    {
        private readonly List<string> _items = new List<string> { "" };

        public int Count { get { return _items.Count; } }

        public string this[int index]
        {
            get { return _items[index]; }
            set
            {
                while (_items.Count <= index)
                {
                    _items.Add("");
                }
                _items[index] = value;
                Changed();
            }
        }

        public void AddRange(string[] members)
        {
            _items.AddRange(members);
            Changed();
        }

        internal void CopyFrom(IEnumerable<string> members)
        {
            _items.Clear();
            _items.AddRange(members);
        }

        /// <summary>The first member that names a column, or null.</summary>
        internal string First
        {
            get { return _items.Find(m => !string.IsNullOrEmpty(m)); }
        }

        public IEnumerator<string> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    public class Tickmarks : ChartElement
    {
        private bool _minorVisible = true;

        public bool MinorVisible { get { return _minorVisible; } set { Set(ref _minorVisible, value); } }
    }
}
