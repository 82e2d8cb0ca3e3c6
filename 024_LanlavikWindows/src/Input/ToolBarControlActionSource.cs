using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// Represents an action to use in the toolbar.
    /// This action is just the toolbar representation of an entity that implement ICommandSource
    /// </summary>
    public class ToolBarControlActionSource : Primitives.ToolBarControlActionBase
    {
        #region Properties

        /// <summary>
        /// Identify the <see cref="Child"/> dependency property
        /// </summary>
        public static readonly DependencyProperty ChildProperty = DependencyProperty.Register(

                "Child",
                typeof(Primitives.ToolBarControlActionBase),
                typeof(ToolBarControlActionSource),
                new UIPropertyMetadata(null, new PropertyChangedCallback(ChildPropertyChanged)));

        /// <summary>
        /// The wrapped action. Setting it rebinds this action's Visibility to the child's
        /// Visibility, so the wrapper shows and hides with its child.
        /// </summary>
        public Primitives.ToolBarControlActionBase Child
        {
            get { return (Primitives.ToolBarControlActionBase)GetValue(ChildProperty); }
            set { SetValue(ChildProperty, value); }
        }

        #endregion

        #region [Event handlers]

        /// <summary>
        /// Calls when the parent of this <see cref="Primitives.ToolBarControlActionBase"/> changed
        /// </summary>
        protected override void OnParentChanged()
        {
            base.OnParentChanged();
            if (Child != null)
            {
                // Re-parent the child under this wrapper whenever the wrapper itself is
                // re-parented, so the child's parent chain always runs through this action.
                Child.Parent = this;
            }
        }

        protected override Visibility OnVisibilityChanging(Visibility newValue)
        {
            Visibility result = base.OnVisibilityChanging(newValue);

            // A group collapses itself when none of its controls is visible, so the parent group
            // must re-coerce its visibility whenever a wrapped control's visibility changes.
            ToolBarGroupAction parent = Parent as ToolBarGroupAction;
            if (parent != null)
            {
                //check the visibility
                parent.CoerceValue(VisibilityProperty);
            }

            return result;
        }

        private static void ChildPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // let's binding our visibility on the child visibility
            Binding b = new Binding("Visibility");
            // The binding source is the new child, so replacing Child moves the binding to the new
            // instance.
            b.Source = e.NewValue;
            BindingOperations.SetBinding(sender, VisibilityProperty, b);
        }

        /// <summary>
        /// Called when the data context to apply
        /// </summary>
        /// <param name="datacontext">The data context</param>
        protected override void OnNewDataContext(object datacontext)
        {
            if ((Child != null))
            {
                Child.SetValue(FrameworkElement.DataContextProperty, datacontext);
            }
        }

        protected override void CommandTargetChanged(DependencyPropertyChangedEventArgs e)
        {
            base.CommandTargetChanged(e);

            // Skip when the child already has this target, to avoid walking the nested controls
            // again.
            if (Child != null && Child.CommandTarget != e.NewValue)
            {
                IInputElement newValue = e.NewValue as IInputElement;
                Child.CommandTarget = newValue;
                ToolBarControlAction control = Child as ToolBarControlAction;
                if (control != null)
                {
                    // A control action holds its own controls, which also need the new target, so
                    // the target is pushed down through every nesting level.
                    SetCommandTargetOnChild(control, newValue);
                }
            }
        }

        /// <summary>
        /// Recursive: sets the command target on every control under the action, at any depth of
        /// nested ToolBarControlAction instances.
        /// </summary>
        internal static void SetCommandTargetOnChild(ToolBarControlAction action, IInputElement commandTarget)
        {
            foreach (Primitives.ToolBarControlActionBase control in action.Controls)
            {
                control.CommandTarget = commandTarget;
                ToolBarControlAction toolBarControl = control as ToolBarControlAction;
                if (toolBarControl != null)
                {
                    SetCommandTargetOnChild(toolBarControl, commandTarget);
                }
            }
        }

        #endregion

        #region [Protected & Internal methods]

        /// <summary>
        /// A source without child builds a plain element: its child's element stands for it otherwise.
        /// </summary>
        internal override Type GetRibbonElementType()
        {
            return typeof(FrameworkElement);
        }

        protected override void RegisterToolBarAction()
        {
            ActionManager.Instance.RegisterToolBarControlSource(this);
        }

        internal override void SetMode(Controls.ToolBarMode mode)
        {
            base.SetMode(mode);
            PartialSetMode(mode);
        }

        /// <summary>
        /// Called to check if execution can be routed
        /// Each user interface controlled by an action can be executed if the user interface executing the event has the action as a parent
        /// </summary>
        /// <param name="parameter">The parameter for the CanExecute event</param>
        /// <returns>True if the event must be routed, False otherwise</returns>
        protected override bool AllowCanExecutePropagation(object parameter, ref bool responseIfNotAllow)
        {
            // CanExecute is routed only while the child is visible; otherwise the answer is forced
            // to false.
            if (Child.Visibility == Visibility.Visible)
            {
                return true;
            }
            else
            {
                responseIfNotAllow = false;
                return false;
            }
        }

        internal override void RemoveIdFromActionManager()
        {
            // this element has no id
        }

        #endregion

        #region [Private methods]

        private void PartialSetMode(Controls.ToolBarMode mode)
        { 

            // After a mode change, the command target is set again on every visual generated for
            // this action.
            foreach (var item in VisualList)
            {

                SetCommandTarget(item);
            }
         
        }

        #endregion

        #region IPoolable Members

        protected internal override void DoFinalize()
        {
            if (Child != null)
            {
                // The child's visuals are cleaned first. The child's command handlers are then
                // detached from this wrapper's visuals, and base finalization runs last.
                Child.CleanVisualList();
                foreach (FrameworkElement item in VisualList)
                {
                    RemoveCommandEventHandlers(item, Child._canExecuteEventHandler, Child._executedEventHandler);
                }
            }

            base.DoFinalize();
        }

        #endregion
    }

}
