// Stand-in for DynamicDataDisplay (Microsoft.Research.DynamicDataDisplay, DynamicDataDisplay.dll): a chart plotter
// whose line graphs (points from composite X/Y data sources, with a pen and point markers) are drawn as polylines
// and markers scaled to the viewport, which FitToView fits to the points; its integer axes are plain elements.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;

namespace Microsoft.Research.DynamicDataDisplay
{
    /// <summary>A chart: its line graphs drawn in its viewport.</summary>
    public class ChartPlotter : ContentControl
    {
        private readonly Canvas _canvas = new Canvas { ClipToBounds = true };

        public ChartPlotter()
        {
            Content = _canvas;
            Viewport = new Viewport2D(this);
            Children = new ObservableCollection<LineGraph>();
            Children.CollectionChanged += (sender, e) => Redraw();
            SizeChanged += (sender, e) => Redraw();
        }

        public Charts.Axes.GeneralAxis HorizontalAxis { get; set; }

        public Charts.Axes.GeneralAxis VerticalAxis { get; set; }

        /// <summary>The graphs drawn.</summary>
        public ObservableCollection<LineGraph> Children { get; private set; }

        /// <summary>Adds a line graph of the points, drawn with the pen and a marker on each point.</summary>
        public LineGraph AddLineGraph(IPointDataSource pointSource, Pen linePen, ShapePointMarker marker, Description description)
        {
            var graph = new LineGraph { DataSource = pointSource, Pen = linePen, Marker = marker, Description = description };
            Children.Add(graph);
            return graph;
        }

        /// <summary>The visible area of the data.</summary>
        public Viewport2D Viewport { get; private set; }

        internal void Redraw()
        {
            _canvas.Children.Clear();
            Rect visible = Viewport.Visible;
            if (visible.IsEmpty || ActualWidth <= 0 || ActualHeight <= 0)
                return;
            Func<Point, Point> toScreen = p => new Point(
                visible.Width > 0 ? (p.X - visible.X) / visible.Width * ActualWidth : ActualWidth / 2,
                visible.Height > 0 ? ActualHeight - (p.Y - visible.Y) / visible.Height * ActualHeight : ActualHeight / 2);
            foreach (LineGraph graph in Children)
            {
                List<Point> points = graph.DataSource.GetPoints().Select(toScreen).ToList();
                _canvas.Children.Add(new Polyline { Points = new PointCollection(points), Stroke = graph.Pen.Brush, StrokeThickness = graph.Pen.Thickness });
                if (graph.Marker != null)
                    foreach (Point point in points)
                        _canvas.Children.Add(graph.Marker.CreateShape(point));
            }
        }
    }

    /// <summary>The visible data area of a plotter.</summary>
    public class Viewport2D
    {
        private readonly ChartPlotter _plotter;

        internal Viewport2D(ChartPlotter plotter)
        {
            _plotter = plotter;
            Visible = Rect.Empty;
        }

        public Rect Visible { get; set; }

        /// <summary>Makes every point of the plotter's graphs visible.</summary>
        public void FitToView()
        {
            Rect bounds = Rect.Empty;
            foreach (LineGraph graph in _plotter.Children)
                foreach (Point point in graph.DataSource.GetPoints())
                    bounds.Union(point);
            Visible = bounds;
            _plotter.Redraw();
        }
    }

    /// <summary>A line through the points of a data source.</summary>
    public class LineGraph
    {
        public IPointDataSource DataSource { get; set; }

        public Pen Pen { get; set; }

        public ShapePointMarker Marker { get; set; }

        public Description Description { get; set; }
    }

    /// <summary>The legend text of a graph.</summary>
    public abstract class Description
    {
        public abstract string Brief { get; }
    }

    /// <summary>The legend text of a line graph.</summary>
    public class PenDescription : Description
    {
        private readonly string _text;

        public PenDescription(string text)
        {
            _text = text;
        }

        public override string Brief
        {
            get { return _text; }
        }
    }
}

namespace Microsoft.Research.DynamicDataDisplay.DataSources
{
    /// <summary>A source of chart points.</summary>
    public interface IPointDataSource
    {
        IEnumerable<Point> GetPoints();
    }

    /// <summary>Values mapped to X and/or Y coordinates.</summary>
    public class EnumerableDataSource<T> : IPointDataSource
    {
        private readonly IEnumerable<T> _data;
        private Func<T, double> _xMapping;
        private Func<T, double> _yMapping;

        public EnumerableDataSource(IEnumerable<T> data)
        {
            _data = data;
        }

        public void SetXMapping(Func<T, double> mapping)
        {
            _xMapping = mapping;
        }

        public void SetYMapping(Func<T, double> mapping)
        {
            _yMapping = mapping;
        }

        public IEnumerable<Point> GetPoints()
        {
            return _data.Select(value => new Point(_xMapping != null ? _xMapping(value) : 0, _yMapping != null ? _yMapping(value) : 0));
        }
    }

    /// <summary>Points whose coordinates are taken from several sources (X from one, Y from another).</summary>
    public class CompositeDataSource : IPointDataSource
    {
        private readonly IPointDataSource[] _sources;

        public CompositeDataSource(params IPointDataSource[] sources)
        {
            _sources = sources;
        }

        public IEnumerable<Point> GetPoints()
        {
            var enumerators = _sources.Select(source => source.GetPoints().GetEnumerator()).ToList();
            while (enumerators.All(enumerator => enumerator.MoveNext()))
                yield return new Point(enumerators.Sum(enumerator => enumerator.Current.X), enumerators.Sum(enumerator => enumerator.Current.Y));
        }
    }
}

namespace Microsoft.Research.DynamicDataDisplay.PointMarkers
{
    /// <summary>A shape drawn on each point of a graph.</summary>
    public abstract class ShapePointMarker
    {
        public double Size { get; set; }

        public Brush Fill { get; set; }

        public Pen Pen { get; set; }

        internal Shape CreateShape(Point center)
        {
            Shape shape = CreateShape();
            shape.Width = shape.Height = Size;
            shape.Fill = Fill;
            if (Pen != null)
            {
                shape.Stroke = Pen.Brush;
                shape.StrokeThickness = Pen.Thickness;
            }
            Canvas.SetLeft(shape, center.X - Size / 2);
            Canvas.SetTop(shape, center.Y - Size / 2);
            return shape;
        }

        protected abstract Shape CreateShape();
    }

    public class CirclePointMarker : ShapePointMarker
    {
        protected override Shape CreateShape()
        {
            return new Ellipse();
        }
    }

    public class TrianglePointMarker : ShapePointMarker
    {
        protected override Shape CreateShape()
        {
            return new Polygon { Points = new PointCollection { new Point(0.5, 0), new Point(1, 1), new Point(0, 1) }, Stretch = Stretch.Fill };
        }
    }
}

namespace Microsoft.Research.DynamicDataDisplay.Charts.Axes
{
    /// <summary>An axis of a plotter.</summary>
    public class GeneralAxis : FrameworkElement
    {
    }

    public class HorizontalIntegerAxis : GeneralAxis
    {
    }

    public class VerticalIntegerAxis : GeneralAxis
    {
    }
}
