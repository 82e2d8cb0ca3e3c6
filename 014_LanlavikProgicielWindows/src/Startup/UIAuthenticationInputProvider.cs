using System.Collections.Generic;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Startup;
using Lanlavik.Progiciel.Windows.Startup.UI.Authentication;
using Lanlavik.Windows;
using Action = Lanlavik.Windows.Input.Action;

namespace Lanlavik.Progiciel.Windows.Startup
{
    /// <summary>
    /// Login of the start sequence (<see cref="StartupManager"/>) through the login form: the form checks the typed
    /// identification with the domains provider and stays open on a refusal; closing it cancels the start.
    /// </summary>
    public class UIAuthenticationInputProvider : IAuthenticationInputProvider
    {
        /// <summary>
        /// Description of the provider, as the start sequence and the login form's domain lookup take it.
        /// </summary>
        public static readonly ObjectDescription<UIAuthenticationInputProvider> Description = new ObjectDescription<UIAuthenticationInputProvider>(ObjectScope.Container);

        /// <summary>
        /// Whether the domain lookup shows the dataset label column (when a domain has one).
        /// </summary>
        public bool ShowDatasetLabels { get; set; }

        /// <summary>
        /// Whether the domain lookup shows the database version column.
        /// </summary>
        public bool ShowDatabaseVersions { get; set; }

        /// <summary>
        /// Actions of the application added to the login form's context menu.
        /// </summary>
        public IEnumerable<Action> AuthenticationCustomActionsList { get; set; }

        public UIAuthenticationInputProvider()
        {
            ShowDatasetLabels = true;
        }

        public User Authenticate(IEnumerable<DomainContextInformation> currentApplicationDomainsList, ClientAuthenticationInfo defaultAuthenticationInfo, out string clientId, out bool isApplicationDomainInitialized, ref string domainDataSetLabel, out ForcingMode forcingMode, out BusinessResult authenticationBr)
        {
            clientId = null;
            isApplicationDomainInitialized = false;
            forcingMode = ForcingMode.None;
            authenticationBr = new BusinessResult();

            var form = new AuthenticationForm(new AuthenticationParam
            {
                DefaultAuthenticationInfo = defaultAuthenticationInfo,
                DefaultDomainDataSetLabel = domainDataSetLabel,
                AuthenticationCustomActionsList = AuthenticationCustomActionsList,
            });
            DialogResult dialogResult = form.ShowDialog();
            // A domain to create or to restore: no user, the start sequence restarts in that mode.
            forcingMode = form.Module.ForcingMode;
            if (dialogResult != DialogResult.OK || form.Module.AuthenticatedUser == null)
            {
                // Cancelled: no user, the start sequence cancels the start.
                return null;
            }

            clientId = form.Module.ClientId;
            isApplicationDomainInitialized = form.Module.IsApplicationDomainInitialized;
            domainDataSetLabel = form.Module.DomainDataSetLabel;
            return form.Module.AuthenticatedUser;
        }

        public void OnWarning(string errorMessage)
        {
            DialogBox.ShowMessage(errorMessage, MessageBoxButton.OK);
        }

        public void OnAuthenticationFail()
        {
        }
    }
}
