// Stand-in for the Xceed Extended WPF Toolkit's PropertyGrid (Xceed.Wpf.Toolkit.PropertyGrid, Xceed.Wpf.Toolkit.dll):
// one item per browsable property of the selected object, shown in a list, with the events the callers handle.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit.PropertyGrid")]

namespace Xceed.Wpf.Toolkit.PropertyGrid
{
    /// <summary>Handler of the property item events.</summary>
    public delegate void PropertyItemEventHandler(object sender, PropertyItemEventArgs e);

    /// <summary>Handler of <see cref="PropertyGrid.PropertyValueChanged"/>.</summary>
    public delegate void PropertyValueChangedEventHandler(object sender, PropertyValueChangedEventArgs e);

    /// <summary>Data of an event on one property item.</summary>
    public class PropertyItemEventArgs : RoutedEventArgs
    {
        /// <summary>Event data for <paramref name="propertyItem"/> showing <paramref name="item"/>.</summary>
        public PropertyItemEventArgs(RoutedEvent routedEvent, object source, PropertyItemBase propertyItem, object item)
            : base(routedEvent, source)
        {
            PropertyItem = propertyItem;
            Item = item;
        }

        /// <summary>The property item.</summary>
        public PropertyItemBase PropertyItem { get; private set; }

        /// <summary>What the item shows: the property's value.</summary>
        public object Item { get; private set; }
    }

    /// <summary>Data of a property value change.</summary>
    public class PropertyValueChangedEventArgs : RoutedEventArgs
    {
        /// <summary>Event data for a change from <paramref name="oldValue"/> to <paramref name="newValue"/>.</summary>
        public PropertyValueChangedEventArgs(RoutedEvent routedEvent, object source, object oldValue, object newValue)
            : base(routedEvent, source)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        /// <summary>The value before.</summary>
        public object OldValue { get; private set; }

        /// <summary>The value after.</summary>
        public object NewValue { get; private set; }
    }

    /// <summary>An item of the grid: a name, a description and a value.</summary>
    public abstract class PropertyItemBase : Control
    {
        /// <summary>The description shown for the item.</summary>
        public static readonly DependencyProperty DescriptionProperty =
            DependencyProperty.Register("Description", typeof(string), typeof(PropertyItemBase), new UIPropertyMetadata(null));

        /// <summary>The name shown for the item.</summary>
        public static readonly DependencyProperty DisplayNameProperty =
            DependencyProperty.Register("DisplayName", typeof(string), typeof(PropertyItemBase), new UIPropertyMetadata(null));

        /// <summary>The item's value.</summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(object), typeof(PropertyItemBase), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        /// <summary>The description shown for the item.</summary>
        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        /// <summary>The name shown for the item.</summary>
        public string DisplayName
        {
            get { return (string)GetValue(DisplayNameProperty); }
            set { SetValue(DisplayNameProperty, value); }
        }

        /// <summary>The item's value.</summary>
        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>The grid the item belongs to.</summary>
        internal PropertyGrid Owner { get; set; }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = (PropertyItemBase)d;
            if (item.Owner != null)
            {
                item.Owner.RaiseEvent(new PropertyValueChangedEventArgs(PropertyGrid.PropertyValueChangedEvent, item, e.OldValue, e.NewValue));
            }
        }
    }

    /// <summary>The item of one property of the selected object, its value bound to the property.</summary>
    public class PropertyItem : PropertyItemBase
    {
        /// <summary>The item of <paramref name="descriptor"/> on <paramref name="instance"/>.</summary>
        public PropertyItem(object instance, PropertyDescriptor descriptor)
        {
            Instance = instance;
            PropertyDescriptor = descriptor;
            DisplayName = descriptor.DisplayName;
            Description = descriptor.Description;
            SetBinding(ValueProperty, new Binding(descriptor.Name)
            {
                Source = instance,
                Mode = descriptor.IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay,
            });
            DataContext = Value;
        }

        /// <summary>The object whose property it is.</summary>
        public object Instance { get; private set; }

        /// <summary>The property.</summary>
        public PropertyDescriptor PropertyDescriptor { get; private set; }
    }

    /// <summary>A grid of the properties of one object.</summary>
    public class PropertyGrid : Control
    {
        /// <summary>Raised when an item is made.</summary>
        public static readonly RoutedEvent PreparePropertyItemEvent =
            EventManager.RegisterRoutedEvent("PreparePropertyItem", RoutingStrategy.Bubble, typeof(PropertyItemEventHandler), typeof(PropertyGrid));

        /// <summary>Raised when an item is dropped.</summary>
        public static readonly RoutedEvent ClearPropertyItemEvent =
            EventManager.RegisterRoutedEvent("ClearPropertyItem", RoutingStrategy.Bubble, typeof(PropertyItemEventHandler), typeof(PropertyGrid));

        /// <summary>Raised when an item's value changed.</summary>
        public static readonly RoutedEvent PropertyValueChangedEvent =
            EventManager.RegisterRoutedEvent("PropertyValueChanged", RoutingStrategy.Bubble, typeof(PropertyValueChangedEventHandler), typeof(PropertyGrid));

        /// <summary>Raised when the selected object changed.</summary>
        public static readonly RoutedEvent SelectedObjectChangedEvent =
            EventManager.RegisterRoutedEvent("SelectedObjectChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(PropertyGrid));

        /// <summary>Raised when the selected item changed.</summary>
        public static readonly RoutedEvent SelectedPropertyItemChangedEvent =
            EventManager.RegisterRoutedEvent("SelectedPropertyItemChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<PropertyItemBase>), typeof(PropertyGrid));

        /// <summary>The object whose properties are shown.</summary>
        public static readonly DependencyProperty SelectedObjectProperty =
            DependencyProperty.Register("SelectedObject", typeof(object), typeof(PropertyGrid), new UIPropertyMetadata(null, OnSelectedObjectChanged));

        /// <summary>The item selected.</summary>
        public static readonly DependencyProperty SelectedPropertyItemProperty =
            DependencyProperty.Register("SelectedPropertyItem", typeof(PropertyItemBase), typeof(PropertyGrid), new UIPropertyMetadata(null, OnSelectedPropertyItemChanged));

        private readonly ObservableCollection<PropertyItemBase> _properties = new ObservableCollection<PropertyItemBase>();

        /// <summary>A grid showing its items in a list.</summary>
        public PropertyGrid()
        {
            var list = new ListBox { ItemsSource = _properties };
            list.SelectionChanged += (s, e) => SelectedPropertyItem = list.SelectedItem as PropertyItemBase;
            AddVisualChild(list);
            _list = list;
        }

        private readonly ListBox _list;

        /// <summary>Raised when an item is made.</summary>
        public event PropertyItemEventHandler PreparePropertyItem
        {
            add { AddHandler(PreparePropertyItemEvent, value); }
            remove { RemoveHandler(PreparePropertyItemEvent, value); }
        }

        /// <summary>Raised when an item is dropped.</summary>
        public event PropertyItemEventHandler ClearPropertyItem
        {
            add { AddHandler(ClearPropertyItemEvent, value); }
            remove { RemoveHandler(ClearPropertyItemEvent, value); }
        }

        /// <summary>Raised when an item's value changed.</summary>
        public event PropertyValueChangedEventHandler PropertyValueChanged
        {
            add { AddHandler(PropertyValueChangedEvent, value); }
            remove { RemoveHandler(PropertyValueChangedEvent, value); }
        }

        /// <summary>Raised when the selected object changed.</summary>
        public event RoutedPropertyChangedEventHandler<object> SelectedObjectChanged
        {
            add { AddHandler(SelectedObjectChangedEvent, value); }
            remove { RemoveHandler(SelectedObjectChangedEvent, value); }
        }

        /// <summary>Raised when the selected item changed.</summary>
        public event RoutedPropertyChangedEventHandler<PropertyItemBase> SelectedPropertyItemChanged
        {
            add { AddHandler(SelectedPropertyItemChangedEvent, value); }
            remove { RemoveHandler(SelectedPropertyItemChangedEvent, value); }
        }

        /// <summary>The object whose properties are shown.</summary>
        public object SelectedObject
        {
            get { return GetValue(SelectedObjectProperty); }
            set { SetValue(SelectedObjectProperty, value); }
        }

        /// <summary>The item selected.</summary>
        public PropertyItemBase SelectedPropertyItem
        {
            get { return (PropertyItemBase)GetValue(SelectedPropertyItemProperty); }
            set { SetValue(SelectedPropertyItemProperty, value); }
        }

        /// <summary>The items shown.</summary>
        public ReadOnlyObservableCollection<PropertyItemBase> Properties
        {
            get { return new ReadOnlyObservableCollection<PropertyItemBase>(_properties); }
        }

        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override System.Windows.Media.Visual GetVisualChild(int index)
        {
            return _list;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            _list.Measure(constraint);
            return _list.DesiredSize;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            _list.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }

        private static void OnSelectedObjectChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (PropertyGrid)d;
            grid.RaiseEvent(new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue, SelectedObjectChangedEvent));
            foreach (PropertyItemBase item in grid._properties)
            {
                grid.RaiseEvent(new PropertyItemEventArgs(ClearPropertyItemEvent, grid, item, item.Value));
                item.Owner = null;
            }
            grid._properties.Clear();
            grid.SelectedPropertyItem = null;
            if (e.NewValue == null)
            {
                return;
            }
            foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(e.NewValue))
            {
                if (!descriptor.IsBrowsable)
                {
                    continue;
                }
                var item = new PropertyItem(e.NewValue, descriptor);
                grid._properties.Add(item);
                grid.RaiseEvent(new PropertyItemEventArgs(PreparePropertyItemEvent, grid, item, item.Value));
                item.Owner = grid;
            }
        }

        private static void OnSelectedPropertyItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (PropertyGrid)d;
            grid.RaiseEvent(new RoutedPropertyChangedEventArgs<PropertyItemBase>((PropertyItemBase)e.OldValue, (PropertyItemBase)e.NewValue, SelectedPropertyItemChangedEvent));
        }
    }
}
