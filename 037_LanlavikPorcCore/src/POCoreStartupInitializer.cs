using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Printing;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Deployment;
using Lanlavik.Diagnostics;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.Administration;
using Lanlavik.Porc.Common.Startup;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Boars.Exports;
using Lanlavik.Porc.Core.Breeding.Exports;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Controls;
using Lanlavik.Porc.Core.Common.Initialization;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Common.Repositories.Imports;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Common.Results;
using Lanlavik.Porc.Core.Common.Specifications;
using Lanlavik.Porc.Core.Common.Tasks;
using Lanlavik.Porc.Core.Common.Tools.DateCalculators;
using Lanlavik.Porc.Core.Common.Views;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Genetic.Exports;
using Lanlavik.Porc.Core.Health.Exports;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Mobility;
using Lanlavik.Porc.Core.Specific.Lorratro;
using Lanlavik.Porc.Core.Specific.TopigsSesame;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel;
using Lanlavik.Progiciel.Configuration;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.Data.Task;
using Lanlavik.Progiciel.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Startup;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Progiciel.Windows.Controls;
using Lanlavik.Progiciel.Windows.Controls.PostalAddress;
using Lanlavik.Resources;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Configuration;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core
{
    /// <summary>
    /// Classe d'initialisation de la couche métier
    /// </summary>
    public class POCoreStartupInitializer : IStartupInitializer
    {
        #region Initialisation au démarrage
        /// <summary>
        /// Initialisation au démarrage de l'application
        /// </summary>
        public void Startup()
        {
            // Fournisseur de données des localisations
            LocationHelper.RegisterLocationDataProvider(LocationDataProvider.Description);

            // Commandes
            POCommands.UpdatePartnersLicenceCommand = new UIDelegateCommand("UpdatePartnersLicence", typeof(object), UpdatePartnersLicenceCommandExecuted);
            // Each command is bound once at startup; its name string is the command's identifier.
            POCommands.BreedingShowCommand = new UIDelegateCommand("BreedingShowCommand", typeof(object), BreedingShowCommandExecuted);
            POCommands.ChangeLevelCommand = new UIDelegateCommand("ChangeLevelCommand", typeof(object), ChangeLevel_Execute);
            // Report selection and printer setup are handled by static report managers; deleting
            // printer settings and the assistance and date calculator windows use the instance
            // handlers below.
            POCommands.SelectBreedingReportCommand = new UIDelegateCommand("SelectBreedingReportCommand", typeof(object), BreedingReportManager.SelectBreedingReportCommandExecuted);
            POCommands.SetPrinterSettingsCommand = new UIDelegateCommand("SetPrinterSettingsCommand", typeof(object), ReportManager.SetPrinterSettingsCommandExecuted);
            POCommands.DeletePrinterSettingsCommand = new UIDelegateCommand("DeletePrinterSettingsCommand", typeof(object), this.DeletePrinterSettingsCommandExecuted);
            POCommands.AssistanceShowCommand = new UIDelegateCommand("AssistanceShowCommand", typeof(object), this.AssistanceShowCommandExecuted);
            POCommands.DateCalculatorShowCommand = new UIDelegateCommand("DateCalculatorShowCommand", typeof(object), this.DateCalculatorShowCommandExecuted);

            // Catégorie et niveau d'état d'un filtre
            FormatStateBehaviorBase.RegisterBehavior(new FilterLogCommandFormatStateBehavior());
        }
        #endregion

        #region Construction du StartupManager

        /// <summary>
        /// Construit le gestionnaire de démarrage supplémentaire
        /// </summary>
        /// <param name="mode">Mode de démarrage</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Décomposer une méthode d'initialisation peut nuire à la compréhension.")]
        public void BuildStartupManager(StartupMode mode)
        {
            // Configure le déploiement
            if (mode == StartupMode.Install)
            {
                // Traduit la description commune pour prendre en compte les traductions spécifiques
                StartupManager.SetupProviderDescription.TranslateFor(PODeploymentProvider.PODescription);
            }
        }

        #endregion

        #region Initialisation du domaine de l'application

        /// <summary>
        /// Initialise le domaine de l'application pour l'utilisateur en cours
        /// </summary>
        /// <returns>
        /// True si les contrôles d'initialisation du domaine ont réussis.
        /// False si lors des contrôles une incohérence est detecté. L'application peut alors ne pas s'ouvrir.
        /// </returns>
        public bool InitializeDomain()
        {
            // Résultat de l'opération
            var br = new BusinessResult();

            #region Vérification des informations d'une licence

            // Licence installée
            var licence = ClientContext.Current.InstalledLicence;

            // Licences fournisseur
            if (licence.ClientKind == ClientKind.ProviderTraining || licence.ClientKind == ClientKind.ProviderConception)
            {
                // Vérifie la saisie du numéro
                if (InputLicenseInitializationFormProxy.Instance.ShowDialog() == DialogResult.Cancel)
                {
                    // Cancelling the serial-number entry stops the domain initialisation for
                    // provider licences.
                    return false;
                }
            }

            // Licences "non fournisseur"
            else
            {
                // Met à jour Licence + vérifie le serial number
                br.Merge(
                    ServiceProviderHelper<ILicenseInitializationService>.Instance.InitProviderLicense(
                        new Guid(ClientContext.Current.UserId)));
            }

            // Affiche les erreurs éventuelles
            if (br.HasViolations())
            {
                // Affiche le message d'erreur
                UIBusinessResultHelper.ShowViolations(br, false);
            }

            // Retourne True si tout c'est bien passé
            return br.IsSuccess;

            #endregion
        }

        #endregion

        #region Actions après le choix du domaine

        /// <summary>
        /// Effectue les actions après le choix du domaine.
        /// </summary>
        /// <param name="isVisualApplication">
        /// Indique si l'action est destinée à une application visuelle.
        /// Les actions de chargements de données de préférences sont réalisées uniquement pour les applications visuelles.
        /// </param>
        /// <returns>Indique si le résultat est satisfaisant</returns>
        public Lanlavik.Data.BusinessResult<Lanlavik.Progiciel.Data.Domain.AfterDomainIsSelectedResult>
            AfterDomainIsSelected(bool isVisualApplication)
        {
            // Lance le message "Patientez svp"
            Wait.ShowWaitStatus();

            // Ferme de l'utilisateur
            FarmGroup farmGroup = null;

            #region LookupHelper

            // Enregistre les informations nécessaires pour Lookup Helper
            if (isVisualApplication)
            {
                foreach (POFunction function in POFunctionHelper.AllFunctions)
                {
                    // Ajoute la function
                    FunctionManager.Instance.AddFunction(function.Function);
                }
            }

            #endregion

            // The result starts as Success. Only the explicit early returns set Value to Aborted.
            // A violation merged later leaves Value at Success but makes IsSuccess false, and that
            // skips every later step, so callers must check both.
            var br = new BusinessResult<AfterDomainIsSelectedResult>
                {
                    Value = AfterDomainIsSelectedResult.Success
                };

            #region Vérifier si la ferme d'un licence fournisseur n'est pas déjà associé au numero de série

            /* C'est control se déclenche uniquement sur les "licence associer a une ferme" et non paramétrer.
             * Cas 1 : licence fournisseur et ferme n'existe pas OU
             * Cas 2 : licence fournisseur et ferme existe mais surrogateId non paramétré
             * Logiquement, on devrait pas passé dans Cas 2, mais s'il ya assistant paramètre de la ferme et non reprise en donnée le cas peut ce déclencher.
             * On verifie aussi l'existance de l'user.
             * Le principe c'est de donnée accès a l'entreprise en tant que invité, (saisie numero de série)
             * Durant l'execution du control, on vérifie si le tier est associé au numero de série,
             * Dans se cas le user n'a pas encor crée, est toujours dans la mode invité
             * L'Ecran sera prennent la licence du tier associé au numéro de série
             */

            // Licence
            Lanlavik.Progiciel.Data.Licence.InstalledLicence licence = Lanlavik.Progiciel.ServiceModel.ClientContext.Current.InstalledLicence;

            // Vérifie s'il s'agit d'une licence fournisseur (Formation)
            if (licence.ClientKind == Lanlavik.Progiciel.Data.Licence.ClientKind.ProviderTraining
                && licence.ProviderLicence != null)
            {
                // Récupère la ferme associée à la licence
                BusinessResult<FarmGroup> brFarmGroup = ServiceProviderHelper<IFarmGroupService>.Instance.LoadFarmGroup(licence.ClientId);

                // Met à jour BusinessResult
                br.Merge(brFarmGroup);

                // OK
                if (br.IsSuccess == true && brFarmGroup.Value == null)
                {
                    // Recherche un user qui n'a pas encor une ferme (mode invité)
                    BusinessResult<HostedUser> brUser = ServiceProviderHelper<IHostedUserService>.Instance.LoadHostedUserByUserDirectoryId(new Guid(ClientContext.Current.UserId));

                    // Met à jour BusinessResult
                    br.Merge(brUser);

                    // OK
                    if (br.IsSuccess == true && brUser.Value != null)
                    {
                        // Demande la saisie du numéro de série
                        if (isVisualApplication == false || InputLicenseInitializationFormProxy.Instance.ShowDialog() == DialogResult.Cancel)
                        {
                            // Interrompt (le numéro de série n'a pas été saisi)
                            br.Value = AfterDomainIsSelectedResult.Aborted;
                            return br;
                        }
                    }
                    else
                    {
                        // Interrompt
                        br.Value = AfterDomainIsSelectedResult.Aborted;
                        return br;
                    }
                }
            }

            #endregion

            #region Instancie Provider consommable

            // Recuperation du service provider
            IObjectProvider op = new ObjectContext();

            #endregion

            #region Récupére les information User (User, Profile)

            // Charger les informations User de l'utilisateur
            BusinessResult<POUserData> brUserData = ServiceProviderHelper<IPOUserService>.Instance.LoadUserDataByUserDirectoryId(new Guid(ClientContext.Current.UserId));

            // Verifie si pas d'errur trouve
            if (!brUserData.IsSuccess)
            {
                // When loading the user data fails, the opening stops before anything reads
                // brUserData.Value. Its violations are not merged into br.
                br.Value = AfterDomainIsSelectedResult.Aborted;
                return br;
            }

            // User and profile stay null when br already holds a failure from the training-licence
            // check. Every later read of them sits behind a br.IsSuccess test.
            POUser user = null;
            POProfile profile = null;

            // Verifie si le BussinessResult en succès
            if (br.IsSuccess == true)
            {
                // Définir l'utilisateur courant
                user = brUserData.Value.User;

                // Definit profile de l'user
                profile = brUserData.Value.Profile;
            }

            #endregion

            #region Verifier si la ferme est dans la base cliente

            // Traitement spécifique pour les profils
            if (br.IsSuccess == true)
            {
                // Profile avec tout les entreprises de l'etablissement
                if (user.FarmGroupId.IsNullOrEmpty())
                {
                    // Controle si l'entreprise est fournisseur
                    if (licence.ClientId != licence.ProviderClientId)
                    {
                        // Interrompt
                        br.Value = AfterDomainIsSelectedResult.Aborted;
                        return br;
                    }
                }

                // Profile avec seulement une entreprise
                else
                {
                    // Charger les informations de la ferme du profil user (etablissement)
                    BusinessResult<Lanlavik.Porc.Core.Company.FarmGroup> brFarmGroup = ServiceProviderHelper<IFarmGroupService>.Instance.LoadFarmGroup((Guid)user.FarmGroupId);
                    // The load result is merged before the ClientId comparison, so a load failure
                    // skips the comparison and every later step.
                    br.Merge(brFarmGroup);
                    farmGroup = brFarmGroup.Value;

                    // Verifie si la ferme a pas d'erreur de metier et si elle n'existe pas dans la base cliente (changement de domaine utilisateur)
                    if (br.IsSuccess == true && farmGroup != null && farmGroup.ClientId != licence.ClientId)
                    {
                        // Retoure faux
                        br.Value = AfterDomainIsSelectedResult.Aborted;
                        return br;
                    }
                }
            }

            #endregion

            #region Set Id de l'user dans l'user courant

            // Definit les informations usuelles du compte utilisateur
            if (br.IsSuccess == true)
            {
                // CurrentUserName is set here and reset to empty in LogOff.
                this.CurrentUserName = user.FirstName;
                UserContext.Current.Id = user.Id;
                UserContext.Current.UserFarmGroupId = user.FarmGroupId;
                UserContext.Current.IsAdmin = user.IsAdmin;

                // Profil
                UserContext.Current.Profile = profile;

                // Initialise le contexte de la spécification courante
                var brSpecification = ServiceProviderHelper<ISpecificationService>.Instance.LoadCurrentSpecification(UserContext.Current.UserFarmGroupId);
                // A null specification is not reported as an error. The specification context is
                // then left as it was, and later steps read its Id.
                br.Merge(brSpecification);
                if (br.IsSuccess == true && brSpecification.Value != null)
                {
                    // Affecte la spécification courante
                    UserContext.Current.Specification = brSpecification.Value;
                }

                #endregion

                #region Chargement précédente des préférences utilisateur

                // Preference data is loaded only for a visual application. A non-visual run goes
                // straight to the end, with the user context set.
                if (br.IsSuccess == true && isVisualApplication == true)
                {
                    // Chargement précédente des définitions des préférences 
                    // (ne pas attendre le chargement pour répondre plus vite à l'utilisateur).
                    op.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description)
                        .PreLoadPreferenceDefinitionAsync(UserContext.Current.Specification.Id);

                    // Chargement précédente des préférences dans la spécification
                    // (on attend le chargement puisqu'elles peuvent rendre inutilisables certains menus [Lot Agile])
                    br.Merge(op.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description)
                        .PreloadPreferenceSpecification(UserContext.Current.Specification.Id));
                }
                #endregion

                #region Chargement des présentations

                if (br.IsSuccess == true && isVisualApplication == true)
                {
                    // Liste des types de présentations que l'on doit attendre
                    var brAnormales = new List<ViewKind>()
                                                          {
                                                              ViewKind.Batch,
                                                              ViewKind.Localization
                                                          };

                    // Verifie si pas utilisateur est pas admin
                    if (user.FarmGroupId.IsNullOrEmpty() || farmGroup == null || farmGroup.FarmGroupType != FarmGroupType.Producer)
                    {
                        // Ajout des presentation anormale a charger
                        brAnormales.Add(ViewKind.User);
                    }

                    // LoadViews waits only for the kinds in this list. The User kind is added when
                    // the user has no establishment or the farm group is not a producer.
                    br.Merge(op.InstanceFor<ViewDataProvider>(ViewDataProvider.Description)
                            .LoadViews(UserContext.Current.Specification.Id, UserContext.Current.Id, null,
                                       brAnormales));
                }

                #endregion

                #region Initialisation du contexte de navigation

                // This must run after the specification and the preference specification are
                // loaded, because it reads UserContext.Current.Specification and the user's farm
                // preferences. It merges its own service errors into br. It returns false whenever
                // no farm could be settled, and that aborts the opening.
                if (br.IsSuccess == true && isVisualApplication == true && !InitializeNavigationContext(user, profile, licence, br))
                {
                    br.Value = AfterDomainIsSelectedResult.Aborted;
                    return br;
                }

                #endregion

                #region Initialisation des définitions des préférences

                if (br.IsSuccess == true && isVisualApplication == true)
                {
                    // This runs after the navigation context is settled. Its violations are
                    // displayed but not merged into br, so a failure here does not stop the
                    // opening.
                    InitializePreferenceDefinitions();
                }

                #endregion

                #region Chargement asynchrone des éléments techniques de l'élevage

                // Démarre le chargement
                if (br.IsSuccess == true && isVisualApplication == true)
                {
                    // Critères de résultats
                    op.InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).PreloadAsync();

                    // Modèles de résultats
                    op.InstanceFor<ResultModelDataProvider>(ResultModelDataProvider.Description).LoadResultModelsAsync();

                    // Santé / Elevage
                    op.InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).PreloadAsync();
                    // These preloads are started without waiting. Their failures never reach br,
                    // so the opening goes on while they load.
                    op.InstanceFor<HealthUnitDataProvider>(HealthUnitDataProvider.Description).PreloadAsync(UserContext.Current.Specification.Id);
                    op.InstanceFor<UnitFactorDataProvider>(UnitFactorDataProvider.Description).PreloadAsync(UserContext.Current.Specification.Id);
                    op.InstanceFor<HealthReasonFamilyDataProvider>(HealthReasonFamilyDataProvider.Description).PreloadAsync();
                    op.InstanceFor<AdministrationRouteDataProvider>(AdministrationRouteDataProvider.Description).PreloadAsync();
                }

                #endregion

                #region Contrôle des derniers paramètrages à l'ouverture suite à une mise à jour de l'application

                // Uniquement si l'application est en mode direct
                if (br.IsSuccess == true && isVisualApplication == true && ServiceProvider.Instance.CurrentConfigurationType == ConfigurationType.Direct)
                {
                    // Parameter updates after an application update are run only in Direct
                    // configuration; any other configuration type skips them.
                    br.Merge(op.InstanceFor<IDeploymentProvider>(StartupManager.SetupProviderDescription).LaunchParamUpdates(Lanlavik.Progiciel.Windows.Application.Current.ApplicationInfo, null));
                }

                #endregion
            }
            // This is reached both after a full run and after a merged failure. In the second case
            // Value is still Success while br carries the violations.
            return br;
        }

        #endregion

        #region Mise à jour de la licence

        /// <summary>
        /// Met à jour la licence
        /// </summary>
        /// <returns>Indique si le résultat est satisfaisant</returns>
        public bool LicenceUpdated()
        {
            // Licence installée
            Lanlavik.Progiciel.Data.Licence.InstalledLicence installedLicence = ClientContext.Current.InstalledLicence;

            // Résultat de l'opération
            var br = new BusinessResult();

            #region Vérification du ClientId
            // Toutes les fonctionnalités
            List<POFunction> listFunctions = POFunctionHelper.AllFunctions;

            // Fonctionnalités à mettre à jour
            var idFunctions = new List<string>();

            // Charger les informations User de l'utilisateur
            BusinessResult<POUser> brPOUser = ServiceProviderHelper<IPOUserService>.Instance.LoadUserByUserDirectoryId(new Guid(ClientContext.Current.UserId));

            // Résultat métier
            if (!brPOUser.HasViolations(BusinessErrorKindsCore.UserUnknown))
            {
                // Effectue le chargement de la domaine utilisateur
                BusinessResult<User> brUserDirectory = ServiceProviderHelper<IPOUserService>.Instance.LoadUserDirectory(new Guid(ClientContext.Current.UserId));

                // Met à jour le BusinessResult
                br.Merge(brUserDirectory);

                // OK
                if (br.IsSuccess == true && brUserDirectory.Value != null
                    && string.IsNullOrEmpty(brUserDirectory.Value.ClientId) == false
                    && brUserDirectory.Value.ClientId.Equals(ClientContext.Current.InstalledLicence.ClientId,
                                                             StringComparison.InvariantCultureIgnoreCase) == false)
                {
                    // Met à jour les paramètres utilisateur
                    br.Merge(ServiceProviderHelper<ILicenseInitializationService>.Instance.UpdateClientId(
                        brUserDirectory.Value.ClientId, Lanlavik.Progiciel.ServiceModel.ClientContext.Current.
                                                            InstalledLicence.ClientId));
                }
            }

            else
            {
                // When the user is unknown, the UserUnknown violation is merged. This blocks both
                // the profile function removal and the licence update below.
                br.Merge(brPOUser);
            }
            #endregion

            #region Récupération des fonctions à remettre à jour
            // A function is withdrawn when it is not allowed for the licence country or not
            // covered by a licensed module.
            if (br.IsSuccess == true)
            {
                // Ajout des fonctions supprimées
                foreach (var f in listFunctions)
                {
                    // Verification si cela a ne pas le droit ; Ou cela n'a pas le module
                    if (POFunctionHelper.HasCountryFunction(f, EnumHelper.GetValueOfEnum<CountryCode>(installedLicence.Country)) == false || POFunctionHelper.HasLicenseModuleFunction(f, installedLicence) == false)
                    {
                        // On enregistre
                        idFunctions.Add(f.Id);
                    }
                }

                // Vérifie si de fonction a retirée du profile. Et s'il trouve l'user
                if (idFunctions.Count != 0 && brPOUser.Value != null)
                {
                    // Retire dans le profile l'accès aux fonctionnalitées
                    br.Merge(ServiceProviderHelper<IPOProfileService>.Instance.UpdateProfileLicence(new POContext()
                    {
                        FarmGroupId = brPOUser.Value.FarmGroupId
                    }, idFunctions));
                }
            }
            #endregion
            #region Mise à jour de la licence

            // Mise à jour de la licence
            if (br.IsSuccess == true)
            {
                // The result of this call is not merged, so the value returned only reflects the
                // steps before it.
                ServiceProviderHelper<ILicenseInitializationService>.Instance.UpdateLicence();
            }

            #endregion

            // Retourne True si tout c'est bien passé
            return br.IsSuccess;
        }

        #endregion

        #region Déconnexion de l'utilisateur et des préférences de toutes données utilisateur

        /// <summary>
        /// Déconnexion de l'utilisateur et nettoyage de toutes données utilisateur.
        /// </summary>
        /// <returns>Indique si le résultat est satisfaisant</returns>
        public bool LogOff()
        {
            // Nouveau provider
            ObjectContext op = new ObjectContext();

            // Nettoie les préférences du userData
            op.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).ClearUserPreference();

            // Nettoie les présentations locales
            op.InstanceFor<ViewDataProvider>(ViewDataProvider.Description).Clear(null);

            // Nettoie le contexte de navigation global
            op.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).ClearGlobalNavigationContext();

            // Déconnexion de utilisateur
            UserContext.Clear();
            // The user name is cleared after UserContext, so no user name outlives its context.
            this.CurrentUserName = string.Empty;

            // Log-off always reports success; the clearing calls return nothing to check.
            return true;
        }

        #endregion

        #region Propriétés

        /// <summary>
        /// Obtient le nom de l'utilisateur courant.
        /// </summary>
        public string CurrentUserName { get; private set; }

        #endregion

        #region Méthodes privées de classe

        /// <summary>
        /// Permet d'initialiser les Définitions des préférences.
        /// </summary>
        private static void InitializePreferenceDefinitions()
        {
            // Services
            IObjectProvider op = new ObjectContext();

            // Résultat de l'opération
            var br = POPreferenceHelper.InitializeEntityViewProperties<PreferenceTargetAlert, Breeding.Preferences.InputPreferenceTargetAlert.PreferenceTargetAlertView>(op);
            // Each definition is initialised only while the previous ones succeeded, so the first
            // failure leaves the rest uninitialised.
            if (br.IsSuccess == true)
            {
                br.Merge(POPreferenceHelper.InitializeEntityViewProperties<PreferenceLimit, Breeding.Preferences.InputPreferenceLimit.PreferenceLimitView>(op));
            }
            if (br.IsSuccess == true)
            {
                br.Merge(POPreferenceHelper.InitializeEntityViewProperties<PreferenceAverageValue, Breeding.Preferences.InputAverageValue.PreferenceAverageValueView>(op));
            }
            if (br.IsSuccess == true)
            {
                br.Merge(POPreferenceHelper.InitializeEntityViewProperties<PreferenceAverageValue, Breeding.Batches.InputBatchShedulePreferenceAverageValue.PreferenceAverageValueView>(op));
            }
            if (br.IsSuccess == true)
            {
                br.Merge(POPreferenceHelper.InitializeEntityViewProperties<PreferenceInputFarm, Breeding.Preferences.InputPreferenceInput.PreferenceInputFarmView>(op));
            }
            if (br.IsSuccess == true)
            {
                br.Merge(POPreferenceHelper.InitializeEntityViewProperties<PreferenceInputProductionUnit, Breeding.Preferences.InputPreferenceInput.PreferenceInputProductionUnitView>(op));
            }
            if (br.IsSuccess == true)
            {
                br.Merge(POPreferenceHelper.InitializeEntityViewProperties<PreferenceBatchesManagement, Breeding.Preferences.InputPreferenceInput.PreferenceBatchesManagementView>(op));
            }

            // Violations are shown here and not returned. The caller cannot tell that
            // initialisation failed.
            if (br.HasViolations())
            {
                // Affiche le message d'erreur métier
                UIBusinessResultHelper.ShowViolations(br, false);
            }
        }

        /// <summary>
        /// Initialise le contexte de navigation
        /// </summary>
        /// <param name="user">Utilisateur</param>
        /// <param name="profile">Profil</param>
        /// <param name="licence">Licence</param>
        /// <param name="br">Résultat de la méthode appelante</param>
        /// <returns>Indique si le choix est correcte</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Décomposer une méthode d'initialisation peut nuire à la compréhension.")]
        private static bool InitializeNavigationContext(POUser user, POProfile profile, Lanlavik.Progiciel.Data.Licence.InstalledLicence licence, BusinessResult br)
        {
            // Services
            IObjectProvider op = new ObjectContext();

            // Indique si un chois de la ferme a été fait
            bool isChoice = false;

            // Indique si l'utilisateur n'a pas à choisir d'atelier
            bool isPO = false;

            // Contexte : global
            NavigationContext navigationContext = op.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;

            // Farm and production unit are cleared first, so that a selection left in the global
            // context from an earlier session cannot survive. Only the branches below set them
            // again.
            navigationContext.FarmGroupId = user.FarmGroupId;
            navigationContext.FarmId = null;
            navigationContext.ProductionUnitId = null;

            // Détermination du type d'utilisateur

            // Pas d'établissement => L'utilisateur est un administrateur général ou un hôte hébergé.
            if (user.FarmGroupId.IsNullOrEmpty())
            {
                // With no establishment, the Agency level right alone decides whether the user
                // skips the production-unit choice.
                isPO = POFunctionHelper.HasProfileLevelRight(profile, AppLevel.Agency);
            }

            // Etablissement => L'utilisateur peut choisir l'entreprise dans laquelle il souhaite travailler.
            else
            {
                // Module de licence souscrit
                isPO = POFunctionHelper.HasProfileLevelRight(profile, AppLevel.Establishment) && LicenseHelper.HasLicenseModule(licence, LicenseModule.PropertyPortfolio);
            }

            // Admin, pas de choix de l'atelier
            if (isPO)
            {
                // Users at agency or establishment level accept the context with only FarmGroupId
                // set.
                isChoice = true;
            }

            // Pas Admin, choix de l'atelier
            else
            {
                // Charger les informations du portfolio utilisateur
                BusinessResult<List<ProductionUnit>> brProductionUnits = op.InstanceFor<PortFolioDataProvider>(PortFolioDataProvider.Description).LoadProductionUnitsOfPortFolio(navigationContext.POContext, user.Id, profile.Id);
                // Errors from the portfolio load reach the caller's result, and the violations are
                // shown at the end of AfterDomainIsSelected's caller flow.
                br.Merge(brProductionUnits);

                // After a merged failure, isChoice stays false and the opening is aborted.
                if (br.IsSuccess == true)
                {
                    // Aucun atelier dans le portfolio
                    if (brProductionUnits.Value == null || brProductionUnits.Value.Count == 0)
                    {
                        // Produit Lot Network
                        if (LicenseHelper.HasLicenseModule(licence, LicenseModule.PropertyPortfolio) == true)
                        {
                            // Message d'erreur
                            br.AddError(BusinessErrorKindsCore.InitializationContextEmptyPortFolio, "Core.Common.Errors.InitializationNavigationEmptyPortFolio");
                        }

                        // Produit Lot Agile
                        else if (POFunctionHelper.HasProfileLevelRight(profile, AppLevel.Farm) == false)
                        {
                            // Message d'erreur
                            br.AddError(BusinessErrorKindsCore.InitializationContextEmptyPortFolio, "Core.Common.Errors.FarmNotAuthorized");
                        }

                        // Produit Lot Solo
                        else
                        {
                            // Charge la seul entreprise disponible (En effet, Lot Solo pas de choix, Portfolio par entreprise)
                            BusinessResult<IList<Farm>> brFarm = op.InstanceFor<FarmDataProvider>(FarmDataProvider.Description)
                                .LoadFarms(navigationContext.POContext);

                            // A farm is taken only when exactly one is returned. Zero or several
                            // farms leave isChoice false, and the opening is aborted without a
                            // message. Errors from this load are not merged into br.
                            if (brFarm.IsSuccess && brFarm.Value != null && brFarm.Value.Count == 1)
                            {
                                navigationContext.FarmGroupId = brFarm.Value[0].FarmGroupId;
                                navigationContext.FarmId = brFarm.Value[0].Id;
                                isChoice = true;
                            }
                        }
                    }
                    else if (brProductionUnits.Value.Count == 1)
                    {
                        // Charger les informations de la ferme
                        BusinessResult<Farm> brFarm = op.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(navigationContext.POContext, brProductionUnits.Value[0].FarmId);

                        br.Merge(brFarm);

                        if (br.IsSuccess && brFarm.Value != null)
                        {
                            navigationContext.FarmGroupId = brFarm.Value.FarmGroupId;
                            navigationContext.FarmId = brFarm.Value.Id;

                            // The single unit becomes the working unit only if it has breeding
                            // activity; otherwise the context stays at farm level.
                            if (brProductionUnits.Value[0].Activities.Contains(ProductionUnitActivity.Breeding))
                            {
                                navigationContext.ProductionUnitId = brProductionUnits.Value[0].Id;
                            }

                            // Validé
                            isChoice = true;
                        }
                    }
                    else
                    {
                        // Indique s'il y a plusieurs fermes
                        bool moreFarm = false;

                        // Détermine s'il y a plusieurs fermes
                        for (int i = 1; i < brProductionUnits.Value.Count; i++)
                        {
                            // Each unit is compared only with the first one. A single differing
                            // FarmId is enough to require a choice. For units on farms A, A, B the
                            // loop stops at i = 2 with moreFarm true.
                            if (!brProductionUnits.Value[i].FarmId.IsEqual(brProductionUnits.Value[0].FarmId))
                            {
                                moreFarm = true;
                                break;
                            }
                        }

                        // S'il y a plusieurs ateliers de plusieurs fermes, 
                        // on demande à l'utilisateur d'en choisir 1 seul.
                        if (moreFarm == true)
                        {
                            // The selection dialog writes the user's choice into the global
                            // navigation context rather than returning it. An empty FarmId
                            // afterwards means nothing was chosen, and the opening is aborted.
                            SelectFormProxy.Instance.ShowDialog();

                            isChoice = !NavigationDataProvider.GlobalNavigationContext.FarmId.IsNullOrEmpty();

                            if (isChoice)
                            {
                                navigationContext.FarmGroupId = NavigationDataProvider.GlobalNavigationContext.FarmGroupId;
                                navigationContext.FarmId = NavigationDataProvider.GlobalNavigationContext.FarmId;
                                navigationContext.ProductionUnitId = NavigationDataProvider.GlobalNavigationContext.ProductionUnitId;
                            }
                        }

                        // S'il y a PLUSIEURS ateliers de la même ferme, on prend la ferme et on recherche l'atelier préféré
                        else
                        {
                            // Charger les informations de la ferme
                            BusinessResult<Farm> brFarm = op.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(navigationContext.POContext, brProductionUnits.Value[0].FarmId);

                            br.Merge(brFarm);

                            if (br.IsSuccess && brFarm.Value != null)
                            {
                                // Valide
                                isChoice = true;

                                navigationContext.FarmGroupId = brFarm.Value.FarmGroupId;
                                navigationContext.FarmId = brFarm.Value.Id;

                                // Charger les informations de préférences utilisateur pour une ferme
                                BusinessResult<UserPreferenceFarm> brUserPreference = ServiceProviderHelper<IPreferenceService>.Instance.LoadUserPreferenceFarm(UserContext.Current.Specification.Id, UserContext.Current.Id, navigationContext.FarmId.Value);
                                br.Merge(brUserPreference);

                                if (br.IsSuccess)
                                {
                                    // Si on trouve l'atelier préféré dans la liste, et qu'il a une activité d'élevage, on l'enregistre en navigation
                                    if (br.IsSuccess && brUserPreference.Value != null
                                        && !brUserPreference.Value.DefaultBreedingProductionUnit.IsNullOrEmpty()
                                        && brProductionUnits.Value.Exists(item => item.Id.IsEqual(brUserPreference.Value.DefaultBreedingProductionUnit))
                                        && brProductionUnits.Value.First(item => item.Id.IsEqual(brUserPreference.Value.DefaultBreedingProductionUnit)).Activities.Contains(ProductionUnitActivity.Breeding))
                                    {
                                        // The preferred unit is used only if it is in the
                                        // portfolio list and has breeding activity.
                                        navigationContext.ProductionUnitId = brUserPreference.Value.DefaultBreedingProductionUnit.Value;
                                    }

                                    // Sinon, si malgré tout, un seul atelier d'élevage existe dans cette ferme, on le prend en navigation
                                    else
                                    {
                                        // With no usable preference, the farm's units are counted.
                                        // A unit is set only when exactly one has breeding
                                        // activity. For example, two breeding units out of three
                                        // leave the context at farm level.
                                        int breedingCount = 0;
                                        ProductionUnit productionUnit = null;
                                        foreach (var pu in brProductionUnits.Value)
                                        {
                                            // Si l'atelier en cours a une activité d'élevage
                                            if (pu.Activities.Contains(ProductionUnitActivity.Breeding))
                                            {
                                                // On incrémente le compteur d'atelier d'élevage
                                                breedingCount++;

                                                // Le premier atelier d'élevage qu'on trouve, on le stocke dans cette variable
                                                if (breedingCount == 1)
                                                {
                                                    productionUnit = pu;
                                                }
                                            }

                                            // Si on a trouvé plus de 1 atelier d'élevage, on sort de la boucle
                                            if (breedingCount > 1)
                                            {
                                                // Counting stops at two, since any count above one
                                                // gives the same result.
                                                break;
                                            }
                                        }

                                        // Si on a trouvé exactement un atelier d'élevage, on le prend en navigation atelier
                                        if (breedingCount == 1)
                                        {
                                            navigationContext.ProductionUnitId = productionUnit.Id;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }

            // Permet l'accès à l'application
            if (isChoice)
            {
                // Met à jour le contexte global de navigation
                op.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).UpdateGlobalNavigationContext(navigationContext);
            }

            // Renvoie les valeurs à la fonction appelante
            // isChoice : Indique si le choix est correct
            return isChoice;
        }

        /// <summary>
        /// Changer de niveau (de ferme ou d'atelier)
        /// </summary>
        /// <param name="parameter">Niveau de navigation à prendre en compte</param>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int", Justification = "Laisser comme ça pour le moment.")]
        private static void ChangeLevel_Execute(object parameter)
        {
            // Arrêt de toutes les tâches en cours
            // True alors les tâches peuvent se poursuivre
            if (parameter is string && UIManager.CloseAll() == true)
            {
                // Instancie le navigation level
                AppLevel navigationLevel = EnumHelper.GetValueOfEnum<AppLevel>((string)parameter);

                // Services
                IObjectProvider op = new ObjectContext();

                // Contexte de navigation : global
                NavigationContext navigationContext = op.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;

                /**v Modifie le niveau de navigation */
                if (navigationLevel == AppLevel.Establishment)
                {
                    // Establishment level keeps the farm group and clears farm and unit.
                    navigationContext.ProductionUnitId = null;
                    navigationContext.FarmId = null;
                }
                else if (navigationLevel == AppLevel.Agency)
                {
                    // Agency level clears everything down to the farm group. Any other level
                    // leaves the context unchanged but still saves it.
                    navigationContext.ProductionUnitId = null;
                    navigationContext.FarmId = null;
                    navigationContext.FarmGroupId = null;
                }

                // Met à jour le contexte global de navigation
                op.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).UpdateGlobalNavigationContext(navigationContext);
            }
        }

        /// <summary>
        /// Exécuter une tâche en file d'attente
        /// </summary>
        /// <param name="taskContext">Tâche</param>
        /// <returns>The business result.</returns>
        public BusinessResult ExecuteQueueTask(TaskContext taskContext)
        {
            // The invariant culture keeps the trace line format independent of the user's
            // language.
            Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Lancement de la tâche {0} - {1}", taskContext.Id, taskContext.QueueId), TraceLevel.Info);

            // Résultat de la méthode
            var br = new BusinessResult();

            // Synchronisation mobile
            if (taskContext.Id.IsEqual(POTask.SynchronizationMobileToPC))
            {
                // Asynchrone via CallBack
                ServiceProviderHelper<IMobileConnectionParameterService>.Instance.ExecuteMobileSyncTaskAsync(UserContext.Current.Specification.Id, taskContext.Id, taskContext.QueueId);

                // Retourne le résultat
                return br;
            }

            // Mise à jour de la base de données
            if (taskContext.Id.IsEqual(POTask.UpdateDatabase))
            {
                // Asynchrone via un CallBack
                // Envoyer la demande de mise à jour sans bloquer le client
                ServiceProviderHelper<IDatabaseService>.Instance.UpdateDatabaseTask(taskContext.Id, taskContext.QueueId);

                // Retourne le résultat
                return br;
            }

            // Mise à jour des dépôts
            if (taskContext.Id.IsEqual(POTask.UpdateRepositories))
            {
                // Asynchrone via un CallBack
                ServiceProviderHelper<IImportRepositoryBackOfficeService>.Instance.UpdateAllRepositoriesTask(taskContext.Id, taskContext.QueueId);

                // Each task below is started on the server and reports through a callback. The
                // empty, successful result means only that the request was sent.
                return br;
            }

            // Export d'élevage
            if (taskContext.Id.IsEqual(POTask.ExportBreeding))
            {
                // Asynchrone via un CallBack
                ServiceProviderHelper<IExportBreedingService>.Instance.ExportDataTask(taskContext.Id, taskContext.QueueId);

                return br;
            }

            // Export de santé
            if (taskContext.Id.IsEqual(POTask.ExportHealth))
            {
                // Asynchrone via un CallBack
                ServiceProviderHelper<IExportHealthService>.Instance.ExportDataTask(taskContext.Id, taskContext.QueueId);

                return br;
            }

            // Export d'ia
            if (taskContext.Id.IsEqual(POTask.ExportBoarAI))
            {
                // Asynchrone via un CallBack
                ServiceProviderHelper<IExportBoarAIService>.Instance.ExportDataTask(taskContext.Id, taskContext.QueueId);

                return br;
            }

            // Export génétique
            if (taskContext.Id.IsEqual(POTask.ExportDelivery))
            {
                // Asynchrone via un CallBack
                ServiceProviderHelper<IExportGeneticService>.Instance.ExportDataTask(taskContext.Id, taskContext.QueueId);

                return br;
            }

            // Lorratro
            if (taskContext.Id.IsEqual(POTask.ExportSpecificLorratro))
            {
                // Est en mode test
                var isTest = string.Equals(ServiceParameters.RuntimeEnvironment, CommandLineParameters.Default.Test.RuntimeEnvironment, StringComparison.InvariantCultureIgnoreCase);

                // Asynchrone via un CallBack
                ServiceProviderHelper<IExportLorratroService>.Instance.ExportDataTask(taskContext.Id, taskContext.QueueId, isTest);

                // Test mode is decided by comparing the runtime environment with the Test
                // command-line environment, ignoring case.
                return br;
            }

            // Topigs Sesame
            if (taskContext.Id.IsEqual(POTask.ExportSpecificTopigsSesame))
            {
                // Est en mode test
                var isTest = string.Equals(ServiceParameters.RuntimeEnvironment, CommandLineParameters.Default.Test.RuntimeEnvironment, StringComparison.InvariantCultureIgnoreCase);

                // Asynchrone via un CallBack
                ServiceProviderHelper<IExportTopigsSesameService>.Instance.ExportDataTask(taskContext.Id, taskContext.QueueId, isTest);

                return br;
            }

            // Topigs Cap16 Sesame
            if (taskContext.Id.IsEqual(POTask.ExportSpecificTopigsCAP16Sesame))
            {
                // Est en mode test
                var isTest = string.Equals(ServiceParameters.RuntimeEnvironment, CommandLineParameters.Default.Test.RuntimeEnvironment, StringComparison.InvariantCultureIgnoreCase);

                // Asynchrone via un CallBack
                ServiceProviderHelper<IExportTopigsSesameService>.Instance.ExportDataTask(taskContext.Id, taskContext.QueueId, isTest);
            }

            // Every task id that matched nothing ends here with an empty, successful result, and
            // so does ExportSpecificTopigsCAP16Sesame. The queue therefore sees no error for an
            // unknown id.
            return br;
        }
        #endregion

        #region Méthode pour lancement des écrans

        /// <summary>
        /// Méthode lancant le formulaire pour afficher calculatrice
        /// </summary>
        /// <param name="parameter">Parametre nul</param>
        private void DateCalculatorShowCommandExecuted(object parameter)
        {
            // Lancer le formulaire
            DateCalculatorFormProxy.Instance.ShowDialog(false);
        }

        /// <summary>
        /// Méthode pour lancement Assistance
        /// </summary>
        /// <param name="parameter">Parametre</param>
        private void AssistanceShowCommandExecuted(object parameter)
        {
            // BreedingCommandParameter
            BreedingCommandParameter commandParameter = null;

            // UIManagerContext
            UIManagerContext context = null;

            // Verifie si le parameter est vide
            if (parameter != null && SavCodeForm.AskSavCode() == true)
            {
                // Le parameter peut être BreedingCommandParameter ou UIManagerContext
                if (parameter is BreedingCommandParameter)
                {
                    // The support code is asked before the parameter is examined. A declined code,
                    // or a null parameter, does nothing.
                    commandParameter = parameter as BreedingCommandParameter;
                }
                else if (parameter is UIManagerContext)
                {
                    // Recupere le context
                    context = parameter as UIManagerContext;

                    // Verifie si le parameter du context est le type BreedingCommandParameter
                    if (context.Parameter is BreedingCommandParameter)
                    {
                        commandParameter = context.Parameter as BreedingCommandParameter;
                    }
                }

                // Verifie si la command n'est pas nulle
                if (commandParameter != null)
                {
                    // Verifie si pas de UIManagerContext
                    if (context == null)
                    {
                        // A bare parameter is forwarded unchanged.
                        commandParameter.Command.Execute(commandParameter.Parameter);
                    }
                    else
                    {
                        // The presenter of the incoming context is preserved around the inner
                        // parameter.
                        commandParameter.Command.Execute(new UIManagerContext(commandParameter.Parameter, context.Presenter));
                    }
                }
            }
        }

        /// <summary>
        /// Méthode pour la suppression des paramètres de l'imprimante
        /// </summary>
        /// <param name="parameter">Parameter</param>
        private void DeletePrinterSettingsCommandExecuted(object parameter)
        {
            // Vérification saisie va sécurisé
            var brExportPrinterSettings = new BusinessResult();
            // The support code gates the deletion. When it is declined, br stays empty and no
            // message is shown.
            if (SavCodeForm.AskSavCode() == true)
            {
                // Suppression paramètre imprimante
                brExportPrinterSettings = ServiceProviderHelper<IReportService>.Instance.DeletePrinterSettings(UserContext.Current.Id);

                // Verifie si le resultat est correcte
                if (brExportPrinterSettings.IsSuccess == true)
                {
                    // The confirmation appears only on success; any violations are shown below
                    // instead.
                    DialogBox.ShowMessage("Core.Common.Messages.DeletePrinterSettingsEnded", MessageBoxButton.OK);
                }
            }

            // Verifie si il ya une errur affiche un messga
            if (brExportPrinterSettings.HasViolations())
            {
                // Montre le message erreur
                UIBusinessResultHelper.ShowViolations(brExportPrinterSettings, false);
            }
        }
        #endregion

        #region Execution des Command local

        /// <summary>
        /// Method for updating the license according to the partners
        /// </summary>
        /// <param name="parameter">Object parameter</param>
        private static void UpdatePartnersLicenceCommandExecuted(object parameter)
        {
            // This is assigned only through the out argument of Update and is read right after it.
            BusinessResult brUpdatePartners;

            // Update partners licence
            PartnersLicencesHelper.Update(
                ClientContext.Current.InstalledLicence.ClientId,
                ClientContext.Current.InstalledLicence.ApplicationName,
                ClientContext.Current.DomainId,
                out brUpdatePartners);

            // Verify process sucessful
            if (brUpdatePartners.IsSuccess == true)
            {
                // Success and failure both end in an information box; no violation detail is
                // displayed.
                DialogBox.ShowInformation("Core.Messages.UpdatePartnersLicenceOk");
            }
            else
            {
                DialogBox.ShowInformation("Core.Messages.UpdatePartnersLicenceKo");
            }
        }

        /// <summary>
        /// Méthode pour recupere le Breendig Command 
        /// En principe c'est une méthode qu'on va rappeller tout les Commande à pour le breeding
        /// Comme ça on va avoir un équivalent du Rule pour la command dans les ecran. 
        /// </summary>
        /// <param name="parameter">BreedingCommandParameter</param>
        private static void BreedingShowCommandExecuted(object parameter)
        {
            // Command
            BreedingCommandParameter commandParameter = null;

            // UIManagerContext
            UIManagerContext context = null;

            // A null parameter, or one of any other type, does nothing.
            if (parameter != null)
            {
                // Verifie le type du parametre 
                if (parameter is BreedingCommandParameter)
                {
                    // The parameter is either a BreedingCommandParameter itself or a
                    // UIManagerContext wrapping one.
                    commandParameter = parameter as BreedingCommandParameter;
                }

                // Verifie le type du parametre
                else if (parameter is UIManagerContext)
                {
                    context = parameter as UIManagerContext;

                    // Verifie si le type par défaul
                    if (context.Parameter is BreedingCommandParameter)
                    {
                        // A UIManagerContext whose inner parameter is of another type leaves
                        // commandParameter null, and nothing runs.
                        commandParameter = context.Parameter as BreedingCommandParameter;
                    }
                }

                // Execute la command
                if (commandParameter != null)
                {
                    // Verifie si l'utilisateur a un droit sur la fonction à exécuter
                    if (String.IsNullOrEmpty(commandParameter.FunctionId) || FunctionManager.Instance.GetFunction(commandParameter.FunctionId).RightType != RightType.None)
                    {
                        // The breeding screen opens only when a breeding production unit could be
                        // placed in the navigation context; otherwise the command is dropped.
                        if (InitializeBreedingNavigation(commandParameter.IsInputCovering, commandParameter.IsInputBatch, commandParameter.IsInputLocalization))
                        {
                            if (context == null)
                            {
                                // Without a UIManagerContext the inner parameter is passed on as
                                // it is.
                                commandParameter.Command.Execute(commandParameter.Parameter);
                            }
                            else
                            {
                                // The inner parameter is wrapped again with the original
                                // presenter, so the target command keeps the same host window.
                                commandParameter.Command.Execute(new UIManagerContext(commandParameter.Parameter, context.Presenter));
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region privates methodes

        /// <summary>
        /// Méthode qui control que breeding et bien initialisé pour permetre l'affichage des ecran
        /// </summary>
        /// <param name="isInputCovering">Recherche filtre les atelier breedings paramétré pour saisie mode lisse</param>
        /// <param name="isInputBatch">Recherche filtre les atelier breedings paramétré pour saisie mode lot</param>
        /// <param name="isInputLocalization">Recherche filtre les atelier breedings paramétré pour saisie mode localisation</param>
        /// <returns>Retorne vrai si tout correcte</returns>
        private static bool InitializeBreedingNavigation(bool isInputCovering, bool isInputBatch, bool isInputLocalization)
        {
            // Service Provider
            IObjectProvider op = new ObjectContext();

            // Récupére le contexte de navigation sauvegardé en global
            NavigationContext navigationContext = NavigationDataProvider.GlobalNavigationContext;

            // Controle un ateliers a été sauvegardé, il faut controler si c'est un atelier breeding
            BusinessResult br = new BusinessResult();
            // A production unit already held in the global context is checked again against its
            // current state and against the filters this screen requires. It is dropped if it no
            // longer qualifies, and the portfolio search below then runs.
            if (!navigationContext.ProductionUnitId.IsNullOrEmpty())
            {
                // Verifier la production unit
                BusinessResult<ProductionUnit> brProductionUnit =
                    op.InstanceFor<FarmDataProvider>(FarmDataProvider.Description)
                        .LoadProductionUnit(navigationContext.POContext, navigationContext.ProductionUnitId.Value);

                br.Merge(brProductionUnit);
                if (br.IsSuccess == true)
                {
                    // Any one of these conditions removes the stored unit: the unit is missing, it
                    // is inactive, it has no breeding activity, or it lacks the covering, batch or
                    // localization input the caller asked for.
                    if (brProductionUnit.Value == null
                        || !brProductionUnit.Value.IsActive // L'atelier n'est pas actif.
                        || brProductionUnit.Value.Activities.Contains(ProductionUnitActivity.Breeding) == false // L'atelier n'a pas d'activité d'élevage.
                        || (isInputCovering && UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceInputProductionUnit(brProductionUnit.Value.Id).IsInputCoveringEvent == false) // L'atelier doit gérer la saisie mode monte.
                        || (isInputBatch && UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(brProductionUnit.Value.Id).BatchesManagementMode == BatchesManagementMode.NotUsed) // L'atelier doit gérer les lots
                        || (isInputLocalization && UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceInputProductionUnit(brProductionUnit.Value.Id).IsInputLocalization == false))
                    {
                        // Retirer l'atelier du contexte
                        navigationContext.ProductionUnitId = null;
                    }
                }
            }

            // Récupère tous les ateliers de l'utilisateur et cherche un atelier dans le contexte de navigation par défaut
            if (navigationContext.ProductionUnitId.IsNullOrEmpty())
            {
                // Lecture du porte folio de l'utilisateur
                BusinessResult<List<ProductionUnit>> brProductionUnit = op.InstanceFor<PortFolioDataProvider>(PortFolioDataProvider.Description).LoadProductionUnitsOfPortFolio(navigationContext.POContext, UserContext.Current.Id, UserContext.Current.Profile.Id);

                // A portfolio load error leaves the context empty, so the method returns false and
                // the command is not run.
                br.Merge(brProductionUnit);
                if (br.IsSuccess == true && brProductionUnit.Value != null)
                {
                    // On liste qui sont des ateliers breedings
                    List<ProductionUnit> breedingProductionUnits = brProductionUnit.Value.Where(item => item.Activities.Contains(ProductionUnitActivity.Breeding)).ToList();

                    // Il faut que l'atelier paramétrage pour la saisie mode troupeau
                    if (breedingProductionUnits.Count <= 0)
                    {
                        // Aucun atelier invalide pour saisie breeding
                        DialogBox.ShowMessage("Core.Common.Errors.NoBreedingProductionUnitAvailable", MessageBoxButton.OK);
                    }
                    else
                    {
                        // Si on affiche l'écran en mode saisie sur les monte
                        if (isInputCovering)
                        {
                            // The filters narrow the list one after another. The message that is
                            // shown names the first filter that left no unit. For example, two
                            // breeding units with covering input on only one of them leave one
                            // unit here.
                            breedingProductionUnits = breedingProductionUnits.Where(item => UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceInputProductionUnit(item.Id).IsInputCoveringEvent).ToList();
                        }

                        // Controle aucun atalier
                        if (breedingProductionUnits.Count <= 0)
                        {
                            // Message d'errur
                            DialogBox.ShowMessage("Core.Common.Errors.NoBreedingCoveringProductionUnitAvailable", MessageBoxButton.OK);
                        }
                        else
                        {
                            // Si on affiche l'écran en mode saisie de lot
                            if (isInputBatch)
                            {
                                breedingProductionUnits = breedingProductionUnits.Where(item => UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(item.Id).BatchesManagementMode != BatchesManagementMode.NotUsed).ToList();
                            }

                            // Controle aucun atalier
                            if (breedingProductionUnits.Count <= 0)
                            {
                                // Message d'errur
                                DialogBox.ShowMessage("Core.Common.Errors.NoBreedingBatchManagementProductionUnitAvailable", MessageBoxButton.OK);
                            }
                            else
                            {
                                // Si on affiche l'écran en mode saisie localisation
                                if (isInputLocalization)
                                {
                                    breedingProductionUnits = breedingProductionUnits.Where(item => UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceInputProductionUnit(item.Id).IsInputLocalization).ToList();
                                }

                                // Controle aucun atalier
                                if (breedingProductionUnits.Count <= 0)
                                {
                                    // Message d'errur
                                    DialogBox.ShowMessage("Core.Common.Errors.NoBreedingLocalizationProductionUnitAvailable", MessageBoxButton.OK);
                                }

                                // Controle s'il ya seulement un atelier affichée
                                else if (breedingProductionUnits.Count == 1)
                                {
                                    // A single remaining unit is taken without asking the user.
                                    navigationContext.ProductionUnitId = breedingProductionUnits[0].Id;
                                }
                                else
                                {
                                    // La recherche est derrière un ecran de recherche peronalisée
                                    LookupHelper helper = LookupHelper.CreateHelper(op);
                                    // This kind id selects the production-unit search screen; the
                                    // list filters are applied through the Initialize event below.
                                    helper.KindId = "ProductionUnitFormLookup";

                                    // Remet Aucun atelier signigie tout les atelier.
                                    helper.SelectedKeys = null;
                                    // Exactly one unit is expected back; the OK test below rejects
                                    // any other count.
                                    helper.IsMultiSelection = false;

                                    // Evénements du module de recherche des ateliers
                                    var lookupEvents = UILookupModuleBase<LookupProductionUnitModule, ProductionUnit, EntityViewBase<ProductionUnit>, Guid, ProductionUnitParams, EntityViewBase<ProductionUnitParams>>.LookupEvents[helper];

                                    // Only one initializer is attached, taken from the first flag
                                    // that is set in the order covering, batch, localization. The
                                    // list above may have applied several filters, but the lookup
                                    // applies only that one.
                                    if (isInputCovering)
                                    {
                                        // Paramate pour saisie mode en monte
                                        lookupEvents.Initialize += LookupProductionUnitOnlyInputCovering_Initialize;
                                    }
                                    else if (isInputBatch)
                                    {
                                        // Paramétre pour saisie mode de lot
                                        lookupEvents.Initialize += LookupProductionUnitOnlyInputBatch_Initialize;
                                    }
                                    else if (isInputLocalization)
                                    {
                                        // Paramétre pour saisie mode de localisation
                                        lookupEvents.Initialize += LookupProductionUnitOnlyInputLocalization_Initialize;
                                    }
                                    else
                                    {
                                        // Paramétre par défaut
                                        lookupEvents.Initialize += LookupProductionUnit_Initialize;
                                    }

                                    // Affiche boite de dialogue + vérifie si l’utilisateur clique sur OK
                                    if (helper.ShowDialog() == DialogResult.OK && helper.SelectedKeys != null && helper.SelectedKeys.Count == 1)
                                    {
                                        // Stocke l'atelier dans le contexte de navigation
                                        navigationContext.ProductionUnitId = (Guid)helper.SelectedKeys[0];
                                    }
                                }
                            }
                        }
                    }

                    // Sauvegarde le navigateur en mode Global s'il ya une production unit
                    if (!navigationContext.ProductionUnitId.IsNullOrEmpty())
                    {
                        // Sauvegarde navigateur en Global
                        op.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).UpdateGlobalNavigationContext(navigationContext);
                    }
                }
            }

            // On permet d'afficher la fenêtre cliente si un atelier d'élevage est trouvé dans le contexte de navigation
            return !navigationContext.ProductionUnitId.IsNullOrEmpty();
        }

        /// <summary>
        /// Méthode pour appliquer le filtre breeding
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Paramétre Event</param>
        private static void LookupProductionUnit_Initialize(object sender, InitializeLookupModuleEventArgs<ProductionUnitParams> e)
        {
            // Ateliers d'élevage
            e.Params.Activity = ProductionUnitActivity.Breeding;

            // Ateliers actifs
            e.Params.OnlyActive = true;

            // Ateliers dans le portfolio utilisateur
            e.Params.OnlyInPortFolio = true;
        }

        /// <summary>
        /// Méthode pour appliquer le filtre breeding pour atelier paramétré mode saisie LISSE
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Paramétre event</param>
        private static void LookupProductionUnitOnlyInputCovering_Initialize(object sender, InitializeLookupModuleEventArgs<ProductionUnitParams> e)
        {
            // Ateliers d'élevage
            e.Params.Activity = ProductionUnitActivity.Breeding;

            // Ateliers actifs
            e.Params.OnlyActive = true;

            // Ateliers dans le portfolio utilisateur
            e.Params.OnlyInPortFolio = true;

            // Ateliers gérant la saisie mode Monte
            e.Params.OnlyInputCovering = true;
        }

        /// <summary>
        /// Méthode pour appliquer le filtre breeding pour atelier paramétré mode de saisie LOT
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Paramétre event</param>
        private static void LookupProductionUnitOnlyInputBatch_Initialize(object sender, InitializeLookupModuleEventArgs<ProductionUnitParams> e)
        {
            // Ateliers d'élevage
            e.Params.Activity = ProductionUnitActivity.Breeding;

            // Ateliers actifs
            e.Params.OnlyActive = true;

            // Ateliers dans le portfolio utilisateur
            e.Params.OnlyInPortFolio = true;

            // Ateliers gérant les lots des animaux
            e.Params.OnlyBatchManagement = true;
        }

        /// <summary>
        /// Méthode pour appliquer le filtre breeding pour atelier paramétré mode de LOCALISATION
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Paramétre event</param>
        private static void LookupProductionUnitOnlyInputLocalization_Initialize(object sender, InitializeLookupModuleEventArgs<ProductionUnitParams> e)
        {
            // Ateliers d'élevage
            e.Params.Activity = ProductionUnitActivity.Breeding;

            // Ateliers actifs
            e.Params.OnlyActive = true;

            // Ateliers dans le portfolio utilisateur
            e.Params.OnlyInPortFolio = true;

            // Ateliers gérant la saisie mode de localisation
            e.Params.OnlyInputLocalization = true;
        }
        #endregion
    }
}
