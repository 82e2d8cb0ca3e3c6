/*
 * Backs a licence unlock window with three commands that act on the currently selected item:
 * unlocking its licence, resetting its lock date, and resetting its used volumes. Each command is
 * registered once in a static command property that binds an execute handler and a can-execute
 * handler. An instance getter exposes it, with DependOn attributes naming the current item's
 * database, application, domain and client fields. All three can-execute handlers apply the same
 * rule. Each execute handler collects its outcome in a BusinessResult, passes it to the view
 * through ThrowBusinessResult, and shows a message only when the result reports success.
 */
namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Source du module de gestion de l'entité de base de la fenêtre Déverrouillage Licence
    /// </summary>
    public class LicenceUnlockModule : Lanlavik.Windows.Data.UIItemModule<LicenceUnlockEntity, Lanlavik.Zenrolin.Common.Protection.LicenceUnlockEntityView>
    {
        #region Commandes
        /// <summary>
        /// Commande pour déverrouiller la licence
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<LicenceUnlockEntity>>.ViewCommandProperty<Lanlavik.Zenrolin.Common.LicenceUnlockModule> UnlockLicenceCommandProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<LicenceUnlockEntity>>.ViewCommandProperty<LicenceUnlockModule>("UnlockLicenceCommand", UnlockLicenceCommandProperty_Execute, UnlockLicenceCommandProperty_CanExecute);
        /// <summary>
        /// Commande pour réinitialiser le verrouillage d'une application
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<LicenceUnlockEntity>>.ViewCommandProperty<Lanlavik.Zenrolin.Common.LicenceUnlockModule> ResetLockDateCommandProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<LicenceUnlockEntity>>.ViewCommandProperty<LicenceUnlockModule>("ResetLockDateCommand", ResetLockDateCommandProperty_Execute, ResetLockDateCommandProperty_CanExecute);
        /// <summary>
        /// Commande pour réinitialiser les volumétries d'une application
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<LicenceUnlockEntity>>.ViewCommandProperty<Lanlavik.Zenrolin.Common.LicenceUnlockModule> ResetUsedVolumesCommandProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<LicenceUnlockEntity>>.ViewCommandProperty<LicenceUnlockModule>("ResetUsedVolumesCommand", ResetUsedVolumesExecute, ResetUsedVolumesCanExecute);
        #endregion
        #region Constructeurs
        /// <summary>
        /// Constructeur
        /// </summary>
        public LicenceUnlockModule()
            : base(Lanlavik.Windows.Data.UIModuleBaseOptions.NotNotifyEditing)
        {
            Manager.Add();
        }
        #endregion

        #region Commande UnlockLicenceCommand
        /// <summary>
        /// Commande pour déverrouiller la licence
        /// </summary>
        [Lanlavik.Data.DependOnAttribute("CurrentItem.ClientId")]
        [Lanlavik.Data.DependOnAttribute("CurrentItem.ApplicationName")]
        [Lanlavik.Data.DependOnAttribute("CurrentItem.DomainId")]
        [Lanlavik.Data.DependOnAttribute("CurrentItem.DatabaseName")]
        public Lanlavik.Windows.Input.ViewCommand UnlockLicenceCommand
        {
            // The getter returns the command built from the shared static registration, so the
            // static handlers below receive this module's view through their event args.
            get { return GetValue(UnlockLicenceCommandProperty); }
        }

        /// <summary>
        /// Enables unlocking only for a complete current item; the same rule guards the other two
        /// commands.
        /// </summary>
        private static void UnlockLicenceCommandProperty_CanExecute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandCanExecuteEventArgs<Lanlavik.Zenrolin.Common.LicenceUnlockModule> e)
        {
            // ServerInstanceName and ApplicationName are not checked here. For example,
            // DatabaseName "" or a null DomainId yields false, but an empty ApplicationName still
            // enables the command.
            e.CanExecute = e.EntityView.CurrentItem != null && !string.IsNullOrEmpty(e.EntityView.CurrentItem.DatabaseName) && e.EntityView.CurrentItem.DomainId.HasValue && !string.IsNullOrEmpty(e.EntityView.CurrentItem.ClientId);
        }

        /// <summary>
        /// Reads the stored licence through the installed licence service, then writes it back with
        /// its lock fields refreshed, all under a connection rule aimed at the item's own database.
        /// </summary>
        private static void UnlockLicenceCommandProperty_Execute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<Lanlavik.Zenrolin.Common.LicenceUnlockModule> e)
        {
            Lanlavik.Progiciel.Licence.InstalledLicenceService licenceService = new Lanlavik.Progiciel.Licence.InstalledLicenceService();
            Lanlavik.Data.BusinessResult br = new Lanlavik.Data.BusinessResult();
            // The server and database are read before the connection rule is swapped because the
            // new rule is built from them.
            string serverInstanceName = e.EntityView.CurrentItem.ServerInstanceName;
            string databaseName = e.EntityView.CurrentItem.DatabaseName;
            // ConnectBase holds the connection rule statically, so the current rule is kept here
            // to be put back once the licence calls are done.
            Lanlavik.Data.ConnectionStringRuleBase previousConnectionStringRule = Lanlavik.Data.ConnectBase.ConnectionStringRule;
            // The new rule targets the item's server instance and database with the installation
            // login, so the GetLicence and UpdateLicence calls below run under it.
            Lanlavik.Data.ConnectBase.ChangeConnectionStringRule(new Lanlavik.Data.SettableConnectionStringRule(new System.Data.SqlClient.SqlConnectionStringBuilder { DataSource = serverInstanceName, InitialCatalog = databaseName, UserID = Lanlavik.Data.SqlClient.SqlHelper.LoginInstall, Password = Lanlavik.Data.SqlClient.SqlHelper.PassWordInstall }.ConnectionString));
            // DomainId.Value is read without a check because the can-execute rule already requires
            // DomainId.HasValue.
            Lanlavik.Progiciel.Licence.GetLicenceParameters getLicenceParameters = new Lanlavik.Progiciel.Licence.GetLicenceParameters {ApplicationName = e.EntityView.CurrentItem.ApplicationName, ClientId = e.EntityView.CurrentItem.ClientId, DomainId = e.EntityView.CurrentItem.DomainId.Value};
            Lanlavik.Progiciel.Licence.GetLicenceResponse response = licenceService.GetLicence(getLicenceParameters);
            // A null or failed response skips both the update and the merge, so br keeps its
            // freshly created state.
            if (response != null && response.Br.IsSuccess)
            {
                // The licence is decoded from the response stream; if decoding gives null, no
                // update is sent, but the successful response result is still merged below.
                Lanlavik.Progiciel.Data.Licence.InstalledLicence licence = Lanlavik.Progiciel.Data.Licence.LicenceDataContainer.GetInstalledLicenceFromStream(response.Stream);
                if (licence != null)
                {
                    // The update reuses the identity from the get parameters and keeps
                    // LastActivation and AcceptedTermsOfUse from the stored licence. Only the
                    // expiration and locking fields are replaced.
                    Lanlavik.Progiciel.Licence.UpdateLicenceParameters updateParam = new Lanlavik.Progiciel.Licence.UpdateLicenceParameters();
                    updateParam.ApplicationName = getLicenceParameters.ApplicationName;
                    updateParam.ClientId = getLicenceParameters.ClientId;
                    updateParam.DomainId = getLicenceParameters.DomainId;
                    updateParam.LastActivation = licence.LastActivation;
                    updateParam.AcceptedTermsOfUse = licence.AcceptedTermsOfUse;
                    // Both date fields get a new value from EncodeDateToGuid, which is called with
                    // no argument.
                    updateParam.ActivationExpirationDate = Lanlavik.Security.DateEncoding.EncodeDateToGuid();
                    updateParam.LockingDate = Lanlavik.Security.DateEncoding.EncodeDateToGuid();
                    // An empty locking reason goes with the new locking date.
                    updateParam.LockingReason = System.String.Empty;
                    licenceService.UpdateLicence(updateParam);
                }
                br.Merge(response.Br);
            }
            // The previous rule is restored before the result is shown, so later data access uses
            // the original connection again.
            Lanlavik.Data.ConnectBase.ChangeConnectionStringRule(previousConnectionStringRule);
            e.EntityView.ThrowBusinessResult(br);
            if (br.IsSuccess)
            {
                // The confirmation text comes from application resources and appears only after a
                // successful result.
                Lanlavik.Windows.DialogBox.Confirm(Lanlavik.ApplicationResources.Instance.GetString("Application.LicenceUnlockForm.UnlockingSuccessful"));
            }
        }
        #endregion

        #region Commande ResetLockDateCommand
        /// <summary>
        /// Commande pour réinitialiser le verouillage d'une application
        /// </summary>
        [Lanlavik.Data.DependOnAttribute("CurrentItem.DatabaseName")]
        [Lanlavik.Data.DependOnAttribute("CurrentItem.ApplicationName")]
        [Lanlavik.Data.DependOnAttribute("CurrentItem.DomainId")]
        [Lanlavik.Data.DependOnAttribute("CurrentItem.ClientId")]
        public Lanlavik.Windows.Input.ViewCommand ResetLockDateCommand
        {
            get { return GetValue(ResetLockDateCommandProperty); }
        }

        private static void ResetLockDateCommandProperty_CanExecute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandCanExecuteEventArgs<Lanlavik.Zenrolin.Common.LicenceUnlockModule> e)
        {
            e.CanExecute = e.EntityView.CurrentItem != null && !string.IsNullOrEmpty(e.EntityView.CurrentItem.DatabaseName) && e.EntityView.CurrentItem.DomainId.HasValue && !string.IsNullOrEmpty(e.EntityView.CurrentItem.ClientId);
        }

        /// <summary>
        /// Resets the last-use date of the current item's licence through DBLicenceProvider, which
        /// receives the server and database names directly.
        /// </summary>
        private static void ResetLockDateCommandProperty_Execute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<Lanlavik.Zenrolin.Common.LicenceUnlockModule> e)
        {
            Lanlavik.Data.BusinessResult br = new Lanlavik.Data.BusinessResult();
            // EndEdit comes first so that pending edits on the current item are committed before
            // its fields are passed to the provider.
            e.EntityView.EndEdit();
            // With no current item, br stays as created and no provider call is made.
            if (e.EntityView.CurrentItem != null)
            {
                // The out parameter replaces br with the provider's own result. DomainId.Value
                // relies on the can-execute rule.
                Lanlavik.Progiciel.Data.Licence.DBLicenceProvider.UpdateLastDateUse(e.EntityView.CurrentItem.ServerInstanceName, e.EntityView.CurrentItem.DatabaseName, e.EntityView.CurrentItem.ClientId, e.EntityView.CurrentItem.DomainId.Value, e.EntityView.CurrentItem.ApplicationName, true, out br);
            }
            e.EntityView.ThrowBusinessResult(br);
            if (br.IsSuccess)
            {
                Lanlavik.Windows.DialogBox.Confirm(Lanlavik.ApplicationResources.Instance.GetString("Application.LicenceUnlockForm.LockDateResetSuccessful"));
            }
        }
        #endregion

        #region Commande ResetUsedVolumes
        /// <summary>
        /// Commande pour réinitialiser les volumétries d'une application
        /// </summary>
        [Lanlavik.Data.DependOnAttribute("CurrentItem.DatabaseName")]
        [Lanlavik.Data.DependOnAttribute("CurrentItem.ClientId")]
        [Lanlavik.Data.DependOnAttribute("CurrentItem.ApplicationName")]
        [Lanlavik.Data.DependOnAttribute("CurrentItem.DomainId")]
        public Lanlavik.Windows.Input.ViewCommand ResetUsedVolumesCommand
        {
            get { return GetValue(ResetUsedVolumesCommandProperty); }
        }

        /// <summary>
        /// Resets the used volumes of the current item's application on its own database, or
        /// reports a warning when no domain is set.
        /// </summary>
        private static void ResetUsedVolumesExecute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<Lanlavik.Zenrolin.Common.LicenceUnlockModule> e)
        {
            Lanlavik.Zenrolin.Common.Protection.LicenceUnlockEntityView entity = e.EntityView.CurrentItem;
            Lanlavik.Data.BusinessResult br = new Lanlavik.Data.BusinessResult();
            if (entity.DomainId == null)
            {
                // The warning is attached to the DomainId property of the underlying entity, so
                // the view can point at that field; no database call is made on this branch.
                br.EntitiesRef[entity.Entity].PropertiesRef[Lanlavik.Zenrolin.Common.Protection.LicenceUnlockEntityView.DomainIdProperty.Name].Violations.Add(Lanlavik.Data.BusinessErrorKinds.ApplicationBase, Lanlavik.Data.BusinessViolationLevel.Warning, Lanlavik.ApplicationResources.Instance.GetString("Application.LicenceUnlockForm.NoDomainProvidedWarning"));
            }
            else
            {
                // The wait status is switched on only around the database work, and the finally
                // block switches it off even if SetUsedVolumes throws.
                Lanlavik.Wait.EnableWaitStatus();
                try
                {
                    // A dedicated connection with the installation login is opened for this one
                    // call and disposed by the using statement right after it.
                    using (Lanlavik.Progiciel.Data.Connect db = new Lanlavik.Progiciel.Data.Connect(entity.ServerInstanceName, entity.DatabaseName, Lanlavik.Data.SqlClient.SqlHelper.LoginInstall, Lanlavik.Data.SqlClient.SqlHelper.PassWordInstall))
                    Lanlavik.Progiciel.Data.Licence.DBLicenceProvider.SetUsedVolumes(entity.ClientId, entity.DomainId.Value, entity.ApplicationName, null, db, out br);
                }
                finally
                {
                    Lanlavik.Wait.DisableWaitStatus();
                }
                // Unlike the other two commands, the success message is shown before
                // ThrowBusinessResult is called.
                if (br.IsSuccess)
                {
                    Lanlavik.Windows.DialogBox.ShowMessage(Lanlavik.ApplicationResources.Instance.GetString("Application.LicenceUnlockForm.VolumesSuccessfullyResetted"), System.Windows.MessageBoxButton.OK);
                }
            }
            // This call runs on both branches, so the domain warning and the provider result both
            // reach the view.
            e.EntityView.ThrowBusinessResult(br);
        }

        private static void ResetUsedVolumesCanExecute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandCanExecuteEventArgs<Lanlavik.Zenrolin.Common.LicenceUnlockModule> e)
        {
            // This is the same rule as the other two commands, so DomainId is never null when
            // ResetUsedVolumesExecute runs from an enabled command.
            e.CanExecute = e.EntityView.CurrentItem != null && !string.IsNullOrEmpty(e.EntityView.CurrentItem.DatabaseName) && e.EntityView.CurrentItem.DomainId.HasValue && !string.IsNullOrEmpty(e.EntityView.CurrentItem.ClientId);
        }
        #endregion
    }
}
