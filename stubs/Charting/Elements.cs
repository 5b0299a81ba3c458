// Stand-in for Microsoft's System.Windows.Forms.DataVisualization.Charting, whose Mono build throws
// on use: the chart elements, collections and enums that the program calls, and no more.
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Line, Candlestick }

    public enum ChartValueType { Double, Int32 }

    public enum ChartElementType { AxisLabels }

    /// <summary>
    /// Only True exists, so Axis.Enabled always reads True. The library's enum also has Auto, its
    /// default, and False.
    /// </summary>
    public enum AxisEnabled { True }

    public enum AxisName { X, Y, Y2 }

    /// <summary>
    /// Base of every part of a chart: a change to any part repaints the chart that holds it.
    /// </summary>
    public abstract class ChartElement
    {
        internal virtual Chart Chart { get; set; }

        protected void Invalidate()
        {
            if (Chart != null)
                Chart.Invalidate();
        }
    }

    /// <summary>
    /// A collection whose int indexer can be set and whose items are found by name too.
    /// </summary>
    public class ChartElementCollection<T> : Collection<T> where T : ChartElement
    {
        private readonly Chart _chart;
        private readonly Func<T, string> _name;

        internal ChartElementCollection(Chart chart, Func<T, string> name)
        {
            _chart = chart;
            _name = name;
        }

        public T this[string name]
        {
            // An unknown name gives null in this stub, unlike the library, which throws an
            // ArgumentException.
            get { return this.FirstOrDefault(item => item != null && _name(item) == name); }
        }

        /// <summary>
        /// No name check is made, so two elements may share a name and the string indexer finds the
        /// first; the library throws on adding a duplicate name.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            Attach(item);
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, T item)
        {
            Attach(item);
            base.SetItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            _chart.Invalidate();
        }

        protected virtual void Attach(T item)
        {
            if (item != null)
                item.Chart = _chart;
            _chart.Invalidate();
        }
    }

    /// <summary>
    /// A series added without a chart area takes the first area's name.
    /// </summary>
    public class SeriesCollection : ChartElementCollection<Series>
    {
        internal SeriesCollection(Chart chart) : base(chart, series => series.Name)
        {
        }

        protected override void Attach(Series item)
        {
            base.Attach(item);
            if (item != null && string.IsNullOrEmpty(item.ChartArea) && item.Chart.ChartAreas.Count > 0)
                item.ChartArea = item.Chart.ChartAreas[0].Name;
        }
    }

    public class Legend : ChartElement
    {
        public string Name { get; set; }
    }

    public class ElementPosition : ChartElement
    {
        private float _y;
        private float _height;

        /// <summary>
        /// Top edge, in percent of the chart's height.
        /// </summary>
        public float Y
        {
            get { return _y; }
            set { _y = value; Invalidate(); }
        }

        /// <summary>
        /// In percent of the chart's height; zero leaves the area's place to the chart.
        /// </summary>
        public float Height
        {
            get { return _height; }
            set { _height = value; Invalidate(); }
        }
    }

    public class Axis : ChartElement
    {
        private double _minimum = double.NaN;
        private double _maximum = double.NaN;

        internal Axis(AxisName name)
        {
            AxisName = name;
        }

        public AxisName AxisName { get; private set; }
        public AxisEnabled Enabled { get; set; }

        /// <summary>
        /// NaN means the range follows the data.
        /// </summary>
        public double Minimum
        {
            get { return _minimum; }
            set { _minimum = value; Invalidate(); }
        }

        public double Maximum
        {
            get { return _maximum; }
            set { _maximum = value; Invalidate(); }
        }
    }

    public class ChartArea : ChartElement
    {
        private bool _visible = true;

        public ChartArea()
        {
            AxisX = new Axis(AxisName.X);
            AxisY = new Axis(AxisName.Y);
            AxisY2 = new Axis(AxisName.Y2);
            Position = new ElementPosition();
        }

        public string Name { get; set; }
        public string AlignWithChartArea { get; set; }
        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public Axis AxisY2 { get; private set; }
        public ElementPosition Position { get; private set; }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; Invalidate(); }
        }

        internal override Chart Chart
        {
            get { return base.Chart; }
            set
            {
                base.Chart = value;
                AxisX.Chart = AxisY.Chart = AxisY2.Chart = Position.Chart = value;
            }
        }
    }

    public class DataPoint
    {
        public DataPoint(double xValue, double yValue) : this(xValue, new[] { yValue })
        {
        }

        public DataPoint(double xValue, double[] yValues)
        {
            XValue = xValue;
            YValues = yValues;
        }

        public double XValue { get; private set; }
        public double[] YValues { get; private set; }
    }

    public class Series : ChartElement
    {
        public Series()
        {
            Points = new Collection<DataPoint>();
        }

        public string Name { get; set; }
        public string ChartArea { get; set; }
        public SeriesChartType ChartType { get; set; }
        public string Legend { get; set; }
        /// <summary>
        /// XValueMember and YValueMembers are never read here, since there is no data binding;
        /// points reach the chart only through Points.
        /// </summary>
        public string XValueMember { get; set; }
        public ChartValueType XValueType { get; set; }
        public string YValueMembers { get; set; }
        public int YValuesPerPoint { get; set; }
        public ChartValueType YValueType { get; set; }
        public Collection<DataPoint> Points { get; private set; }
    }

    public class FormatNumberEventArgs : EventArgs
    {
        internal FormatNumberEventArgs(double value, ChartValueType valueType, ChartElementType elementType, string localizedValue)
        {
            Value = value;
            ValueType = valueType;
            ElementType = elementType;
            LocalizedValue = localizedValue;
        }

        public double Value { get; private set; }
        public ChartValueType ValueType { get; private set; }
        public ChartElementType ElementType { get; private set; }
        public string LocalizedValue { get; set; }
    }
}
