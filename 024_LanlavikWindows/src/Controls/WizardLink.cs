/*
 * A ListBoxItem that also acts as an ICommandSource. It carries a title, a description, and a
 * command together with its parameter and target. All five values are dependency properties
 * registered once in the static constructor, so they can be bound and styled. The class also
 * points WPF to a default style keyed on WizardLink.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    public class WizardLink : ListBoxItem, ICommandSource {

        public static readonly DependencyProperty TitleProperty;
        public static readonly DependencyProperty DescriptionProperty;
        public static readonly DependencyProperty CommandProperty;
        public static readonly DependencyProperty CommandParameterProperty;
        public static readonly DependencyProperty CommandTargetProperty;

        /// <summary>
        /// Runs once per type, before any instance exists, so every property is registered before
        /// its wrapper uses GetValue or SetValue.
        /// </summary>
        static WizardLink() {
            TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(WizardLink));
            DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(WizardLink));
            // No metadata is given, so Command, CommandParameter and CommandTarget all default to
            // null.
            CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(WizardLink));
            CommandParameterProperty = DependencyProperty.Register("CommandParameter", typeof(object), typeof(WizardLink));
            CommandTargetProperty = DependencyProperty.Register("CommandTarget", typeof(IInputElement), typeof(WizardLink));

            // Without this override, the element would look up the ListBoxItem style. With it, the
            // theme style whose key is the WizardLink type is applied.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(WizardLink), new FrameworkPropertyMetadata(typeof(WizardLink)));
        }

        public string Title {
            get { return (string) GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public string Description {
            get { return (string) GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        /// <summary>
        /// These three properties satisfy ICommandSource. They store their values in the dependency
        /// properties, so bindings can supply the command, its parameter and its target.
        /// </summary>
        public ICommand Command {
            get { return (ICommand) GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public IInputElement CommandTarget {
            get { return (IInputElement) GetValue(CommandTargetProperty); }
            set { SetValue(CommandTargetProperty, value); }
        }
    }
}
