using Lanlavik.Windows.Data;

namespace Lanlavik.Progiciel.Windows.Deployment
{
    /// <summary>
    /// View of the patch choice (<see cref="SetupChoiceParameter"/>): the action the user chose.
    /// </summary>
    public class SetupChoiceParameterView : EntityViewBase<SetupChoiceParameter>
    {
        public static readonly EntityValueProperty<SetupChoiceParameterView, SetupAction> ResultActionProperty = new EntityValueProperty<SetupChoiceParameterView, SetupAction>("ResultAction");

        /// <summary>
        /// The action chosen for the patch.
        /// </summary>
        public SetupAction ResultAction
        {
            get { return GetValue(ResultActionProperty); }
            set { SetValue(ResultActionProperty, value); }
        }
    }
}
