/*
 * A tab placeholder that forwards to the tab held in Child. Whenever Child, the parent or the data
 * context changes, the child takes this source as its parent and its data context. Registration
 * goes through the action manager's tab-source entry, not the plain tab one.
 */
using System.Windows;

namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// Stands in a tab collection for the tab registered under the same <c>ToolBarActionId</c>, which becomes its
    /// <see cref="Child"/> and builds the ribbon tab.
    /// </summary>
    public class ToolBarTabActionSource : ToolBarTabAction
    {
        public static readonly DependencyProperty ChildProperty = DependencyProperty.Register(
            "Child", typeof(ToolBarTabAction), typeof(ToolBarTabActionSource), new UIPropertyMetadata(null, ChildPropertyChanged));

        /// <summary>The tab this source stands for.</summary>
        public ToolBarTabAction Child
        {
            get { return (ToolBarTabAction)GetValue(ChildProperty); }
            set { SetValue(ChildProperty, value); }
        }

        protected override void OnParentChanged()
        {
            base.OnParentChanged();
            if (Child != null)
            {
                // This is redone after every parent change, so the child's parent stays this
                // source whatever the base did.
                Child.Parent = this;
            }
        }

        protected override void OnNewDataContext(object datacontext)
        {
            // This replaces the inherited push of the context to Groups, so only the child
            // receives it.
            if (Child != null)
            {
                Child.SetValue(FrameworkElement.DataContextProperty, datacontext);
            }
        }

        protected override void RegisterToolBarAction()
        {
            ActionManager.Instance.RegisterToolBarTabSource(this);
        }

        private static void ChildPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var source = (ToolBarTabActionSource)sender;
            var child = e.NewValue as ToolBarTabAction;
            // Only the newly set child is wired; the replaced one is left as it was.
            if (child != null)
            {
                child.Parent = source;
                child.SetValue(FrameworkElement.DataContextProperty, source.GetValue(FrameworkElement.DataContextProperty));
            }
        }
    }
}
