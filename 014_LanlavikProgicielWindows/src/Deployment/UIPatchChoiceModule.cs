/*
 * Holds the bindable state and the two commands of the setup choice dialog, over a
 * SetupChoiceParameter item. The form fills PatchDescription and LaterRightType when a parameter
 * arrives. Each command writes the user's choice into the current item's ResultAction and then
 * runs the shared Ok command. The outcome therefore ends up on the parameter object itself.
 */
using Lanlavik.Progiciel.Data.Deployment;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Progiciel.Windows.Deployment
{
    public class UIPatchChoiceModule : Lanlavik.Windows.Data.UIItemModule<SetupChoiceParameter, SetupChoiceParameterView>
    {
        #region PatchDescription

        /// <summary>
        /// This static descriptor is shared by all instances; the text for each instance is read
        /// and written through the base class's GetValue and SetValue.
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<ItemOfEntity<SetupChoiceParameter>>.ViewValueProperty<UIPatchChoiceModule, string> PatchDescriptionProperty = new ViewValueProperty<UIPatchChoiceModule, string>("PatchDescription");

        public string PatchDescription
        {
            get { return GetValue(PatchDescriptionProperty); }
            set { SetValue(PatchDescriptionProperty, value); }
        }

        #endregion PatchDescription

        #region LaterRightType

        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<ItemOfEntity<SetupChoiceParameter>>.ViewValueProperty<UIPatchChoiceModule, RightType> LaterRightTypeProperty = new ViewValueProperty<UIPatchChoiceModule, RightType>("LaterRightType");

        /// <summary>
        /// The form sets this to Write only when the launch timing is Awaitable, and to None
        /// otherwise.
        /// </summary>
        public RightType LaterRightType
        {
            get { return GetValue(LaterRightTypeProperty); }
            set { SetValue(LaterRightTypeProperty, value); }
        }

        #endregion LaterRightType


        #region InstallNowCommand

        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<ItemOfEntity<SetupChoiceParameter>>.ViewCommandProperty<UIPatchChoiceModule> InstallNowCommandProperty = new ViewCommandProperty<UIPatchChoiceModule>("InstallNowCommand", InstallNowCommandProperty_Execute);

        public ViewCommand InstallNowCommand
        {
            get { return GetValue(InstallNowCommandProperty); }
        }

        /// <summary>
        /// The action is written before Ok executes, so it is already on the item when Ok is
        /// handled.
        /// </summary>
        private static void InstallNowCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<UIPatchChoiceModule> e)
        {
            e.EntityView.Entity.CurrentItem.ResultAction = SetupAction.CloseAndInstall;
            // Both arguments are null, the same call the install-later path makes.
            UICommands.Ok.Execute(null, null);
        }

        #endregion InstallNowCommand

        #region InstallLaterCommand

        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<ItemOfEntity<SetupChoiceParameter>>.ViewCommandProperty<UIPatchChoiceModule> InstallLaterCommandProperty = new ViewCommandProperty<UIPatchChoiceModule>("InstallLaterCommand", InstallLaterCommandProperty_Execute);

        public ViewCommand InstallLaterCommand
        {
            get { return GetValue(InstallLaterCommandProperty); }
        }

        /// <summary>
        /// This matches the install-now handler except that the recorded action is CancelInstall.
        /// </summary>
        private static void InstallLaterCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<UIPatchChoiceModule> e)
        {
            e.EntityView.Entity.CurrentItem.ResultAction = SetupAction.CancelInstall;
            UICommands.Ok.Execute(null, null);
        }

        #endregion InstallLaterCommand

    }
}
