/*
 * Maps a combo box action onto ribbon combo boxes and keeps them in step with its child actions.
 * InitializeRibbonElement binds this action's dependency properties two-way onto each generated
 * ExtendedRibbonComboBox, with Header feeding the box's Text. The command comes from a
 * multibinding and falls back to an ExtendedRibbonCommand for this action. When the child
 * collection changes, ControlCollectionChanged adds or removes child elements in every visual's
 * Items, updates the root's minimized ribbon, and finalizes removed children after all visuals are
 * updated. SelectionChanged, CanExecute and Executed subscriptions go to the visuals that exist
 * when the subscription is made.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using Lanlavik.Windows.Commands;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Input.Primitives;
using Microsoft.Windows.Controls.Ribbon;
using System.Collections.Specialized;

namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// Combobox associé à un ToolBarMenu
    /// </summary>
    public class ToolBarComboBoxAction : ToolBarControlAction
    {

        /// <summary>
        /// Gets the ribbon element type.
        /// </summary>
        internal override Type GetRibbonElementType()
        {
            // InitializeRibbonElement rejects any element that is not a RibbonComboBox, so this
            // type must stay a RibbonComboBox subclass.
            return typeof(ExtendedRibbonComboBox);
        }

        #region IsEditableProperty
        /// <summary>
        /// IsEditable Dependency Property
        /// </summary>
        public static readonly DependencyProperty IsEditableProperty =
            DependencyProperty.Register("IsEditable", typeof(bool), typeof(ToolBarComboBoxAction),
                new UIPropertyMetadata(true));

        #region IsEditableProperty
        /// <summary>
        /// Bound two-way to the combo box's IsEditable; the default is true, so the box accepts
        /// typed text unless this is cleared.
        /// </summary>
        public bool IsEditable
        {
            get { return (bool)GetValue(IsEditableProperty); }
            set { SetValue(IsEditableProperty, value); }
        }
        #endregion IsEditableProperty
        #endregion IsEditableProperty

        #region IsReadOnlyProperty
        /// <summary>
        /// IsReadOnly Dependency Property
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(ToolBarComboBoxAction),
                new UIPropertyMetadata(false));

        #region IsReadOnlyProperty
        /// <summary>
        /// Bound two-way to the combo box's IsReadOnly; the default is false.
        /// </summary>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }
        #endregion IsReadOnlyProperty
        #endregion IsReadOnlyProperty

        #region MaxDropDownHeightProperty
        /// <summary>
        /// MaxDropDownHeight Dependency Property
        /// </summary>
        public static readonly DependencyProperty MaxDropDownHeightProperty =
            DependencyProperty.Register("MaxDropDownHeight", typeof(double), typeof(ToolBarComboBoxAction),
                new UIPropertyMetadata((SystemParameters.PrimaryScreenHeight / 3d)));

        #region MaxDropDownHeightProperty
        /// <summary>
        /// The default is one third of the primary screen height, read once when the property is
        /// registered: a 1080-pixel screen gives 360. A later change of screen does not update the
        /// default.
        /// </summary>
        public double MaxDropDownHeight
        {
            get { return (double)GetValue(MaxDropDownHeightProperty); }
            set { SetValue(MaxDropDownHeightProperty, value); }
        }
        #endregion MaxDropDownHeightProperty
        #endregion MaxDropDownHeightProperty

        #region SelectedIndexProperty
        /// <summary>
        /// SelectedIndex Dependency Property
        /// </summary>
        public static readonly DependencyProperty SelectedIndexProperty =
            DependencyProperty.Register("SelectedIndex", typeof(int), typeof(ToolBarComboBoxAction),
                new UIPropertyMetadata(-1));

        #region SelectedIndexProperty
        /// <summary>
        /// Bound two-way to the combo box's SelectedIndex, so a selection made in the ribbon is
        /// written back here; -1, the default, means no selection.
        /// </summary>
        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }
        #endregion SelectedIndexProperty
        #endregion SelectedIndexProperty

        #region StaysOpenOnEditProperty
        /// <summary>
        /// StaysOpenOnEdit Dependency Property
        /// </summary>
        public static readonly DependencyProperty StaysOpenOnEditProperty =
            DependencyProperty.Register("StaysOpenOnEdit", typeof(bool), typeof(ToolBarComboBoxAction),
                new UIPropertyMetadata(false));

        #region StaysOpenOnEditProperty
        /// <summary>
        /// Bound two-way to the combo box's StaysOpenOnEdit; the default is false.
        /// </summary>
        public bool StaysOpenOnEdit
        {
            get { return (bool)GetValue(StaysOpenOnEditProperty); }
            set { SetValue(StaysOpenOnEditProperty, value); }
        }
        #endregion StaysOpenOnEditProperty
        #endregion StaysOpenOnEditProperty

        #region WidthProperty
        /// <summary>
        /// Width Dependency Property
        /// </summary>
        public static readonly DependencyProperty WidthProperty =
            DependencyProperty.Register("Width", typeof(double), typeof(ToolBarComboBoxAction),
                new UIPropertyMetadata(double.PositiveInfinity));

        #region WidthProperty
        /// <summary>
        /// Width, MinWidth and MaxWidth are this action's own properties, not inherited ones, and
        /// each is bound two-way to the matching FrameworkElement property of every generated combo
        /// box.
        /// </summary>
        public double Width
        {
            get { return (double)GetValue(WidthProperty); }
            set { SetValue(WidthProperty, value); }
        }
        #endregion WidthProperty
        #endregion WidthProperty

        #region MinWidthProperty
        /// <summary>
        /// MinWidth Dependency Property
        /// </summary>
        public static readonly DependencyProperty MinWidthProperty =
            DependencyProperty.Register("MinWidth", typeof(double), typeof(ToolBarComboBoxAction),
                new UIPropertyMetadata(double.PositiveInfinity));

        #region MinWidthProperty
        public double MinWidth
        {
            get { return (double)GetValue(MinWidthProperty); }
            set { SetValue(MinWidthProperty, value); }
        }
        #endregion MinWidthProperty
        #endregion MinWidthProperty

        #region MaxWidthProperty
        /// <summary>
        /// MaxWidth Dependency Property
        /// </summary>
        public static readonly DependencyProperty MaxWidthProperty =
            DependencyProperty.Register("MaxWidth", typeof(double), typeof(ToolBarComboBoxAction),
                new UIPropertyMetadata(double.PositiveInfinity));

        #region MaxWidthProperty
        public double MaxWidth
        {
            get { return (double)GetValue(MaxWidthProperty); }
            set { SetValue(MaxWidthProperty, value); }
        }
        #endregion MaxWidthProperty
        #endregion MaxWidthProperty

        #region IsTextSearchEnabledProperty
        /// <summary>
        /// IsTextSearchEnabled Dependency Property
        /// </summary>
        public static readonly DependencyProperty IsTextSearchEnabledProperty =
            DependencyProperty.Register("IsTextSearchEnabled", typeof(bool), typeof(ToolBarComboBoxAction),
                new UIPropertyMetadata(false));

        #region IsTextSearchEnabledProperty
        /// <summary>
        /// Bound two-way to the ItemsControl text search switch of the combo box; the default is
        /// false.
        /// </summary>
        public bool IsTextSearchEnabled
        {
            get { return (bool)GetValue(IsTextSearchEnabledProperty); }
            set { SetValue(IsTextSearchEnabledProperty, value); }
        }
        #endregion IsTextSearchEnabledProperty
        #endregion IsTextSearchEnabledProperty


        /// <summary>
        /// The base refresh runs first, then each visual's command multibinding is re-evaluated.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            this.PartialRefresh();
        }

        /// <summary>
        /// The base SetMode runs first, then every visual is re-targeted for the new mode.
        /// </summary>
        internal override void SetMode(ToolBarMode mode)
        {
            base.SetMode(mode);
            this.PartialSetMode(mode);
        }

        /// <summary>
        /// Initializes the ribbon element.
        /// </summary>
        /// <param name="element">The element.</param>
        internal override void InitializeRibbonElement(FrameworkElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            // Only RibbonComboBox elements are accepted; anything else throws before any binding
            // is set.
            RibbonComboBox combox = element as RibbonComboBox;
            if (combox == null)
            {
                throw new ArgumentException("element should be of type RibbonComboBox");
            }

            Binding binding = null;

            // The command comes from the multibinding. If it resolves to null, a new
            // ExtendedRibbonCommand for this action is assigned on the next line.
            combox.SetBinding(RibbonComboBox.CommandProperty, GetMultiBindingForRibbonCommand(combox));

            // Down commands are set herein
            if (combox.Command == null)
            {
                combox.Command = new ExtendedRibbonCommand(this);
            }
            // tempCommand is null when the multibinding supplied a command of another type, and
            // the tool tip is then initialized without a command.
            ExtendedRibbonCommand tempCommand = combox.Command as ExtendedRibbonCommand;

            InitializeToolTip(combox, tempCommand);

            // The combo box passes itself as command parameter, so handlers can read its text or
            // selection.
            combox.CommandParameter = combox;
            // The target follows this action's CommandTarget two-way. Unlike the button, no local
            // target is set first.
            binding = new Binding("CommandTarget");
            binding.Source = this;
            binding.Mode = BindingMode.TwoWay;
            combox.SetBinding(RibbonComboBox.CommandTargetProperty, binding);

            #region IsEditableProperty

            // Each block below binds one property of this action two-way, so a change on either
            // side flows to the other and a change in the ribbon is written back here.
            binding = new Binding("IsEditable");
            binding.Source = this;
            binding.Mode = BindingMode.TwoWay;
            combox.SetBinding(ComboBox.IsEditableProperty, binding);
            #endregion IsEditableProperty
            #region IsReadOnlyProperty

            binding = new Binding("IsReadOnly");
            binding.Source = this;
            binding.Mode = BindingMode.TwoWay;
            combox.SetBinding(ComboBox.IsReadOnlyProperty, binding);
            #endregion IsReadOnlyProperty
            #region MaxDropDownHeightProperty

            binding = new Binding("MaxDropDownHeight");
            binding.Source = this;
            binding.Mode = BindingMode.TwoWay;
            combox.SetBinding(ComboBox.MaxDropDownHeightProperty, binding);
            #endregion MaxDropDownHeightProperty
            #region SelectedIndexProperty

            // The selection made by the user in the ribbon flows back into SelectedIndex.
            binding = new Binding("SelectedIndex");
            binding.Source = this;
            binding.Mode = BindingMode.TwoWay;
            combox.SetBinding(Selector.SelectedIndexProperty, binding);
            #endregion SelectedIndexProperty
            #region HeaderProperty

            // Header is bound to the box's Text, so text typed into an editable box replaces the
            // action's Header.
            binding = new Binding("Header");
            binding.Source = this;
            binding.Mode = BindingMode.TwoWay;
            combox.SetBinding(ComboBox.TextProperty, binding);
            #endregion HeaderProperty
            #region StaysOpenOnEditProperty

            binding = new Binding("StaysOpenOnEdit");
            binding.Source = this;
            binding.Mode = BindingMode.TwoWay;
            combox.SetBinding(ComboBox.StaysOpenOnEditProperty, binding);
            #endregion StaysOpenOnEditProperty
            #region WidthProperty

            binding = new Binding("Width");
            binding.Source = this;
            binding.Mode = BindingMode.TwoWay;
            combox.SetBinding(FrameworkElement.WidthProperty, binding);
            #endregion WidthProperty
            #region MinWidthProperty

            binding = new Binding("MinWidth");
            binding.Source = this;
            binding.Mode = BindingMode.TwoWay;
            combox.SetBinding(FrameworkElement.MinWidthProperty, binding);
            #endregion MinWidthProperty
            #region MaxWidthProperty

            binding = new Binding("MaxWidth");
            binding.Source = this;
            binding.Mode = BindingMode.TwoWay;
            combox.SetBinding(FrameworkElement.MaxWidthProperty, binding);
            #endregion MaxWidthProperty
            #region IsTextSearchEnabledProperty

            binding = new Binding("IsTextSearchEnabled");
            binding.Source = this;
            binding.Mode = BindingMode.TwoWay;
            combox.SetBinding(ItemsControl.IsTextSearchEnabledProperty, binding);
            #endregion IsTextSearchEnabledProperty


            // The base initialization runs after all the bindings above are in place.
            base.InitializeRibbonElement(element);
        }

        #region Event

        /// <summary>
        /// Subscribes the handler on each RibbonComboBox present in VisualList at that moment.
        /// OfType skips null entries, and any visual of another type is ignored.
        /// </summary>
        public event SelectionChangedEventHandler SelectionChanged
        {
            add
            {
                RibbonComboBox visualCasted;
                foreach (FrameworkElement visual in this.VisualList.OfType<FrameworkElement>())
                {
                    visualCasted = visual as RibbonComboBox;
                    if (visualCasted != null)
                    {
                        visualCasted.SelectionChanged += value;
                    }
                }
            }
            remove
            {
                RibbonComboBox visualCasted;
                foreach (FrameworkElement visual in this.VisualList.OfType<FrameworkElement>())
                {
                    visualCasted = visual as RibbonComboBox;
                    if (visualCasted != null)
                    {
                        visualCasted.SelectionChanged -= value;
                    }
                }
            }
        }

        /// <summary>
        /// The handler reaches only the ExtendedRibbonCommand of each visual that exists at
        /// subscription time.
        /// </summary>
        internal event CanExecuteRoutedEventHandler CanExecute
        {
            add
            {
                foreach (FrameworkElement visual in this.VisualList)
                {
                    this.AddCommandEventHandlers(visual, value, null);
                }
            }
            remove
            {
                foreach (FrameworkElement visual in this.VisualList)
                {
                    this.RemoveCommandEventHandlers(visual, value, null);
                }
            }
        }

        internal event ExecutedRoutedEventHandler Executed
        {
            add
            {
                foreach (FrameworkElement visual in this.VisualList)
                {
                    this.AddCommandEventHandlers(visual, null, value);
                }
            }
            remove
            {
                foreach (FrameworkElement visual in this.VisualList)
                {
                    this.RemoveCommandEventHandlers(visual, null, value);
                }
            }
        }
        #endregion

        /// <summary>
        /// The mode argument is unused; every visual, not only one, is re-targeted.
        /// </summary>
        void PartialSetMode(ToolBarMode mode)
        {
            foreach (FrameworkElement visual in this.VisualList)
            {
                this.SetCommandTarget(visual);
            }
        }

        /// <summary>
        /// Handlers reach only an ExtendedRibbonCommand on a RibbonComboBox; otherwise the call
        /// does nothing. A null handler half is skipped, so the CanExecute and Executed accessors
        /// can each pass one handler.
        /// </summary>
        internal override void AddCommandEventHandlers(FrameworkElement element, CanExecuteRoutedEventHandler canExecuteHandler, ExecutedRoutedEventHandler executedHandler)
        {
            RibbonComboBox combobox = element as RibbonComboBox;
            if (combobox != null)
            {
                ExtendedRibbonCommand command = combobox.Command as ExtendedRibbonCommand;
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

        /// <summary>
        /// Detaches the given handlers from the combo box command.
        /// </summary>
        internal override void RemoveCommandEventHandlers(FrameworkElement element, CanExecuteRoutedEventHandler canExecuteHandler, ExecutedRoutedEventHandler executedHandler)
        {
            RibbonComboBox combobox = element as RibbonComboBox;
            if (combobox != null)
            {
                ExtendedRibbonCommand command = combobox.Command as ExtendedRibbonCommand;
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

        /// <summary>
        /// Keeps every combo box visual's Items in step with the child collection. The minimized
        /// ribbon is updated too, and removed children are finalized once, after all visuals have
        /// been updated.
        /// </summary>
        protected override void ControlCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The root may be null; the minimized ribbon is then left unchanged.
            ToolBarRootAction rootAction = ToolBarRootAction.GetRootOfToolBarActionBase(this);
            // With no visuals yet, the ribbon element is generated here so that the child changes
            // below have a combo box to act on.
            if (this.VisualList.Count == 0)
            {
                // Rappeler tout le workflow car peut être non-initialisé
                this.AutoGenerateRibbonElement();
            }

            RibbonComboBox ext;
            foreach (FrameworkElement visual in this.VisualList)
            {
                ext = visual as RibbonComboBox;
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        if (e.NewItems != null)
                        {
                            foreach (ToolBarControlActionBase newItem in e.NewItems)
                            {
                                if (newItem != null)
                                {
                                    // The minimized control is added only while handling the first
                                    // visual, so the minimized ribbon gets one entry per new child
                                    // however many visuals exist.
                                    if (rootAction != null && ReferenceEquals(visual, this.VisualList[0]) && ToolBarRootAction.GetIsVisibleInMinimizedMode(newItem))
                                    {
                                        IMinimizedToolBarControlAction minimizedAction = newItem as IMinimizedToolBarControlAction;
                                        if (minimizedAction != null)
                                        {
                                            rootAction.MinimizedRibbon.Items.Add(minimizedAction.GetMinimizedRibbonControl());
                                        }
                                    }
                                    // Each visual gets its own freshly generated element for the
                                    // child: with two visuals and one new child, two elements are
                                    // generated but one minimized control is added.
                                    ext.Items.Add(newItem.GenerateRibbonElement());
                                }
                            }
                        }
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        if (e.OldItems != null)
                        {
                            foreach (ToolBarControlActionBase oldItem in e.OldItems)
                            {
                                if (oldItem != null)
                                {
                                    // Unlike Add, this removal from the minimized ribbon is not
                                    // limited to the first visual.
                                    if (rootAction != null && ToolBarRootAction.GetIsVisibleInMinimizedMode(oldItem))
                                    {
                                        IMinimizedToolBarControlAction minimizedAction = oldItem as IMinimizedToolBarControlAction;
                                        if (minimizedAction != null)
                                        {
                                            rootAction.MinimizedRibbon.Items.Remove(minimizedAction.GetMinimizedRibbonControl());
                                        }
                                    }
                                    // Removes oldItem's visuals from the items.
                                    for (int i = oldItem.VisualList.Count - 1; i >= 0; i--)
                                    {
                                        // All of the removed child's visuals are passed to Remove
                                        // on this combo box's Items, last to first.
                                        ext.Items.Remove(oldItem.VisualList[i]);
                                    }
                                }
                            }
                        }
                        break;
                    case NotifyCollectionChangedAction.Reset:
                        // Reset empties each combo box's Items. The minimized ribbon and the
                        // children's finalization are not touched.
                        ext.Items.Clear();
                        break;
                }
            }
            // Finalization runs after the loop, so each removed child is finalized once, after its
            // visuals are gone from every combo box.
            if (e.Action == NotifyCollectionChangedAction.Remove && e.OldItems != null)
            {
                foreach (ToolBarControlActionBase oldItem in e.OldItems)
                {
                    if (oldItem != null)
                    {
                        oldItem.DoFinalize();
                    }
                }
            }
        }


        /// <summary>
        /// Forces each visual's command multibinding to read its sources again, so a command that
        /// resolves differently reaches the combo box.
        /// </summary>
        private void PartialRefresh()
        {
            foreach (FrameworkElement visual in this.VisualList)
            {
                   MultiBindingExpression expression = BindingOperations.GetMultiBindingExpression(visual, RibbonComboBox.CommandProperty);
                   if (expression != null)
                   {
                       expression.UpdateTarget();
                   }
              }
            }

        protected override Visibility OnVisibilityChanging(Visibility newValue)
        {
            // A combo box with no child controls is collapsed whatever visibility is requested;
            // otherwise the base class decides.
            if (!this.HasControls)
                return Visibility.Collapsed;
            return base.OnVisibilityChanging(newValue);
        }


        protected internal override void DoFinalize()
        {
            base.DoFinalize();
        }
    }
}
