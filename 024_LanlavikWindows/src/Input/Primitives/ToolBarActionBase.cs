namespace Lanlavik.Windows.Input.Primitives
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;
    using Lanlavik.Windows.Commands;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Rights;

    #region public abstract class ToolBarActionBase : ActionBase, IBindingOnUIModuleProvider

    /// <summary>
    /// the base class for all ToolBarAction
    /// </summary>
    public abstract class ToolBarActionBase : ActionBase, IBindingOnUIModuleProvider
    {
        #region Properties

        private List<FrameworkElement> _visualList;
        /// <summary>
        /// Gets the corresponding visual list.
        /// </summary>
        /// <value>The VisualList.</value>
        public List<FrameworkElement> VisualList
        {
            get
            {
                if (this._visualList == null)
                {
                    this._visualList = new List<FrameworkElement>();
                }

                return this._visualList;
            }
        }

        #endregion

        #region Fields

        private bool _autoGenerate;
        private Lanlavik.Windows.Controls.ToolBarMode _mode = Lanlavik.Windows.Controls.ToolBarMode.Normal;
        internal System.Windows.Input.CanExecuteRoutedEventHandler _canExecuteEventHandler;
        internal System.Windows.Input.ExecutedRoutedEventHandler _executedEventHandler;

        public static readonly DependencyProperty ToolBarActionIdProperty = DependencyProperty.Register(
            "ToolBarActionId",
            typeof(String),
            typeof(ToolBarActionBase),
            new UIPropertyMetadata(string.Empty, ToolBarActionIdPropertyChanged));

        #endregion

        #region Contructors

        /// <summary>
        /// Contructor
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public ToolBarActionBase()
            : base()
        {
            this.InitializeToolBarAction();
        }

        static ToolBarActionBase()
        {
            // Both properties are taken over with the Inherits flag so values flow down from the
            // logical parent. Their change callbacks forward to this instance.
            LocalizedResourceManager.ResourceContextProperty.AddOwner(typeof(ToolBarActionBase));
            LocalizedResourceManager.ResourceContextProperty.OverrideMetadata(typeof(ToolBarActionBase), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, new PropertyChangedCallback(ToolBarActionBase.ResourceContextPropertyChanged)));

            FrameworkElement.DataContextProperty.AddOwner(typeof(ToolBarActionBase));
            FrameworkElement.DataContextProperty.OverrideMetadata(typeof(ToolBarActionBase), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, new PropertyChangedCallback(ToolBarActionBase.OnDataContextChanged)));
        }

        /// <summary>
        /// PropertyChanged callback when DataContext changed
        /// </summary>
        /// <param name="dependencyObject"></param>
        /// <param name="e"></param>
        public static void OnDataContextChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            ToolBarActionBase toolBar = (ToolBarActionBase)dependencyObject;
            toolBar.OnNewDataContext(e.NewValue);
        }

        #region IBindingOnUIModuleProvider Members

        BindingOnUIModule IBindingOnUIModuleProvider.GetBindingOnUIModule(IBindingLink dataLink, BindingOnUIModuleProviderParams parameters)
        {
            return GetBindingOnUIModule(dataLink, parameters);
        }

        /// <summary>
        /// GetBindingOnUIModule
        /// </summary>
        /// <param name="dataLink"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        internal static BindingOnUIModule GetBindingOnUIModule(IBindingLink dataLink, BindingOnUIModuleProviderParams parameters)
        {
            BindingOnUIModule result = null;
            // Dependency-property targets bind to the element itself, with the path prefixed by
            // DataContext. For example, a link path "Item.Name" becomes "DataContext.Item.Name".
            // Other targets use the link path as given.
            if (parameters.TargetProperty is DependencyProperty)
            {
                string path = "DataContext";
                if (dataLink.Path != null && !string.IsNullOrEmpty(dataLink.Path.Path))
                {
                    path = path + '.' + dataLink.Path.Path;
                }
                result = new BindingOnUIModule(path);
                result.RelativeSource = RelativeSource.Self;
            }
            else
            {
                result = new BindingOnUIModule();
                result.Path = dataLink.Path;
            }
            return result;
        }

        private static void ResourceContextPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ToolBarActionBase action = o as ToolBarActionBase;
            if (action != null)
            {
                action.PartialResourceContextChanged((string)e.OldValue, (string)e.NewValue);
            }
        }
        #endregion

        #endregion

        #region Protected Methods

        internal abstract Type GetRibbonElementType();

        protected abstract void OnNewDataContext(object datacontext);

        internal FrameworkElement AutoGenerateRibbonElement()
        {
            FrameworkElement frameworkElement = this.GenerateRibbonElement();
            this._autoGenerate = true;
            return frameworkElement;
        }

        /// <summary>
        /// Generates the ribbon element.
        /// </summary>
        /// <returns>FrameworkElement</returns>
        internal FrameworkElement GenerateRibbonElement()
        {
            return GenerateRibbonElement(false);
        }

        /// <summary>
        /// Generates the ribbon element.
        /// </summary>
        /// <returns>FrameworkElement</returns>
        protected internal virtual FrameworkElement GenerateRibbonElement(bool generateChild)
        {
            // A first call after AutoGenerateRibbonElement hands back the element that call
            // already created instead of building a second one. The flag is cleared, so only that
            // one following call reuses it.
            if (this._autoGenerate)
            {
                _autoGenerate = false;
                return VisualList.First();
            }

            // Tab, group and control sources delegate element creation to their Child. Any other
            // action type builds its own element. A source with a null Child falls through to the
            // else branch and creates an element of its own type.
            bool isChild = true;
            ToolBarActionBase actionChild = null;

            ToolBarControlActionSource controlChild = null;
            ToolBarGroupActionSource groupChild = null;
            ToolBarTabActionSource tabChild = this as ToolBarTabActionSource;
            if (tabChild != null)
            {
                if (tabChild.Child != null)
                {
                    actionChild = tabChild.Child;
                }
            }
            else
            {
                groupChild = this as ToolBarGroupActionSource;
                if (groupChild != null)
                {
                    if (groupChild.Child != null)
                    {
                        actionChild = groupChild.Child;
                    }
                }
                else
                {
                    controlChild = this as ToolBarControlActionSource;
                    if (controlChild != null)
                    {
                        if (controlChild.Child != null)
                        {
                            actionChild = controlChild.Child;
                        }
                    }
                    else
                    {
                        actionChild = this;
                        isChild = false;
                    }
                }
            }

            if (isChild && actionChild != null)
            {
                // The child builds the element, so it lands in the child's VisualList, not in this
                // source's list.
                FrameworkElement ribbonElement = actionChild.GenerateRibbonElement(true);
                // Only control and group sources forward their rights settings onto the child's
                // element. Tab sources skip this step.
                if (controlChild != null || groupChild != null)
                {
                    this.BindRightsOnGeneratedElement(ribbonElement);
                }

                // A value set locally on the source is forwarded by BindRightsOnGeneratedElement.
                // Otherwise the element follows the child's value two-way, so a change on either
                // side reaches the other.
                if (ReadLocalValue(FunctionManager.DefaultVisibilityWithRightTypeNoneProperty) == DependencyProperty.UnsetValue)
                {
                    Binding visibilityBinding = new Binding();
                    visibilityBinding.Mode = BindingMode.TwoWay;
                    visibilityBinding.Source = actionChild;
                    visibilityBinding.Path = new PropertyPath(FunctionManager.DefaultVisibilityWithRightTypeNoneProperty);
                    BindingOperations.SetBinding(ribbonElement, FunctionManager.DefaultVisibilityWithRightTypeNoneProperty, visibilityBinding);
                }
                return ribbonElement;
            }
            else
            {
                // GetRibbonElementType must name a type that derives from FrameworkElement and has
                // a public parameterless constructor. Otherwise the as-cast yields null and
                // InitializeRibbonElement fails on it.
                FrameworkElement ribbonElement = Activator.CreateInstance(GetRibbonElementType()) as FrameworkElement;
                InitializeRibbonElement(ribbonElement);
                // Every element created here is recorded, so visibility, enabled state, resource
                // context and finalization reach all of them.
                this.VisualList.Add(ribbonElement);
                return ribbonElement;
            }
        }

        private void BindRightsOnGeneratedElement(FrameworkElement ribbonElement)
        {
            // Each rights property is forwarded only when the source actually carries it. Unset
            // properties are left alone so the element keeps its own defaults.
            if (FunctionManager.GetFunction(this) != null)
            {
                BindProperty(ribbonElement, FunctionManager.FunctionProperty);
            }
            if (ReadLocalValue(FunctionManager.OverrideRightTypeProperty) != DependencyProperty.UnsetValue)
            {
                BindProperty(ribbonElement, FunctionManager.OverrideRightTypeProperty);
            }
            if (ReadLocalValue(FunctionManager.OverrideVisibilityProperty) != DependencyProperty.UnsetValue)
            {
                BindProperty(ribbonElement, FunctionManager.OverrideVisibilityProperty);
            }
            if (ReadLocalValue(FunctionManager.DefaultVisibilityWithRightTypeNoneProperty) != DependencyProperty.UnsetValue)
            {
                BindProperty(ribbonElement, FunctionManager.DefaultVisibilityWithRightTypeNoneProperty);
            }
        }

        private void BindProperty(FrameworkElement ribbonElement, DependencyProperty dp)
        {
            BindingHelper.BindProperty(ribbonElement, dp, this);
        }

        internal virtual void InitializeRibbonElement(FrameworkElement element)
        {
            // These bindings are OneWay by default for these properties, with the action as
            // source. Only Uid is TwoWay, so a Uid assigned on the element flows back to the
            // action.
            Binding b = new Binding("Name");
            b.Source = this;
            element.SetBinding(FrameworkElement.NameProperty, b);

            b = new Binding("DataContext");
            b.Source = this;
            element.SetBinding(FrameworkElement.DataContextProperty, b);

            b = new Binding("Visibility");
            b.Source = this;
            element.SetBinding(FrameworkElement.VisibilityProperty, b);

            b = new Binding("IsEnabled");
            b.Source = this;
            element.SetBinding(FrameworkElement.IsEnabledProperty, b);

            b = new Binding("Uid");
            b.Source = this;
            b.Mode = BindingMode.TwoWay;
            element.SetBinding(FrameworkElement.UidProperty, b);
        }

        /// <summary>
        /// A null command leaves the element without a tooltip.
        /// </summary>
        internal virtual void InitializeToolTip(FrameworkElement element, ExtendedRibbonCommand command)
        {
            if (command != null)
            {
                Microsoft.Windows.Controls.Ribbon.RibbonToolTip toolTip = new Microsoft.Windows.Controls.Ribbon.RibbonToolTip(command);
                element.ToolTip = toolTip;
                element.SetValue(ToolTipService.PlacementProperty, System.Windows.Controls.Primitives.PlacementMode.Bottom);
                element.SetValue(ToolTipService.VerticalOffsetProperty, 5d);

                Binding bindingTitle = new Binding("ToolTipTitle");
                bindingTitle.Source = command;

                // The same ToolTipTitle source feeds a visibility converter, so the tooltip's
                // visibility is derived from its title.
                Binding bindingVisibility = new Binding("ToolTipTitle");
                bindingVisibility.Source = command;
                bindingVisibility.Converter = new RibbonToolTipTitleToVisibilityConverter();

                Microsoft.Windows.Controls.Ribbon.RibbonToolTip ribbonTooltip = element.ToolTip as Microsoft.Windows.Controls.Ribbon.RibbonToolTip;
                if (ribbonTooltip != null)
                {
                    ribbonTooltip.SetBinding(Microsoft.Windows.Controls.Ribbon.RibbonToolTip.TitleProperty, bindingTitle);
                    ribbonTooltip.SetBinding(FrameworkElement.VisibilityProperty, bindingVisibility);
                }
            }
        }

        /// <summary>
        /// Removes the id from the ActionManager.
        /// </summary>
        internal virtual void RemoveIdFromActionManager()
        {
        }

        /// <summary>
        /// Adds the command event handlers.
        /// </summary>
        /// <param name="element">The ribbon element.</param>
        /// <param name="canExecuteHandler">The can execute handler.</param>
        /// <param name="executedHandler">The command handler.</param>
        internal virtual void AddCommandEventHandlers(FrameworkElement element, CanExecuteRoutedEventHandler canExecuteHandler, ExecutedRoutedEventHandler executedHandler)
        {
        }

        /// <summary>
        /// Removes the command event handlers.
        /// </summary>
        /// <param name="element">The ribbon element.</param>
        /// <param name="canExecuteHandler">The can execute handler.</param>
        /// <param name="executedHandler">The command handler.</param>
        internal virtual void RemoveCommandEventHandlers(FrameworkElement element, CanExecuteRoutedEventHandler canExecuteHandler, ExecutedRoutedEventHandler executedHandler)
        {
        }

        /// <summary>
        /// The loop runs backwards so that RemoveAt(i) never shifts entries still to be visited.
        /// Handlers are detached before each element is dropped. Clearing Parent fires
        /// OnParentChanged before the base finalization.
        /// </summary>
        protected internal override void DoFinalize()
        {
            for (int i = this.VisualList.Count - 1; i >= 0; i--)
            {
                this.RemoveCommandEventHandlers(VisualList[i], this._canExecuteEventHandler, this._executedEventHandler);
                this.VisualList.RemoveAt(i);
            }
            this.Parent = null;
            base.DoFinalize();
        }

        protected internal virtual void CleanVisualList()
        {
            if (this.HasFilledVisualList())
            {
                this.VisualList.Clear();
            }
        }

        #endregion

        #region Private Methods

        private bool HasFilledVisualList()
        {
            return this.VisualList != null && this.VisualList.Count > 0;
        }

        internal MultiBinding GetMultiBindingForRibbonCommand(FrameworkElement ribbonElement)
        {
            MultiBinding multi = new MultiBinding();

            // A Binding without a path takes the action itself as the first value. The converter
            // therefore gets the action, Header, HelpHeader and Icon, with the target element as
            // parameter.
            Binding nameBinding = new Binding();
            nameBinding.Source = this;
            multi.Bindings.Add(nameBinding);

            Binding headerBinding = new Binding("Header");
            headerBinding.Source = this;
            multi.Bindings.Add(headerBinding);

            Binding helpHeaderBinding = new Binding("HelpHeader");
            helpHeaderBinding.Source = this;
            multi.Bindings.Add(helpHeaderBinding);

            Binding iconBinding = new Binding("Icon");
            iconBinding.Source = this;
            multi.Bindings.Add(iconBinding);

            multi.Mode = BindingMode.OneWay;
            multi.Converter = new ToolBarActionBaseToRibbonCommandMultiConverter();
            multi.ConverterParameter = ribbonElement;
            return multi;
        }

        /// <summary>
        /// In Normal mode the command goes to the root's Ribbon. This happens when there is no
        /// target yet, when the target has the same type as minimizedTarget, or when the target
        /// Ribbon has no visual parent. In other modes minimizedTarget replaces a missing or Ribbon
        /// target. minimizedTarget must be non-null when CommandTarget is set in Normal mode,
        /// because GetType is called on it. When no rule applies, CommandTarget is left unchanged.
        /// </summary>
        internal void SetCommandTarget(IInputElement minimizedTarget)
        {
            IInputElement ribbonRootTarget = null;
            ToolBarRootAction rootTab = ToolBarRootAction.GetRootOfToolBarActionBase(this);
            if (rootTab != null && rootTab.Mode == ToolBarMode.Normal)
            {
                Microsoft.Windows.Controls.Ribbon.Ribbon targetRibbon = CommandTarget as Microsoft.Windows.Controls.Ribbon.Ribbon;
                if (CommandTarget == null || (CommandTarget != null && CommandTarget.GetType() == minimizedTarget.GetType()) || (targetRibbon != null && VisualTreeHelper.GetParent(targetRibbon) == null))
                {
                    ribbonRootTarget = rootTab.Ribbon;
                }
            }
            else if (CommandTarget == null || (CommandTarget != null && (CommandTarget is Microsoft.Windows.Controls.Ribbon.Ribbon)))
            {
                ribbonRootTarget = minimizedTarget;
            }
            if (ribbonRootTarget != null)
                CommandTarget = ribbonRootTarget;
        }

        private void PartialResourceContextChanged(string oldValue, string newValue)
        {
            OnResourceContextChanged(oldValue, newValue);
        }

        protected internal virtual void OnResourceContextChanged(string oldValue, string newValue)
        {
            // Each element's resource context is copied from the action. The refresh call runs
            // once per element, and not at all when the list is empty.
            List<FrameworkElement> list = this.GetRibbonElements();
            foreach (FrameworkElement element in list)
            {
                LocalizedResourceManager.SetResourceContext(element, LocalizedResourceManager.GetResourceContext(this));
                LocalizedResourceManager.RefreshResourceStringFrom(this);
            }

        }

        protected List<FrameworkElement> GetRibbonElements()
        {
            return this.VisualList;
        }

        #endregion

        #region Internal Methods

        internal virtual void SetMode(ToolBarMode mode)
        {
            this.Mode = mode;
        }

        protected virtual void InitializeToolBarAction()
        {
        }

        // if the rules are OK in all chain of command
        protected override bool AllowCanExecutePropagation(object parameter, ref bool responseIfNotAllow)
        {
            // The base rules are checked first. A parameter element must be loaded and visible.
            // Without one, the element behind the CanExecuteChanged handler sink must exist and be
            // visible. responseIfNotAllow is always set to true, even when the base left it
            // otherwise.
            bool result = base.AllowCanExecutePropagation(parameter, ref responseIfNotAllow);
            if (result)
            {
                FrameworkElement fe = parameter as FrameworkElement;
                if (fe != null)
                {
                    result = fe.IsLoaded && fe.IsVisible;
                }
                else
                {
                    UIElement targetUI = GetTargetUIElement();
                    if (targetUI == null || !targetUI.IsVisible)
                    {
                        result = false;
                    }
                }
            }
            responseIfNotAllow = true;
            return result;
        }

        private UIElement GetTargetUIElement()
        {
            UIElement result = null;
            // A target is found only when the handler is a handler sink. In every other case this
            // returns null, and the caller then disallows propagation.
            if (this.CanExecuteChangedInternal != null && HandlerSinkHelper.IsHandlerSink(this.CanExecuteChangedInternal))
            {
                result = HandlerSinkHelper.FindRealTargetFromHandlerSinkEventHandler(this.CanExecuteChangedInternal) as UIElement;
            }
            return result;
        }

        public ToolBarActionBase Parent
        {
            get
            {
                return this._parent;
            }
            set
            {
                // OnParentChanged fires only on a real change, so assigning the same parent twice
                // does nothing.
                if (this._parent != value)
                {
                    this._parent = value;
                    this.OnParentChanged();
                }
            }
        }

        private ToolBarActionBase _parent;

        /// <summary>
        /// Is raised after parent changed
        /// </summary>
        protected virtual void OnParentChanged()
        {
        }

        #endregion

        #region Internal Properties

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Lanlavik.Windows.Controls.ToolBarMode Mode
        {
            get { return this._mode; }
            set { this._mode = value; }
        }

        #endregion

        #region ToolBarActionId

        /// <summary>
        /// Gets or sets toolbar action's unique id.
        /// </summary>
        public String ToolBarActionId
        {
            get { return (string)GetValue(ToolBarActionIdProperty); }
            set { SetValue(ToolBarActionIdProperty, value); }
        }

        /// <summary>
        /// Defines when toolbar action id changes, then re-register toolabr action to manager.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void ToolBarActionIdPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ToolBarActionBase controlAction = sender as ToolBarActionBase;
            // Registration happens only for a non-empty id. Clearing the id does not unregister
            // the action here.
            if (controlAction != null && !string.IsNullOrEmpty((string)e.NewValue))
            {
                controlAction.RegisterToolBarAction();
            }
        }

        protected virtual void RegisterToolBarAction()
        {
        }

        #endregion
    }

    #endregion
}
