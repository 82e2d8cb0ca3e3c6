/*
 * A group placeholder that forwards to the group held in Child. Whenever Child, the parent or the
 * data context changes, the child is re-parented to the placeholder and takes its data context.
 * Registration with the action manager goes through the group-source entry instead of the plain
 * group one.
 */
using System.Windows;

namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// Stands in a group collection for the group registered under the same <c>ToolBarActionId</c>, which becomes its
    /// <see cref="Child"/> and builds the ribbon group.
    /// </summary>
    public class ToolBarGroupActionSource : ToolBarGroupAction
    {
        public static readonly DependencyProperty ChildProperty = DependencyProperty.Register(
            "Child", typeof(ToolBarGroupAction), typeof(ToolBarGroupActionSource), new UIPropertyMetadata(null, ChildPropertyChanged));

        /// <summary>The group this source stands for.</summary>
        public ToolBarGroupAction Child
        {
            get { return (ToolBarGroupAction)GetValue(ChildProperty); }
            set { SetValue(ChildProperty, value); }
        }

        protected override void OnParentChanged()
        {
            base.OnParentChanged();
            // The child's Parent is set back to this source after each parent change, so the child
            // stays attached to the placeholder whatever the base did.
            if (Child != null)
            {
                Child.Parent = this;
            }
        }

        protected override void OnNewDataContext(object datacontext)
        {
            if (Child != null)
            {
                Child.SetValue(FrameworkElement.DataContextProperty, datacontext);
            }
        }

        protected override void RegisterToolBarAction()
        {
            ActionManager.Instance.RegisterToolBarGroupSource(this);
        }

        private static void ChildPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var source = (ToolBarGroupActionSource)sender;
            var child = e.NewValue as ToolBarGroupAction;
            // Only the new child is wired. A replaced child keeps the parent and data context it
            // was given.
            if (child != null)
            {
                child.Parent = source;
                child.SetValue(FrameworkElement.DataContextProperty, source.GetValue(FrameworkElement.DataContextProperty));
            }
        }
    }
}
