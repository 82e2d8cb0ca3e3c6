using System.Windows;
using System.Windows.Data;
using Lanlavik.Windows.Input.Primitives;

namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// Stands in a menu for the action registered under the same <c>ActionId</c>, which becomes its
    /// <see cref="Child"/>: the source shows the child's header, icon, visibility and check state and runs its command.
    /// </summary>
    public class ActionSource : Action
    {
        public static readonly DependencyProperty ChildProperty = DependencyProperty.Register(
            "Child", typeof(Action), typeof(ActionSource), new UIPropertyMetadata(null, ChildPropertyChanged));

        private static readonly DependencyProperty[] _mirroredProperties =
        {
            ActionBase.HeaderProperty, ActionBase.HelpHeaderProperty, ActionBase.IconProperty, ActionBase.VisibilityProperty,
            ActionBase.CommandProperty, ActionBase.CommandParameterProperty, ActionBase.CommandTargetProperty,
            MenuActionBase.IsCheckedProperty, MenuActionBase.IsSeparatorProperty,
        };

        /// <summary>The action this source stands for.</summary>
        public Action Child
        {
            get { return (Action)GetValue(ChildProperty); }
            set { SetValue(ChildProperty, value); }
        }

        /// <summary>A source is not an action of its id: it waits for that action instead.</summary>
        protected override void RegisterAction()
        {
            ActionManager.Instance.RegisterActionSource(this);
        }

        private static void ChildPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var source = (ActionSource)sender;
            var child = e.NewValue as Action;
            foreach (DependencyProperty property in _mirroredProperties)
            {
                if (child != null)
                {
                    BindingOperations.SetBinding(source, property, new Binding { Path = new PropertyPath(property), Source = child, Mode = BindingMode.OneWay });
                }
                else
                {
                    BindingOperations.ClearBinding(source, property);
                }
            }
        }
    }
}
