/*
 * Groups toolbar control actions and renders them as an ExtendedRibbonGroup, one for each entry of
 * VisualList. The observable Controls collection drives the rest. Its change handler updates
 * HasControls, sets or clears each child's Parent, and then mirrors the change into every
 * generated ribbon group, that group's first size definition and the root's minimized ribbon.
 * Visibility is coerced to Collapsed while no child is non-collapsed, and each change of it
 * re-coerces the parent tab or group. Mode, data context, resource context, finalization, visual
 * cleanup, id removal and Refresh are forwarded to every child.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using System.Windows.Markup;
using Microsoft.Windows.Controls.Ribbon;
using System.Windows;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Data;
using System.Windows.Controls.Primitives;



namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// ToolBar group action defition
    /// </summary>
    [ContentProperty("Controls")]
    [DefaultProperty("Controls")]
    public class ToolBarGroupAction : Primitives.ToolBarActionBase
    {
        #region Properties & Fields

        /// <summary>
        /// Created in the constructor and never replaced, so the CollectionChanged handler
        /// subscribed there stays attached for the life of the object.
        /// </summary>
        private ObservableCollection<Primitives.ToolBarControlActionBase> _controls;

        /// <summary>
        /// Read-only and registered with ToolBarControlActionBase as the owner type. Only code
        /// holding this private key, which here is OnControlCollectionChanged, can set HasControls.
        /// </summary>
        private static readonly DependencyPropertyKey HasControlsPropertyKey = DependencyProperty.RegisterReadOnly("HasControls", typeof(bool), typeof(Primitives.ToolBarControlActionBase), new PropertyMetadata(false));

        public static readonly DependencyProperty HasControlsProperty = HasControlsPropertyKey.DependencyProperty;

        #endregion

        #region Static Constructor

        /// <summary>
        /// Attaches HasControlsPropertyChanged for this type. Overriding the metadata of a
        /// read-only property requires passing its key.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        static ToolBarGroupAction()
        {
            HasControlsProperty.OverrideMetadata(typeof(ToolBarGroupAction), new PropertyMetadata(HasControlsPropertyChanged), HasControlsPropertyKey);
        }

        #endregion

        #region Ribbon Element Generation

        /// <summary>
        /// InitializeRibbonElement throws unless the generated element is a RibbonGroup, and
        /// GenerateRibbonElement casts it to one.
        /// </summary>
        internal override Type GetRibbonElementType()
        {
            return typeof(ExtendedRibbonGroup);
        }

        /// <summary>
        /// Initialize the RibbonElement, concretely means:
        /// - bind the Visibility and IsEnabled property of the element with the ones of the current action
        /// - assign a command if the Command property is not assign by the developper otherwise adjust the command
        /// </summary>
        /// <param name="element">The element to initialize</param>
        internal override void InitializeRibbonElement(FrameworkElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            RibbonGroup ribbonGroup = element as RibbonGroup;
            if (ribbonGroup == null)
            {
                throw new ArgumentException("element should be of type RibbonGroup");
            }

            // Base initialization runs only after both checks, so a wrong element type fails
            // before anything is bound.
            base.InitializeRibbonElement(element);

            // clean the collection for the RibbonGroup
            ribbonGroup.Controls.Clear();


            ribbonGroup.Focusable = false;

            // bind the IsEnabled and Visibility properties of the Element with the ones of the action
            Binding binding = new Binding("IsEnabled");
            binding.Source = this;
            // TwoWay lets a change made on the ribbon group flow back to this action as well.
            binding.Mode = BindingMode.TwoWay;
            ribbonGroup.SetBinding(UIElement.IsEnabledProperty, binding);

            binding = new Binding("Visibility");
            binding.Source = this;
            binding.Mode = BindingMode.TwoWay;
            ribbonGroup.SetBinding(UIElement.VisibilityProperty, binding);

            // bind the command property of the Element with the Command property of the action
            ribbonGroup.SetBinding(RibbonGroup.CommandProperty, GetMultiBindingForRibbonCommand(ribbonGroup));

            // A command supplied by the multi-binding is kept. Only when the binding gives none
            // does the group get its own ExtendedRibbonCommand, which is the type
            // AddCommandEventHandlers looks for.
            if (ribbonGroup.Command == null)
            {
                ribbonGroup.Command = new Commands.ExtendedRibbonCommand(this);
            }
            Commands.ExtendedRibbonCommand command = ribbonGroup.Command as Commands.ExtendedRibbonCommand;

            this.InitializeToolTip(ribbonGroup, command);

            // The group passes itself as the parameter of its own command.
            ribbonGroup.CommandParameter = ribbonGroup;

            binding = new Binding("CommandTarget");
            binding.Source = this;
            binding.Mode = BindingMode.TwoWay;
            ribbonGroup.SetBinding(ButtonBase.CommandTargetProperty, binding);

            // Two size definitions are created: index 0 shows the group expanded and receives one
            // control size definition per child, and index 1 shows it collapsed.
            // GenerateRibbonElement and PartialControlCollectionChanged both rely on index 0 and
            // keep its ControlSizeDefinitions in the same order as ribbonGroup.Controls.
            ribbonGroup.GroupSizeDefinitions = new System.Collections.ObjectModel.Collection<RibbonGroupSizeDefinition>();
            RibbonGroupSizeDefinition toAdd = new RibbonGroupSizeDefinition();
            toAdd.IsCollapsed = false;
            ribbonGroup.GroupSizeDefinitions.Add(toAdd);
            toAdd = new RibbonGroupSizeDefinition();
            toAdd.IsCollapsed = true;
            ribbonGroup.GroupSizeDefinitions.Add(toAdd);
        }

        protected internal override FrameworkElement GenerateRibbonElement(bool generateChild)
        {
            // With generateChild false, only the group itself is built and its Controls stay
            // empty.
            RibbonGroup ribbonGroup = base.GenerateRibbonElement(generateChild) as RibbonGroup;

            if (generateChild && ribbonGroup != null)
            {
                RibbonGroupSizeDefinition toAdd = null;
                // toAdd stays null when the size definitions are missing; children are then added
                // without size definitions.
                if (ribbonGroup != null && ribbonGroup.GroupSizeDefinitions != null
                                        && ribbonGroup.GroupSizeDefinitions.Count > 0 && ribbonGroup.GroupSizeDefinitions[0] != null)
                {
                    toAdd = ribbonGroup.GroupSizeDefinitions[0];
                }
                foreach (Primitives.ToolBarControlActionBase control in Controls)
                {
                    FrameworkElement child = control.GenerateRibbonElement(generateChild);
                    ribbonGroup.Controls.Add(child as IRibbonControl);

                    if (toAdd != null)
                    {
                        RibbonControlSizeDefinition rd = new RibbonControlSizeDefinition();
                        // Example: a control with IconSize Large gets a large image, and any other
                        // IconSize maps to Small. One definition is appended per control, in
                        // Controls order, matching the order of ribbonGroup.Controls.
                        rd.ImageSize = control.IconSize == Primitives.ToolBarControlIconSize.Large ? RibbonImageSize.Large : RibbonImageSize.Small;
                        rd.IsImageVisible = control.IsIconVisible;
                        rd.IsLabelVisible = control.IsHeaderVisible;
                        toAdd.ControlSizeDefinitions.Add(rd);
                    }
                }
            }
            return ribbonGroup;
        }

        internal override void RemoveIdFromActionManager()
        {
            base.RemoveIdFromActionManager();
            // A group without an id has nothing to unregister, but its children are still visited
            // because they may carry ids of their own.
            if (!string.IsNullOrEmpty(ToolBarActionId))
            {
                ActionManager.Instance.UnregisterToolBarGroupAction(ToolBarActionId);
            }

            foreach (Primitives.ToolBarControlActionBase action in Controls)
            {
                action.RemoveIdFromActionManager();
            }
        }

        #endregion

        #region [Protected & Internal methods]

        protected internal override void DoFinalize()
        {
            // Children are finalized before the group's own base finalization runs.
            foreach (Primitives.ToolBarControlActionBase item in Controls)
            {
                item.DoFinalize();
            }

            base.DoFinalize();
        }

        protected internal override void CleanVisualList()
        {
            // The group's own visual list is cleaned first, then each child's.
            base.CleanVisualList();
            foreach (Primitives.ToolBarControlActionBase item in Controls)
            {
                item.CleanVisualList();
            }
        }

        private void PartialControlCollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
        {
            // The root is null when the group has no ToolBarRootAction above it; every
            // minimized-ribbon update below is then skipped.
            ToolBarRootAction root = ToolBarRootAction.GetRootOfToolBarActionBase(this);
            // When no ribbon group exists yet, AutoGenerateRibbonElement is called before the loop
            // over VisualList.
            if (VisualList.Count == 0)
            {
                this.AutoGenerateRibbonElement();
            }
            foreach (RibbonGroup ribbonGroup in VisualList)
            {
                RibbonGroupSizeDefinition toAdd = null;
                if (ribbonGroup != null && ribbonGroup.GroupSizeDefinitions != null
                                        && ribbonGroup.GroupSizeDefinitions.Count > 0 && ribbonGroup.GroupSizeDefinitions[0] != null)
                {
                    toAdd = ribbonGroup.GroupSizeDefinitions[0];
                }
                if (e.Action == NotifyCollectionChangedAction.Add)
                {
                    if (e.NewItems != null)
                    {
                        foreach (Primitives.ToolBarControlActionBase item in e.NewItems)
                        {
                            if (item != null)
                            {
                                // The minimized-ribbon entry is added only while the first ribbon
                                // group is processed. A control is therefore added once to the
                                // minimized ribbon, however many ribbon groups this action has.
                                if (root != null && ReferenceEquals(ribbonGroup, VisualList[0]) && ToolBarRootAction.GetIsVisibleInMinimizedMode(item))
                                {
                                    Primitives.IMinimizedToolBarControlAction minToolBar = item
                                        as Primitives.IMinimizedToolBarControlAction;
                                    if (minToolBar != null)
                                    {
                                        root.MinimizedRibbon.Items.Add(minToolBar.GetMinimizedRibbonControl());
                                    }
                                }
                                // Each ribbon group gets its own generated element for the item,
                                // appended at the end together with a matching size definition, so
                                // the two lists stay aligned.
                                ribbonGroup.Controls.Add(item.GenerateRibbonElement() as IRibbonControl);
                                if (toAdd != null)
                                {
                                    RibbonControlSizeDefinition rd = new RibbonControlSizeDefinition();
                                    rd.ImageSize = item.IconSize == Primitives.ToolBarControlIconSize.Large ?
                                        RibbonImageSize.Large : RibbonImageSize.Small;
                                    rd.IsImageVisible = item.IsIconVisible;
                                    rd.IsLabelVisible = item.IsHeaderVisible;
                                    toAdd.ControlSizeDefinitions.Add(rd);
                                }
                            }
                        }
                        // Newly added controls pick up the group's resource context.
                        // OnResourceContextChanged only overwrites a child's context when it is
                        // empty or equal to the old value, null here.
                        OnResourceContextChanged(null, LocalizedResourceManager.GetResourceContext(this));
                    }
                }
                else if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    if (e.OldItems != null)
                    {
                        foreach (Primitives.ToolBarControlActionBase item in e.OldItems)
                        {
                            if (item != null)
                            {
                                // Walks the item's visuals from the last one down. The extra upper
                                // bound ends the loop if the item's VisualList gets shorter while
                                // the loop runs.
                                for (int i = item.VisualList.Count - 1; i >= 0 && i < item.VisualList.Count; i--)
                                {
                                    if (toAdd != null)
                                    {
                                        // The size definition is removed at the control's index
                                        // before the control leaves Controls. Done in the other
                                        // order, IndexOf would return -1 and a stale definition
                                        // would remain.
                                        int index = ribbonGroup.Controls.IndexOf(item.VisualList[i] as IRibbonControl);
                                        if (index != -1)
                                        {
                                            toAdd.ControlSizeDefinitions.RemoveAt(index);
                                        }
                                    }
                                    if (root != null && ToolBarRootAction.GetIsVisibleInMinimizedMode(item))
                                    {
                                        Primitives.IMinimizedToolBarControlAction minToolBar = item
                                            as Primitives.IMinimizedToolBarControlAction;
                                        if (minToolBar != null)
                                        {
                                            root.MinimizedRibbon.Items.Remove(minToolBar.GetMinimizedRibbonControl());
                                        }
                                    }

                                    ribbonGroup.Controls.Remove(item.VisualList[i] as IRibbonControl);
                                    // Items without a ToolBarActionId are finalized; items with an
                                    // id only lose the id. This step runs once for every visual of
                                    // the item in every ribbon group.
                                    if (string.IsNullOrEmpty(item.ToolBarActionId))
                                    {
                                        item.DoFinalize();
                                    }
                                    else
                                    {
                                        item.ToolBarActionId = string.Empty;
                                    }
                                }
                            }
                        }
                    }
                }
                else if (e.Action == NotifyCollectionChangedAction.Reset)
                {
                    // Reset clears visuals and size definitions, but the removed items are neither
                    // finalized nor unparented.
                    ribbonGroup.Controls.Clear();
                    if (toAdd != null)
                    {
                        toAdd.ControlSizeDefinitions.Clear();
                    }
                }
            }
        }

        private void PartialSetMode(Controls.ToolBarMode mode, Primitives.ToolBarControlActionBase control)
        {
            if (mode == Lanlavik.Windows.Controls.ToolBarMode.Minimized)
            {
                // The Contains check keeps repeated SetMode calls from adding the same minimized
                // control twice.
                Primitives.IMinimizedToolBarControlAction minToolBar = control as Primitives.IMinimizedToolBarControlAction;
                if (minToolBar != null && ToolBarRootAction.GetIsVisibleInMinimizedMode(minToolBar as DependencyObject))
                {
                    ToolBarRootAction root = ToolBarRootAction.GetRootOfToolBarActionBase(this);
                    if (root != null && !root.MinimizedRibbon.Items.Contains(minToolBar.GetMinimizedRibbonControl()))
                    {
                        root.MinimizedRibbon.Items.Add(minToolBar.GetMinimizedRibbonControl());
                    }
                }
            }
            // Runs for every mode, not only Minimized, and refreshes the command target of each
            // ribbon group.
            foreach (RibbonGroup item in VisualList)
            {
                SetCommandTarget(item);
            }
        }

        #endregion

        #region Command

        /// <summary>
        /// Handlers are attached to, or detached from, only the ribbon groups present in VisualList
        /// at the moment of subscribing or unsubscribing.
        /// </summary>
        internal event CanExecuteRoutedEventHandler CanExecute
        {
            add
            {
                foreach (FrameworkElement item in VisualList)
                {
                    AddCommandEventHandlers(item, value, null);
                }
            }
            remove
            {
                foreach (FrameworkElement item in VisualList)
                {
                    RemoveCommandEventHandlers(item, value, null);
                }
            }
        }

        internal event ExecutedRoutedEventHandler Executed
        {
            add
            {
                foreach (FrameworkElement item in VisualList)
                {
                    AddCommandEventHandlers(item, null, value);
                }
            }
            remove
            {
                foreach (FrameworkElement item in VisualList)
                {
                    RemoveCommandEventHandlers(item, null, value);
                }
            }
        }

        /// <summary>
        /// Only ribbon groups whose command is an ExtendedRibbonCommand get handlers. A null
        /// handler is skipped, which lets the events above pass null for the half they do not
        /// handle.
        /// </summary>
        internal override void AddCommandEventHandlers(FrameworkElement element, CanExecuteRoutedEventHandler canExecuteHandler, ExecutedRoutedEventHandler executedHandler)
        {
            RibbonGroup ribbonGroup = element as RibbonGroup;

            if (ribbonGroup != null)
            {
                Commands.ExtendedRibbonCommand command = ribbonGroup.Command as Commands.ExtendedRibbonCommand;
                if (command != null)
                {
                    if (canExecuteHandler != null)
                    {
                        command.CanExecute += canExecuteHandler;
                    }
                    if (executedHandler != null)
                    {
                        command.Executed += executedHandler;
                    }
                }
            }
        }

        internal override void RemoveCommandEventHandlers(FrameworkElement element, CanExecuteRoutedEventHandler canExecuteHandler, ExecutedRoutedEventHandler executedHandler)
        {
            RibbonGroup ribbonGroup = element as RibbonGroup;

            if (ribbonGroup != null)
            {
                Commands.ExtendedRibbonCommand command = ribbonGroup.Command as Commands.ExtendedRibbonCommand;
                if (command != null)
                {
                    if (canExecuteHandler != null)
                    {
                        command.CanExecute -= canExecuteHandler;
                    }
                    if (executedHandler != null)
                    {
                        command.Executed -= executedHandler;
                    }
                }
            }
        }

        protected override void CommandChanged(DependencyPropertyChangedEventArgs e)
        {
            base.CommandChanged(e);
            // Only the first assignment, from null to a command, refreshes the launchers;
            // replacing one command with another does not.
            if (e.OldValue == null && e.NewValue != null)
            {
                //when we change the command, we must refresh the dialog launcher. For example it is the case
                //with the printers selector infrastructure
                //when the dialog launcher is defined before the command, the element that generates the pop exists
                //it permits to remove and add the dialog lauccher to refresh it
                foreach (RibbonGroup item in VisualList)
                {
                    item.HasDialogLauncher = true;
                }
            }
        }

        #endregion

        #region [Resource management]

        /// <summary>
        /// Example: the group's context moves from A to B. A child with no context, or with A, gets
        /// B; a child with C keeps C. When oldValue is null, as after an Add, only children with no
        /// context are set.
        /// </summary>
        protected internal override void OnResourceContextChanged(string oldValue, string newValue)
        {
            base.OnResourceContextChanged(oldValue, newValue);
            // The context passed to children is read back from this action after the base call,
            // not taken from newValue.
            string context = LocalizedResourceManager.GetResourceContext(this);
            foreach (Primitives.ToolBarControlActionBase item in this.Controls)
            {
                string currentItemResourceContext = LocalizedResourceManager.GetResourceContext(item);
                // Controls that carry a resource context different from the group's keep it. Only
                // those with none, or with the group's previous context, are set.
                if (string.IsNullOrEmpty(currentItemResourceContext)
                    || string.Equals(currentItemResourceContext, oldValue, StringComparison.Ordinal))
                {
                    LocalizedResourceManager.SetResourceContext(item, context);
                }
            }
        }

        #endregion

        #region [Protected methods]

        /// <summary>
        /// Called when the DataContext property of the action changes
        /// </summary>
        /// <param name="datacontext">The new data context</param>
        protected override void OnNewDataContext(object datacontext)
        {
            foreach (Primitives.ToolBarControlActionBase item in this.Controls)
            {
                // Each child gets the data context as its own local value, replacing whatever it
                // had before.
                item.SetValue(FrameworkElement.DataContextProperty, datacontext);
            }
        }

        #endregion

        #region [Public Constructor & Properties]

        /// <summary>
        /// Initializes an instance of the ToolBarGroupAction class
        /// </summary>
        public ToolBarGroupAction()
        {
            _controls = new ObservableCollection<Primitives.ToolBarControlActionBase>();
            _controls.CollectionChanged += new NotifyCollectionChangedEventHandler(OnControlCollectionChanged);

            // Visibility is coerced once here, while Controls is still empty and HasControls is
            // false.
            this.CoerceValue(VisibilityProperty);
        }

        /// <summary>
        /// Gets the controls of the current <see cref="ToolBarGroupAction"/>
        /// </summary>
        public ObservableCollection<Primitives.ToolBarControlActionBase> Controls
        {
            get 
            {
                return _controls;
            }
        }

        private void OnControlCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // HasControls is updated before parents and visuals. When the count crosses zero, the
            // value changes and its callback re-coerces Visibility.
            SetValue(HasControlsPropertyKey, (_controls != null && _controls.Count > 0));
            switch (e.Action)
            {
                // Only Add and Remove change a child's Parent; Reset, Replace and Move leave
                // Parent as it is.
                case NotifyCollectionChangedAction.Add:
                    foreach (Primitives.ToolBarControlActionBase item in e.NewItems)
                    {
                        item.Parent = this;
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (Primitives.ToolBarControlActionBase item in e.OldItems)
                    {
                        item.Parent = null;
                    }
                    break;
                default:
                    break;
            }
            // Mirroring into the ribbon groups comes last, after the parents have been set.
            PartialControlCollectionChanged(sender, e);
        }

        /// <summary>
        /// Gets a value indicating whether the group has controls
        /// </summary>
        public bool HasControls
        {
            get { return (bool)GetValue(HasControlsProperty); }
        }

        private static void HasControlsPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            // Runs only when HasControls flips between false and true.
            var tbGroup = o as ToolBarGroupAction;
            if (tbGroup != null)
            {
                //check the visibility
                tbGroup.CoerceValue(VisibilityProperty);
            }
        }


        #endregion
        #region Mode Management

        internal override void SetMode(Controls.ToolBarMode mode)
        {
            base.SetMode(mode);
            foreach (var control in Controls)
            {
                // Controls flagged for minimized mode first get their minimized-ribbon entry and
                // the group's command targets refreshed, and then run their own SetMode.
                if (ToolBarRootAction.GetIsVisibleInMinimizedMode(control))
                {
                    this.PartialSetMode(mode, control);
                }
                control.SetMode(mode);
            }
        }

        #endregion

        #region Visibility Management

        protected override void OnVisibilityChanged()
        {
            // Any change of this group's visibility makes its parent re-evaluate its own
            // visibility.
            CheckParentVisibility();
        }

        protected override void OnParentChanged()
        {
            base.OnParentChanged();
            CheckParentVisibility();
        }

        // check the visibility of the parent in order to explicitly set a value
        // it's almost important with the splitButtons controls because their visibility 
        // decide the visibility of the action
        private void CheckParentVisibility()
        {
            // Only a ToolBarTabAction or ToolBarGroupAction parent is re-coerced; for any other
            // parent, nothing happens.
            Primitives.ToolBarActionBase parent = Parent as ToolBarTabAction;
            if (parent == null) parent = Parent as ToolBarGroupAction;

            if (parent != null) parent.CoerceValue(VisibilityProperty);
        }

        protected override Visibility OnVisibilityChanging(Visibility newValue)
        {

            // Example: with two controls that are both Collapsed, the group becomes Collapsed
            // whatever value is requested. If one of them is Hidden, the requested value goes
            // through the base, since only Collapsed counts as invisible.
            if (!HasAtLeastOneVisibleChildControl)
            {
                return Visibility.Collapsed;
            }
            return base.OnVisibilityChanging(newValue);
        }

        /// <summary>
        /// Get a value indicating if this Group has at least one visible Control
        /// </summary>
        protected internal bool HasAtLeastOneVisibleChildControl
        {
            get
            {
                // An empty group returns false without scanning Controls.
                if (HasControls)
                {
                    for (int i = 0; i < Controls.Count; i++)
                    {
                        if (Controls[i].Visibility != Visibility.Collapsed)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Method called by parent to refresh
        /// </summary>
        public void Refresh()
        {
            // Does nothing beyond forwarding Refresh to each child, in Controls order.
            foreach (Primitives.ToolBarControlActionBase ctrl in Controls)
            {
                ctrl.Refresh();
            }
        }

        protected override void RegisterToolBarAction()
        {
            ActionManager.Instance.RegisterToolBarGroupAction(this);
        }
    }
}
