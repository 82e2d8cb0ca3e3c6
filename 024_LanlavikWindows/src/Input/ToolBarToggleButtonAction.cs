/*
 * A toolbar action that builds an ExtendedRibbonToggleButton for each ribbon element and keeps
 * each one tied to the action. The button's command comes from a multibinding or a fallback
 * ExtendedRibbonCommand, and its CommandTarget and IsChecked are linked two-way to the action. The
 * CanExecute and Executed events forward subscriptions to the commands of the buttons in
 * VisualList. Refresh re-evaluates each button's command multibinding, and SetMode re-applies
 * command targets.
 */
using Lanlavik.Windows.Commands;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input.Primitives;
using Microsoft.Windows.Controls.Ribbon;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using Lanlavik.Collections;

namespace Lanlavik.Windows.Input
{
    public class ToolBarToggleButtonAction : ToolBarControlActionBase, ICheckable
    {

        internal override Type GetRibbonElementType()
        {
            return typeof(ExtendedRibbonToggleButton);
        }

        /// <summary>
        /// The base setup runs before the command binding, and the command must be set before the
        /// tooltip is built, because the tooltip reads it.
        /// </summary>
        internal override void InitializeRibbonElement(FrameworkElement element)
        {
            if (element == null) throw new ArgumentNullException("element");
            RibbonToggleButton k = element as RibbonToggleButton;
            if (k == null) throw new ArgumentException("element should be of type RibbonToggleButton");
            base.InitializeRibbonElement(element);
            k.Focusable = false;
            Binding b = null;
            k.SetBinding(ButtonBase.CommandProperty, GetMultiBindingForRibbonCommand(k));
            // If not already property set with the MultiBinding
            if (k.Command == null)
            {
                // A fallback command is used when the multibinding yields no command.
                k.Command = new ExtendedRibbonCommand(this);
            }
            // This is null if the multibinding produced some other ICommand type;
            // InitializeToolTip receives that null.
            ExtendedRibbonCommand comd_button = k.Command as ExtendedRibbonCommand;
            InitializeToolTip(k, comd_button);
            // The button passes itself as the parameter, so command handlers can tell which
            // element raised them.
            k.CommandParameter = k;
            b = new Binding("CommandTarget");
            b.Source = this;
            b.Mode = BindingMode.TwoWay;
            k.SetBinding(ButtonBase.CommandTargetProperty, b);
            b = new Binding("IsChecked");
            b.Source = this;
            b.Mode = BindingMode.TwoWay;
            // IsChecked is linked through a DataLink rather than set directly with SetBinding.
            DataLink lk = new DataLink(b);
            DataLinkOperations.SetBinding(k, RibbonToggleButton.IsCheckedProperty, lk);
        }

        protected internal override void DoFinalize()
        {
            base.DoFinalize();
        }

        /// <summary>
        /// The mode is not used; each element's command target is simply re-applied.
        /// </summary>
        private void PartialSetMode(ToolBarMode mode)
        {
            foreach (FrameworkElement k in this.VisualList)
            {
                SetCommandTarget(k);
            }
        }

        /// <summary>
        /// Handlers attach only when the element is a RibbonToggleButton whose Command is an
        /// ExtendedRibbonCommand; other elements are skipped without error. A null handler is
        /// skipped, so callers can pass one kind at a time.
        /// </summary>
        internal override void AddCommandEventHandlers(FrameworkElement element, CanExecuteRoutedEventHandler canExecuteHandler, ExecutedRoutedEventHandler executedHandler)
        {
            RibbonToggleButton k = element as RibbonToggleButton;
            ExtendedRibbonCommand cmd = null;
            if (k != null)
            {
                cmd = k.Command as ExtendedRibbonCommand;
                if (cmd != null)
                {
                    if (canExecuteHandler != null) cmd.CanExecute += canExecuteHandler;
                    if (executedHandler != null) cmd.Executed += executedHandler;
                }
            }
        }

        /// <summary>
        /// This mirrors AddCommandEventHandlers, so removal must see the same command instance that
        /// received the handler.
        /// </summary>
        internal override void RemoveCommandEventHandlers(FrameworkElement element, CanExecuteRoutedEventHandler canExecuteHandler, ExecutedRoutedEventHandler executedHandler)
        {
            RibbonToggleButton k = element as RibbonToggleButton;
            ExtendedRibbonCommand cmd = null;
            if (k != null)
            {
                cmd = k.Command as ExtendedRibbonCommand;
                if (cmd != null)
                {
                    if (canExecuteHandler != null) cmd.CanExecute -= canExecuteHandler;
                    if (executedHandler != null) cmd.Executed -= executedHandler;
                }
            }
        }

        /// <summary>
        /// The event has no backing store, so a handler reaches only the elements in VisualList at
        /// the moment of subscribing.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "Engine name issue")]
        internal event CanExecuteRoutedEventHandler CanExecute
        {
            add
            {
                foreach (FrameworkElement k in this.VisualList)
                {
                    AddCommandEventHandlers(k, value, null);
                }
            }
            remove
            {
                foreach (FrameworkElement k in this.VisualList)
                {
                    RemoveCommandEventHandlers(k, value, null);
                }
            }
        }

        /// <summary>
        /// As with CanExecute, elements added to VisualList after subscribing do not receive the
        /// handler.
        /// </summary>
        internal event ExecutedRoutedEventHandler Executed
        {
            add
            {
                foreach (FrameworkElement k in this.VisualList)
                {
                    AddCommandEventHandlers(k, null, value);
                }
            }
            remove
            {
                foreach (FrameworkElement k in this.VisualList)
                {
                    RemoveCommandEventHandlers(k, null, value);
                }
            }
        }

        /// <summary>
        /// UpdateTarget re-evaluates the multibinding so the command reflects current parameters;
        /// elements without a command multibinding are skipped.
        /// </summary>
        private void PartialRefresh()
        {
            MultiBindingExpression mbe;
            // Refresh link to command with the updated command parameters
            foreach (FrameworkElement k in this.VisualList)
            {
                mbe = BindingOperations.GetMultiBindingExpression(k, ButtonBase.CommandProperty);
                if (mbe != null) mbe.UpdateTarget();
            }
        }

        //
        // Custom Attributes
        //

        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register("IsChecked", typeof(Nullable<bool>), typeof(ToolBarToggleButtonAction), new UIPropertyMetadata(false, OnIsCheckedChanged));

        /// <summary>
        /// This is a nullable bool defaulting to false, where null is the indeterminate toggle
        /// state.
        /// </summary>
        public Nullable<bool> IsChecked { get { return (Nullable<bool>)GetValue(IsCheckedProperty); } set { SetValue(IsCheckedProperty, value); } }

        /// <summary>
        /// This static callback forwards the old and new values to the instance, which raises
        /// IsCheckedChanged.
        /// </summary>
        private static void OnIsCheckedChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ToolBarToggleButtonAction action = sender as ToolBarToggleButtonAction;
            action.OnIsCheckedChanged(new ValueChangedEventArgs(e.OldValue, e.NewValue));
        }

        private event EventHandler<ValueChangedEventArgs> IsCheckedChangedEvent;

        private void OnIsCheckedChanged(ValueChangedEventArgs e)
        {
            if (IsCheckedChangedEvent != null) IsCheckedChangedEvent(this, e);
        }

        /// <summary>
        /// The add and remove accessors combine delegates into the private field; with no
        /// subscribers, the field stays null and raising the event does nothing.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs> IsCheckedChanged
        {
            add
            {
                IsCheckedChangedEvent = (EventHandler<ValueChangedEventArgs>)Delegate.Combine(IsCheckedChangedEvent, value);
            }
            remove
            {
                IsCheckedChangedEvent = (EventHandler<ValueChangedEventArgs>)Delegate.Remove(IsCheckedChangedEvent, value);
            }
        }

        /// <summary>
        /// The base refresh runs first, then the command multibindings are re-evaluated.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            PartialRefresh();
        }

        /// <summary>
        /// The base mode change runs before command targets are re-applied to each element.
        /// </summary>
        internal override void SetMode(ToolBarMode mode)
        {
            base.SetMode(mode);
            PartialSetMode(mode);
        }
    }
}
