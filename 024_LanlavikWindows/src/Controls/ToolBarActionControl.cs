/*
 * Shows the ribbon of a ToolBarRootAction as its content and keeps the action in step with its own
 * settings. These settings are the contextual tab group, the context actions, the quick-access
 * position and the minimized state. Each setting's change callback forwards the new value to the
 * current action, or drops it for now when there is no action. Setting a new action copies all
 * current settings into it. Mode has no callback, so nothing in this class reacts when it changes.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Input.Primitives;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Shows the ribbon of a tool bar (its <see cref="Action"/>); the contextual tab group and the context actions given are shown in it.
    /// </summary>
    public class ToolBarActionControl : ContentControl
    {
        /// <summary>The contextual tab group shown in the ribbon.</summary>
        public static readonly DependencyProperty ContextualTabGroupActionProperty = DependencyProperty.Register("ContextualTabGroupAction", typeof(ToolBarContextualTabGroupAction), typeof(ToolBarActionControl), new UIPropertyMetadata(null, ContextualTabGroupActionPropertyChanged));

        /// <summary>The tool bar shown.</summary>
        public static readonly DependencyProperty ActionProperty = DependencyProperty.Register("Action", typeof(ToolBarRootAction), typeof(ToolBarActionControl), new UIPropertyMetadata(null, ActionPropertyChanged));

        /// <summary>The context actions of the shown tool bar.</summary>
        public static readonly DependencyProperty ContextActionProperty = DependencyProperty.Register("ContextAction", typeof(ObservableCollection<ToolBarControlActionBase>), typeof(ToolBarActionControl), new UIPropertyMetadata(null, ContextActionPropertyChanged));

        /// <summary>Whether the ribbon is minimized.</summary>
        public static readonly DependencyProperty IsRibbonMinimizedProperty = DependencyProperty.Register("IsRibbonMinimized", typeof(bool), typeof(ToolBarActionControl), new UIPropertyMetadata(false, IsRibbonMinimizedPropertyChanged));

        /// <summary>Whether the quick access tool bar stands above the ribbon.</summary>
        public static readonly DependencyProperty ShowQuickAccessToolbarOnTopProperty = DependencyProperty.Register("ShowQuickAccessToolbarOnTop", typeof(bool), typeof(ToolBarActionControl), new UIPropertyMetadata(false, ShowQuickAccessToolbarOnTopPropertyChanged));

        /// <summary>Display mode: classic tool bar or ribbon.</summary>
        public static readonly DependencyProperty ModeProperty = DependencyProperty.Register("Mode", typeof(ToolBarMode), typeof(ToolBarActionControl), new UIPropertyMetadata(ToolBarMode.Ribbon));

        public ToolBarActionControl()
        {
            // Setting Action here runs ActionPropertyChanged, so the content and the default
            // settings are in place from the start.
            Action = new ToolBarRootAction();
        }

        public ToolBarRootAction Action
        {
            get { return (ToolBarRootAction)GetValue(ActionProperty); }
            set { SetValue(ActionProperty, value); }
        }

        public ObservableCollection<ToolBarControlActionBase> ContextAction
        {
            get { return (ObservableCollection<ToolBarControlActionBase>)GetValue(ContextActionProperty); }
            set { SetValue(ContextActionProperty, value); }
        }

        public bool IsRibbonMinimized
        {
            get { return (bool)GetValue(IsRibbonMinimizedProperty); }
            set { SetValue(IsRibbonMinimizedProperty, value); }
        }

        public bool ShowQuickAccessToolbarOnTop
        {
            get { return (bool)GetValue(ShowQuickAccessToolbarOnTopProperty); }
            set { SetValue(ShowQuickAccessToolbarOnTopProperty, value); }
        }

        public ToolBarMode Mode
        {
            get { return (ToolBarMode)GetValue(ModeProperty); }
            set { SetValue(ModeProperty, value); }
        }

        /// <summary>
        /// Selects the first visible tab of the ribbon.
        /// </summary>
        public void SetRibbonSelectionOnFirstVisibleTab()
        {
            // With no action or no ribbon, the call does nothing.
            if (Action != null && Action.Ribbon != null)
            {
                Action.Ribbon.SelectedTab = Action.Ribbon.GetFirstVisibleTab();
            }
        }

        private static void ActionPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ToolBarActionControl control = (ToolBarActionControl)o;
            ToolBarRootAction action = (ToolBarRootAction)e.NewValue;
            // A null action clears the content.
            control.Content = action != null ? action.Ribbon : null;
            if (action != null)
            {
                // The value is read with GetValue because this property has no CLR wrapper in the
                // class.
                action.ContextualTabGroupAction = (ToolBarContextualTabGroupAction)control.GetValue(ContextualTabGroupActionProperty);
                action.ContextAction = control.ContextAction;
                action.ShowQuickAccessToolbarOnTop = control.ShowQuickAccessToolbarOnTop;
                // The minimized state is copied last, straight into the ribbon.
                action.Ribbon.IsMinimized = control.IsRibbonMinimized;
            }
        }

        private static void ContextualTabGroupActionPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ToolBarActionControl control = (ToolBarActionControl)o;
            if (control.Action != null)
            {
                // With no action, the value stays on the control, and ActionPropertyChanged copies
                // it once an action is set.
                control.Action.ContextualTabGroupAction = (ToolBarContextualTabGroupAction)e.NewValue;
            }
        }

        private static void ContextActionPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ToolBarActionControl control = (ToolBarActionControl)o;
            if (control.Action != null)
            {
                // As with the tab group, a value set while there is no action is applied when an
                // action arrives.
                control.Action.ContextAction = (ObservableCollection<ToolBarControlActionBase>)e.NewValue;
            }
        }

        private static void IsRibbonMinimizedPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ToolBarActionControl control = (ToolBarActionControl)o;
            if (control.Action != null && control.Action.Ribbon != null)
            {
                // Both the action and its ribbon must exist. Otherwise the value is applied later
                // by ActionPropertyChanged.
                control.Action.Ribbon.IsMinimized = (bool)e.NewValue;
            }
        }

        private static void ShowQuickAccessToolbarOnTopPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ToolBarActionControl control = (ToolBarActionControl)o;
            if (control.Action != null)
            {
                // A value set without an action is copied when the next action is assigned.
                control.Action.ShowQuickAccessToolbarOnTop = (bool)e.NewValue;
            }
        }
    }
}
