/*
 * Pairs a ribbon drop-down control with the toolbar action that builds it.
 * ToolBarDropDownButtonAction sets up each ExtendedRibbonDropDownButton in VisualList: it binds
 * the button's command and command target, fills its menu with elements generated from child
 * actions, and puts an intermediate command on the PART_ToggleButton so the menu can open whenever
 * items or controls exist. When its template is applied, the button finds its action again through
 * the Source of its CommandTarget binding. After a style change, the button uses reflection to
 * detach menu items from unloaded visual parents, then reopens its popup once.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

using Microsoft.Windows.Controls.Ribbon;

using ToolBarMode = Lanlavik.Windows.Controls.ToolBarMode;
using System.Windows.Controls;
using System;
using System.Collections.Generic;
using Lanlavik.Windows.Input.InternalHelper;
using Lanlavik.Windows.Input.Primitives;
using Lanlavik.Windows.Media;
using System.Windows.Data;
using Lanlavik.Windows.Commands;
using System.Windows.Media;

namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// Représente un bouton déroulant à un ruban, auquel peuvent être attachés un mécanisme d'activation et des commandes
    /// </summary>
    public class ExtendedRibbonDropDownButton : RibbonDropDownButton, ICommandSource, IExtendedRibbonCommandSource
    {
        #region ICommandSource Membres

        /// <summary>
        /// Exposes to WPF command consumers the command that CommandSourceHelper.GetCommand derives
        /// from the ribbon's own Command property.
        /// </summary>
        ICommand ICommandSource.Command
        {
            get { return CommandSourceHelper.GetCommand(base.Command); }
        }
        #endregion

        #region Private Fields
        /// <summary>
        /// Set by Popup_Opened and reset by OnStyleChanged; it tells OnStyleChanged whether the
        /// Opened handler has already detached itself.
        /// </summary>
        private bool _isPopupOpened;
        /// <summary>
        /// PART_Popup from the current template; OnApplyTemplate also writes it into a non-public
        /// field through reflection.
        /// </summary>
        private Popup _popup;
        /// <summary>
        /// Set when OnStyleChanged cleared the parent of at least one item container; the next
        /// Popup_Opened closes and reopens the popup once, then clears this flag.
        /// </summary>
        private bool _needPopupReopenedAfterStyleChanged;
        #endregion

        #region Constructors

        /// <summary>
        /// The Loaded handler installs an intermediate toggle command each time the control is
        /// loaded; the Unloaded handler detaches that command's CanExecute handler.
        /// </summary>
        public ExtendedRibbonDropDownButton():base()
        {
            Loaded += new RoutedEventHandler(ExtendedRibbonDropDownButton_Loaded);
            Unloaded += new RoutedEventHandler(ExtendedRibbonDropDownButton_Unloaded);
        }
        #endregion

        #region Overrided methods

        /// <summary>
        /// Runs before the base applies the new style. If the popup had been opened, each item
        /// whose stored visual parent is an unloaded StackPanel or ContentPresenter has that parent
        /// cleared, and a reopen is requested.
        /// </summary>
        protected override void OnStyleChanged(Style oldStyle, Style newStyle)
        {
            if (_popup != null)
            {
                if (_isPopupOpened)
                {
                    foreach (object itemContainer in ItemContainerGenerator.Items)
                    {
                        DependencyObject item = itemContainer as DependencyObject;
                        if (item != null)
                        {
                            Visual visualItem = item as Visual;
                            if (visualItem != null)
                            {
                                // Reads the stored visual parent through the FieldInfo held by
                                // ExtendedRibbonDropDownHelper; the same FieldInfo clears it
                                // below.
                                object visualParent = ExtendedRibbonDropDownHelper
                                    .VisualParentFieldInfo.GetValue(visualItem);

                                StackPanel visualParentAsStackPanel = visualParent as StackPanel;
                                ContentPresenter visualParentAsContentPresenter = visualParent as ContentPresenter;

                                // Only parents that are no longer loaded are detached; a child
                                // whose parent is still loaded keeps it.
                                if ((visualParentAsStackPanel != null && !visualParentAsStackPanel.IsLoaded)
                                    ||
                                    (visualParentAsContentPresenter != null && !visualParentAsContentPresenter.IsLoaded))
                                {
                                    ExtendedRibbonDropDownHelper.VisualParentFieldInfo.SetValue(visualItem, null);
                                    _needPopupReopenedAfterStyleChanged = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Popup_Opened never ran, so its subscription is still live; removing it here
                    // keeps the handler from staying attached when OnApplyTemplate subscribes
                    // again.
                    _popup.Opened -= Popup_Opened;
                }

                // Reset so that the next Popup_Opened marks the popup as opened again under the
                // new style.
                _isPopupOpened = false;
            }

            base.OnStyleChanged(oldStyle, newStyle);
        }

        /// <summary>
        /// Hooks the template's popup into this control, then rebuilds the toggle button command
        /// when the control was set up by a ToolBarDropDownButtonAction.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The ribbon's menu button takes its own parts (toggle button, popup, resize thumb, scroll viewer) first.
            base.OnApplyTemplate();
            // Retrieve the popup.
            _popup = GetTemplateChild("PART_Popup") as Popup;
            // Writes the popup into a non-public field of this control through reflection.
            ExtendedRibbonDropDownHelper.PopupFieldInfo.SetValue(this, _popup);
            // The handler detaches itself after the first Opened event, so each subscription
            // observes a single opening.
            _popup.Opened += new EventHandler(Popup_Opened);
            // Invokes a non-public tooltip update method through reflection, after the popup has
            // been stored.
            ExtendedRibbonDropDownHelper.UpdateToolTipMethodInfo.Invoke(this, null);
            // if we are unable to instantiate the binding, maybe we are using a ToolBarDropDownButtonAction
            Binding b = BindingOperations.GetBinding(this, ExtendedRibbonDropDownButton.CommandTargetProperty);
            // ToolBarDropDownButtonAction.InitializeRibbonElement binds CommandTarget with the
            // action as Source, so this recovers the owning action; a missing binding or a
            // different source skips the update.
            ToolBarDropDownButtonAction toolBarDropDownButtonAction = b != null ? b.Source as ToolBarDropDownButtonAction : null;
            if (toolBarDropDownButtonAction != null)
            {
                // Runs after base.OnApplyTemplate, so PART_ToggleButton can already be found in
                // the applied template.
                toolBarDropDownButtonAction.UpdateCommand(this);
            }
        }
        #endregion

        /// <summary>
        /// Runs at most once per subscription because it unsubscribes itself. When OnStyleChanged
        /// requested it, closing and reopening the popup gives the detached items a fresh opening.
        /// </summary>
        private void Popup_Opened(object sender, EventArgs e)
        {
            _isPopupOpened = true;
            Popup popup = sender as Popup;
            popup.Opened -= Popup_Opened;

            if (_needPopupReopenedAfterStyleChanged)
            {
                popup.IsOpen = false;
                popup.IsOpen = true;
                _needPopupReopenedAfterStyleChanged = false;
            }
        }

        private void ExtendedRibbonDropDownButton_Loaded(object sender, RoutedEventArgs e)
        {
            // we want to have the toggle button of the dropdown to deploy the menu even if only the associated toolbar action contains a command
            RibbonToggleButton ribbonToggleButton = (RibbonToggleButton)GetTemplateChild("PART_ToggleButton");
            // The copy is made only from a RibbonCommand; with any other command, or with no
            // toggle part, the toggle keeps the command it already has.
            RibbonCommand ribbonCommand = Command as RibbonCommand;
            if (ribbonToggleButton != null && ribbonCommand != null)
            {
                // The copy carries only the label and images and has no Executed handler, so the
                // toggle looks the same as the drop-down but runs none of its command handlers.
                RibbonCommand intermediateCommand = new RibbonCommand()
                                                    {
                                                      LargeImageSource = ribbonCommand.LargeImageSource,
                                                      SmallImageSource = ribbonCommand.SmallImageSource,
                                                      LabelTitle = ribbonCommand.LabelTitle
                                                    };
                // Unloaded later detaches this handler from whatever command the toggle button
                // holds at that time.
                intermediateCommand.CanExecute += new CanExecuteRoutedEventHandler(IntermediateCommand_CanExecute);
                ribbonToggleButton.Command = intermediateCommand;
            }
        }

        /// <summary>
        /// Detaches the Loaded-time handler from the toggle button's current command; a command
        /// that is not a RibbonCommand, or a missing toggle, is ignored.
        /// </summary>
        private void ExtendedRibbonDropDownButton_Unloaded(object sender, RoutedEventArgs e)
        {
            RibbonToggleButton ribbonToggleButton = (RibbonToggleButton)GetTemplateChild("PART_ToggleButton");
            if (ribbonToggleButton != null)
            {
                RibbonCommand ribbonCommand = ribbonToggleButton.Command as RibbonCommand;
                if (ribbonCommand != null)
                {
                    ribbonCommand.CanExecute -= IntermediateCommand_CanExecute;
                }
            }
        }

        /// <summary>
        /// Enables the toggle only while the menu has items; with zero items it leaves CanExecute
        /// at its default value of false.
        /// </summary>
        private void IntermediateCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (Items.Count > 0)
            {
                e.CanExecute = true;
            }
        }

        /// <summary>
        /// ToolBarDropDownButtonAction calls this before replacing the toggle button's command, so
        /// the old command no longer holds this button's CanExecute handler.
        /// </summary>
        public void RemoveHandler(ButtonBase ribbonToggleButton)
        {
            RibbonCommand ribbonCommand = ribbonToggleButton.Command as RibbonCommand;
            if(ribbonCommand != null)
            {
                ribbonCommand.CanExecute -= IntermediateCommand_CanExecute;
            }
        }
    }

    /// <summary>
    /// Représente une action de la barre d'outils, et qui se matérialise par un bouton déroulant dans le ruban, auquel peuvent être attachés un mécanisme d'activation et des commandes
    /// </summary>
    public class ToolBarDropDownButtonAction : ToolBarControlAction
    {
        #region Private Fields
        /// <summary>
        /// contains dictionary of RibbonDropDownButtons and command handlers
        /// </summary>
        Dictionary<RibbonDropDownButton, CanExecuteRoutedEventHandler> dicoDropDownHandlers = new Dictionary<RibbonDropDownButton, CanExecuteRoutedEventHandler>();
        #endregion

        #region Overrided methods

        /// <summary>
        /// InitializeRibbonElement accepts any RibbonDropDownButton, but only this extended type
        /// reconnects to the action in OnApplyTemplate.
        /// </summary>
        internal override Type GetRibbonElementType()
        {
            return typeof(ExtendedRibbonDropDownButton);
        }

        /// <summary>
        /// Order matters here. Command is bound first, so the null test below sees the value the
        /// multi-binding produced. CommandTarget is bound with this action as Source, and
        /// ExtendedRibbonDropDownButton.OnApplyTemplate relies on that Source to find the action.
        /// </summary>
        internal override void InitializeRibbonElement(FrameworkElement element)
        {
            if (element == null)
                throw new ArgumentNullException("element");

            RibbonDropDownButton ribbonDropDownButton = element as RibbonDropDownButton;
            if (ribbonDropDownButton == null)
                throw new ArgumentException("element should be of type RibbonDropDownButton");

            ribbonDropDownButton.Focusable = false;
            Binding binding = null;
            ribbonDropDownButton.SetBinding(RibbonDropDownButton.CommandProperty, GetMultiBindingForRibbonCommand(ribbonDropDownButton));

            // if the command is not set in the multiBinding we don't want the command of the dropdown to be executed
            // Since the ToggleButton of the DropDown will have a command containing only Label, LargeImageSource, SmallImageSource (with the ToolBarControlAction), 
            // the IF statement should not be executed because the command will have already been initialized
            if (ribbonDropDownButton.Command == null)
            {
                // Gives AddCommandEventHandlers an ExtendedRibbonCommand to attach to when the
                // binding produced nothing.
                ribbonDropDownButton.Command = new ExtendedRibbonCommand(this);
            }

            // Null when the bound command is of some other type; InitializeToolTip receives it as
            // it is.
            ExtendedRibbonCommand command = ribbonDropDownButton.Command as ExtendedRibbonCommand;
            // Associate tooltips
            InitializeToolTip(ribbonDropDownButton, command);

            // Command handlers receive the drop-down itself as parameter;
            // RibbonDropDownButton_Loaded gives the menu items the same value.
            ribbonDropDownButton.CommandParameter = ribbonDropDownButton;

            binding = new Binding("CommandTarget");
            binding.Source = this;
            // Since the Command will contain all of the bindings, the command target can be set directly.
            binding.Mode = BindingMode.TwoWay;
            // Update binding if the DataContext Changes.
            ribbonDropDownButton.SetBinding(RibbonDropDownButton.CommandTargetProperty, binding);

            // The Loaded handler removes itself after one run; the Unloaded handler stays attached
            // and runs on every unload.
            ribbonDropDownButton.Loaded += RibbonDropDownButton_Loaded;
            ribbonDropDownButton.Unloaded += ribbonDropDownButton_Unloaded;

            // Base initialization runs last, after this action's bindings and handlers are in
            // place.
            base.InitializeRibbonElement(element);
        }

        protected internal override void DoFinalize()
        {
            base.DoFinalize();
        }

        private void PartialSetMode(ToolBarMode mode)
        {
            // if element of ItemsSource are RibbonMenuItem, CommandTarget will not be found by a binding
            // so the most efficient way to handle this case is to use the shortest path to reach the targeted element
            // and to set the command target
            foreach (FrameworkElement visual in VisualList)
            {
                SetCommandTarget(visual);
            }
        }

        /// <summary>
        /// Runs once per element: sets each RibbonMenuItem in the menu to use the drop-down as
        /// CommandParameter, the same value the drop-down itself uses, then unsubscribes. Items of
        /// other types are left unchanged.
        /// </summary>
        private void RibbonDropDownButton_Loaded(object sender, RoutedEventArgs e)
        {
            RibbonDropDownButton ribbonDropDownButton = sender as RibbonDropDownButton;

            foreach (FrameworkElement item in ribbonDropDownButton.Items)
            {
                RibbonMenuItem ribbonMenuItem = item as RibbonMenuItem;
                if (ribbonMenuItem != null)
                {
                        ribbonMenuItem.CommandParameter = ribbonDropDownButton;
                }
            }
            ribbonDropDownButton.Loaded -= RibbonDropDownButton_Loaded;
        }

        /// <summary>
        /// Looks the toggle part up through the template because GetTemplateChild is protected.
        /// Removing the dictionary entry lets a later UpdateCommand add this drop-down again.
        /// </summary>
        private void ribbonDropDownButton_Unloaded(object sender, RoutedEventArgs e)
        {
            RibbonDropDownButton ribbonDropDownButton = sender as RibbonDropDownButton;

            RibbonToggleButton ribbonToggleButton = ribbonDropDownButton.Template.FindName("PART_ToggleButton", ribbonDropDownButton) as RibbonToggleButton;
            if (ribbonToggleButton != null)
            {
                RemoveRibbonDropDownButtonCanExecuteHandler(ribbonDropDownButton, ribbonToggleButton);
            }
        }
        #endregion

        /// <summary>
        /// Attaches only to an ExtendedRibbonCommand on a RibbonDropDownButton; any other element
        /// or command is ignored, and a null handler is skipped on its own.
        /// </summary>
        internal override void AddCommandEventHandlers(FrameworkElement element, CanExecuteRoutedEventHandler canExecuteHandler, ExecutedRoutedEventHandler executedHandler)
        {
            RibbonDropDownButton ribbonDropDownButton = element as RibbonDropDownButton;
            if (ribbonDropDownButton != null)
            {
                ExtendedRibbonCommand ribbonCommand = ribbonDropDownButton.Command as ExtendedRibbonCommand;
                if (ribbonCommand != null)
                {
                    if (canExecuteHandler != null)
                    {
                        ribbonCommand.CanExecute += canExecuteHandler;
                    }
                    if (executedHandler != null)
                    {
                        ribbonCommand.Executed += executedHandler;
                    }
                }
            }
        }

        internal override void RemoveCommandEventHandlers(FrameworkElement element, CanExecuteRoutedEventHandler canExecuteHandler, ExecutedRoutedEventHandler executedHandler)
        {
            RibbonDropDownButton ribbonDropDownButton = element as RibbonDropDownButton;
            if (ribbonDropDownButton != null)
            {
                ExtendedRibbonCommand ribbonCommand = ribbonDropDownButton.Command as ExtendedRibbonCommand;
                if (ribbonCommand != null)
                {
                    if (canExecuteHandler != null)
                    {
                        ribbonCommand.CanExecute -= canExecuteHandler;
                    }
                    if (executedHandler != null)
                    {
                        ribbonCommand.Executed -= executedHandler;
                    }
                }
            }
            // The command is cleared only when both handlers are removed in the same call.
            if (ribbonDropDownButton != null && canExecuteHandler != null && executedHandler != null)
            {
                // The CanExecute and Executed events below always pass one null handler, so
                // removing a handler through them never clears the command.
                ribbonDropDownButton.Command = null;
            }
        }

        /// <summary>
        /// Fans a handler out to each element in VisualList at the time of the call; elements added
        /// to VisualList later do not receive it.
        /// </summary>
        internal event CanExecuteRoutedEventHandler CanExecute
        {
            add
            {
                foreach (FrameworkElement element in this.VisualList)
                {
                    this.AddCommandEventHandlers(element, value, null);
                }
            }
            remove
            {
                foreach (FrameworkElement element in this.VisualList)
                {
                    this.RemoveCommandEventHandlers(element, value, null);
                }
            }
        }

        /// <summary>
        /// Same fan-out as CanExecute, applied to the Executed handler.
        /// </summary>
        internal event ExecutedRoutedEventHandler Executed
        {
            add
            {
                foreach (FrameworkElement element in this.VisualList)
                {
                    this.AddCommandEventHandlers(element, null, value);
                }
            }
            remove
            {
                foreach (FrameworkElement element in this.VisualList)
                {
                    this.RemoveCommandEventHandlers(element, null, value);
                }
            }
        }

        #region Overrided InternalAction methods

        #region AutoGenerate

        /// <summary>
        /// Mirrors changes to the child-action collection into every drop-down in VisualList, first
        /// generating a ribbon element if VisualList is empty. Example: with two drop-downs and one
        /// added child, GenerateRibbonElement runs twice, giving one element per drop-down, while
        /// the child's minimized control is added once.
        /// </summary>
        protected override void ControlCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            ToolBarRootAction rootOfToolBarActionBase = ToolBarRootAction.GetRootOfToolBarActionBase(this);
            if (VisualList.Count == 0)
            {
                this.AutoGenerateRibbonElement();
            }

            foreach (RibbonDropDownButton triggersCombobox in this.VisualList)
            {
                switch (e.Action)
                {
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                        if (e.NewItems != null)
                        {
                            foreach (ToolBarControlActionBase ToolBarControlAction in e.NewItems)
                            {
                                if (ToolBarControlAction != null)
                                {
                                    // Minimized controls are registered only while the first
                                    // drop-down is handled, so each child appears once in the
                                    // minimized ribbon however many drop-downs exist.
                                    if (rootOfToolBarActionBase != null && ReferenceEquals(triggersCombobox, this.VisualList[0]))
                                    {
                                        if (ToolBarRootAction.GetIsVisibleInMinimizedMode(ToolBarControlAction))
                                        {
                                            IMinimizedToolBarControlAction minimizedToolBarControlAction = ToolBarControlAction as IMinimizedToolBarControlAction;
                                            if (minimizedToolBarControlAction != null)
                                            {
                                                rootOfToolBarActionBase.MinimizedRibbon.Items.Add(minimizedToolBarControlAction.GetMinimizedRibbonControl());
                                            }
                                        }
                                    }
                                    // Each drop-down gets its own freshly generated element,
                                    // because a WPF element can have only one parent.
                                    triggersCombobox.Items.Add(ToolBarControlAction.GenerateRibbonElement());
                                }
                            }
                        }
                        break;
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                        if (e.OldItems != null)
                        {
                            foreach (ToolBarControlActionBase ToolBarControlAction in e.OldItems)
                            {
                                if (ToolBarControlAction != null)
                                {
                                    if (rootOfToolBarActionBase != null)
                                    {
                                        if (ToolBarRootAction.GetIsVisibleInMinimizedMode(ToolBarControlAction))
                                        {
                                            IMinimizedToolBarControlAction minimizedToolBarControlAction = ToolBarControlAction as IMinimizedToolBarControlAction;
                                            if (minimizedToolBarControlAction != null)
                                            {
                                                rootOfToolBarActionBase.MinimizedRibbon.Items.Remove(minimizedToolBarControlAction.GetMinimizedRibbonControl());
                                            }
                                        }
                                    }
                                    for (int i = ToolBarControlAction.VisualList.Count - 1; i >= 0; i--)
                                    {
                                        triggersCombobox.Items.Remove(ToolBarControlAction.VisualList[i]);
                                    }
                                    // Runs once, after the last drop-down in VisualList has
                                    // dropped the child's elements.
                                    if (ReferenceEquals(triggersCombobox, this.VisualList[this.VisualList.Count - 1]))
                                    {
                                        ToolBarControlAction.DoFinalize();
                                    }
                                }
                            }
                        }
                        break;
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                        // Reset only empties each drop-down's items; no child is finalized here
                        // and the minimized ribbon is not touched.
                        triggersCombobox.Items.Clear();
                        break;
                    default:
                        // Move and Replace are not handled
                        break;
                }
            }
        }
        #endregion

        #endregion

        #region Overided Primary InternalAction methods

        /// <summary>
        /// Forces the Command multi-binding of each visual to read its sources again; a visual with
        /// no such expression is skipped.
        /// </summary>
        private void PartialRefresh()
        {
            foreach (FrameworkElement visual in VisualList)
            {
                MultiBindingExpression multiBinding = BindingOperations.GetMultiBindingExpression(visual, RibbonDropDownButton.CommandProperty);
                if (multiBinding != null)
                {
                    multiBinding.UpdateTarget();
                }
            }
        }

        #endregion

        #region Intermediate command

        /// <summary>
        /// Only drop-downs that have a template are updated, because UpdateCommand looks up
        /// PART_ToggleButton through Template.FindName.
        /// </summary>
        internal void UpdateToggleButtonCommand()
        {
            foreach (FrameworkElement visual in VisualList)
            {
                RibbonDropDownButton ribbonDropDownButton = visual as RibbonDropDownButton;
                if (ribbonDropDownButton != null && ribbonDropDownButton.Template != null)
                {
                    UpdateCommand(ribbonDropDownButton);
                }
            }
        }

        /// <summary>
        /// Replaces the toggle button's command with a fresh intermediate copy whose CanExecute
        /// follows HasControls. Old handlers are removed first, both the button's own Loaded-time
        /// handler and the one this action recorded. That also frees the dictionary key, so the Add
        /// below does not throw on a second call for the same drop-down.
        /// </summary>
        internal void UpdateCommand(RibbonDropDownButton ribbonDropDownButton)
        {
            RibbonToggleButton ribbonToggleButton = ribbonDropDownButton.Template.FindName("PART_ToggleButton", ribbonDropDownButton) as RibbonToggleButton;
            RibbonCommand ribbonCommand = ribbonDropDownButton.Command as RibbonCommand;
            if (ribbonToggleButton != null && ribbonCommand != null)
            {
                RemoveCanExecuteHandlers(ribbonDropDownButton, ribbonToggleButton);
                RibbonCommand intermediateCommand = new RibbonCommand()
                                                    {
                                                        LargeImageSource = ribbonCommand.LargeImageSource,
                                                        SmallImageSource = ribbonCommand.SmallImageSource,
                                                        LabelTitle = ribbonCommand.LabelTitle
                                                    };
                CanExecuteRoutedEventHandler canExecuteRoutedEventHandler = new CanExecuteRoutedEventHandler(IntermediateCommand_CanExecute);
                // Recorded so that Unloaded or the next UpdateCommand can detach exactly this
                // delegate instance.
                dicoDropDownHandlers.Add(ribbonDropDownButton, canExecuteRoutedEventHandler);
                intermediateCommand.CanExecute += canExecuteRoutedEventHandler;
                ribbonToggleButton.Command = intermediateCommand;
            }
        }

        private void RemoveCanExecuteHandlers(RibbonDropDownButton ribbonDropDownButton, RibbonToggleButton ribbonToggleButton)
        {
            RemoveExtendedRibbonDropDownButtonCanExecuteHandler(ribbonDropDownButton, ribbonToggleButton);
            RemoveRibbonDropDownButtonCanExecuteHandler(ribbonDropDownButton, ribbonToggleButton);
        }

        /// <summary>
        /// Only an ExtendedRibbonDropDownButton attaches a handler of its own; other drop-downs are
        /// skipped.
        /// </summary>
        private static void RemoveExtendedRibbonDropDownButtonCanExecuteHandler(RibbonDropDownButton ribbonDropDownButton, RibbonToggleButton ribbonToggleButton)
        {
            ExtendedRibbonDropDownButton extendedRibbonDropDownButton = ribbonDropDownButton as ExtendedRibbonDropDownButton;
            if (extendedRibbonDropDownButton != null)
            {
                extendedRibbonDropDownButton.RemoveHandler(ribbonToggleButton);
            }
        }

        /// <summary>
        /// The entry is removed even when the toggle has no command, so no key outlives a removal.
        /// </summary>
        private void RemoveRibbonDropDownButtonCanExecuteHandler(RibbonDropDownButton ribbonDropDownButton, RibbonToggleButton ribbonToggleButton)
        {
            if (dicoDropDownHandlers.ContainsKey(ribbonDropDownButton))
            {
                CanExecuteRoutedEventHandler canExecuteRoutedEventHandler;
                if (dicoDropDownHandlers.TryGetValue(ribbonDropDownButton, out canExecuteRoutedEventHandler) && ribbonToggleButton.Command != null)
                {
                    ((RibbonCommand)ribbonToggleButton.Command).CanExecute -= canExecuteRoutedEventHandler;
                }
                dicoDropDownHandlers.Remove(ribbonDropDownButton);
            }
        }

        /// <summary>
        /// Unlike the button's own handler, which tests Items.Count, this one tests HasControls on
        /// the action.
        /// </summary>
        private void IntermediateCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (HasControls)
            {
                e.CanExecute = true;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Base refresh first, then the Command multi-bindings are read again.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            this.PartialRefresh();
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Base mode change first, then the command target is set again on every visual.
        /// </summary>
        internal override void SetMode(ToolBarMode mode)
        {
            base.SetMode(mode);
            this.PartialSetMode(mode);
        }
        #endregion

        #region Override Visibility methods
        /// <summary>
        /// When the action becomes visible, every drop-down that has a template gets a fresh
        /// intermediate toggle command.
        /// </summary>
        protected override void OnVisibilityChanged()
        {
            base.OnVisibilityChanged();
            // the command should not be handled as if the toolbar was set to visible. 
            // we need to force the update to retrieve the UI property values correctly
            if (Visibility == Visibility.Visible)
            {
                UpdateToggleButtonCommand();
            }
        }

        /// <summary>
        /// Example: with no controls, a request for Visible still returns Collapsed; when controls
        /// exist, the base decides.
        /// </summary>
        protected override Visibility OnVisibilityChanging(Visibility newValue)
        {
            // if there is no item available in the DropDown, the visibility of the entire element should be set to collapsed :
            // we dont want to have command referenced in the toolbar action, but doesn't have items available.
            if (!HasControls)
            {
                return Visibility.Collapsed;
            }
            return base.OnVisibilityChanging(newValue);
        }
        #endregion
    }
}
