// Stand-in for Visifire charts (Visifire.Charts, IW.WPFVisifire.Charts.dll): a chart whose data series (their data
// points, X and Y values) are drawn as columns, or as a polyline for a line series, scaled to the chart's size and its
// first Y axis' minimum when one is set; each drawn element carries an ElementData tag naming its data point, as the
// forms read it on a click. The values a form binds (axis bounds, labels and titles, strip lines, a series' kind and
// legend, a point's Y value) are dependency properties; legends, strip lines, markers and lighting are not drawn.
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Visifire.Charts
{
    /// <summary>How a data series is drawn.</summary>
    public enum RenderAs
    {
        Column,
        Line,
        Pie,
        Bar,
        StackedColumn,
    }

    /// <summary>An axis of a chart; a null minimum lets the chart take the lowest value.</summary>
    public class Axis : FrameworkElement
    {
        public static readonly DependencyProperty AxisMinimumProperty = DependencyProperty.Register("AxisMinimum", typeof(object), typeof(Axis));

        public static readonly DependencyProperty AxisMaximumProperty = DependencyProperty.Register("AxisMaximum", typeof(object), typeof(Axis));

        public static readonly DependencyProperty AxisLabelsProperty = DependencyProperty.Register("AxisLabels", typeof(object), typeof(Axis));

        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(object), typeof(Axis));

        public Axis()
        {
            StripLines = new ObservableCollection<StripLine>();
        }

        public object AxisMinimum
        {
            get { return GetValue(AxisMinimumProperty); }
            set { SetValue(AxisMinimumProperty, value); }
        }

        public object AxisMaximum
        {
            get { return GetValue(AxisMaximumProperty); }
            set { SetValue(AxisMaximumProperty, value); }
        }

        public object AxisLabels
        {
            get { return GetValue(AxisLabelsProperty); }
            set { SetValue(AxisLabelsProperty, value); }
        }

        public object Title
        {
            get { return GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>The lines drawn across the axis at given values.</summary>
        public ObservableCollection<StripLine> StripLines { get; set; }
    }

    /// <summary>A line across an axis at a value.</summary>
    public class StripLine : FrameworkElement
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(StripLine));

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
    }

    /// <summary>A value of a data series.</summary>
    public class DataPoint : FrameworkElement
    {
        public static readonly DependencyProperty YValueProperty = DependencyProperty.Register("YValue", typeof(double), typeof(DataPoint));

        public object XValue { get; set; }

        /// <summary>The X value, as a form names it.</summary>
        public object X
        {
            get { return XValue; }
            set { XValue = value; }
        }

        public double YValue
        {
            get { return (double)GetValue(YValueProperty); }
            set { SetValue(YValueProperty, value); }
        }

        /// <summary>True while the point is shown selected (a form clears it after a click).</summary>
        public bool Selected { get; set; }

        /// <summary>The series holding the point.</summary>
        public new DataSeries Parent { get; internal set; }
    }

    /// <summary>A series of data points.</summary>
    [ContentProperty("DataPoints")]
    public class DataSeries : FrameworkElement
    {
        public static readonly DependencyProperty RenderAsProperty = DependencyProperty.Register("RenderAs", typeof(RenderAs), typeof(DataSeries));

        public static readonly DependencyProperty LegendTextProperty = DependencyProperty.Register("LegendText", typeof(string), typeof(DataSeries));

        public DataSeries()
        {
            DataPoints = new ObservableCollection<DataPoint>();
            DataPoints.CollectionChanged += (sender, e) =>
            {
                if (e.NewItems != null)
                {
                    foreach (DataPoint point in e.NewItems)
                    {
                        point.Parent = this;
                    }
                }
            };
        }

        public RenderAs RenderAs
        {
            get { return (RenderAs)GetValue(RenderAsProperty); }
            set { SetValue(RenderAsProperty, value); }
        }

        public string LegendText
        {
            get { return (string)GetValue(LegendTextProperty); }
            set { SetValue(LegendTextProperty, value); }
        }

        public bool ShowInLegend { get; set; }

        public string XValueType { get; set; }

        public string AxisYType { get; set; }

        public bool LightingEnabled { get; set; }

        public bool MarkerEnabled { get; set; }

        public string ToolTipText { get; set; }

        public ObservableCollection<DataPoint> DataPoints { get; set; }
    }

    /// <summary>A chart: its series drawn on a canvas.</summary>
    [ContentProperty("Series")]
    public class Chart : ContentControl
    {
        private readonly Canvas _canvas = new Canvas { ClipToBounds = true };

        public Chart()
        {
            Content = _canvas;
            Series = new ObservableCollection<DataSeries>();
            AxesX = new ObservableCollection<Axis>();
            AxesY = new ObservableCollection<Axis>();
            Series.CollectionChanged += (sender, e) => Redraw();
            SizeChanged += (sender, e) => Redraw();
        }

        public ObservableCollection<DataSeries> Series { get; set; }

        public ObservableCollection<Axis> AxesX { get; set; }

        public ObservableCollection<Axis> AxesY { get; set; }

        public bool AnimationEnabled { get; set; }

        /// <summary>Draws the series again (after their points changed).</summary>
        public void Redraw()
        {
            _canvas.Children.Clear();
            var points = Series.SelectMany(series => series.DataPoints).ToList();
            if (points.Count == 0 || ActualWidth <= 0 || ActualHeight <= 0)
            {
                return;
            }

            double min = AxesY.Count > 0 && AxesY[0].AxisMinimum != null
                ? Convert.ToDouble(AxesY[0].AxisMinimum, CultureInfo.InvariantCulture)
                : Math.Min(0, points.Min(point => point.YValue));
            double max = Math.Max(min + 1, points.Max(point => point.YValue));
            int count = Series.Max(series => series.DataPoints.Count);
            double width = ActualWidth / count;
            Func<double, double> y = value => ActualHeight * (max - value) / (max - min);

            int index = 0;
            foreach (DataSeries series in Series)
            {
                Brush brush = series.RenderAs == RenderAs.Line ? Brushes.Black : ColorOf(index++);
                var line = new Polyline { Stroke = brush, StrokeThickness = 2 };
                for (int i = 0; i < series.DataPoints.Count; i++)
                {
                    DataPoint point = series.DataPoints[i];
                    if (series.RenderAs == RenderAs.Line)
                    {
                        line.Points.Add(new Point(width * (i + 0.5), y(point.YValue)));
                        continue;
                    }

                    double top = Math.Min(y(point.YValue), y(0)), bottom = Math.Max(y(point.YValue), y(0));
                    var column = new Rectangle { Width = width * 0.8, Height = bottom - top, Fill = brush, Tag = new ElementData { Element = point, VisualElementName = "Column" } };
                    Canvas.SetLeft(column, width * (i + 0.1));
                    Canvas.SetTop(column, top);
                    _canvas.Children.Add(column);
                }

                if (line.Points.Count > 0)
                {
                    _canvas.Children.Add(line);
                }
            }
        }

        private static Brush ColorOf(int index)
        {
            Brush[] brushes = { Brushes.SteelBlue, Brushes.IndianRed, Brushes.SeaGreen, Brushes.Goldenrod, Brushes.SlateGray };
            return brushes[index % brushes.Length];
        }
    }

    /// <summary>The tag of a drawn element: the chart element (a data point) it shows.</summary>
    public class ElementData
    {
        public FrameworkElement Element { get; set; }

        public string VisualElementName { get; set; }
    }

    /// <summary>The tag of a drawn axis label: the position (X value) it names.</summary>
    public class AxisLabelData : ElementData
    {
        public object LabelPosition { get; set; }
    }
}
