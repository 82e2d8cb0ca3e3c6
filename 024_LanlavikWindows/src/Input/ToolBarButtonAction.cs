/*
 * Maps a toolbar button action onto ribbon buttons. InitializeRibbonElement sets each generated
 * button's command, parameter and target. A separate button for the minimized ribbon is built on
 * first request, and its command follows the first full-size visual. The CanExecute and Executed
 * events pass their handlers to the ExtendedRibbonCommand of every visual present when a handler
 * is added or removed. Refresh re-evaluates each visual's command multibinding, SetMode re-points
 * the command target for the new mode, and OnAfterExecute records the execution when ribbon
 * tracing is on.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Lanlavik.Windows.Commands;
using Lanlavik.Windows.Input.Primitives;
using Microsoft.Windows.Controls.Ribbon;

namespace Lanlavik.Windows.Input
{
    using Lanlavik.Windows.Controls;

    /// <summary>
    /// Button associé à un ToolBarMenu
    /// </summary>
    public class ToolBarButtonAction : ToolBarControlActionBase, IMinimizedToolBarControlAction
    {

        /// <summary>
        /// Gets the ribbon element type.
        /// </summary>
        internal override Type GetRibbonElementType()
        {
            // InitializeRibbonElement later rejects any element that is not a RibbonButton, so the
            // type returned here must stay a RibbonButton subclass.
            return typeof(ExtendedRibbonButton);
        }


        #region Minimized Mode

        /// <summary>
        /// Holds the minimized-mode button; it stays null until GetMinimizedRibbonControl first
        /// runs, and SetCommandTarget reads it outside Normal mode.
        /// </summary>
        internal static readonly DependencyProperty MinimizedRibbonButtonProperty = DependencyProperty.Register("MinimizedRibbonButton", typeof(RibbonButton), typeof(ToolBarButtonAction), new UIPropertyMetadata(null));
        internal RibbonButton MinimizedRibbonButton
        {
            get { return (RibbonButton)GetValue(MinimizedRibbonButtonProperty); }
            set { SetValue(MinimizedRibbonButtonProperty, value); }
        }

        /// <summary>
        /// Returns one minimized button per action, created on the first call and reused on later
        /// calls, so removing it from the minimized ribbon finds the same instance that was added.
        /// </summary>
        FrameworkElement IMinimizedToolBarControlAction.GetMinimizedRibbonControl()
        {
            if (this.MinimizedRibbonButton == null)
            {
                this.MinimizedRibbonButton = new ExtendedRibbonButton();
                // The minimized button copies the Command of the first full-size visual one-way,
                // so both run the same command; First() throws if VisualList is still empty, so a
                // ribbon element must exist before this is first called.
                Binding binding = new Binding("Command");
                binding.Source = this.VisualList.First();
                binding.Mode = BindingMode.OneWay;
                this.MinimizedRibbonButton.SetBinding(ButtonBase.CommandProperty, binding);

                // Parameter and target follow this action's own properties two-way, whereas the
                // full-size button passes itself as parameter.
                binding = new Binding("CommandParameter");
                binding.Source = this;
                binding.Mode = BindingMode.TwoWay;
                this.MinimizedRibbonButton.SetBinding(ButtonBase.CommandParameterProperty, binding);

                binding = new Binding("CommandTarget");
                binding.Source = this;
                binding.Mode = BindingMode.TwoWay;
                this.MinimizedRibbonButton.SetBinding(ButtonBase.CommandTargetProperty, binding);
            }
            return this.MinimizedRibbonButton;
        }

        #endregion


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
            RibbonButton button = element as RibbonButton;
            if (button == null)
            {
                throw new ArgumentException("element should be of type RibbonButton");
            }

            // The base initialization runs before the command setup below, unlike the combo box
            // action, which calls it last.
            base.InitializeRibbonElement(element);

            button.Focusable = false;

            Binding binding = null;

            // The command comes from the multibinding; if that resolves to null, a new
            // ExtendedRibbonCommand for this action is assigned instead.
            button.SetBinding(ButtonBase.CommandProperty, GetMultiBindingForRibbonCommand(button));

            // Down commands are set herein
            if (button.Command == null)
            {
                button.Command = new ExtendedRibbonCommand(this);
            }
            // tempCommand is null when the multibinding supplied a command of another type; the
            // tool tip is then initialized without one.
            ExtendedRibbonCommand tempCommand = button.Command as ExtendedRibbonCommand;

            InitializeToolTip(button, tempCommand);

            // Passing the button itself as parameter lets command handlers see which visual was
            // clicked.
            button.CommandParameter = button;
            button.CommandTarget = button;
            // SetBinding replaces the local target just assigned, so the button's target follows
            // this action's CommandTarget in both directions.
            binding = new Binding("CommandTarget");
            binding.Source = this;
            binding.Mode = BindingMode.TwoWay;
            button.SetBinding(ButtonBase.CommandTargetProperty, binding);
        }


        /// <summary>
        /// In Normal mode the base class sets the targets; in any other mode only the minimized
        /// button is re-targeted.
        /// </summary>
        internal override void SetCommandTarget()
        {
            if (this.Mode == ToolBarMode.Normal)
                base.SetCommandTarget();
            else
                this.SetCommandTarget(this.MinimizedRibbonButton);
        }

        #region Event

        /// <summary>
        /// The handler is attached only to visuals that exist at subscription time. A visual
        /// generated later does not receive it.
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

        /// <summary>
        /// The mode argument is unused; the current Mode is read inside SetCommandTarget.
        /// </summary>
        void PartialSetMode(ToolBarMode mode)
        {
            this.SetCommandTarget();
        }

        #endregion

        /// <summary>
        /// Handlers reach only an ExtendedRibbonCommand; for any other element or command type the
        /// call does nothing. A null handler half is skipped, so the event accessors can pass one
        /// handler at a time.
        /// </summary>
        internal override void AddCommandEventHandlers(FrameworkElement element, CanExecuteRoutedEventHandler canExecuteHandler, ExecutedRoutedEventHandler executedHandler)
        {
            RibbonButton button = element as RibbonButton;
            if (button != null)
            {
                ExtendedRibbonCommand command = button.Command as ExtendedRibbonCommand;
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
        /// Detaches the given handlers from the button command.
        /// </summary>
        internal override void RemoveCommandEventHandlers(FrameworkElement element, CanExecuteRoutedEventHandler canExecuteHandler, ExecutedRoutedEventHandler executedHandler)
        {
            RibbonButton button = element as RibbonButton;
            if (button != null)
            {
                ExtendedRibbonCommand command = button.Command as ExtendedRibbonCommand;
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
        /// Forces each visual's command multibinding to read its sources again, so a command that
        /// resolves differently now reaches the button.
        /// </summary>
        private void PartialRefresh()
        {
            foreach (FrameworkElement visual in this.VisualList)
            {
                MultiBindingExpression expression = BindingOperations.GetMultiBindingExpression(visual, ButtonBase.CommandProperty);
                if (expression != null)
                {
                    expression.UpdateTarget();
                }
            }
        }

        public override void Refresh()
        {
            base.Refresh();
            this.PartialRefresh();
        }


        /// <summary>
        /// The base SetMode runs first, then the command targets are re-pointed for the new mode.
        /// </summary>
        internal override void SetMode(ToolBarMode mode)
        {
            base.SetMode(mode);
            this.PartialSetMode(mode);
        }

        protected override void OnAfterExecute()
        {
            base.OnAfterExecute();
            // An execution is recorded only when tracing is on and the parent is a
            // ToolBarControlActionSource, keyed by its ToolBarActionId.
            if (RibbonHelper.ActivateTracing)
            {
                ToolBarControlActionSource source = this.Parent as ToolBarControlActionSource;
                if (source != null)
                {
                    RibbonHelper.RecordExecutedAction(source.ToolBarActionId);
                }
            }
        }

        protected internal override void DoFinalize()
        {
            base.DoFinalize();
        }
    }
}
