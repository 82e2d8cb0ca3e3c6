/*
 * Decides, for every POFunction in a fixed catalogue, whether the current user may use it, and
 * builds the built-in profiles from the same catalogue. The static constructor fills four lists
 * and two single functions once. AllFunctions joins them into a new list on each read, but the
 * POFunction objects inside are shared, so UpdateAllFunctions writes RightType onto catalogue
 * entries that every later reader sees. UpdateAllFunctions chains the individual predicates with
 * short-circuit &&, so each predicate runs only when all earlier ones passed. The Get…Profile
 * methods reuse the country, module and admin predicates to choose which function Ids a new
 * POProfile lists, and HasUserProfileFunction later reads those Ids back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration.Delegations;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Porc.Core.Common.Partnerships;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Resources;
using Lanlavik.Progiciel.Backup;
using Lanlavik.Progiciel.Data.Deployment;
using Lanlavik.Porc.Common.Administration;
using Lanlavik.Progiciel.Data.Licence;
using CheckValidity = Lanlavik.Progiciel.Data.Licence.CheckValidity;
using Lanlavik.Progiciel.Licence;
using Lanlavik.Progiciel.SSOExtranet;
using Lanlavik.Progiciel.Startup;
using Lanlavik.Rights;
using Lanlavik.ServiceModel.Configuration;

namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Classe statique utilitaire contenant la liste de toutes les fonctions poc
    /// </summary>
    public static class POFunctionHelper
    {
        #region Champs

        /// <summary>
        /// Identifiant du profil administrateur
        /// </summary>
        public static readonly Guid AdministratorProfileId = new Guid("00000000-0000-0000-0000-000000000001");

        #region Fonctions outils

        /// <summary>
        /// Liste des fonctions outils
        /// </summary>
        private static List<POFunction> _toolsFunctions;

        #endregion

        #region Fonctions bande ruban

        /// <summary>
        /// Liste des fonctions de la bande ruban
        /// </summary>
        private static List<POFunction> _ribbonFunctions;

        #endregion

        #region Fonctions de gestion des concepts particuliers

        #region Gestion des vues

        /// <summary>
        /// Fonction de gestion des vues
        /// </summary>
        public static readonly POFunction ViewManageFunction;

        #endregion

        #region Gestion des lots

        /// <summary>
        /// Fonction de gestion des lots
        /// </summary>
        public static readonly POFunction BatchesManagementConceptManageFunction;

        #endregion

        #region Concepts techniques

        /// <summary>
        /// Liste des fonctions utilisées pour la gestion des concepts
        /// </summary>
        private static List<POFunction> _conceptFunctions;

        #endregion
        #endregion

        #region Fonction de gestion des partenariat

        /// <summary>
        /// Liste des fonctions de gestion des partenariats
        /// </summary>
        private static List<POFunction> _partnershipsFunctions;

        #endregion

        #region Privés, obsolètes, vides, ou non implémentés
        #endregion
        #endregion

        #region Méthodes publiques

        #region Méthode d'accès aux fonctions

        /// <summary>
        /// Met à jour les fonctions en fonction du chargement de la licence
        /// </summary>
        /// <param name="profile">Le profil de l'utilisateur</param>
        /// <param name="level">Le niveau atteint</param>
        /// <param name="license">La licence chargée</param>
        /// <param name="farmGroup">Exploitation ou groupe d'exploitation en cours</param>
        /// <param name="productionUnitId">Unité de production en cours</param>
        /// <param name="delegation">Délégation concerné</param>
        /// <param name="breedingPreference">BreedingPreference en cours</param>
        /// <param name="repositoryConceptIds">Code des référentiels installés</param>
        /// <param name="configurationType">Type de configuration</param>
        /// <param name="partnerships">Liste des partenariats</param>
        /// <param name="partnershipActivations">Partenariats activés</param>
		public static void UpdateAllFunctions(POProfile profile, AppLevel level, InstalledLicenceBase license, FarmGroup farmGroup, Guid productionUnitId, Delegation delegation,
            BreedingPreference breedingPreference, List<Guid> repositoryConceptIds, ConfigurationType? configurationType, IEnumerable<Partnership> partnerships,
                                              IEnumerable<PartnershipActivation> partnershipActivations)
        {
            // The license is checked once here because every iteration reads license.Country and
            // passes the license to several predicates. Other arguments are checked only where
            // they are used. A null profile therefore throws only when some function first reaches
            // HasUserProfileFunction. A null breedingPreference throws only for an Id that
            // HasPreferenceFunction switches on, or for a SpecificAuthorization that reads it.
            if (license == null)
            {
                throw new ArgumentNullException("license");
            }

            // AllFunctions builds a new list here, but each element is the shared catalogue
            // object, so the RightType set below stays on the entry for later readers such as
            // GetFunction. Every function is given either Authorized or its own fallback, so no
            // entry keeps a value from an earlier call.
            foreach (POFunction function in AllFunctions)
            {
                // The conditions run left to right and stop at the first false. Example: at
                // AppLevel.Row, a function whose Level is Unique fails HasLevelFunction, so its
                // license, preference and partnership checks never run. The delegation test
                // applies only when a delegation is given, and the configuration test only when a
                // configuration type is given; a null in either skips that condition rather than
                // failing it. The country code is recomputed from license.Country for each
                // function.
                if (HasCountryFunction(function, POCountryHelper.GetCountryCode(license.Country))
                    && HasLevelFunction(function, level)
                    && HasLicenseModuleFunction(function, license)
                    && HasLicenseValidityFunction(function, license)
                    && HasLevelLicenseFunction(function.Id, level, license)
                    && HasContextFunction(function.Id, farmGroup)
                    && HasPreferenceFunction(function.Id, breedingPreference)
                    && HasRepositoryFunction(function, repositoryConceptIds)
                    && HasUserProfileFunction(function, profile)
                    && HasSpecificFunction(function, license, breedingPreference)
                    && HasPartnershipFunction(function, productionUnitId, partnerships, partnershipActivations)
                    && (delegation == null || HasDelegationFunction(function, productionUnitId, delegation))
                    && (configurationType == null || IsConfigurationTypeFunction(function, (ConfigurationType)configurationType)))
                {
                    // Authorized is written only when every applicable condition above held. A
                    // single failing test sends the function to the else branch.
                    function.RightType = RightType.Authorized;
                }
                else
                {
                    // A refused function is not forced to one shared value. Each POFunction
                    // carries its own DefaultRightTypeIfNotAuthorized, and that value is copied
                    // here whichever test caused the refusal.
                    function.RightType = function.DefaultRightTypeIfNotAuthorized;
                }
            }
        }

        #endregion

        #region Méthodes publiques et publiques de pré-tests

        /// <summary>
        /// Indique si la fonction peut s'appliquer dans le pays
        /// </summary>
        /// <param name="function"></param>
        /// <param name="country"></param>
        /// <returns></returns>
        public static bool HasCountryFunction(POFunction function, CountryCode country)
        {
            if (function == null)
                throw new ArgumentNullException("function");

            // An empty AuthorizedCountries list means no country restriction. Example: the
            // RightExtranetAccessFunction tool lists only CountryCode.Unknown, so it passes only
            // when the license country maps to Unknown, while an entry with an empty list passes
            // for any country.
            return function.AuthorizedCountries.Count == 0 || function.AuthorizedCountries.Contains(country);
        }

        /// <summary>
        /// Indique si la fonction est disponible pour le niveau exploitation pour le rôle Modificateur unique
        /// </summary>
        /// <param name="function">La fonction</param>
        /// <param name="level">Le niveau voulu</param>
        /// <returns><c>True</c> si la fonction peut être affichée à ce niveau</returns>
        public static bool HasLevelFunction(POFunction function, AppLevel level)
        {
            if (function == null)
            {
                throw new ArgumentNullException("function");
            }

            // A function is kept in three cases: it has no Level, its Level equals the current
            // level, or it is a ReadOnly function shown at Unique level. Example: a partnership
            // function with Level ReadOnly passes at Unique and at ReadOnly but fails at Row and
            // FarmGroup. A Unique function shown at ReadOnly level fails, because the exception
            // only works one way.
            if (function.Level != null
                && (function.Level != level
                    && !(function.Level == AppLevel.ReadOnly && level == AppLevel.Unique)))
            {
                return false;
            }
            // Reached for a function with no Level, or with one that fits the current level under
            // the exception above.
            return true;
        }

        /// <summary>
        /// Indique si la fonction est disponible pour les modules de la licence en cours
        /// </summary>
        /// <param name="function">La fonction a testé</param>
        /// <param name="license">La licence en cours</param>
        /// <returns><c>True</c> si la licence permet l'accès à la fonction</returns>
        public static bool HasLicenseModuleFunction(POFunction function, InstalledLicenceBase license)
        {
            // Both arguments are required because license.ClientKind and license.Modules are read
            // directly below.
            if (function == null)
            {
                throw new ArgumentNullException("function");
            }
            if (license == null)
            {
                throw new ArgumentNullException("license");
            }

            // A function tied to a client kind is refused for any other kind before its modules
            // are examined. Example: Ribbon_RC has ClientKind IndependantFarm, so a Domain license
            // never gets it, whatever modules it holds.
            if (function.ClientKind != null
                && function.ClientKind != license.ClientKind)
            {
                return false;
            }

            // license.Modules is turned into a List<Module> because HasLicenseModulesFunction
            // works on a module list, not on a license. GetAddedIntegratedFunction calls it the
            // same way with a computed list.
            return HasLicenseModulesFunction(function, license.Modules.ToList());
        }

        /// <summary>
        /// Accès aux concepts suivant la validité de la licence
        /// </summary>
        /// <param name="function">La fonction a testée</param>
        /// <param name="license">La licence en cours</param>
        /// <returns></returns>
        public static bool HasLicenseValidityFunction(POFunction function, InstalledLicenceBase license)
        {
            // Both arguments are required even for functions that ignore validity, since the null
            // checks come before the IsLicenseValidity test.
            if (function == null)
            {
                throw new ArgumentNullException("function");
            }
            if (license == null)
            {
                throw new ArgumentNullException("license");
            }

            // Only functions flagged IsLicenseValidity depend on the license state. In the tables
            // the flag is set on most input, import and export entries and on a few concepts such
            // as Concept_Farm. Result, log and worksheet entries leave it unset.
            if (!function.IsLicenseValidity)
            {
                // A function without the flag ignores validity completely, even when the license
                // is not Valid.
                return true;
            }
            // Any validity other than Valid refuses a flagged function; no intermediate state lets
            // it through.
            return license.Validity == CheckValidity.LicenceValidity.Valid;
        }

        /// <summary>
        /// Indique si la fonction est disponible pour les modules d'une licence
        /// </summary>
        /// <param name="function">La fonction a testé</param>
        /// <param name="modules">Les modules de la licence</param>
        /// <returns><c>True</c> si la licence permet l'accès à la fonction</returns>
        private static bool HasLicenseModulesFunction(POFunction function, List<Module> modules)
        {
            // A function with neither a single Module nor a ModulesAuthorization predicate needs
            // no module at all. When both are set, Module wins and the predicate is never called.
            if (function.Module == null && function.ModulesAuthorization == null)
            {
                // Example: Concept_Farm sets neither, so it passes this test for any license,
                // including an empty module list.
                return true;
            }

            // Module names one required module, while ModulesAuthorization expresses combinations.
            // Example: Ribbon_RE_Breeding passes with either ReproductionPorc or Reproduction,
            // while Ribbon_RM_Rights needs GestionGenetique and MultiExploitation and must not
            // have Partenaire.
            if (function.Module != null)
            {
                //function dépendant d'un module
                return LicenseHelper.HasLicenseModule(modules, function.Module.Value);
            }
            //function dépendant d'une règle islicenseImportMode
            return function.ModulesAuthorization(modules);
        }

        /// <summary>
        /// Indique si la fonction est utilisable pour ce niveau de licence
        /// </summary>
        /// <param name="functionName">Le libellé de la fonction</param>
        /// <param name="level">Le niveau de la bande ruban</param>
        /// <param name="license">La licence en cours</param>
        /// <returns><c>True</c> si la fonction est accessible pour ce niveau de licence</returns>
        public static bool HasLevelLicenseFunction(string functionName, AppLevel level, InstalledLicenceBase license)
        {
            // This predicate takes the function Id rather than the POFunction, so only license is
            // checked. functionName must not be null: the == comparisons accept null, but the
            // Concept_Limits branch calls Equals on it.
            if (license == null)
            {
                throw new ArgumentNullException("license");
            }

            // Names that no branch below matches keep true, so this predicate only narrows the
            // listed Ids; every other Id passes.
            bool result = true;
            // The Concept_Users Id and the tool functions taken from StartupFunctions,
            // BackupFunctions, LicenceFunctions and ExtranetFunctions share one rule based on
            // level. Example: a Domain license with MultiExploitation gets them at FarmGroup but
            // not at Unique; a Domain license without it gets them at Unique; only an
            // IndependantFarm license gets them at Row. DomainIndependantFarm counts as Domain.
            // The three ifs are independent, but only one can match a given level, and any other
            // level, such as ReadOnly, leaves result true.
            if (functionName == "Concept_Users"
                || functionName == StartupFunctions.RightCreateNewDomainFunction.Id
                || functionName == BackupFunctions.BackupFunction.Id
                || functionName == BackupFunctions.RightGenerateBackupFunction.Id
                || functionName == BackupFunctions.RightGenerateBackupToExtranetFunction.Id
                || functionName == BackupFunctions.RightManageBackupSettingsFunction.Id
                || functionName == BackupFunctions.RightRestoreBackupFuntion.Id
                || functionName == BackupFunctions.RightRestoreBackupNewDomainFunction.Id
                || functionName == LicenceFunctions.RightLicenceUpdateFunction.Id
                || functionName == ExtranetFunctions.RightExtranetAccessFunction.Id)
            {
                //Accès en niveau rangée ou unique
                if (level == AppLevel.Row)
                    result = license.ClientKind == ClientKind.IndependantFarm;
                //Accès dans le niveau domaine
                if (level == AppLevel.FarmGroup)
                    result = (license.ClientKind == ClientKind.Domain || license.ClientKind == ClientKind.DomainIndependantFarm)
                             && LicenseHelper.HasLicenseModule(license, LicenseModule.MultiExploitation);
                //Accès dans le niveau unique
                if (level == AppLevel.Unique)
                    result = (license.ClientKind == ClientKind.Domain || license.ClientKind == ClientKind.DomainIndependantFarm)
                             && !LicenseHelper.HasLicenseModule(license, LicenseModule.MultiExploitation);
            }
            else if (functionName == "FarmSelect"
                || functionName == "GoToFarmGroup")
            {
                // FarmSelect and GoToFarmGroup are open to an IndependantFarm license or to any
                // license holding MultiExploitation; the level plays no part here. GoToFarmGroup
                // must still pass HasContextFunction and its Unique level in the table.
                result = license.ClientKind == ClientKind.IndependantFarm ||
                    LicenseHelper.HasLicenseModule(license, LicenseModule.MultiExploitation);
            }
            else if (functionName == "Concept_Site")
            {
                // Concept_Site is open to any Domain or DomainIndependantFarm license, and to any
                // other client kind only through the Animalerie module. A similar Animalerie rule
                // appears in GetIntegratedProfile and GetAddedIntegratedFunction.
                result = license.ClientKind == ClientKind.Domain
                         || license.ClientKind == ClientKind.DomainIndependantFarm
                         || LicenseHelper.HasLicenseModule(license, LicenseModule.Animalerie);
            }
            else if (functionName.Equals("Concept_Limits", StringComparison.InvariantCultureIgnoreCase))
            {
                // Concept_Limits uses the same split by level as the first group. At FarmGroup and
                // Unique the license must also be its own provider, with ProviderClientId equal to
                // ClientId ignoring case, so ProviderClientId must be non-null there. Example: a
                // Domain license with MultiExploitation whose ProviderClientId differs from its
                // ClientId is refused at FarmGroup. This Id itself is matched ignoring case,
                // unlike the other branches.
                if (level == AppLevel.Row)
                    result = license.ClientKind == ClientKind.IndependantFarm;
                else if (level == AppLevel.FarmGroup)
                    result = (license.ClientKind == ClientKind.Domain
                              || license.ClientKind == ClientKind.DomainIndependantFarm)
                              && LicenseHelper.HasLicenseModule(license, LicenseModule.MultiExploitation)
                              && license.ProviderClientId.Equals(license.ClientId, StringComparison.InvariantCultureIgnoreCase);
                else if (level == AppLevel.Unique)
                    result = (license.ClientKind == ClientKind.Domain
                              || license.ClientKind == ClientKind.DomainIndependantFarm)
                              && !LicenseHelper.HasLicenseModule(license, LicenseModule.MultiExploitation)
                              && license.ProviderClientId.Equals(license.ClientId, StringComparison.InvariantCultureIgnoreCase);
            }

            // Example: for Ribbon_RE_Breeding, which no branch names, result stays true and the
            // decision is left to the table-driven tests.
            return result;
        }

        /// <summary>
        /// Indique si la fonction est utilisable pour ce profil utilisateur en cours
        /// </summary>
        /// <param name="function">La fonction a testé</param>
        /// <param name="profile">Le profil en cours</param>
        /// <returns><c>True</c> si la fonction est utilisable pour ce profil</returns>
        public static bool HasUserProfileFunction(POFunction function, POProfile profile)
        {
            // Both arguments are required, and the checks come before the CheckInProfile test, so
            // a null profile throws even for a function that would skip the profile.
            if (function == null)
                throw new ArgumentNullException("function");

            if (profile == null)
                throw new ArgumentNullException("profile");

            // A function with CheckInProfile false bypasses the profile entirely. This is how
            // Ribbon_RC, Ribbon_RM, Ribbon_RE, the preference entries and the partnership
            // functions stay usable whatever a profile lists. Otherwise the function Id must
            // appear in profile.FunctionsNames, which the Get…Profile methods fill with Ids.
            return !function.CheckInProfile || profile.FunctionsNames.Contains(function.Id);
        }

        /// <summary>
        /// Indique si la fonction est utilisable pour ce contexte exploitation ou groupe d'exploitation en cours
        /// </summary>
        /// <param name="functionName">Le libellé de la fonction</param>
        /// <param name="farmGroup">Exploitation ou groupe d'exploitation en cours</param>
        /// <returns><c>True</c> si la fonction est accessible</returns>
        private static bool HasContextFunction(string functionName, FarmGroup farmGroup)
        {
            // Only GoToFarmGroup depends on the context; every other Id passes.
            bool result = true;

            if (functionName == "GoToFarmGroup")
            {
                // A farm group counts only if it exists and has a non-empty Name. A null farmGroup
                // is allowed and refuses only this one function.
                result = farmGroup != null && !String.IsNullOrEmpty(farmGroup.Name);
            }

            return result;
        }

        /// <summary>
        /// Indique si la fonction est utilisable dans une unité de production
        /// </summary>
        /// <param name="functionName">Le libellé de la fonction</param>
        /// <param name="breedingPreference">Preference dans laquelle nous avons le contexte en cours</param>
        /// <returns><c>True</c> si la fonction est accessible</returns>
        private static bool HasPreferenceFunction(string functionName,
                                                  BreedingPreference breedingPreference)
        {
            // Each Id in the switch reads breedingPreference directly, so it must be non-null
            // whenever UpdateAllFunctions reaches this check with one of them; Ids outside the
            // switch never touch it.
            bool result;

            // The switch matches exact, case-sensitive Ids. An Id changed in the tables but not
            // here falls to the default and passes this test.
            switch (functionName)
            {
                // These three Ids need at least one production unit preference with
                // IsInputLocalization set.
                case "Concept_Localization":
                case "Ribbon_RE_Analysis_BreedingLocalizationFollowUp":
                case "Ribbon_RE_Breeding_InputChangeLocalization":                   
                    // Any over PreferenceInputProductionUnits.Values gives false for an empty
                    // collection, so with no production unit preferences these functions are
                    // refused.
                    result = breedingPreference.PreferenceInputProductionUnits.Values.Any(item => item.IsInputLocalization);
                    break;
               
                // This Id is the one held in BatchesManagementConceptManageFunction; besides its
                // module predicate, it needs batches management to be in use in at least one
                // entry.
                case "Concept_BatchesManagement":
                    // Starts from false and ORs in each mode, so the result is true as soon as one
                    // entry is not NoBatchesManagement, and false for an empty collection. This is
                    // the same answer as the Any form used for the tool Ids below.
                    result = false;
                    foreach (PreferenceBatchesManagement bm in breedingPreference.PreferenceBatchesManagements.Values)
                    {
                        // Example: a first entry with NoBatchesManagement leaves false, and a
                        // second entry with any other mode turns it true. Later entries cannot
                        // turn it back.
                        result = result || bm.BatchesManagementMode != BatchesManagementMode.NoBatchesManagement;
                    }
                    break;

                // This analysis depends on the same dead-piglet flag that
                // Concept_PigletMortality's SpecificAuthorization reads, but here no module can
                // stand in for it.
                case "Ribbon_RE_Analysis_BreedingPigletMortalityAnalysis":
                    // IsInputDeadPiglets is nullable, and GetValueOrDefault treats an unset value
                    // as false, so only units that explicitly set it count.
                    result = breedingPreference.PreferenceInputProductionUnits.Values.Any(item => item.IsInputDeadPiglets.GetValueOrDefault());
                    break;

                // The seven Ids in this group all depend on at least one unit with
                // IsInputCoveringEvent set.
                case "Ribbon_RE_Breeding_InputBreedingCovering":
                case "Ribbon_RE_Breeding_InputBreedingUltrasonography":
                case "Ribbon_RE_Breeding_ResultWorkSheetBreedingCovering":
                case "Ribbon_RE_Breeding_ResultWorkSheetBreedingUltrasonography":
                case "Ribbon_RE_Breeding_ResultWorkSheetBreedingHeatReturn":

                // The blank line above does not end the case group; these two Ids fall through to
                // the same test as the five before them.
                case "Ribbon_RE_Analysis_SowFertilityAnalysis":
                case "Ribbon_RE_Analysis_ReturnAnalysis":
                    // An empty PreferenceInputProductionUnits refuses all seven.
                    result = breedingPreference.PreferenceInputProductionUnits.Values.Any(item => item.IsInputCoveringEvent);
                    break;

                // These three Ids depend on batches management being in use in at least one
                // PreferenceBatchesManagements entry.
                case "Ribbon_RE_Options_ToolsBatchChange":
                case "Ribbon_RE_Options_ToolsReallocatedAllEvents":
                case "Ribbon_RE_Breeding_ResultWorkSheetBreedingBatchSow":
                    // Same rule as Concept_BatchesManagement above, written with Any; empty
                    // collections refuse.
                    result = breedingPreference.PreferenceBatchesManagements.Values.Any(item => item.BatchesManagementMode != BatchesManagementMode.NoBatchesManagement);
                    break;

                // Concept_InputSowsGroup needs at least one unit with IsInputSowGroup set.
                case "Concept_InputSowsGroup":
                    result = breedingPreference.PreferenceInputProductionUnits.Values.Any(item => item.IsInputSowGroup);
                    break;

                case "Ribbon_RE_Breeding_InputBreedingTransfer":
                    // This Id depends on a farm-wide flag rather than on any production unit, so
                    // PreferenceInputFarm must itself be non-null here.
                    result = breedingPreference.PreferenceInputFarm.IsInputTransfer;
                    break;
                    
                default:
                    // Every other Id, most of the catalogue, ignores the preferences.
                    result = true;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Indique si la fonction est utilisable suivant un paramètre spécial
        /// </summary>
        /// <param name="function">La fonction en cours</param>
        /// <param name="license">La licence chargée</param>
        /// <param name="breedingPreference">Informations en cours</param>
        /// <returns><c>True</c> si la fonction est accessible</returns>
        private static bool HasSpecificFunction(POFunction function,
                                                  InstalledLicenceBase license,
                                                  BreedingPreference breedingPreference)
        {
            // SpecificAuthorization is a per-function predicate that receives both the license and
            // the preference, for rules that mix modules with preference data. Only
            // Concept_PigletMortality sets it in the tables; every other function passes because
            // the delegate is null.
            return function.SpecificAuthorization == null
                || function.SpecificAuthorization(license, breedingPreference);
        }

        /// <summary>
        /// Indique si la fonction est utilisable si la fonction est attaché à un partenariat
        /// </summary>
        /// <param name="function">Fonction en cours</param>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="partnerships">Liste détaillée des partenariats</param>
        /// <param name="partnershipActivations">Liste des informations des partenariats activés</param>
        /// <returns><c>True</c> si la fonction est accessible</returns>
        public static bool HasPartnershipFunction(POFunction function, Guid? productionUnitId, IEnumerable<Partnership> partnerships, IEnumerable<PartnershipActivation> partnershipActivations)
        {

            // Starts at false. For a partnership function it becomes true only when an activated
            // partnership lists the function without excluding it. function is not checked, so it
            // must be non-null.
            bool result = false;
            //fonction de paratenariat en consultation
            if (function.CheckInPartnership)
            {
                //Création de la liste des ids de partenariat
                List<Guid> activedPartnershipsIds = new List<Guid>();
                // Collects the ids of activations that apply here. A ReadOnly function under an
                // activation made at ProductionUnit level counts only if the current unit is among
                // that activation's ProductionUnitIds; any other combination counts regardless of
                // unit. Example: with an activation at ProductionUnit level for units A and B, a
                // ReadOnly partnership function is accepted at unit A and refused at unit C.
                foreach (PartnershipActivation pa in partnershipActivations)
                {
                    //test le niveau du partenariat
                    if (function.Level == AppLevel.ReadOnly && pa.ActivationLevel == PartnershipLevel.ProductionUnit)
                    {
                        // A null productionUnitId cannot match any unit, so activations at
                        // ProductionUnit level are ignored. UpdateAllFunctions always passes a
                        // value, so only direct callers can hit this case.
                        if (productionUnitId != null && pa.ProductionUnitIds.Contains(productionUnitId.Value))
                            activedPartnershipsIds.Add(pa.PartnershipId);
                    }
                    else
                    {
                        // Activations at another level, and any function that is not ReadOnly,
                        // such as the ribbon export entry flagged CheckInPartnership at Unique,
                        // are taken without looking at the unit.
                        activedPartnershipsIds.Add(pa.PartnershipId);
                    }
                }
                // pas trouvé de partenariat valide à l'unité en cours
                if (activedPartnershipsIds.IsNullOrEmpty())
                {
                    // No usable activation means refusal before the partnerships are searched; an
                    // empty partnershipActivations sequence always ends here.
                    return false;
                }

                //Boucle sur tous les id des partenariats collectés
                foreach (Guid partnershipId in activedPartnershipsIds)
                {

                    // Each collected id is looked up in partnerships through IsEqual. The same id
                    // may be collected more than once and is then simply looked up again.
                    Partnership partnership = partnerships.FirstOrDefault(item => item.Id.IsEqual(partnershipId));

                    // A partnership missing from the detailed list leaves result unchanged, and
                    // the loop moves to the next id instead of failing the call.
                    if (partnership == null)
                        continue;
                    // The partnership's FunctionName values are compared, ignoring case, with
                    // function.Function.Id, and an entry marked IsExcluded does not count. result
                    // is replaced on each pass and the loop stops at the first true, so the
                    // outcome is true exactly when some listed partnership includes the function
                    // without exclusion.
                    result = partnership.Functions.Any(item =>
                                                       item.FunctionName.Equals(function.Function.Id,
                                                                                StringComparison.InvariantCultureIgnoreCase)
                                                       && !item.IsExcluded);
                    //pas besoin de boucler plus loin si trouvé un enregistrement qui colle aux restrictions
                    if (result)
                        break;
                }
            }
            else //n'est pas une fonction liée au partenariat  
            {
                // A function not flagged CheckInPartnership is not affected by partnerships at
                // all.
                result = true;
            }

            // For a partnership function, false is also the result when every collected
            // partnership was missing from partnerships.
            return result;
        }

        /// <summary>
        /// Indique si la fonction est accessible en fonction des délégations
        /// </summary>
        /// <param name="function">Fonction en cours</param>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="delegation">Le groupe de délégations en cours</param>
        /// <returns><c>True</c> si la fonction est accessible</returns>
        private static bool HasDelegationFunction(POFunction function, Guid productionUnitId, Delegation delegation)
        {
            // Called only when UpdateAllFunctions has a delegation; it decides what the delegated
            // user may do at productionUnitId.
            bool result = false;

            // Admin functions are always refused under a delegation, whatever the delegation
            // grants.
            if (HasAdminFunction(function))
            {
                result = false;
            }
            else
            {
                // The delegation must allow input either globally through InputAll, or for this
                // unit through a PortFolio entry with Input set. Otherwise every function is
                // refused, including those with no DelegationModule.
                if (delegation.InputAll || delegation.PortFolio.Exists(item => item.ProductionUnitId.IsEqual(productionUnitId) && item.Input))
                {
                    // A function with no DelegationModule is open to any delegation that allows
                    // input; otherwise the delegation's matching flag must be set. && binds
                    // tighter than ||, so each line is one flag-and-set pair. Example: a function
                    // with DelegationModule Sanitary passes only if delegation.Sanitary is true. A
                    // DelegationModule that is set but matches none of the five compared sets,
                    // such as the None and Exchange values used in the tables, is refused.
                    result = function.DelegationModule == null
                             || delegation.Breeding && function.DelegationModule == DelegationFunctionalSet.Breeding
                             || delegation.Economic && function.DelegationModule == DelegationFunctionalSet.Economic
                             || delegation.Genetic && function.DelegationModule == DelegationFunctionalSet.Genetic
                             || delegation.Growth && function.DelegationModule == DelegationFunctionalSet.Growth
                             || delegation.Sanitary && function.DelegationModule == DelegationFunctionalSet.Sanitary;
                }
            }

            // Example: with InputAll and only Breeding set, Ribbon_RE_Breeding_InputSowSheet
            // passes, Ribbon_RE_Health_InputSowSheet (Sanitary) is refused, Concept_Third (no
            // DelegationModule) passes, and Concept_Users (admin) is refused.
            return result;
        }

        /// <summary>
        /// Indique si la fonction est marqué administratrice
        /// </summary>
        /// <param name="function">La fonction testée</param>
        /// <returns></returns>
        public static bool HasAdminFunction(POFunction function)
        {
            // Unlike HasDelegationFunction, this public entry point rejects a null function.
            if (function == null)
                throw new ArgumentNullException("function");

            // IsAdmin drives the refusal under delegation above and the exclusions in the
            // technician, integrated and user profiles. In GetAddedIntegratedFunction it makes a
            // function part of the returned list instead.
            return function.IsAdmin;
        }

        /// <summary>
        /// Indique si la fonction est une fonction de hiérarchisation de la bande ruban
        /// </summary>
        /// <param name="functionName"></param>
        /// <returns>Vrai si c'est une fonction de hiérarchisation, faux sinon</returns>
        public static bool IsLevelFunction(string functionName)
        {
            // Only these three exact Ids count; longer Ids with the same prefix, such as
            // Ribbon_RE_Breeding, do not. In the ribbon table the three carry Level Row, FarmGroup
            // and Unique respectively.
            return functionName == "Ribbon_RC"
                || functionName == "Ribbon_RM"
                || functionName == "Ribbon_RE";
        }

        /// <summary>
        /// Indique si la fonction est accessible en fonction d'un repositoryConcept
        /// </summary>
        /// <param name="function">Fonction en cours</param>
        /// <param name="repositoryConceptIds">Code des référentiels installés</param>
        /// <returns><c>True</c> si la fonction est accessible</returns>
        public static bool HasRepositoryFunction(POFunction function, List<Guid> repositoryConceptIds)
        {
            // repositoryConceptIds is required even for functions without a RepositoryConceptId,
            // because the null check comes first; a caller with no installed repositories must
            // pass an empty list.
            if (function == null)
                throw new ArgumentNullException("function");

            if (repositoryConceptIds == null)
                throw new ArgumentNullException("repositoryConceptIds");

            if (function.RepositoryConceptId != null)
            {
                // Example: the BreedingIRTAExport, BreedingIRTAPortugueseExport and
                // HealthIfipExport entries carry a RepositoryConceptId, so each appears only when
                // that id is in the list.
                return repositoryConceptIds.Contains((Guid)function.RepositoryConceptId);
            }

            // A function with no RepositoryConceptId has no repository requirement.
            return true;
        }

        /// <summary>
        /// Indique si la fonction est accessible en fonction du type d'une configuration
        /// </summary>
        /// <param name="function">Fonction en cours</param>
        /// <param name="configurationType">Le type de la configuration en cours</param>
        /// <returns><c>True</c> si la fonction est accessible</returns>
        public static bool IsConfigurationTypeFunction(POFunction function, ConfigurationType configurationType)
        {
            // UpdateAllFunctions applies this test only when a configuration type is known, so a
            // null configuration never reaches here.
            if (function == null)
                throw new ArgumentNullException("function");

            if (function.ConfigurationType != null)
            {
                // Example: the backup tools and the MaintenanceUtility entries are tied to
                // ConfigurationType.ServerClient, so under any other known configuration type they
                // are refused.
                return function.ConfigurationType == configurationType;
            }

            // A function with no ConfigurationType fits every configuration.
            return true;
        }

        #endregion
        #endregion

        /// <summary>
        /// Renvoi le profile Administrateur de POC
        /// </summary>
        public static POProfile GetAdministratorProfile(InstalledLicenceBase license)
        {
            if (license == null)
            {
                throw new ArgumentNullException("license");
            }

            // Uses the fixed AdministratorProfileId, so every call returns a profile with the same
            // Id. The technician, integrated and user profiles get a new Guid on each call
            // instead.
            var profile = new POProfile();
            // Marked as a default profile, like the technician and integrated profiles;
            // GetUserProfile does not set this flag.
            profile.DefaultProfile = true;
            profile.Id = AdministratorProfileId;
            // The display name is read from the application resources under this key, so it
            // follows the resource set in use.
            profile.Name = Lanlavik.ApplicationResources.Instance.GetString("Core.Administration.InputPOProfileForm.Administrator");
            // Only country and license modules, including the ClientKind test inside
            // HasLicenseModuleFunction, filter this list. Admin functions, functions of every
            // level and those that skip the profile check are all included. Level, validity,
            // preference, partnership and delegation rules are left to UpdateAllFunctions at run
            // time.
            foreach (POFunction function in AllFunctions)
            {
                // No admin filter here, unlike the other built-in profiles.
                if (HasCountryFunction(function, POCountryHelper.GetCountryCode(license.Country))
                    && HasLicenseModuleFunction(function, license))
                {
                    // Stores Ids rather than objects; HasUserProfileFunction compares against
                    // these strings.
                    profile.FunctionsNames.Add(function.Id);
                }
            }
            return profile;
        }

        /// <summary>
        /// Renvoi le profile Technicien de POC
        /// </summary>
        public static POProfile GetTechnicianProfile(InstalledLicenceBase license)
        {
            if (license == null)
            {
                throw new ArgumentNullException("license");
            }

            var profile = new POProfile();
            profile.DefaultProfile = true;
            // A new Guid on each call, so two calls yield profiles with distinct Ids.
            profile.Id = Guid.NewGuid();
            profile.Name = Lanlavik.ApplicationResources.Instance.GetString("Core.Administration.InputPOProfileForm.Technician");
            // Same ProfileType as GetUserProfile; the two differ in level filtering and default
            // flag.
            profile.ProfileType = POProfileType.AdvancedUser;
            // Same filter as the administrator profile without the admin functions. Example:
            // Concept_Users, flagged IsAdmin, is in the administrator profile but never in this
            // one.
            foreach (POFunction function in AllFunctions)
            {
                if (HasCountryFunction(function, POCountryHelper.GetCountryCode(license.Country))
                    && HasLicenseModuleFunction(function, license)
                    && !HasAdminFunction(function))
                {
                    // Row-level functions are kept here, unlike in the integrated and user
                    // profiles.
                    profile.FunctionsNames.Add(function.Id);
                }
            }
            return profile;
        }

        /// <summary>
        /// Renvoi le profile Integre de POC
        /// </summary>
        public static POProfile GetIntegratedProfile(InstalledLicenceBase license)
        {
            if (license == null)
            {
                throw new ArgumentNullException("license");
            }

            var profile = new POProfile();
            profile.DefaultProfile = true;
            profile.Id = Guid.NewGuid();
            profile.Name = Lanlavik.ApplicationResources.Instance.GetString("Core.Administration.InputPOProfileForm.Integrated");
            // The only built-in profile typed Integrated.
            profile.ProfileType = POProfileType.Integrated;
            // Starts from the same country and module filter, then drops Row-level functions,
            // admin functions and, when the Animalerie module is absent, Concept_Site.
            foreach (POFunction function in AllFunctions)
            {
                // Example: Ribbon_RC_Options_MaintenanceUtility can pass country and module checks
                // here and still be dropped at the next test, because its Level is Row.
                if (HasCountryFunction(function, POCountryHelper.GetCountryCode(license.Country))
                    && HasLicenseModuleFunction(function, license))
                {
                    // Row-level entries are left out, while functions with no Level or another
                    // level stay.
                    if (function.Level != null && (function.Level == AppLevel.Row))
                        continue;

                    // Admin functions are skipped without further checks.
                    if (!HasAdminFunction(function))
                    {
                        // Without Animalerie, Concept_Site is excluded even for a Domain license
                        // that HasLevelLicenseFunction would accept; this profile uses the module
                        // alone.
                        if (function.Id == "Concept_Site"
                            && !LicenseHelper.HasLicenseModule(license, LicenseModule.Animalerie))
                            continue;

                        // Reached by every non-admin function outside Row level except a
                        // Concept_Site that lacks Animalerie.
                        profile.FunctionsNames.Add(function.Id);
                    }
                }
            }
            return profile;
        }

        /// <summary>
        /// Renvoi le profile Utilisateur de POC
        /// </summary>
        /// <param name="license">La licence en cours</param>
        /// <param name="poContext">Le contexte en cours</param>
        public static POProfile GetUserProfile(InstalledLicenceBase license, POContext poContext)
        {
            // Both arguments are required; the profile takes its farm group from poContext.
            if (license == null)
            {
                throw new ArgumentNullException("license");
            }

            if (poContext == null)
            {
                throw new ArgumentNullException("poContext");
            }

            // DefaultProfile is not set here, unlike the three profiles above.
            var profile = new POProfile();
            profile.Id = Guid.NewGuid();
            profile.Name = Lanlavik.ApplicationResources.Instance.GetString("Core.Administration.InputPOProfileForm.User");
            // Ties the profile to the context's FarmGroupId; among the built-in profiles, only
            // this one is given one.
            profile.FarmGroupId = poContext != null ? poContext.FarmGroupId : null;
            profile.ProfileType = POProfileType.AdvancedUser;
            // The filter matches the technician profile (country, modules, no admin) plus the
            // integrated profile's removal of Row-level functions, without the Concept_Site rule.
            foreach (POFunction function in AllFunctions)
            {
                if (HasCountryFunction(function, POCountryHelper.GetCountryCode(license.Country))
                    && HasLicenseModuleFunction(function, license)
                    && !HasAdminFunction(function))
                {
                    // Row-level functions are dropped after the admin test; functions with no
                    // Level stay.
                    if (function.Level != null && function.Level == AppLevel.Row)
                        continue;

                    profile.FunctionsNames.Add(function.Id);
                }
            }
            return profile;
        }

        /// <summary>
        /// Gets the added function following integrated.
        /// </summary>
        /// <param name="license">License</param>
        /// <returns>Returns all current functions resulting from addition of the integrated module.</returns>
        public static List<string> GetAddedIntegratedFunction(InstalledLicence license)
        {
            // Takes an InstalledLicence rather than the base type because ProviderLicence is read.
            if (license == null)
            {
                throw new ArgumentNullException("license");
            }

            // Returns Ids rather than a profile; the list holds the functions matched by the tests
            // below.
            var functionNames = new List<string>();
            // Stays empty when there is no provider licence or it has no modules, so module-gated
            // functions are then tested against an empty list.
            List<Module> exceptModules = new List<Module>();

            // LicenseHelper.GetExceptModules computes a module list from the license modules and
            // the provider licence's modules. The module test below runs against that list instead
            // of the full license.
            if (license.ProviderLicence != null && license.ProviderLicence.Modules.Count > 0)
                exceptModules = LicenseHelper.GetExceptModules(license.Modules, license.ProviderLicence.Modules);

            // Every function in the catalogue is examined, and the returned Ids follow the order
            // of AllFunctions.
            foreach (POFunction function in AllFunctions)
            {
                // A function is collected if any one of three tests flags it, and each later test
                // only changes the outcome while filtered is still false. && binds tighter than
                // ||, so the module test reads: the function has a Module or a
                // ModulesAuthorization, and that requirement is met by the computed list.
                // Functions with no module requirement are not collected by it, even though
                // HasLicenseModulesFunction would return true for them.
                bool filtered = false;
                //gestion du module
                filtered = filtered || (function.Module != null || function.ModulesAuthorization != null) && HasLicenseModulesFunction(function, exceptModules);
                //gestion des fonction uniquement possible pour l'intégré
                if (!filtered && function.Id == "Concept_Site" && license.ProviderLicence != null
                    && !LicenseHelper.HasLicenseModule(license.ProviderLicence, LicenseModule.Animalerie))
                {
                    filtered = true;
                }
                //gestion des fonctions administrateur
                filtered = filtered || HasAdminFunction(function);
                // Example: Concept_Users is always collected as an admin function; a function
                // needing only Reproduction is collected when Reproduction is in the computed
                // list; Concept_Site is collected when a provider licence exists without
                // Animalerie.
                if (filtered)
                {
                    functionNames.Add(function.Id);
                }
            }
            // Duplicate Ids are not removed; each function adds its own Id at most once.
            return functionNames;
        }

        #region Gestion des fonctions
        
        /// <summary>
        /// Renvoi toutes les fonctions
        /// </summary>
        public static List<POFunction> AllFunctions
        {
            // Built anew on every read: tools first, then concepts, ribbon, partnerships, view
            // management and batches management. Adding to or removing from the returned list
            // changes only that copy, but the POFunction objects are shared. Each read allocates
            // and copies every entry, so a loop that reads AllFunctions repeatedly pays that cost
            // each time.
            get
            {
                // A fresh list, so callers cannot change the private lists through it.
                var list = new List<POFunction>();
                // Relies on the static constructor having filled _toolsFunctions; the runtime runs
                // it before this getter executes.
                list.AddRange(_toolsFunctions);
                // The project functions come after the tools, so a search such as GetFunction
                // meets tool functions first.
                list.AddRange(GetProjectFunctions());
                return list;
            }
        }

        /// <summary>
        /// Renvoi toutes les fonctions propre au projet
        /// </summary>
        private static List<POFunction> GetProjectFunctions()
        {
            // Order here is concepts, ribbon, partnerships, then the two single functions;
            // AllFunctions appends this whole list after the tools.
            var list = new List<POFunction>();
            list.AddRange(_conceptFunctions);
            list.AddRange(_ribbonFunctions);
            list.AddRange(_partnershipsFunctions);
            // The two single functions are appended last. If an Id were repeated, GetFunction
            // would return the earlier entry in this order.
            list.Add(ViewManageFunction);
            list.Add(BatchesManagementConceptManageFunction);
            return list;
        }

        /// <summary>
        /// Renvoi la fonction du nom passé en paramètres
        /// </summary>
        public static POFunction GetFunction(string name)
        {
            // Returns null when no function has that exact, case-sensitive Id. The returned object
            // is the shared catalogue entry, so its RightType reflects the last UpdateAllFunctions
            // run.
            return AllFunctions.FirstOrDefault(function => function.Id == name);
        }

        /// <summary>
        /// Indique si le profil utilisateur possède des fonctions d'un niveau
        /// </summary>
        /// <param name="profile">Profil utilisateur</param>
        /// <param name="appLevel">Le niveau</param>
        /// <returns><c>True</c> si le profil a une fonction de ce niveau ou d'un niveau superieur.</returns>
        public static bool HasProfileLevelRight(POProfile profile, AppLevel appLevel)
        {
            // Only profile is checked; appLevel is compared directly.
            if (profile == null)
            {
                throw new ArgumentNullException("profile");
            }

            // Unique level is granted to every profile without looking at its functions, even an
            // empty one.
            if (appLevel == AppLevel.Unique)
            {
                //Tout le monde peut acceder au niveau domaine.
                return true;
            }

            // Candidates are functions with no Level plus those whose Level is exactly appLevel;
            // unlike HasLevelFunction, the ReadOnly-at-Unique exception plays no part. Because
            // functions with no Level count, a profile holding any of them, for example
            // Concept_Farm, passes for every level.
            var functions = AllFunctions.Where(item =>
                                               !item.Level.HasValue ||
                                               item.Level.Value == appLevel);
            // Stays false when no candidate Id is in the profile, including for an empty
            // FunctionsNames.
            bool hasRight = false;
            // Example: for AppLevel.Row, a profile listing only Ribbon_RE_Breeding_InputSowSheet
            // (Level Unique) returns false, adding Concept_Third (Level Unique) changes nothing,
            // and adding Concept_List (no Level) returns true.
            foreach (POFunction function in functions)
            {
                if (profile.FunctionsNames.Contains(function.Id))
                {
                    hasRight = true;
                    // One match is enough, so the search stops at the first candidate found.
                    break;
                }
            }
            return hasRight;
        }

        #endregion
        #region Constructeurs

        /// <summary>
        /// Initialisation des fonctions outils
        /// </summary>
        static POFunctionHelper()
        {
            #region Fonctions outils
            // Runs once before the class is first used and assigns every list and both readonly
            // functions, so AllFunctions and GetProjectFunctions never meet a null list. The tool
            // functions are built from existing definitions through the POFunction constructor,
            // then given extra settings: admin flags, ServerClient configuration, profile bypass
            // or a country restriction.
            _toolsFunctions = new List<POFunction>
                                  {
                                      new POFunction(StartupFunctions.RightCreateNewDomainFunction)
                                      {
                                          // IsAdmin keeps these tools out of the technician, user
                                          // and integrated profiles and refuses them under
                                          // delegation. ConfigurationType ServerClient hides them
                                          // under any other known configuration type.
                                          // RightChangePasswordFunction and
                                          // RightExtranetAccessFunction set CheckInProfile false,
                                          // so no profile needs to list them, and the extranet
                                          // tool is also limited to CountryCode.Unknown.
                                          IsAdmin = true,
                                          ConfigurationType = ConfigurationType.ServerClient
                                      },
                                      new POFunction(StartupFunctions.RightChangePasswordFunction)
                                      {
                                          CheckInProfile = false
                                      },
                                      new POFunction(BackupFunctions.BackupFunction)
                                      {
                                          ConfigurationType = ConfigurationType.ServerClient
                                      },
                                      new POFunction(BackupFunctions.RightGenerateBackupFunction)
                                      {
                                          ConfigurationType = ConfigurationType.ServerClient
                                      },
                                      new POFunction(BackupFunctions.RightGenerateBackupToExtranetFunction)
                                      {
                                          IsAdmin = true,
                                          ConfigurationType = ConfigurationType.ServerClient
                                      },
                                      new POFunction(BackupFunctions.RightManageBackupSettingsFunction)
                                      {
                                          ConfigurationType = ConfigurationType.ServerClient
                                      },
                                      new POFunction(BackupFunctions.RightRestoreBackupFuntion)
                                      {
                                          ConfigurationType = ConfigurationType.ServerClient
                                      },
                                      new POFunction(BackupFunctions.RightRestoreBackupNewDomainFunction)
                                      {
                                          IsAdmin = true,
                                          ConfigurationType = ConfigurationType.ServerClient
                                      },
                                      new POFunction(LicenceFunctions.RightLicenceUpdateFunction)
                                          {
                                              IsAdmin = true
                                          },
                                      new POFunction(ExtranetFunctions.RightExtranetAccessFunction)
                                          {
                                              CheckInProfile = false,
                                              AuthorizedCountries = new List<CountryCode> { CountryCode.Unknown }
                                          },
                                      new POFunction(DeploymentFunctions.DeploymentSettingsFunction)
                                      {
                                          ConfigurationType = ConfigurationType.ServerClient
                                      },
                                  };
            #endregion
            #region Fonctions bande ruban
            // Ribbon entries are plain POFunction objects identified by string Ids, several of
            // which are also matched as literals in HasLevelLicenseFunction, HasContextFunction
            // and HasPreferenceFunction. The rights entries all need a Domain client kind and
            // split licenses by Partenaire and GestionGenetique: Rights needs GestionGenetique
            // without Partenaire; RightsPartner and DelegationWithRights need both;
            // DelegationWithoutRights needs Partenaire without GestionGenetique. The Ribbon_RM_
            // versions also require MultiExploitation and the Ribbon_RE_ versions require its
            // absence. A DomainIndependantFarm license fails their client-kind test.
            _ribbonFunctions = new List<POFunction>
                                   {
                                       new POFunction
                                           {
                                               // Ribbon_RC, Ribbon_RM and Ribbon_RE are the Ids
                                               // IsLevelFunction recognises; each is bound to one
                                               // level and skips the profile check, and Ribbon_RC
                                               // also requires an IndependantFarm license. Further
                                               // down, the MaintenanceUtility entries at FarmGroup
                                               // and Unique carry DelegationModule None, which
                                               // matches none of the sets HasDelegationFunction
                                               // compares, so a delegation refuses them.
                                               Id = "Ribbon_RC",
                                               Level = AppLevel.Row,
                                               CheckInProfile = false,
                                               ClientKind = ClientKind.IndependantFarm
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RM",
                                               Level = AppLevel.FarmGroup,
                                               CheckInProfile = false
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE",
                                               Level = AppLevel.Unique,
                                               CheckInProfile = false
                                           },
                                       new POFunction
                                           {
                                               Id = "GoToDomain",
                                               CheckInProfile = false,
                                               ClientKind = ClientKind.IndependantFarm
                                           },
                                       new POFunction
                                           {
                                               Id = "GoToFarmGroup",
                                               Level = AppLevel.Unique,
                                               CheckInProfile = false
                                           },
                                       new POFunction
                                           {
                                               Id = "FarmSelect",
                                               CheckInProfile = false
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_OptionModePreference",
                                               IsAdmin = true
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RC_PortFolio",
                                               Level = AppLevel.Row,
                                               IsAdmin = true,
                                               Module = LicenseModule.GestionGenetique
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RC_Rights",
                                               Level = AppLevel.Row,
                                               IsAdmin = true,
                                               Module = LicenseModule.GestionGenetique,
                                               ClientKind = ClientKind.IndependantFarm
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RC_RightsIntegrated",
                                               Level = AppLevel.Row,
                                               IsAdmin = true,
                                               Module = LicenseModule.GestionGenetiqueIntegree
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RC_Hosted",
                                               Level = AppLevel.Row,
                                               IsAdmin = true,
                                               ModulesAuthorization = items => LicenseHelper.HasLicenseModule(items, LicenseModule.GestionGenetiqueIntegree)
                                               || LicenseHelper.HasLicenseModule(items, LicenseModule.GestionIndividuelle)
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RC_Integrated",
                                               Level = AppLevel.Row,
                                               IsAdmin = true,
                                               Module = LicenseModule.GestionGenetiqueIntegree //on le met car on veut que que pour les gestions integrees
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RC_Organization_Company",
                                               Level = AppLevel.Row,
                                               IsAdmin = true,
                                               IsLicenseValidity=true
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RC_Exchange_BreedingVSIExport",
                                               Level = AppLevel.Row,
                                               Module = LicenseModule.Reproduction,
                                               IsLicenseValidity = true
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RC_Options_MaintenanceUtility",
                                               Level = AppLevel.Row,
                                               ConfigurationType = ConfigurationType.ServerClient
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RC_Options_ImportDatabase",
                                               Level = AppLevel.Row,

                                               IsAdmin = true                                               
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RC_Exchange_BreedingIRTAExport",
                                               Level = AppLevel.Row,
                                               Module = LicenseModule.Reproduction,
                                               IsLicenseValidity = true,
                                               RepositoryConceptId = RepositoryExportData.BreedingIrtaSpanishRepositoryConceptId
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RC_Exchange_BreedingIRTAPortugueseExport",
                                               Level = AppLevel.Row,
                                               Module = LicenseModule.Reproduction,
                                               IsLicenseValidity = true,
                                               RepositoryConceptId = RepositoryExportData.BreedingIrtaPortugueseRepositoryConceptId
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RC_Analysis_CollectivePeriodResults",
                                               Level = AppLevel.Row,
                                               Module = LicenseModule.Synthese,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RC_Options_Partnership",
                                               Level = AppLevel.Row,
                                               Module = LicenseModule.Preference
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RC_Exchange_BreedingVSIImport",
                                               Level = AppLevel.Row,
                                               Module = LicenseModule.Reproduction,
                                               IsLicenseValidity = true
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RM_Rights",
                                               Level = AppLevel.FarmGroup,
                                               IsAdmin = true,
                                               ClientKind = ClientKind.Domain,
                                               ModulesAuthorization =
                                                   items => LicenseHelper.HasLicenseModule(items, LicenseModule.GestionGenetique)
                                                   && LicenseHelper.HasLicenseModule(items, LicenseModule.MultiExploitation)
                                                   && !LicenseHelper.HasLicenseModule(items, LicenseModule.Partenaire)
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RM_RightsPartner",
                                               Level = AppLevel.FarmGroup,
                                               IsAdmin = true,
                                               ClientKind = ClientKind.Domain,
                                               ModulesAuthorization =
                                                   items => LicenseHelper.HasLicenseModule(items, LicenseModule.Partenaire)
                                                   && LicenseHelper.HasLicenseModule(items, LicenseModule.GestionGenetique)
                                                   && LicenseHelper.HasLicenseModule(items, LicenseModule.MultiExploitation)
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RM_DelegationWithRights",
                                               Level = AppLevel.FarmGroup,
                                               IsAdmin = true,
                                               ClientKind = ClientKind.Domain,
                                               ModulesAuthorization =
                                                   items => LicenseHelper.HasLicenseModule(items, LicenseModule.Partenaire)
                                                   && LicenseHelper.HasLicenseModule(items, LicenseModule.GestionGenetique)
                                                   && LicenseHelper.HasLicenseModule(items, LicenseModule.MultiExploitation)
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RM_DelegationWithoutRights",
                                               Level = AppLevel.FarmGroup,
                                               IsAdmin = true,
                                               ClientKind = ClientKind.Domain,
                                               ModulesAuthorization =
                                                   items => LicenseHelper.HasLicenseModule(items, LicenseModule.Partenaire)
                                                   && !LicenseHelper.HasLicenseModule(items, LicenseModule.GestionGenetique)
                                                   && LicenseHelper.HasLicenseModule(items, LicenseModule.MultiExploitation)
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RM_Exchange_BreedingVSIExport",
                                               Level = AppLevel.FarmGroup,
                                               Module = LicenseModule.Reproduction,
                                               IsLicenseValidity = true,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RM_Options_MaintenanceUtility",
                                               Level = AppLevel.FarmGroup,
                                               DelegationModule = DelegationFunctionalSet.None,
                                               ConfigurationType = ConfigurationType.ServerClient
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RM_Options_ImportDatabase",
                                               Level = AppLevel.FarmGroup,

                                               IsAdmin = true                                               
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RM_Exchange_BreedingIRTAExport",
                                               Level = AppLevel.FarmGroup,
                                               Module = LicenseModule.Reproduction,
                                               IsLicenseValidity = true,
                                               RepositoryConceptId = RepositoryExportData.BreedingIrtaSpanishRepositoryConceptId,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RM_Exchange_BreedingIRTAPortugueseExport",
                                               Level = AppLevel.FarmGroup,
                                               Module = LicenseModule.Reproduction,
                                               IsLicenseValidity = true,
                                               RepositoryConceptId = RepositoryExportData.BreedingIrtaPortugueseRepositoryConceptId,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RM_Analysis_CollectivePeriodResults",
                                               Level = AppLevel.FarmGroup,
                                               Module = LicenseModule.Synthese,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RM_Options_Partnership",
                                               Level = AppLevel.FarmGroup,
                                               Module = LicenseModule.Preference
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RM_Exchange_BreedingVSIImport",
                                               Level = AppLevel.FarmGroup,
                                               Module = LicenseModule.Reproduction,
                                               IsLicenseValidity = true,
                                               DelegationModule = DelegationFunctionalSet.Exchange
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Rights",
                                               Level = AppLevel.Unique,
                                               IsAdmin = true,
                                               ClientKind = ClientKind.Domain,
                                               ModulesAuthorization =
                                                   items => LicenseHelper.HasLicenseModule(items, LicenseModule.GestionGenetique)
                                                   && !LicenseHelper.HasLicenseModule(items, LicenseModule.MultiExploitation)
                                                   && !LicenseHelper.HasLicenseModule(items, LicenseModule.Partenaire)
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_RightsPartner",
                                               Level = AppLevel.Unique,
                                               IsAdmin = true,
                                               ClientKind = ClientKind.Domain,
                                               ModulesAuthorization =
                                                   items => LicenseHelper.HasLicenseModule(items, LicenseModule.Partenaire)
                                                   && LicenseHelper.HasLicenseModule(items, LicenseModule.GestionGenetique)
                                                   && !LicenseHelper.HasLicenseModule(items, LicenseModule.MultiExploitation)
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_DelegationWithRights",
                                               IsAdmin = true,
                                               ClientKind = ClientKind.Domain,
                                               Level = AppLevel.Unique,
                                               ModulesAuthorization =
                                                   items => LicenseHelper.HasLicenseModule(items, LicenseModule.Partenaire)
                                                   && LicenseHelper.HasLicenseModule(items, LicenseModule.GestionGenetique)
                                                   && !LicenseHelper.HasLicenseModule(items, LicenseModule.MultiExploitation)
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_DelegationWithoutRights",
                                               IsAdmin = true,
                                               ClientKind = ClientKind.Domain,
                                               Level = AppLevel.Unique,
                                               ModulesAuthorization =
                                                   items => LicenseHelper.HasLicenseModule(items, LicenseModule.Partenaire)
                                                   && !LicenseHelper.HasLicenseModule(items, LicenseModule.GestionGenetique)
                                                   && !LicenseHelper.HasLicenseModule(items, LicenseModule.MultiExploitation)
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding",
                                               Level = AppLevel.Unique,
                                               ModulesAuthorization =
                                                   items => LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionPorc)
                                                   || LicenseHelper.HasLicenseModule(items, LicenseModule.Reproduction),
                                               DelegationModule = DelegationFunctionalSet.Breeding,
                                               CheckInProfile = false,
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_InputSowSheet",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc,
                                               DelegationModule = DelegationFunctionalSet.Breeding,
                                               IsLicenseValidity = true
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_InputBreedingEntry",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc,
                                               DelegationModule = DelegationFunctionalSet.Breeding,
                                               IsLicenseValidity = true
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_InputBreedingCovering",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc,
                                               DelegationModule = DelegationFunctionalSet.Breeding,
                                               IsLicenseValidity = true
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_InputBreedingFarrowing",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc,
                                               DelegationModule = DelegationFunctionalSet.Breeding,
                                               IsLicenseValidity = true
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_InputBreedingWeaning",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc,
                                               DelegationModule = DelegationFunctionalSet.Breeding,
                                               IsLicenseValidity = true
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_InputBreedingFarrowingWeaning",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc,
                                               DelegationModule = DelegationFunctionalSet.Breeding,
                                               IsLicenseValidity = true
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_InputArtificialWeaning",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc,
                                               DelegationModule = DelegationFunctionalSet.Breeding,
                                               IsLicenseValidity = true
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_InputBreedingOutput",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc,
                                               DelegationModule = DelegationFunctionalSet.Breeding,
                                               IsLicenseValidity = true
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_InputBreedingUltrasonography",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc,
                                               DelegationModule = DelegationFunctionalSet.Breeding,
                                               IsLicenseValidity = true
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_InputChangeLocalization",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc,
                                               DelegationModule = DelegationFunctionalSet.Breeding,
                                               IsLicenseValidity = true
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_InputBreedingTransfer",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc,
                                               DelegationModule = DelegationFunctionalSet.Breeding,
                                               IsLicenseValidity = true
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_ResultWorkSheetGilt",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc,
                                               DelegationModule = DelegationFunctionalSet.Breeding                                               
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_ResultWorkSheetBreedingCovering",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_ResultWorkSheetBreedingUltrasonography",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc,
                                               DelegationModule = DelegationFunctionalSet.Breeding                                               
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_ResultWorkSheetBreedingHeatReturn",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc,
                                               DelegationModule = DelegationFunctionalSet.Breeding                                         
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_ResultWorkSheetBreedingFarrowing",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_ResultWorkSheetBreedingWeaning",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc,
                                               DelegationModule = DelegationFunctionalSet.Breeding                                               
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_ResultWorkSheetBreedingOutput",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc,
                                               DelegationModule = DelegationFunctionalSet.Breeding                                               
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_ResultWorkSheetBreedingBatchSow",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_ResultBatchResult",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_ResultBatchesFollowUp",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_ResultPeriodResult",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_ResultLivestockInventory",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_LivestockSow",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_LivestockBoar",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_ResultLogBreedingEntry",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_ResultLogBreedingCovering",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_ResultLogBreedingAbortion",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_ResultLogBreedingFarrowing",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_ResultLogBreedingWeaning",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_ResultLogBreedingUltrasonography",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_ResultLogBreedingOutput",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_ResultSowsCareerPerformance",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_ParityPerformance",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                        new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_AlertPerformance",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id= "Ribbon_RE_Options_ToolsBatchChange",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id= "Ribbon_RE_Options_ToolsReallocatedAllEvents",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id= "Ribbon_RE_Options_InputCareerInit",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc,
                                               DelegationModule = DelegationFunctionalSet.Breeding,
                                               IsLicenseValidity = true
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Options_MaintenanceUtility",
                                               Level = AppLevel.Unique,
                                               DelegationModule = DelegationFunctionalSet.None,
                                               ConfigurationType = ConfigurationType.ServerClient
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Exchange_ConnectionParameter",
                                               CheckInProfile = false,
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.WebService
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Home_BreedingLastInformation",
                                               CheckInProfile = false,
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Home_BreedingSowInputDelay",
                                               CheckInProfile = false,
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Analysis",
                                               Level = AppLevel.Unique,
                                               ModulesAuthorization = items=>LicenseHelper.HasLicenseModule(items, LicenseModule.Reproduction),
                                               DelegationModule = DelegationFunctionalSet.Breeding,
                                               CheckInProfile = false
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Analysis_BreedingPigletMortalityAnalysis",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Analysis_SowFertilityAnalysis",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Analysis_ReturnAnalysis",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Analysis_BatchesFollowUp",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Analysis_GestationFlow",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Analysis_ActivityFollowUp",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Analysis_BreedingLocalizationFollowUp",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Analysis_HealthAnalysis",
                                               Level = AppLevel.Unique,
                                               ModulesAuthorization = items => LicenseHelper.HasLicenseModule(items, LicenseModule.Reproduction)
                                               && LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionSanitaire),
                                               DelegationModule = DelegationFunctionalSet.Sanitary
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Cockpit",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_ReportIndividualSowCard",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Breeding_ReportLifeHistorySowCard",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Exchange_BreedingVSIExport",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               IsLicenseValidity = true,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Options_ImportDatabase",
                                               Level = AppLevel.Unique,

                                               IsAdmin = true                                               
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Options_ToolsDateCalculator",
                                               CheckInProfile = false,
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Options_UtilWeaningWeightChange",
                                               CheckInProfile = false,
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Options_UtilAdditionalNoChange",
                                               CheckInProfile = false,
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Options_UtilBreederDeletion",
                                               CheckInProfile = false,
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Exchange_BreedingIRTAExport",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               IsLicenseValidity = true,
                                               RepositoryConceptId = RepositoryExportData.BreedingIrtaSpanishRepositoryConceptId,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Health",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionSanitaire,
                                               CheckInProfile = false,
                                               DelegationModule = DelegationFunctionalSet.Sanitary
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Health_InputSowSheet",
                                               Level = AppLevel.Unique,
                                               ModulesAuthorization = items=>LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionPorc)
                                               && LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionSanitaire),
                                               IsLicenseValidity = true,
                                               DelegationModule = DelegationFunctionalSet.Sanitary
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Health_InputBreederTreatment",
                                               Level = AppLevel.Unique,
                                               ModulesAuthorization = items=>LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionPorc)
                                               && LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionSanitaire),
                                               IsLicenseValidity = true,
                                               DelegationModule = DelegationFunctionalSet.Sanitary                                               
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Health_InputPigletTreatment",
                                               Level = AppLevel.Unique,
                                               ModulesAuthorization = items=>LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionPorc)
                                               && LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionSanitaire),
                                               IsLicenseValidity = true,
                                               DelegationModule = DelegationFunctionalSet.Sanitary                                               
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Health_ResultBreederPersistence",
                                               Level = AppLevel.Unique,
                                               ModulesAuthorization = items => LicenseHelper.HasLicenseModule(items, LicenseModule.Reproduction)
                                               && LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionSanitaire),
                                               DelegationModule = DelegationFunctionalSet.Sanitary
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Health_LogBreederTreatment",
                                               Level = AppLevel.Unique,
                                               ModulesAuthorization = items=>LicenseHelper.HasLicenseModule(items, LicenseModule.Reproduction)
                                               && LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionSanitaire),
                                               DelegationModule = DelegationFunctionalSet.Sanitary                                               
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Health_LogPigletTreatment",
                                               Level = AppLevel.Unique,
                                               ModulesAuthorization = items=>LicenseHelper.HasLicenseModule(items, LicenseModule.Reproduction)
                                               && LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionSanitaire),
                                               DelegationModule = DelegationFunctionalSet.Sanitary
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Health_WorkSheetBreederTreatment",
                                               Level = AppLevel.Unique,
                                               ModulesAuthorization = items=>LicenseHelper.HasLicenseModule(items, LicenseModule.Reproduction)
                                               && LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionSanitaire),
                                               DelegationModule = DelegationFunctionalSet.Sanitary                                               
                                           },
                                       new POFunction
                                           {
                                               Id = "Preference_Breeding",
                                               Module = LicenseModule.Preference,
                                               DelegationModule = DelegationFunctionalSet.Breeding,
                                               CheckInProfile=false
                                           },
                                       new POFunction
                                           {
                                               Id = "Preference_Health",
                                               Level = AppLevel.Unique,
                                               ModulesAuthorization = items=>LicenseHelper.HasLicenseModule(items, LicenseModule.Preference)
                                               && LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionSanitaire),
                                               DelegationModule = DelegationFunctionalSet.Sanitary,
                                               CheckInProfile=false
                                           },
                                       new POFunction
                                           {
                                               Id = "Preference_UserFarm",
                                               Level = AppLevel.Unique,
                                               CheckInProfile=false
                                           },
                                       new POFunction
                                           {
                                               Id = "Preference_UserFarmGroup",
                                               Level = AppLevel.FarmGroup,
                                               CheckInProfile=false
                                           },
                                       new POFunction
                                           {
                                               Id = "List_Breeding",
                                               Module = LicenseModule.Preference,
                                               DelegationModule = DelegationFunctionalSet.Breeding,
                                               CheckInProfile=false
                                           },
                                       new POFunction
                                           {
                                               Id = "List_Health",
                                               Module = LicenseModule.ReproductionSanitaire,
                                               DelegationModule = DelegationFunctionalSet.Sanitary,
                                               CheckInProfile=false
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Exchange_BreedingIRTAPortugueseExport",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               IsLicenseValidity = true,
                                               RepositoryConceptId = RepositoryExportData.BreedingIrtaPortugueseRepositoryConceptId,
                                               DelegationModule = DelegationFunctionalSet.Breeding
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Exchange_HealthIfipExport",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionSanitaire,
                                               IsLicenseValidity = true,
                                               RepositoryConceptId = RepositoryExportData.HealthIfipFrenchRepositoryConceptId,
                                               DelegationModule = DelegationFunctionalSet.Sanitary
                                           },
                                        new POFunction
                                           {
                                               Id = "List_Genetic",
                                               ModulesAuthorization = items => LicenseHelper.HasLicenseModule(items, LicenseModule.Preference)
                                               && LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionAssociationGroupe),
                                               DelegationModule = DelegationFunctionalSet.Genetic,
                                               CheckInProfile=false
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Genetic",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionAssociationGroupe,
                                               DelegationModule = DelegationFunctionalSet.Genetic,
                                               CheckInProfile=false
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_Re_Genetic_InputTattooingFarrowing",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionAssociationGroupe,
                                               DelegationModule = DelegationFunctionalSet.Genetic,
                                               IsLicenseValidity = true
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Genetic_InputDeliveryNote",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionAssociationGroupe,
                                               DelegationModule = DelegationFunctionalSet.Genetic
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_Re_Genetic_LogTattooingFarrowing",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionAssociationGroupe,
                                               DelegationModule = DelegationFunctionalSet.Genetic
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_Re_Genetic_LogTattooing",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionAssociationGroupe,
                                               DelegationModule = DelegationFunctionalSet.Genetic
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Genetic_ImportGenealogy",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionAssociationGroupe,
                                               DelegationModule = DelegationFunctionalSet.Genetic,
                                               IsLicenseValidity = true
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Exchange_ImportGenealogy",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionAssociationGroupe,
                                               DelegationModule = DelegationFunctionalSet.Genetic,
                                               IsLicenseValidity = true
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Analysis_TattooingIssue",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionAssociationGroupe,
                                               DelegationModule = DelegationFunctionalSet.Genetic
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Options_CareerIntegrity",
                                               CheckInProfile=false,
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.ReproductionPorc
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Options_Partnership",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Preference
                                           },
                                       new POFunction
                                           {
                                               Id= "Ribbon_RE_Exchange_BreedingVSIImport",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               IsLicenseValidity = true,
                                               DelegationModule = DelegationFunctionalSet.Exchange
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Exchange_BreedingVSITopigsInternationalExport",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               IsLicenseValidity = true,
                                               DelegationModule = DelegationFunctionalSet.Breeding,
                                               CheckInPartnership = true,
                                               CheckInProfile = false
                                           },
                                       new POFunction
                                           {
                                               Id = "Ribbon_RE_Analysis_BodyCondition",
                                               Level = AppLevel.Unique,
                                               Module = LicenseModule.Reproduction,
                                               DelegationModule = DelegationFunctionalSet.Breeding                                               
                                           }
                                   };
            #endregion
            #region Gestion des fonctions de gestion des concepts particuliers

            #region Gestion des vues
            // Concept_ManageView sets only its Id, so any restriction it has comes from
            // POFunction's own defaults.
            ViewManageFunction = new POFunction {Id = "Concept_ManageView"};
            #endregion
            #region Gestion des lots
            // Concept_BatchesManagement needs Preference and ReproductionPorc at Unique level, and
            // HasPreferenceFunction also requires some batches management entry other than
            // NoBatchesManagement. GetProjectFunctions appends it separately rather than through
            // _conceptFunctions.
            BatchesManagementConceptManageFunction = new POFunction
                                                         {
                                                             Id = "Concept_BatchesManagement",
                                                             Level = AppLevel.Unique,
                                                             ModulesAuthorization = items => LicenseHelper.HasLicenseModule(items, LicenseModule.Preference)
                                                            && LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionPorc)
                                                         };
            #endregion
            #region Concepts techniques
            // Concept_Farm and Concept_Site carry DelegationModule None, which matches none of the
            // sets HasDelegationFunction compares, so a delegation refuses them. Concept_Site also
            // falls under the client-kind and Animalerie rules. Concept_PigletMortality needs the
            // Preference module, and its SpecificAuthorization reads A || B && C with && first:
            // ReproductionAssociationGroupe alone passes; otherwise ReproductionPorc plus a unit
            // whose IsInputDeadPiglets is true, with null counted as false.
            _conceptFunctions = new List<POFunction>
                                            {
                                                new POFunction
                                                {
                                                    // Concept_Users is admin-only, needs
                                                    // GestionGenetique and a Valid license, and
                                                    // HasLevelLicenseFunction decides its availability
                                                    // per level. Concept_Limits further down is also
                                                    // IsAdmin and has its own branch there, which
                                                    // requires the license to be its own provider.
                                                    Id = "Concept_Users",
                                                    IsAdmin = true,
                                                    Module = LicenseModule.GestionGenetique,
                                                    IsLicenseValidity = true
                                                },
                                                new POFunction
                                                {
                                                    Id = "Concept_Farm",
                                                    DelegationModule = DelegationFunctionalSet.None,
                                                    IsLicenseValidity = true
                                                },
                                                new POFunction
                                                {
                                                    Id = "Concept_Site",
                                                    DelegationModule = DelegationFunctionalSet.None,
                                                    IsLicenseValidity = true
                                                },
                                                new POFunction
                                                {
                                                    Id = "Concept_Localization",
                                                    Level = AppLevel.Unique,
                                                },
                                                new POFunction
                                                {
                                                    Id = "Concept_Third",
                                                    Level = AppLevel.Unique,
                                                },
                                                new POFunction
                                                {
                                                    Id = "Concept_BoarAI",
                                                    Level = AppLevel.Unique,
                                                    Module = LicenseModule.ReproductionPorc,
                                                    DelegationModule = DelegationFunctionalSet.Breeding,
                                                    IsLicenseValidity = true
                                                },
                                                new POFunction
                                                {
                                                    Id = "Concept_List",
                                                    ModulesAuthorization = items => LicenseHelper.HasLicenseModule(items, LicenseModule.Preference)
                                                    || LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionSanitaire)
                                                },
                                                new POFunction
                                                {
                                                    Id = "Concept_List_Genetic",
                                                    ModulesAuthorization = items => LicenseHelper.HasLicenseModule(items, LicenseModule.Preference)
                                                    && LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionAssociationGroupe),
                                                    DelegationModule = DelegationFunctionalSet.Genetic
                                                },
                                                new POFunction
                                                {
                                                    Id = "Concept_List_Breeding",
                                                    ModulesAuthorization = items => LicenseHelper.HasLicenseModule(items, LicenseModule.Preference)
                                                    && LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionPorc),
                                                    DelegationModule = DelegationFunctionalSet.Breeding
                                                },
                                                new POFunction
                                                {
                                                    Id = "Concept_List_Health",
                                                    Module = LicenseModule.ReproductionSanitaire,
                                                    DelegationModule = DelegationFunctionalSet.Sanitary
                                                },
                                                new POFunction
                                                {
                                                    Id = "Concept_Breed",
                                                    Level = AppLevel.Unique,
                                                    ModulesAuthorization = items => LicenseHelper.HasLicenseModule(items, LicenseModule.Preference)
                                                    && LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionPorc)
                                                },
                                                new POFunction
                                                {
                                                    Id = "Concept_CrossBreed",
                                                    Level = AppLevel.Unique,
                                                    ModulesAuthorization = items => LicenseHelper.HasLicenseModule(items, LicenseModule.Preference)
                                                    && LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionAssociationGroupe)
                                                },
                                                new POFunction
                                                {
                                                    Id = "Concept_CoveringType",
                                                    Level = AppLevel.Unique,
                                                    ModulesAuthorization = items => LicenseHelper.HasLicenseModule(items, LicenseModule.Preference)
                                                    && LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionPorc)
                                                },
                                                new POFunction
                                                {
                                                    Id = "Concept_CullingCause",
                                                    Level = AppLevel.Unique,

                                                    ModulesAuthorization = items => LicenseHelper.HasLicenseModule(items, LicenseModule.Preference)
                                                    && LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionPorc)
                                                },
                                                new POFunction
                                                {
                                                    Id = "Concept_RemarkManagement",
                                                    Level = AppLevel.Unique,
                                                    ModulesAuthorization = items => LicenseHelper.HasLicenseModule(items, LicenseModule.Preference)
                                                    && LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionPorc)
                                                },
                                                new POFunction
                                                {
                                                    Id = "Concept_PigletMortality",
                                                    Level = AppLevel.Unique,
                                                    Module = LicenseModule.Preference,
                                                    SpecificAuthorization = (license, breedingPreference) => LicenseHelper.HasLicenseModule(license, LicenseModule.ReproductionAssociationGroupe)
                                                    || LicenseHelper.HasLicenseModule(license, LicenseModule.ReproductionPorc)
                                                    && breedingPreference.PreferenceInputProductionUnits.Values.Any(item => item.IsInputDeadPiglets ?? false)
                                                },
                                                new POFunction
                                                {
                                                    Id = "Concept_InputSowsGroup",
                                                    Level = AppLevel.Unique,
                                                    ModulesAuthorization = items => LicenseHelper.HasLicenseModule(items, LicenseModule.Preference)
                                                    && LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionPorc)
                                                },
                                                new POFunction 
                                                { 
                                                    Id = "Concept_NursingRobot", 
                                                    Level = AppLevel.Unique,
                                                    ModulesAuthorization = items => LicenseHelper.HasLicenseModule(items, LicenseModule.Preference)
                                                    && LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionPorc)
                                                },
                                                new POFunction
                                                {
                                                    Id = "Concept_Preference",
                                                    Module = LicenseModule.Preference
                                                },
                                                new POFunction
                                                {
                                                    Id ="Concept_Preference_General",
                                                    Module = LicenseModule.Preference
                                                },
                                                new POFunction
                                                {
                                                    Id ="Concept_Preference_Breeding",
                                                    ModulesAuthorization = items => LicenseHelper.HasLicenseModule(items, LicenseModule.Preference)
                                                    && LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionPorc)
                                                },
                                                new POFunction
                                                {
                                                    Id ="Concept_Preference_Health",
                                                    ModulesAuthorization = items=> LicenseHelper.HasLicenseModule(items, LicenseModule.Preference)
                                                    && LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionSanitaire)
                                                },
                                                new POFunction
                                                {
                                                    Id = "Concept_UserPreference",
                                                    Module = LicenseModule.Preference
                                                },                                                
                                                new POFunction
                                                {
                                                    Id ="Concept_InputPreference",
                                                    Level = AppLevel.Unique,
                                                    ModulesAuthorization = items => LicenseHelper.HasLicenseModule(items, LicenseModule.Preference)
                                                    && LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionPorc)
                                                },
                                                new POFunction
                                                {
                                                    Id ="Concept_Limits",
                                                    ModulesAuthorization = items => LicenseHelper.HasLicenseModule(items, LicenseModule.Preference)
                                                    && LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionPorc),
                                                    IsAdmin = true
                                                },
                                                new POFunction
                                                {
                                                    Id= "Concept_Targets",
                                                    Level = AppLevel.Unique,
                                                    ModulesAuthorization = items => LicenseHelper.HasLicenseModule(items, LicenseModule.Preference)
                                                    && LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionPorc)
                                                },
                                                new POFunction
                                                {
                                                    Id= "Concept_AverageValues",
                                                    Level = AppLevel.Unique,
                                                    ModulesAuthorization = items => LicenseHelper.HasLicenseModule(items, LicenseModule.Preference)
                                                    && LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionPorc)
                                                },
                                                new POFunction
                                                {
                                                    Id = "Concept_HealthReason",
                                                    Level = AppLevel.Unique,
                                                    Module = LicenseModule.ReproductionSanitaire
                                                },
                                                new POFunction 
                                                { 
                                                    Id = "Concept_VeterinaryProduct", 
                                                    Level = AppLevel.Unique,
                                                    Module = LicenseModule.ReproductionSanitaire,
                                                    DelegationModule = DelegationFunctionalSet.Sanitary
                                                },
                                                new POFunction
                                                {
                                                    Id = "Concept_HealthProtocol",
                                                    Level = AppLevel.Unique,
                                                    Module = LicenseModule.ReproductionSanitaire,
                                                    DelegationModule = DelegationFunctionalSet.Sanitary
                                                },
                                                new POFunction 
                                                { 
                                                    Id = "Concept_HealthPreference", 
                                                    Level= AppLevel.Unique,
                                                    ModulesAuthorization = items => LicenseHelper.HasLicenseModule(items, LicenseModule.Preference)
                                                    && LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionSanitaire),
                                                    DelegationModule = DelegationFunctionalSet.Sanitary
                                                },
                                                new POFunction
                                                {
                                                    Id = "Concept_RemarkTattooingManagement",
                                                    Level = AppLevel.Unique,
                                                    ModulesAuthorization = items => LicenseHelper.HasLicenseModule(items, LicenseModule.Preference)
                                                    && LicenseHelper.HasLicenseModule(items, LicenseModule.ReproductionAssociationGroupe)
                                                },
                                                new POFunction
                                                {
                                                    Id = "Concept_PreferenceBodyConditionRemarks",
                                                    Level = AppLevel.Unique,
                                                    ModulesAuthorization =  items => LicenseHelper.HasLicenseModule(items, LicenseModule.Preference)
                                                    && LicenseHelper.HasLicenseModule(items, LicenseModule.Reproduction)
                                                }
                                            };
            #endregion
            #endregion
            #region Gestion des fonctions de gestion des partenariats
            // The partnership functions are all ReadOnly, flagged CheckInPartnership and exempt
            // from the profile list. Being ReadOnly, they pass HasLevelFunction only at ReadOnly
            // and Unique levels, and in HasPartnershipFunction an activation made at
            // ProductionUnit level applies to them only for the units it lists.
            _partnershipsFunctions = new List<POFunction>
                                         {
                                             new POFunction()
                                                 {
                                                     // HasPartnershipFunction matches these entries by
                                                     // comparing function.Function.Id with each activated
                                                     // partnership's FunctionName values, ignoring case;
                                                     // an entry marked IsExcluded blocks the match.
                                                     Id = "Partnership_DeliveryLoadingTime",
                                                     CheckInPartnership = true,
                                                     Level = AppLevel.ReadOnly,
                                                     CheckInProfile = false
                                                 },
                                             new POFunction()
                                                 {
                                                     Id = "Partnership_DeliveryPreference",
                                                     CheckInPartnership = true,
                                                     Level = AppLevel.ReadOnly,
                                                     CheckInProfile = false
                                                 },
                                             new POFunction()
                                                 {
                                                     Id = "Partnership_DeliveryUsedForExport",
                                                     CheckInPartnership = true,
                                                     Level = AppLevel.ReadOnly,
                                                     CheckInProfile = false
                                                 },
                                             new POFunction()
                                                 {
                                                     Id = "Partnership_DeliveryIsExported",
                                                     CheckInPartnership = true,
                                                     Level = AppLevel.ReadOnly,
                                                     CheckInProfile = false
                                                 },
                                             new POFunction()
                                                 {
                                                     Id = "Partnership_DeliveryNoReadOnly",
                                                     CheckInPartnership = true,
                                                     Level = AppLevel.ReadOnly,
                                                     CheckInProfile = false
                                                 }
                                         };
            #endregion
        }
        #endregion
    }
}
