using Lanlavik.ComponentModel;
using Lanlavik.Progiciel.Deployment;

namespace Lanlavik.Progiciel.Windows.Deployment
{
    /// <summary>
    /// Deployment provider of the IP clients (updates, patches and parameter packages), as the start sequence and
    /// the update centre use it; applications derive from it (the Porc client's parameter packages).
    /// </summary>
    public class UIDeploymentProvider : DeploymentProviderBase
    {
        /// <summary>
        /// Description of the provider, as the start sequence takes it.
        /// </summary>
        public static readonly ObjectDescription<UIDeploymentProvider> Description = new ObjectDescription<UIDeploymentProvider>(ObjectScope.Session);

        /// <summary>
        /// What the user chose to do with the prepared update at its last notification.
        /// </summary>
        public SetupAction PlannedAction { get; private set; }

        /// <summary>
        /// Shows the prepared update and asks whether to install it now (the application closes) or later; the answer
        /// becomes <see cref="PlannedAction"/> (none when the form is closed otherwise).
        /// </summary>
        public void ShowNotificationAndSetAction(LaunchTiming timing)
        {
            var parameter = new SetupChoiceParameter
            {
                SetupDescription = AcquiredPackageDescription.Description,
                Timing = timing,
                NotificationEnabled = true,
            };
            new UIPatchChoiceForm().ShowDialog(parameter);
            PlannedAction = parameter.ResultAction;
        }
    }
}
