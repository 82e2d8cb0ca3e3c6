using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Lanlavik.Windows.Controls.Primitives
{
    /// <summary>
    /// Holds items shown in two selectors (Primary and Secondary), each item in the one its attached
    /// Selector names, with a default selector for when there is no item. One of them is active.
    /// </summary>
    public abstract class DoubleSelector : ItemsControl
    {
        #region Dependency properties

        /// <summary>
        /// The active selector.
        /// </summary>
        public static readonly DependencyProperty ActiveSwapperProperty =
            DependencyProperty.Register("ActiveSwapper", typeof(SwapperSelector), typeof(DoubleSelector), new UIPropertyMetadata(SwapperSelector.DefaultSelector));

        /// <summary>
        /// How the two selectors are laid out (Vertical: side by side).
        /// </summary>
        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.Register("Orientation", typeof(Orientation), typeof(DoubleSelector), new UIPropertyMetadata(Orientation.Vertical, OrientationPropertyChanged));

        /// <summary>
        /// The share of the primary selector.
        /// </summary>
        public static readonly DependencyProperty PrimarySizeProperty =
            DependencyProperty.Register("PrimarySize", typeof(GridLength), typeof(DoubleSelector), new FrameworkPropertyMetadata(new GridLength(1, GridUnitType.Star), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, SizePropertyChanged));

        /// <summary>
        /// The share of the secondary selector.
        /// </summary>
        public static readonly DependencyProperty SecondarySizeProperty =
            DependencyProperty.Register("SecondarySize", typeof(GridLength), typeof(DoubleSelector), new FrameworkPropertyMetadata(new GridLength(1, GridUnitType.Star), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, SizePropertyChanged));

        /// <summary>
        /// The selector showing the items of the primary side.
        /// </summary>
        public static readonly DependencyProperty PrimaryProperty =
            DependencyProperty.Register("Primary", typeof(Selector), typeof(DoubleSelector), new UIPropertyMetadata(null, SidePropertyChanged));

        /// <summary>
        /// The selector showing the items of the secondary side.
        /// </summary>
        public static readonly DependencyProperty SecondaryProperty =
            DependencyProperty.Register("Secondary", typeof(Selector), typeof(DoubleSelector), new UIPropertyMetadata(null, SidePropertyChanged));

        /// <summary>
        /// The selector shown when there is no item.
        /// </summary>
        public static readonly DependencyProperty DefaultSelectorProperty =
            DependencyProperty.Register("DefaultSelector", typeof(Selector), typeof(DoubleSelector), new UIPropertyMetadata(null));

        /// <summary>
        /// The side an item is shown on.
        /// </summary>
        public static readonly DependencyProperty SelectorProperty =
            DependencyProperty.RegisterAttached("Selector", typeof(SwapperSelector), typeof(DoubleSelector), new UIPropertyMetadata(SwapperSelector.Primary, SelectorPropertyChanged));

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the three selectors, then filters the two sides by the items' Selector.
        /// </summary>
        protected DoubleSelector()
        {
            CanFilter = true;
            InitializeDefaultSelector();
            InitializePrimary();
            if (CanFilter && Primary != null)
                Primary.Items.Filter = PrimaryFilter;
            CanFilter = true;
            InitializeSecondary();
            if (CanFilter && Secondary != null)
                Secondary.Items.Filter = SecondaryFilter;
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised when the selected item of a side changes.
        /// </summary>
        public event SelectionChangedEventHandler ActiveItemChanged;

        /// <summary>
        /// Raised when Orientation changes.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs> OrientationChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the active selector.
        /// </summary>
        public SwapperSelector ActiveSwapper
        {
            get { return (SwapperSelector)GetValue(ActiveSwapperProperty); }
            set { SetValue(ActiveSwapperProperty, value); }
        }

        /// <summary>
        /// Gets or sets the layout of the two selectors.
        /// </summary>
        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        /// <summary>
        /// Gets or sets the share of the primary selector.
        /// </summary>
        public GridLength PrimarySize
        {
            get { return (GridLength)GetValue(PrimarySizeProperty); }
            set { SetValue(PrimarySizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the share of the secondary selector.
        /// </summary>
        public GridLength SecondarySize
        {
            get { return (GridLength)GetValue(SecondarySizeProperty); }
            set { SetValue(SecondarySizeProperty, value); }
        }

        /// <summary>
        /// Gets the primary selector (set by InitializePrimary).
        /// </summary>
        public Selector Primary
        {
            get { return (Selector)GetValue(PrimaryProperty); }
            protected set { SetValue(PrimaryProperty, value); }
        }

        /// <summary>
        /// Gets the secondary selector (set by InitializeSecondary).
        /// </summary>
        public Selector Secondary
        {
            get { return (Selector)GetValue(SecondaryProperty); }
            protected set { SetValue(SecondaryProperty, value); }
        }

        /// <summary>
        /// Gets the selector shown without items (set by InitializeDefaultSelector).
        /// </summary>
        public Selector DefaultSelector
        {
            get { return (Selector)GetValue(DefaultSelectorProperty); }
            protected set { SetValue(DefaultSelectorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the selected item of the active side; setting it makes its side active.
        /// Null while the default selector is active.
        /// </summary>
        public DependencyObject ActiveItem
        {
            get
            {
                if (ActiveSwapper == SwapperSelector.DefaultSelector)
                    return null;
                Selector selector = GetInternalSelector(ActiveSwapper);
                return selector == null ? null : selector.SelectedItem as DependencyObject;
            }
            set
            {
                if (value == null)
                    return;
                SwapperSelector side = GetSelector(value);
                ActiveSwapper = side;
                Selector selector = GetInternalSelector(side);
                if (selector != null)
                    selector.SelectedItem = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the constructor filters a side by the items' Selector after its
        /// Initialize method (an Initialize method that sets its own filter clears it).
        /// </summary>
        public bool CanFilter { get; set; }

        /// <summary>
        /// Keeps the items of the primary side.
        /// </summary>
        protected Predicate<object> PrimaryFilter
        {
            get { return item => IsOnSide(item, SwapperSelector.Primary); }
        }

        /// <summary>
        /// Keeps the items of the secondary side.
        /// </summary>
        protected Predicate<object> SecondaryFilter
        {
            get { return item => IsOnSide(item, SwapperSelector.Secondary); }
        }

        /// <summary>
        /// Keeps every item.
        /// </summary>
        protected Predicate<object> AllItemFilter
        {
            get { return item => true; }
        }

        /// <summary>
        /// Keeps no item.
        /// </summary>
        protected Predicate<object> NoItemFilter
        {
            get { return item => false; }
        }

        #endregion

        #region Attached property

        /// <summary>
        /// Gets the side an item is shown on.
        /// </summary>
        public static SwapperSelector GetSelector(DependencyObject obj)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");
            return (SwapperSelector)obj.GetValue(SelectorProperty);
        }

        /// <summary>
        /// Sets the side an item is shown on.
        /// </summary>
        public static void SetSelector(DependencyObject obj, SwapperSelector value)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");
            obj.SetValue(SelectorProperty, value);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds an item on a side (Current: the active side) and makes it the active item.
        /// </summary>
        public virtual void Add(DependencyObject o, SwapperSelector swapper)
        {
            if (o == null)
                throw new ArgumentNullException("o");
            if (swapper == SwapperSelector.Current || swapper == SwapperSelector.DefaultSelector)
                swapper = ActiveSwapper == SwapperSelector.Secondary ? SwapperSelector.Secondary : SwapperSelector.Primary;
            SetSelector(o, swapper);
            Items.Add(o);
            ActiveItem = o;
        }

        /// <summary>
        /// Moves an item to the other side and makes it the active item.
        /// </summary>
        /// <returns>The side the item is now on.</returns>
        public virtual SwapperSelector Swap(DependencyObject item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            SwapperSelector side = GetSelector(item) == SwapperSelector.Secondary ? SwapperSelector.Primary : SwapperSelector.Secondary;
            SetSelector(item, side);
            ActiveItem = item;
            return side;
        }

        /// <summary>
        /// Removes the active item.
        /// </summary>
        public void Remove()
        {
            Remove(ActiveItem);
        }

        /// <summary>
        /// Removes an item.
        /// </summary>
        public void Remove(DependencyObject item)
        {
            if (item != null && Items.Contains(item))
                Items.Remove(item);
        }

        /// <summary>
        /// Gives both sides the same share.
        /// </summary>
        public void CenterPanel()
        {
            PrimarySize = new GridLength(1, GridUnitType.Star);
            SecondarySize = new GridLength(1, GridUnitType.Star);
        }

        /// <summary>
        /// Gives the whole room to one side (primary or secondary).
        /// </summary>
        public void Maximize(SwapperSelector swapper)
        {
            bool primary = swapper != SwapperSelector.Secondary;
            PrimarySize = new GridLength(primary ? 1 : 0, GridUnitType.Star);
            SecondarySize = new GridLength(primary ? 0 : 1, GridUnitType.Star);
        }

        /// <summary>
        /// Creates DefaultSelector.
        /// </summary>
        protected abstract void InitializeDefaultSelector();

        /// <summary>
        /// Creates Primary.
        /// </summary>
        protected abstract void InitializePrimary();

        /// <summary>
        /// Creates Secondary.
        /// </summary>
        protected abstract void InitializeSecondary();

        /// <summary>
        /// Gives the selector of a side (Current: the active one).
        /// </summary>
        protected virtual Selector GetInternalSelector(SwapperSelector swapper)
        {
            switch (swapper)
            {
                case SwapperSelector.Primary:
                    return Primary;
                case SwapperSelector.Secondary:
                    return Secondary;
                case SwapperSelector.DefaultSelector:
                    return DefaultSelector;
                default:
                    return ActiveSwapper == SwapperSelector.Current ? Primary : GetInternalSelector(ActiveSwapper);
            }
        }

        /// <summary>
        /// Raises ActiveItemChanged for a selection change of a side.
        /// </summary>
        protected void InternalActiveItemChanged(object sender, SelectionChangedEventArgs e)
        {
            SelectionChangedEventHandler handler = ActiveItemChanged;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Called when Orientation changes; raises OrientationChanged.
        /// </summary>
        protected virtual void OnOrientationChanged(Orientation oldOrientation, Orientation newOrientation)
        {
            EventHandler<ValueChangedEventArgs> handler = OrientationChanged;
            if (handler != null)
                handler(this, new ValueChangedEventArgs(oldOrientation, newOrientation));
        }

        /// <summary>
        /// Called when the control or the share of a side is resized.
        /// </summary>
        protected virtual void OnSizeChanged()
        {
        }

        /// <summary>
        /// The active side depends on whether there are items.
        /// </summary>
        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            CoerceValue(ActiveSwapperProperty);
        }

        /// <summary>
        /// Resizing may take a side under its minimum.
        /// </summary>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            OnSizeChanged();
        }

        private static bool IsOnSide(object item, SwapperSelector side)
        {
            DependencyObject d = item as DependencyObject;
            return d != null && GetSelector(d) == side;
        }

        private void RefreshSides()
        {
            if (Primary != null)
                Primary.Items.Refresh();
            if (Secondary != null)
                Secondary.Items.Refresh();
        }

        private static void OrientationPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DoubleSelector)d).OnOrientationChanged((Orientation)e.OldValue, (Orientation)e.NewValue);
        }

        private static void SizePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DoubleSelector)d).OnSizeChanged();
        }

        /// <summary>
        /// Each side shows its own view of the items, so each can be filtered apart.
        /// </summary>
        private static void SidePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Selector selector = e.NewValue as Selector;
            if (selector != null)
                selector.ItemsSource = new ListCollectionView(((DoubleSelector)d).Items);
        }

        /// <summary>
        /// An item changing side leaves one side's view for the other's.
        /// </summary>
        private static void SelectorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DoubleSelector owner = ItemsControlFromItemContainer(d) as DoubleSelector ?? LogicalTreeHelperParent(d);
            if (owner != null)
                owner.RefreshSides();
        }

        private static DoubleSelector LogicalTreeHelperParent(DependencyObject d)
        {
            return LogicalTreeHelper.GetParent(d) as DoubleSelector;
        }

        #endregion
    }
}
