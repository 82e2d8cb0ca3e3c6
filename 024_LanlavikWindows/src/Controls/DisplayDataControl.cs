/*
 * Hosts up to three sections, Master, Filter and Slave, each held in a FrameworkElement dependency
 * property, and hands their arrangement to a DisplayDataLayoutBase object chosen from the
 * DisplayDataLayout enum. Changes to the sections, their visibility and their expanded flags are
 * forwarded to that layout object, which is loaded with this control when assigned and unloaded
 * when replaced. After the next layout pass, and during measure when the control sits inside an
 * ExtendedTabItem before it is loaded, the layout initializes from the content, empty sections are
 * collapsed and the sections' DataContext bindings are applied again. Expand and collapse
 * notifications, with preview variants, are bubbling routed events whose raise methods return
 * whether a handler marked them handled.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Internal;
using System.Windows.Data;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Themes;
// ReSharper disable once CheckNamespace


namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Custom control representing data display screen. It gets expanded/collapsed depending on the screen size.
    /// </summary>
    [TemplatePart(Name = ElementSlaveGridSplitter, Type = typeof(GridSplitter))]
    [TemplatePart(Name = ElementFilter, Type = typeof(Control))]
    [TemplatePart(Name = ElementMaster, Type = typeof(Control))]
    [TemplatePart(Name = ElementSlave, Type = typeof(Control))]
    [TemplatePart(Name = ElementFilterGridSplitter, Type = typeof(GridSplitter))]
    [System.Windows.Markup.ContentProperty("Master")]
    public class DisplayDataControl : Control
    {
        #region Template parts constants

        /// <summary>
        /// Template part names; the TemplatePart attributes on the class pair each name with the
        /// element type a control template is expected to supply for it.
        /// </summary>
        private const string ElementFilter = "PART_Filter";

        private const string ElementMaster = "PART_Master";

        /// <summary>
        /// The three section parts are declared as plain Control, while the two splitter parts
        /// below are declared as GridSplitter.
        /// </summary>
        private const string ElementSlave = "PART_Slave";
        
        private const string ElementFilterGridSplitter = "PART_FilterGridSplitter";

        /// <summary>
        /// There are splitter parts only for the filter and the slave, none for the master.
        /// </summary>
        private const string ElementSlaveGridSplitter = "PART_SlaveGridSplitter";

        #endregion Template parts constants

        #region Fields.

        /// <summary>
        /// Internal field which accepts the layout of the sections
        /// </summary>
        private DisplayDataLayoutBase _DisplayControlTemplate;

        #endregion Fields.

        #region Properties

        /// <summary>
        /// Active layout object. The setter unloads the previous layout before storing and loading
        /// the new one, so only one layout is attached to this control at a time. Assigning null
        /// only detaches the current layout, and assigning the same instance again unloads it and
        /// then loads it again.
        /// </summary>
        public DisplayDataLayoutBase DisplayControlTemplate
        {
            get
            {
                return _DisplayControlTemplate;
            }
            set
            {
                if (_DisplayControlTemplate != null)
                {
                    // UnloadTemplate has to run on the old object before the field is overwritten;
                    // afterwards nothing here holds a reference to it any more.
                    this._DisplayControlTemplate.UnloadTemplate();
                }
               
                this._DisplayControlTemplate = value;

                if (_DisplayControlTemplate != null)
                {
                    // LoadTemplate receives this control as its host; this happens for every
                    // non-null assignment, including those made by UpdateDataLayout.
                    _DisplayControlTemplate.LoadTemplate(this);
                }

            }
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Vertical is the registered default of DisplayDataLayout, and a default value never
        /// raises the property-changed callback, so this call is what creates the initial
        /// DisplayDataLayoutVertical and subscribes the one-shot LayoutUpdated handler. A different
        /// value set later from XAML or code replaces that layout through
        /// DisplayTemplatePropertyChanged.
        /// </summary>
        public DisplayDataControl()
        {
            this.UpdateDataLayout();
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Before the control is loaded, checks whether it sits inside an ExtendedTabItem and, if
        /// it does, has the layout initialize from its content during measure, ahead of the
        /// LayoutUpdated handler. Once IsLoaded is true this extra step is skipped. Measurement
        /// itself is always delegated to the base Control.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            if (!this.IsLoaded)
            {
                DependencyObject currentLookUpElement = this.Parent;
                // The walk starts at the logical Parent and then climbs the visual tree. The
                // comparison uses the exact type, so an element of a class derived from
                // ExtendedTabItem does not stop the walk; with no such ancestor the loop ends on a
                // null parent.
                while ((currentLookUpElement != null) && (currentLookUpElement.GetType() != typeof(ExtendedTabItem)))
                {
                    currentLookUpElement = VisualTreeHelper.GetParent(currentLookUpElement);
                }
                if (currentLookUpElement != null)
                {
                    // Relies on a layout object being assigned. The constructor always creates
                    // one, and UpdateDataLayout replaces it for every enum value except Custom.
                    DisplayControlTemplate.InitFromContent();
                }
            }
            return base.MeasureOverride(constraint);
        }

        /// <summary>
        /// Initializes the layout from the content after the first layout pass and refreshes the DataContext bindings of the sections.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DisplayDataControl_LayoutUpdated(object sender, EventArgs e)
        {
            // Runs once per subscription: the layout re-reads the content first, then each section
            // is either collapsed or has its binding refreshed, and finally the handler
            // unsubscribes itself.
            this.DisplayControlTemplate.InitFromContent();

            // Turning IsTabStop off lets keyboard focus move past this container straight to the
            // controls inside the sections.
            this.IsTabStop = false;
            // A missing section is collapsed, which MasterVisibilityPropertyChanged forwards to
            // the layout as OnMasterVisibilityChanged(true); a present section gets its
            // DataContext binding applied again.
            if (Master == null)
            {
                MasterVisibility = Visibility.Collapsed;
            }
            else
            {
                UpdateBindingDataContextForRootContent(Master);
            }

            // Same treatment for the filter section: collapse when empty, otherwise refresh its
            // DataContext binding.
            if (Filter == null)
            {
                FilterVisibility = Visibility.Collapsed;
            }
            else
            {
                UpdateBindingDataContextForRootContent(Filter);
            }

            // Same treatment for the slave section.
            if (Slave == null)
            {
                SlaveVisibility = Visibility.Collapsed;
            }
            else
            {
                UpdateBindingDataContextForRootContent(Slave);
            }

            // Detaching here makes the handler one-shot. LayoutUpdated fires after every layout
            // pass, so without this line the initialization and rebinding would repeat on every
            // resize. UpdateDataLayout attaches it again whenever the layout type changes.
            this.LayoutUpdated -= new EventHandler(DisplayDataControl_LayoutUpdated);
        }

        /// <summary>
        /// DataContext is cloned in tabs so we must update bindings
        /// </summary>
        /// <param name="rootContent"></param>
        internal static void UpdateBindingDataContextForRootContent(FrameworkElement rootContent)
        {
            // Null content is ignored. Only a DataContext set through a binding whose expression
            // is not Unattached is refreshed; a locally assigned or inherited DataContext has no
            // binding expression and is left as it is.
            if (rootContent != null)
            {
                BindingExpressionBase be = BindingOperations.GetBindingExpressionBase(rootContent, FrameworkElement.DataContextProperty);
                if (be != null && be.Status != BindingStatus.Unattached)
                {

                    // If the element is not loaded yet, the refresh is deferred to its Loaded
                    // event; RootContent_Loaded then calls back into this method while IsLoaded is
                    // true, so the else branch runs.
                    if (!rootContent.IsLoaded)
                    {
                        // Le binding du datacontext n'est effectué que lorsque le rootcontent est chargé
                        rootContent.Loaded += new RoutedEventHandler(RootContent_Loaded);
                    }
                    else
                    {
                        // Clearing the local value discards the current expression, and setting
                        // the same binding again creates a fresh expression that resolves its
                        // source from the element's current place in the tree.
                        rootContent.ClearValue(FrameworkElement.DataContextProperty);
                        // ParentBindingBase is the binding the old expression was created from, so
                        // source, path and converter settings are all kept.
                        BindingOperations.SetBinding(rootContent, FrameworkElement.DataContextProperty, be.ParentBindingBase);
                    }


                }
            }
        }

        /// <summary>
        /// Loaded handler attached only by UpdateBindingDataContextForRootContent, which is why the
        /// sender can be cast straight to FrameworkElement.
        /// </summary>
        private static void RootContent_Loaded(object sender, RoutedEventArgs e)
        {
            FrameworkElement rootContent = (FrameworkElement)sender;
            // Detaching before the refresh makes the handler run only once per deferral; a later
            // Loaded event on the same element does not refresh the binding again through this
            // path.
            rootContent.Loaded -= RootContent_Loaded;
            UpdateBindingDataContextForRootContent(rootContent);
        }

        #endregion Methods

        #region Events

        /// <summary>
        /// Occurs when the current Filter is expanded.
        /// </summary>
        public event RoutedEventHandler FilterExpanded
        {
            add
            {
                // Handlers are added to the routed event on this element, so they receive
                // FilterExpandedEvent when it is raised here or bubbles up from a descendant.
                this.AddHandler(FilterExpandedEvent, value);
            }
            remove
            {
                this.RemoveHandler(FilterExpandedEvent, value);
            }
        }

        /// <summary>
        /// Raises the FilterExpandedEvent 
        /// </summary>
        internal bool RaiseFilterExpandedEvent()
        {
            // A fresh RoutedEventArgs is raised from this control and bubbles to its ancestors.
            // The return value is the Handled flag after every handler has run, so the caller
            // learns whether any of them marked the event handled.
            RoutedEventArgs args = new RoutedEventArgs(DisplayDataControl.FilterExpandedEvent);
            this.RaiseEvent(args);
            return args.Handled;
        }

        /// <summary>
        /// Occurs when the current Slave is expanded.
        /// </summary>
        public event RoutedEventHandler SlaveExpanded
        {
            add
            {
                this.AddHandler(SlaveExpandedEvent, value);
            }
            remove
            {
                this.RemoveHandler(SlaveExpandedEvent, value);
            }
        }

        /// <summary>
        /// Raises the SlaveExpandedEvent 
        /// </summary>
        internal bool RaiseSlaveExpandedEvent()
        {
            // Same pattern as RaiseFilterExpandedEvent: raise, bubble, then report Handled.
            RoutedEventArgs args = new RoutedEventArgs(DisplayDataControl.SlaveExpandedEvent);
            this.RaiseEvent(args);
            return args.Handled;
        }
        /// <summary>
        /// Occurs when the current Master is expanded.
        /// </summary>
        public event RoutedEventHandler MasterExpanded
        {
            add
            {
                this.AddHandler(MasterExpandedEvent, value);
            }
            remove
            {
                this.RemoveHandler(MasterExpandedEvent, value);
            }
        }

        /// <summary>
        /// Raises the MasterExpandedEvent 
        /// </summary>
        internal bool RaiseMasterExpandedEvent()
        {
            // Same pattern; the returned Handled flag is false when no handler set it.
            RoutedEventArgs args = new RoutedEventArgs(DisplayDataControl.MasterExpandedEvent);
            this.RaiseEvent(args);
            return args.Handled;
        }

        /// <summary>
        /// Occurs when the current Filter is collapsed.
        /// </summary>
        public event RoutedEventHandler FilterCollapsed
        {
            add
            {
                this.AddHandler(FilterCollapsedEvent, value);
            }
            remove
            {
                this.RemoveHandler(FilterCollapsedEvent, value);
            }
        }

        /// <summary>
        /// Raises the FilterCollapsedEvent 
        /// </summary>
        internal bool RaiseFilterCollapsedEvent()
        {
            // Same raise-and-report pattern for the filter collapse notification.
            RoutedEventArgs args = new RoutedEventArgs(DisplayDataControl.FilterCollapsedEvent);
            this.RaiseEvent(args);
            return args.Handled;
        }

        /// <summary>
        /// Occurs when the current Slave is collapsed.
        /// </summary>
        public event RoutedEventHandler SlaveCollapsed
        {
            add
            {
                this.AddHandler(SlaveCollapsedEvent, value);
            }
            remove
            {
                this.RemoveHandler(SlaveCollapsedEvent, value);
            }
        }

        /// <summary>
        /// Raises the SlaveCollapsedEvent 
        /// </summary>
        internal bool RaiseSlaveCollapsedEvent()
        {
            // Same raise-and-report pattern for the slave collapse notification.
            RoutedEventArgs args = new RoutedEventArgs(DisplayDataControl.SlaveCollapsedEvent);
            this.RaiseEvent(args);
            return args.Handled;
        }

        /// <summary>
        /// Occurs when the current Master is collapsed.
        /// </summary>
        public event RoutedEventHandler MasterCollapsed
        {
            add
            {
                this.AddHandler(MasterCollapsedEvent, value);
            }
            remove
            {
                this.RemoveHandler(MasterCollapsedEvent, value);
            }
        }

        /// <summary>
        /// Raises the MasterCollapsedEvent 
        /// </summary>
        internal bool RaiseMasterCollapsedEvent()
        {
            // Same raise-and-report pattern for the master collapse notification.
            RoutedEventArgs args = new RoutedEventArgs(DisplayDataControl.MasterCollapsedEvent);
            this.RaiseEvent(args);
            return args.Handled;
        }

        /// <summary>
        /// Occurs in bubbling, when user wants to expand the filter
        /// </summary>
        public event RoutedEventHandler PreviewFilterExpanded
        {
            add
            {
                // Like every routed event of this class, PreviewFilterExpandEvent is registered
                // with the Bubble strategy, so despite the Preview prefix it travels from this
                // control upward instead of tunnelling down from the root.
                this.AddHandler(PreviewFilterExpandEvent, value);
            }
            remove
            {
                this.RemoveHandler(PreviewFilterExpandEvent, value);
            }
        }
        /// <summary>
        /// Raises the PreviewFilterExpandEvent, when user tries to expand the filter
        /// </summary>
        internal bool RaisePreviewFilterExpandEvent()
        {
            // The preview events are raised the same way and also return Handled, so a caller can
            // see whether an ancestor marked the request handled.
            RoutedEventArgs args = new RoutedEventArgs(DisplayDataControl.PreviewFilterExpandEvent);
            this.RaiseEvent(args);
            return args.Handled;
        }

        /// <summary>
        /// Occurs in bubbling, when user wants to expand the slave
        /// </summary>
        public event RoutedEventHandler PreviewSlaveExpand
        {
            add
            {
                this.AddHandler(PreviewSlaveExpandEvent, value);
            }
            remove
            {
                this.RemoveHandler(PreviewSlaveExpandEvent, value);
            }
        }
        /// <summary>
        /// Raises the PreviewSlaveExpandEvent, when user tries to expand the slave
        /// </summary>
        internal bool RaisePreviewSlaveExpandEvent()
        {
            // Same pattern for the request to expand the slave.
            RoutedEventArgs args = new RoutedEventArgs(DisplayDataControl.PreviewSlaveExpandEvent);
            this.RaiseEvent(args);
            return args.Handled;
        }

        /// <summary>
        /// Occurs in bubbling, when user wants to expand the master
        /// </summary>
        public event RoutedEventHandler PreviewMasterExpand
        {
            add
            {
                this.AddHandler(PreviewMasterExpandEvent, value);
            }
            remove
            {
                this.RemoveHandler(PreviewMasterExpandEvent, value);
            }
        }

        /// <summary>
        /// Raises the PreviewMasterExpandEvent, when user tries to expand the master
        /// </summary>
        internal bool RaisePreviewMasterExpandEvent()
        {
            // Same pattern for the request to expand the master.
            RoutedEventArgs args = new RoutedEventArgs(DisplayDataControl.PreviewMasterExpandEvent);
            this.RaiseEvent(args);
            return args.Handled;
        }

        /// <summary>
        /// Occurs in bubbling, when user wants to collapse the filter
        /// </summary>
        public event RoutedEventHandler PreviewFilterCollapse
        {
            add
            {
                this.AddHandler(PreviewFilterCollapseEvent, value);
            }
            remove
            {
                this.RemoveHandler(PreviewFilterCollapseEvent, value);
            }
        }
        /// <summary>
        /// Raises the PreviewFilterCollapseEvent, when user tries to collapse the filter
        /// </summary>
        internal bool RaisePreviewFilterCollapseEvent()
        {
            // Same pattern for the request to collapse the filter.
            RoutedEventArgs args = new RoutedEventArgs(DisplayDataControl.PreviewFilterCollapseEvent);
            this.RaiseEvent(args);
            return args.Handled;
        }

        /// <summary>
        /// Occurs in bubbling, when user wants to collapse the slave
        /// </summary>
        public event RoutedEventHandler PreviewSlaveCollapse
        {
            add
            {
                this.AddHandler(PreviewSlaveCollapseEvent, value);
            }
            remove
            {
                this.RemoveHandler(PreviewSlaveCollapseEvent, value);
            }
        }
        /// <summary>
        /// Raises the PreviewSlaveCollapseEvent, when user tries to collapse the slave
        /// </summary>
        internal bool RaisePreviewSlaveCollapseEvent()
        {
            // Same pattern for the request to collapse the slave.
            RoutedEventArgs args = new RoutedEventArgs(DisplayDataControl.PreviewSlaveCollapseEvent);
            this.RaiseEvent(args);
            return args.Handled;
        }

        /// <summary>
        /// Occurs in bubbling, when user wants to collapse the master
        /// </summary>
        public event RoutedEventHandler PreviewMasterCollapse
        {
            add
            {
                this.AddHandler(PreviewMasterCollapseEvent, value);
            }
            remove
            {
                this.RemoveHandler(PreviewMasterCollapseEvent, value);
            }
        }

        /// <summary>
        /// Raises the PreviewMasterCollapseEvent, when user tries to collapse the master
        /// </summary>
        internal bool RaisePreviewMasterCollapseEvent()
        {
            // Same pattern for the request to collapse the master.
            RoutedEventArgs args = new RoutedEventArgs(DisplayDataControl.PreviewMasterCollapseEvent);
            this.RaiseEvent(args);
            return args.Handled;
        }

        #endregion Events

        #region Dependency properties

        /// <summary>
        /// Identifies the FilterExpandedEvent routed event.
        /// </summary>
        public static readonly RoutedEvent FilterExpandedEvent = EventManager.RegisterRoutedEvent(
            "FilterExpanded", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DisplayDataControl));

        /// <summary>
        /// Identifies the SlaveExpandedEvent routed event.
        /// </summary>
        public static readonly RoutedEvent SlaveExpandedEvent = EventManager.RegisterRoutedEvent(
            "SlaveExpanded", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DisplayDataControl));

        /// <summary>
        /// Identifies the MasterExpandedEvent routed event.
        /// </summary>
        public static readonly RoutedEvent MasterExpandedEvent = EventManager.RegisterRoutedEvent(
            "MasterExpanded", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DisplayDataControl));

        /// <summary>
        /// Identifies the FilterCollapsedEvent routed event.
        /// </summary>
        public static readonly RoutedEvent FilterCollapsedEvent = EventManager.RegisterRoutedEvent(
            "FilterCollapsed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DisplayDataControl));

        /// <summary>
        /// Identifies the SlaveCollapsedEvent routed event.
        /// </summary>
        public static readonly RoutedEvent SlaveCollapsedEvent = EventManager.RegisterRoutedEvent(
            "SlaveCollapsed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DisplayDataControl));

        /// <summary>
        /// Identifies the MasterCollapsedEvent routed event.
        /// </summary>
        public static readonly RoutedEvent MasterCollapsedEvent = EventManager.RegisterRoutedEvent(
            "MasterCollapsed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DisplayDataControl));

        /// <summary>
        /// Identifies the PreviewFilterExpandEvent routed event.
        /// </summary>
        public static readonly RoutedEvent PreviewFilterExpandEvent = EventManager.RegisterRoutedEvent(
            "PreviewFilterExpand", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DisplayDataControl));

        /// <summary>
        /// Identifies the PreviewSlaveExpandEvent routed event.
        /// </summary>
        public static readonly RoutedEvent PreviewSlaveExpandEvent = EventManager.RegisterRoutedEvent(
            "PreviewSlaveExpand", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DisplayDataControl));

        /// <summary>
        /// Identifies the PreviewMasterExpandEvent routed event.
        /// </summary>
        public static readonly RoutedEvent PreviewMasterExpandEvent = EventManager.RegisterRoutedEvent(
            "PreviewMasterExpand", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DisplayDataControl));

        /// <summary>
        /// Identifies the PreviewFilterCollapseEvent routed event.
        /// </summary>
        public static readonly RoutedEvent PreviewFilterCollapseEvent = EventManager.RegisterRoutedEvent(
            "PreviewFilterCollapse", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DisplayDataControl));

        /// <summary>
        /// Identifies the PreviewSlaveCollapseEvent routed event.
        /// </summary>
        public static readonly RoutedEvent PreviewSlaveCollapseEvent = EventManager.RegisterRoutedEvent(
            "PreviewSlaveCollapse", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DisplayDataControl));

        /// <summary>
        /// Identifies the PreviewMasterCollapseEvent routed event.
        /// </summary>
        public static readonly RoutedEvent PreviewMasterCollapseEvent = EventManager.RegisterRoutedEvent(
            "PreviewMasterCollapse", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DisplayDataControl));

        #region MasterProperty

        /// <summary>
        /// Master is also the XAML content property named on the class, so an element written
        /// directly inside the control in markup is stored here. The change callback collapses
        /// MasterVisibility when the value becomes null and forwards the new element to the layout.
        /// </summary>
        public static readonly DependencyProperty MasterProperty = 
            DependencyProperty.Register("Master", typeof(FrameworkElement), typeof(DisplayDataControl),
            new UIPropertyMetadata(null, new PropertyChangedCallback(MasterPropertyChanged)));

        /// <summary>
        /// Gets or sets master content.
        /// </summary>
        public FrameworkElement Master
        {
            get { return (FrameworkElement)GetValue(MasterProperty); }
            set { SetValue(MasterProperty, value); }
        }

        #endregion MasterProperty

        #region FilterProperty

        /// <summary>
        /// Filter section; its change callback collapses FilterVisibility for null and passes the
        /// new element to the layout's FilterChanged.
        /// </summary>
        public static readonly DependencyProperty FilterProperty = 
            DependencyProperty.Register("Filter", typeof(FrameworkElement), typeof(DisplayDataControl), 
            new UIPropertyMetadata(null, new PropertyChangedCallback(FilterPropertyChanged)));

        /// <summary>
        /// Gets or sets filter content.
        /// </summary>
        public FrameworkElement Filter
        {
            get { return (FrameworkElement)GetValue(FilterProperty); }
            set { SetValue(FilterProperty, value); }
        }

        #endregion FilterProperty

        #region SlaveProperty

        /// <summary>
        /// Slave section; its change callback collapses SlaveVisibility for null and passes the new
        /// element to the layout's SlaveChanged.
        /// </summary>
        public static readonly DependencyProperty SlaveProperty = 
            DependencyProperty.Register("Slave", typeof(FrameworkElement), typeof(DisplayDataControl), 
            new UIPropertyMetadata(null, new PropertyChangedCallback(SlavePropertyChanged)));

        /// <summary>
        /// Gets or sets slave content.
        /// </summary>
        public FrameworkElement Slave
        {
            get { return (FrameworkElement)GetValue(SlaveProperty); }
            set { SetValue(SlaveProperty, value); }
        }

        #endregion SlaveProperty

        #region TemplateProperty

        /// <summary>
        /// Chooses which DisplayDataLayoutBase subclass UpdateDataLayout instantiates; Custom maps
        /// to no class and keeps the layout object already assigned.
        /// </summary>
        public enum DisplayDataLayoutType
        {
            Vertical,
            VerticalWithoutExpanders,
            Horizontal,
            HorizontalCentered,
            SlaveToRight,
            FilterOnTop,
            LookupForm,
            SlaveOnly,
            Custom
        }

        /// <summary>
        /// Defaults to Vertical. Each change runs DisplayTemplatePropertyChanged, which swaps the
        /// layout object and arms the one-shot LayoutUpdated initialization again.
        /// </summary>
        public static readonly DependencyProperty DisplayDataLayoutProperty = DependencyProperty.Register("DisplayDataLayout",
            typeof(DisplayDataLayoutType), typeof(DisplayDataControl), 
                new UIPropertyMetadata(DisplayDataLayoutType.Vertical, new PropertyChangedCallback(DisplayTemplatePropertyChanged)));

        /// <summary>
        /// Gets or sets template of the current DataDisplay's screen.
        /// </summary>
        public DisplayDataLayoutType DisplayDataLayout
        {
            get { return (DisplayDataLayoutType)GetValue(DisplayDataLayoutProperty); }
            set { SetValue(DisplayDataLayoutProperty, value); }
        }

        private static void DisplayTemplatePropertyChanged(DependencyObject displayControl, DependencyPropertyChangedEventArgs e)
        {
            DisplayDataControl controlObj = (DisplayDataControl)displayControl;
            // Old and new values are not used; the layout is rebuilt from the current
            // DisplayDataLayout value.
            controlObj.UpdateDataLayout();
        }

        /// <summary>
        /// Internal method to update the layout
        /// </summary>
        private void UpdateDataLayout()
        {
            
            // Each assignment goes through the DisplayControlTemplate setter, so the old layout is
            // unloaded and the new one is loaded with this control before the switch exits.
            // Example: changing from Vertical to SlaveToRight unloads the
            // DisplayDataLayoutVertical instance and then loads a new
            // DisplayDataLayoutSlaveToRight.
            switch (this.DisplayDataLayout)
            {
                case DisplayDataLayoutType.Horizontal:
                    this.DisplayControlTemplate = new DisplayDataLayoutHorizontal();
                    break;
                case DisplayDataLayoutType.HorizontalCentered:
                    this.DisplayControlTemplate = new DisplayDataLayoutCenteredHorizontal();
                    break;
                case DisplayDataLayoutType.Vertical:
                    this.DisplayControlTemplate = new DisplayDataLayoutVertical();
                    break;
                case DisplayDataLayoutType.VerticalWithoutExpanders:
                    this.DisplayControlTemplate = new DisplayDataLayoutVerticalWithoutExpanders();
                    break;
                case DisplayDataLayoutType.SlaveToRight:
                    this.DisplayControlTemplate = new DisplayDataLayoutSlaveToRight();
                    break;
                case DisplayDataLayoutType.FilterOnTop:
                    this.DisplayControlTemplate = new DisplayDataLayoutFilterOnTop();
                    break;
                case DisplayDataLayoutType.LookupForm:
                    this.DisplayControlTemplate = new DisplayDataLayoutLookupForm(); 
                    break;
                case DisplayDataLayoutType.SlaveOnly:
                    this.DisplayControlTemplate = new DisplayDataLayoutSlaveOnly(); 
                    break;
                // Custom and any value outside the enum leave DisplayControlTemplate untouched.
                // Whatever layout was assigned before, including the Vertical one the constructor
                // creates, stays active until DisplayControlTemplate is set directly.
                case DisplayDataLayoutType.Custom:
                    break;
                default:
                    break;
            }

            // Subscribes the initialization handler again so the new layout is fed the content
            // after the next layout pass; the handler removes itself once it has run.
            this.LayoutUpdated += DisplayDataControl_LayoutUpdated;
        }

        #endregion TemplateProperty

        #region IsMasterExpandedProperty

        /// <summary>
        /// Defaults to true and binds two-way by default, so a binding on IsMasterExpanded writes
        /// changes back to its source without Mode being set. Every change is checked against the
        /// current layout.
        /// </summary>
        public static readonly DependencyProperty IsMasterExpandedProperty = 
            DependencyProperty.Register("IsMasterExpanded", typeof(bool), typeof(DisplayDataControl), 
            new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(IsMasterExpandedPropertyChanged)));

        /// <summary>
        /// Gets or sets master content is expanded
        /// </summary>
        public bool IsMasterExpanded
        {
            get { return (bool)GetValue(IsMasterExpandedProperty); }
            set { SetValue(IsMasterExpandedProperty, value); }
        }

        private static void IsMasterExpandedPropertyChanged(DependencyObject displayControl, DependencyPropertyChangedEventArgs e)
        {
            // The as-cast plus null checks make the callback do nothing when no layout object is
            // assigned.
            DisplayDataControl controlObj = displayControl as DisplayDataControl;            
            if (controlObj != null && controlObj.DisplayControlTemplate != null)
            {
                // Any change, to true or to false, throws when the active layout reports the
                // master section as not expandable, and the ArgumentException propagates out of
                // the SetValue or binding update that caused it. The French message states that
                // the master container is not expandable.
                if (!controlObj.DisplayControlTemplate.IsMasterExpandable())
                {
                    throw new ArgumentException("Le container master n'est pas expandable");
                }
            }
        }

        #endregion IsMasterExpandedProperty

        #region IsFilterExpandedProperty

        /// <summary>
        /// Same two-way default and the same validation as IsMasterExpanded, applied to the filter
        /// section.
        /// </summary>
        public static readonly DependencyProperty IsFilterExpandedProperty = 
            DependencyProperty.Register("IsFilterExpanded", typeof(bool), typeof(DisplayDataControl), 
            new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(IsFilterExpandedPropertyChanged)));

        /// <summary>
        /// Gets or sets indication whether filter content is expanded
        /// </summary>
        public bool IsFilterExpanded
        {
            get { return (bool)GetValue(IsFilterExpandedProperty); }
            set { SetValue(IsFilterExpandedProperty, value); }
        }

        private static void IsFilterExpandedPropertyChanged(DependencyObject displayControl, DependencyPropertyChangedEventArgs e)
        {
            DisplayDataControl controlObj = displayControl as DisplayDataControl;
            if (controlObj != null && controlObj.DisplayControlTemplate != null)
            {
                // Throws for any change while the layout's IsFilterExpandable returns false; the
                // French message says the filter container is not expandable.
                if (!controlObj.DisplayControlTemplate.IsFilterExpandable())
                {
                    throw new ArgumentException("Le container filter n'est pas expandable");
                }
            }
        }

        #endregion IsFilterExpandedProperty

        #region IsSlaveExpandedProperty

        /// <summary>
        /// Same two-way default and the same validation, applied to the slave section.
        /// </summary>
        public static readonly DependencyProperty IsSlaveExpandedProperty = 
            DependencyProperty.Register("IsSlaveExpanded", typeof(bool), typeof(DisplayDataControl), 
            new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(IsSlaveExpandedPropertyChanged)));

        /// <summary>
        /// Gets or sets indication whether slave content is expanded
        /// </summary>
        public bool IsSlaveExpanded
        {
            get { return (bool)GetValue(IsSlaveExpandedProperty); }
            set { SetValue(IsSlaveExpandedProperty, value); }
        }

        private static void IsSlaveExpandedPropertyChanged(DependencyObject displayControl, DependencyPropertyChangedEventArgs e)
        {
            DisplayDataControl controlObj = displayControl as DisplayDataControl;
            if (controlObj != null && controlObj.DisplayControlTemplate != null)
            {
                // Throws for any change while the layout's IsSlaveExpandable returns false; the
                // French message says the slave container is not expandable.
                if (!controlObj.DisplayControlTemplate.IsSlaveExpandable())
                {
                    throw new ArgumentException("Le container slave n'est pas expandable");
                }
            }
        }

        #endregion IsSlaveExpandedProperty

        #region SlaveVisibilityProperty

        /// <summary>
        /// Defaults to Visible. Only Collapsed and Visible are forwarded to the layout; Hidden is
        /// stored but produces no layout call, because the callback tests only the other two
        /// values.
        /// </summary>
        public static readonly DependencyProperty SlaveVisibilityProperty = 
            DependencyProperty.Register("SlaveVisibility", typeof(Visibility), typeof(DisplayDataControl), 
            new UIPropertyMetadata(Visibility.Visible, new PropertyChangedCallback(SlaveVisibilityPropertyChanged)));

        public Visibility SlaveVisibility
        {
            get { return (Visibility)GetValue(SlaveVisibilityProperty); }
            set { SetValue(SlaveVisibilityProperty, value); }
        }

        /// <summary>
        /// Runs when the Slave element is replaced. A null element forces SlaveVisibility to
        /// Collapsed, but assigning a non-null element later does not switch it back to Visible;
        /// that takes an explicit SlaveVisibility assignment.
        /// </summary>
        private static void SlavePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            DisplayDataControl currentDisplayDataControl = (DisplayDataControl)obj;
            if (currentDisplayDataControl.Slave == null)
            {
                // This assignment runs SlaveVisibilityPropertyChanged synchronously, so the layout
                // receives OnSlaveVisibilityChanged(true) before SlaveChanged(null). If the
                // visibility was already Collapsed, no change callback fires and only SlaveChanged
                // is called.
                currentDisplayDataControl.SlaveVisibility = Visibility.Collapsed;
            }
            if (currentDisplayDataControl.DisplayControlTemplate != null)
            {
                // The new value, which may be null, is passed as a FrameworkElement; the as-cast
                // matches the property's registered type.
                currentDisplayDataControl.DisplayControlTemplate.SlaveChanged(e.NewValue as FrameworkElement);
            }
        }

        private static void SlaveVisibilityPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            DisplayDataControl displayDataControl = (DisplayDataControl)obj;
            if (displayDataControl.DisplayControlTemplate != null)
            {
                // The flag passed to the layout means "collapsed": Collapsed gives true, Visible
                // gives false, and Hidden makes no call at all.
                if ((Visibility)e.NewValue == Visibility.Collapsed)
                {
                    displayDataControl.DisplayControlTemplate.OnSlaveVisibilityChanged(true);
                }
                else if ((Visibility)e.NewValue == Visibility.Visible)
                {
                    displayDataControl.DisplayControlTemplate.OnSlaveVisibilityChanged(false);
                }
            }
        }

        #endregion SlaveVisibilityProperty

        #region FilterVisibilityProperty

        /// <summary>
        /// Defaults to Visible; as with the slave, only Collapsed and Visible reach the layout.
        /// </summary>
        public static readonly DependencyProperty FilterVisibilityProperty = 
            DependencyProperty.Register("FilterVisibility", typeof(Visibility), typeof(DisplayDataControl), 
            new UIPropertyMetadata(Visibility.Visible, new PropertyChangedCallback(FilterVisibilityPropertyChanged)));

        public Visibility FilterVisibility
        {
            get { return (Visibility)GetValue(FilterVisibilityProperty); }
            set { SetValue(FilterVisibilityProperty, value); }
        }

        /// <summary>
        /// A null Filter collapses FilterVisibility, which notifies the layout before FilterChanged
        /// is called; a non-null Filter leaves the visibility as it was.
        /// </summary>
        private static void FilterPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            DisplayDataControl currentDisplayDataControl = (DisplayDataControl)obj;
            if (currentDisplayDataControl.Filter == null)
            {
                currentDisplayDataControl.FilterVisibility = Visibility.Collapsed;
            }
            if (currentDisplayDataControl.DisplayControlTemplate != null)
            {
                currentDisplayDataControl.DisplayControlTemplate.FilterChanged(e.NewValue as FrameworkElement);
            }
        }

        private static void FilterVisibilityPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            DisplayDataControl displayDataControl = (DisplayDataControl)obj;
            if (displayDataControl.DisplayControlTemplate != null)
            {
                // Collapsed maps to OnFilterVisibilityChanged(true), Visible to false, Hidden to
                // no call.
                if ((Visibility)e.NewValue == Visibility.Collapsed)
                {
                    displayDataControl.DisplayControlTemplate.OnFilterVisibilityChanged(true);
                }
                else if ((Visibility)e.NewValue == Visibility.Visible)
                {
                    displayDataControl.DisplayControlTemplate.OnFilterVisibilityChanged(false);
                }
            }
        }

        #endregion FilterVisibilityProperty

        #region MasterVisibilityProperty

        /// <summary>
        /// Defaults to Visible; as with the other sections, only Collapsed and Visible reach the
        /// layout.
        /// </summary>
        public static readonly DependencyProperty MasterVisibilityProperty = 
            DependencyProperty.Register("MasterVisibility", typeof(Visibility), typeof(DisplayDataControl), 
            new UIPropertyMetadata(Visibility.Visible, new PropertyChangedCallback(MasterVisibilityPropertyChanged)));

        public Visibility MasterVisibility
        {
            get { return (Visibility)GetValue(MasterVisibilityProperty); }
            set { SetValue(MasterVisibilityProperty, value); }
        }

        /// <summary>
        /// A null Master collapses MasterVisibility, which notifies the layout before MasterChanged
        /// is called; a non-null Master leaves the visibility as it was.
        /// </summary>
        private static void MasterPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            DisplayDataControl currentDisplayDataControl = (DisplayDataControl)obj;
            if (currentDisplayDataControl.Master == null)
            {
                currentDisplayDataControl.MasterVisibility = Visibility.Collapsed;
            }
            if (currentDisplayDataControl.DisplayControlTemplate != null)
            {
                currentDisplayDataControl.DisplayControlTemplate.MasterChanged(e.NewValue as FrameworkElement);
            }
        }

        private static void MasterVisibilityPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            DisplayDataControl displayDataControl = (DisplayDataControl)obj;
            if (displayDataControl.DisplayControlTemplate != null)
            {
                // Collapsed maps to OnMasterVisibilityChanged(true), Visible to false, Hidden to
                // no call.
                if ((Visibility)e.NewValue == Visibility.Collapsed)
                {
                    displayDataControl.DisplayControlTemplate.OnMasterVisibilityChanged(true);
                }
                else if ((Visibility)e.NewValue == Visibility.Visible)
                {
                    displayDataControl.DisplayControlTemplate.OnMasterVisibilityChanged(false);
                }
            }
        }

        #endregion MasterVisibilityProperty

        #region RightsProperty

        /// <summary>
        /// Defaults to RightType.None and has no change callback, so the control itself does not
        /// react when the value changes; it is only stored for whatever reads or binds to it.
        /// </summary>
        public static readonly DependencyProperty MasterRightTypeProperty = DependencyProperty.Register("MasterRightType", typeof(Lanlavik.Rights.RightType),
            typeof(DisplayDataControl), new UIPropertyMetadata(RightType.None));
        /// <summary>
        /// Returns or sets Master access right <see cref="Lanlavik.Rights.RightType"/>
        /// </summary>
        public Lanlavik.Rights.RightType MasterRightType
        {
            get
            {
                return (Lanlavik.Rights.RightType)GetValue(MasterRightTypeProperty);
            }
            set
            {
                SetValue(MasterRightTypeProperty, value);
            }
        }

        /// <summary>
        /// Same default of RightType.None and no change callback, for the filter section.
        /// </summary>
        public static readonly DependencyProperty FilterRightTypeProperty = DependencyProperty.Register("FilterRightType", typeof(Lanlavik.Rights.RightType),
            typeof(DisplayDataControl), new UIPropertyMetadata(RightType.None));
        /// <summary>
        /// Returns or sets Filter access right <see cref="Lanlavik.Rights.RightType"/>
        /// </summary>
        public Lanlavik.Rights.RightType FilterRightType
        {
            get
            {
                return (Lanlavik.Rights.RightType)GetValue(FilterRightTypeProperty);
            }
            set
            {
                SetValue(FilterRightTypeProperty, value);
            }
        }

        /// <summary>
        /// Same default of RightType.None and no change callback, for the slave section.
        /// </summary>
        public static readonly DependencyProperty SlaveRightTypeProperty = DependencyProperty.Register("SlaveRightType", typeof(Lanlavik.Rights.RightType),
            typeof(DisplayDataControl), new UIPropertyMetadata(RightType.None));
        /// <summary>
        /// Returns or sets Slave access right <see cref="Lanlavik.Rights.RightType"/>
        /// </summary>
        public Lanlavik.Rights.RightType SlaveRightType
        {
            get
            {
                return (Lanlavik.Rights.RightType)GetValue(SlaveRightTypeProperty);
            }
            set
            {
                SetValue(SlaveRightTypeProperty, value);
            }
        }

        #endregion RightsProperty

        #region HeaderProperty

        /// <summary>
        /// Headers default to an empty string rather than null and have no change callback.
        /// </summary>
        public static readonly DependencyProperty FilterHeaderProperty = DependencyProperty.Register("FilterHeader", typeof(string), typeof(DisplayDataControl), new UIPropertyMetadata(string.Empty));
        /// <summary>
        /// Returns or sets header of the Filter expander
        /// </summary>
        public string FilterHeader
        {
            get
            {
                return (string)GetValue(FilterHeaderProperty);
            }
            set
            {
                SetValue(FilterHeaderProperty, value);
            }
        }

        public static readonly DependencyProperty MasterHeaderProperty = DependencyProperty.Register("MasterHeader", typeof(string), typeof(DisplayDataControl), new UIPropertyMetadata(string.Empty));
        /// <summary>
        /// Returns or sets header of the Master expander
        /// </summary>
        public string MasterHeader
        {
            get
            {
                return (string)GetValue(MasterHeaderProperty);
            }
            set
            {
                SetValue(MasterHeaderProperty, value);
            }
        }

        public static readonly DependencyProperty SlaveHeaderProperty = DependencyProperty.Register("SlaveHeader", typeof(string), typeof(DisplayDataControl), new UIPropertyMetadata(string.Empty));
        /// <summary>
        /// Returns or sets header of the Slave expander
        /// </summary>
        public string SlaveHeader
        {
            get
            {
                return (string)GetValue(SlaveHeaderProperty);
            }
            set
            {
                SetValue(SlaveHeaderProperty, value);
            }
        }

        #endregion HeaderProperty

        #region IsResizableProperty

        /// <summary>
        /// Resizable flags default to true and have no change callback. There is no master
        /// counterpart, just as the template parts declare splitters only for the filter and the
        /// slave.
        /// </summary>
        public static readonly DependencyProperty IsFilterResizableProperty = DependencyProperty.Register("IsFilterResizable", typeof(bool), typeof(DisplayDataControl), new UIPropertyMetadata(true));
        /// <summary>
        /// Gets or sets indication whether filter can be resized
        /// </summary>
        public bool IsFilterResizable
        {
            get
            {
                return (bool)GetValue(IsFilterResizableProperty);
            }
            set
            {
                SetValue(IsFilterResizableProperty, value);
            }
        }

        public static readonly DependencyProperty IsSlaveResizableProperty = DependencyProperty.Register("IsSlaveResizable", typeof(bool), typeof(DisplayDataControl), new UIPropertyMetadata(true));
        /// <summary>
        /// Gets or sets indication whether slave can be resized
        /// </summary>
        public bool IsSlaveResizable
        {
            get
            {
                return (bool)GetValue(IsSlaveResizableProperty);
            }
            set
            {
                SetValue(IsSlaveResizableProperty, value);
            }
        }

        #endregion IsResizableProperty        

        #region HeaderTemplateProperty

        /// <summary>
        /// The default template is looked up once, when the type's static fields are initialized,
        /// so every instance starts with the object found then, and later resource changes do not
        /// alter this default. The as-cast yields null if the resource found is not a DataTemplate.
        /// </summary>
        public static readonly DependencyProperty FilterHeaderTemplateProperty = DependencyProperty.Register("FilterHeaderTemplate", typeof(DataTemplate), typeof(DisplayDataControl),
            new UIPropertyMetadata(ThemeHelper.FindResource("ExtendedExpanderHeaderTemplate") as DataTemplate));
        /// <summary>
        /// Gets or sets header template of the Filter expander
        /// </summary>
        public DataTemplate FilterHeaderTemplate
        {
            get
            {
                return (DataTemplate)GetValue(FilterHeaderTemplateProperty);
            }
            set
            {
                SetValue(FilterHeaderTemplateProperty, value);
            }
        }

        /// <summary>
        /// Separate one-time lookup with the same resource key, used as the master header default.
        /// </summary>
        public static readonly DependencyProperty MasterHeaderTemplateProperty = DependencyProperty.Register("MasterHeaderTemplate", typeof(DataTemplate), typeof(DisplayDataControl),
            new UIPropertyMetadata(ThemeHelper.FindResource("ExtendedExpanderHeaderTemplate") as DataTemplate));
        /// <summary>
        /// Gets or sets header template of the Master expander        
        /// </summary>
        public DataTemplate MasterHeaderTemplate
        {
            get
            {
                return (DataTemplate)GetValue(MasterHeaderTemplateProperty);
            }
            set
            {
                SetValue(MasterHeaderTemplateProperty, value);
            }
        }

        /// <summary>
        /// Separate one-time lookup with the same resource key, used as the slave header default.
        /// </summary>
        public static readonly DependencyProperty SlaveHeaderTemplateProperty = DependencyProperty.Register("SlaveHeaderTemplate", typeof(DataTemplate), typeof(DisplayDataControl),
            new UIPropertyMetadata(ThemeHelper.FindResource("ExtendedExpanderHeaderTemplate") as DataTemplate));
        /// <summary>
        /// Gets or sets header template of the Slave expander        
        /// </summary>
        public DataTemplate SlaveHeaderTemplate
        {
            get
            {
                return (DataTemplate)GetValue(SlaveHeaderTemplateProperty);
            }
            set
            {
                SetValue(SlaveHeaderTemplateProperty, value);
            }
        }

        #endregion HeaderTemplateProperty

        #region TooltipProperty

        /// <summary>
        /// Tooltip flags default to true and, like the other plain flags, have no change callback.
        /// </summary>
        public static readonly DependencyProperty IsFilterTooltipVisibleProperty = DependencyProperty.Register("IsFilterTooltipVisible", typeof(bool), typeof(DisplayDataControl), new UIPropertyMetadata(true));
        /// <summary>
        /// Gets or sets indication whether tooltip is visible.
        /// </summary>
        public bool IsFilterTooltipVisible
        {
            get
            {
                return (bool)GetValue(IsFilterTooltipVisibleProperty);
            }
            set
            {
                SetValue(IsFilterTooltipVisibleProperty, value);
            }
        }

        /// <summary>
        /// Same default of true and no change callback, for the master section's tooltip.
        /// </summary>
        public static readonly DependencyProperty IsMasterTooltipVisibleProperty = DependencyProperty.Register("IsMasterTooltipVisible", typeof(bool), typeof(DisplayDataControl), new UIPropertyMetadata(true));
        /// <summary>
        /// Gets or sets indication whether tooltip is visible.
        /// </summary>
        public bool IsMasterTooltipVisible
        {
            get
            {
                return (bool)GetValue(IsMasterTooltipVisibleProperty);
            }
            set
            {
                SetValue(IsMasterTooltipVisibleProperty, value);
            }
        }

        /// <summary>
        /// Same default of true and no change callback, for the slave section's tooltip.
        /// </summary>
        public static readonly DependencyProperty IsSlaveTooltipVisibleProperty = DependencyProperty.Register("IsSlaveTooltipVisible", typeof(bool), typeof(DisplayDataControl), new UIPropertyMetadata(true));
        /// <summary>
        /// Gets or sets indication whether tooltip is visible.
        /// </summary>
        public bool IsSlaveTooltipVisible
        {
            get
            {
                return (bool)GetValue(IsSlaveTooltipVisibleProperty);
            }
            set
            {
                SetValue(IsSlaveTooltipVisibleProperty, value);
            }
        }

        #endregion TooltipProperty

        #endregion Dependency properties
    }
}
