/*
 * Sets up the PO data for a newly installed licence, renames a licence client id, and fills in an
 * empty farm group name. The licence can be either a parent farm group with its first farm,
 * production unit, profile and administrator, or provider-level profiles and an administrator;
 * both paths then save a copy of the current specification. Each public method that writes data
 * creates a PODataAccessSession bound to a BusinessResult. Every later step runs only while
 * result.IsSuccess holds, each sub-result is merged into it, and session.Complete() is reached
 * only when nothing failed. The domain id is always read from ServiceContext.Current.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common.Specifications;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using System.Collections.Generic;
using System.Linq;
using System;
using Lanlavik.Diagnostics;
using Lanlavik.Progiciel.Data.Authentication;
using Lanlavik.Progiciel.Data.Licence;

namespace Lanlavik.Porc.Core.Common.Initialization
{
    /// <summary>
    /// Holds the raw SQL used to rename a licence client id; it is called only from
    /// LicenseInitializationService.UpdateClientId, which wraps it in its own session.
    /// </summary>
    internal static class LicenceInitializationDal
    {
        /// <summary>
        /// Both UPDATE statements run in one command, so PO.FarmGroup and PO.Report change
        /// together. Only rows of the given domain whose client id equals oldClientId are touched,
        /// and rows holding any other client id are left alone.
        /// </summary>
        internal static BusinessResult UpdateClientId(int domainId, string oldClientId, string newClientId)
        {
            BusinessResult result = new BusinessResult();

            // The session receives the same result object that is checked before Complete, so
            // completion follows the outcome recorded there.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                            UPDATE PO.FarmGroup
                            SET LicenceClientId = @newClientId
                            WHERE DomainId = @domainId AND LicenceClientId = @oldClientId ;

                            UPDATE PO.Report
                            SET LicenseClientId = @newClientId
                            WHERE DomainId = @domainId AND LicenseClientId = @oldClientId ;
                            "))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("oldClientId", oldClientId);
                    cmd.SetParam("newClientId", newClientId);

                    cmd.ExecuteNonQuery();
                }

                // The session is completed only when no error was recorded; otherwise it is
                // disposed without Complete.
                if (result.IsSuccess)
                {
                    session.Complete();
                }

            }//Fin using session

            return result;
        }
    }

    /// <summary>
    /// Service d'initialisation de la Licence PO
    /// </summary>
    public class LicenseInitializationService : ServiceBase, ILicenseInitializationService
    {
        /// <summary>
        /// Initialisation d'une licence ferme mère dans PO
        /// </summary>
        /// <param name="userDirectoryId">Identifiant de l'utilisateur administrateur</param>
        /// <param name="licenseInitialization">Informations de la licence</param>
        /// <returns>Le résultat de l'opération</returns>
        public BusinessResult SaveLicenseInitialization(Guid userDirectoryId, LicenseInitialization licenseInitialization)
        {
            // A null argument is a caller error and throws instead of being returned as a business
            // error.
            if (licenseInitialization == null)
            {
                throw new ArgumentNullException("licenseInitialization");
            }

            int domainId = ServiceContext.Current.DomainId;
            BusinessResult result = new BusinessResult();            

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Créer la ferme mère
                if (result.IsSuccess)
                {
                    // The farm group is created first because every later step uses
                    // licenseInitialization.FarmGroup.Id, either directly or through the profile
                    // context.
                    result.Merge(FarmGroupDal.AddFarmGroup(domainId, licenseInitialization.FarmGroup));
                }

                // Créer la première ferme
                if (result.IsSuccess)
                {
                    result.Merge(FarmDal.AddFarm(domainId, licenseInitialization.Farm));
                }

                // Créer la première unité de production
                if (result.IsSuccess)
                {
                    // Only the first production unit of the farm is created, so Farm and its
                    // ProductionUnits must be non-null and hold at least one element, or this line
                    // throws.
                    result.Merge(ProductionUnitDal.AddProductionUnit(domainId, licenseInitialization.Farm.ProductionUnits[0], ServiceContext.Current.InstalledLicence));
                }

                // Créer le profils des fonctionnalités
                if (result.IsSuccess)
                {
                    // The user profile is built from the installed licence and scoped to the new
                    // farm group through POContext.FarmGroupId.
                    result.Merge(POProfileDal.AddProfile(domainId, POFunctionHelper.GetUserProfile(ServiceContext.Current.InstalledLicence, new POContext { FarmGroupId = licenseInitialization.FarmGroup.Id })));
                }

                // Créer l'administrateur
                if (result.IsSuccess)
                {
                    // The administrator gets a fresh Guid and links the directory user to the new
                    // farm group with admin rights.
                    POUser administrator =
                        new POUser
                        {
                            Id = Guid.NewGuid(),
                            IsAdmin = true,
                            FarmGroupId = licenseInitialization.FarmGroup.Id,
                            UserDirectoryId = userDirectoryId
                        };

                    result.Merge(POUserDal.AddUserDirectory(domainId, administrator));
                }

                //Déclencher l'ajout des utilisateurs hébergés si besoin
                if (result.IsSuccess)
                {
                    // Only Producer and Farm groups get the hosted-user handling; any other type
                    // goes straight to the specification steps.
                    if (licenseInitialization.FarmGroup.FarmGroupType == FarmGroupType.Producer || licenseInitialization.FarmGroup.FarmGroupType == FarmGroupType.Farm)
                    {
                        //Supprimer tous les utilisateurs hébergés qui sont dans la table intermédiaire HostedUser
                        BusinessResult<List<Guid>> resultDeleteHostedUsers = HostedUserDal.DeleteHostedUsersByUserDirectoryId(domainId, false, new List<Guid> { userDirectoryId });
                        // The list of deleted ids is not used; only the success or errors of the
                        // delete are merged.
                        result.Merge(resultDeleteHostedUsers);

                        //Met à jour le client id de l'utilisateur directory 'Administrateur' pour le rendre disponible dans les utilisateurs hébergés
                        if (result.IsSuccess)
                        {
                            POUserService service = new POUserService();

                            // The directory user is loaded, its ClientId is set to the installed
                            // licence's client id, and it is written back through the same
                            // service.
                            BusinessResult<User> resultAdministrator = service.LoadUserDirectory(userDirectoryId);
                            result.Merge(resultAdministrator);

                            if (result.IsSuccess)
                            {
                                // Value is read only after the merged result is still successful,
                                // so a failed load never reaches this dereference.
                                resultAdministrator.Value.ClientId = ServiceContext.Current.InstalledLicence.ClientId;

                                result.Merge(service.UpdateUserDirectory(resultAdministrator.Value));
                            }
                        }
                    }

                }

                //Recup le paramétrage de la licence
                SpecificationService service2 = new SpecificationService();
                // If loading returns a null specification without an error, the save step below is
                // skipped and the method can still succeed.
                Specification currentSpecification = null;
                if (result.IsSuccess)
                {
                    BusinessResult<Specification> resultSpec = service2.LoadCurrentSpecification(licenseInitialization.FarmGroup.Id);
                    result.Merge(resultSpec);

                    if (result.IsSuccess)
                    {
                        currentSpecification = resultSpec.Value;
                    }
                }

                // Saves the loaded specification's id against the new farm group, giving that
                // group its own specification entry.
                if (result.IsSuccess && currentSpecification != null)
                {
                    //Ajout d'un paramétrage spécifique
                    result.Merge(service2.SaveCurrentSpecification(currentSpecification.Id, licenseInitialization.FarmGroup.Id));
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Initialisation d'une licence pour le provider
        /// </summary>
        /// <returns>Le résultat de l'opération</returns>
        public BusinessResult InitProviderLicense(Guid userDirectoryId)
        {
            // Unlike SaveLicenseInitialization, no farm group is created here. The provider gets
            // an administrator and two profiles, technician and integrated, and then the global
            // specification.
            int domainId = ServiceContext.Current.DomainId;
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Créer l'administrateur
                if (result.IsSuccess)
                {
                    // FarmGroupId is null because this administrator is not attached to any farm
                    // group.
                    POUser administrator =
                        new POUser
                        {
                            Id = Guid.NewGuid(),
                            IsAdmin = true,
                            FarmGroupId = null,
                            UserDirectoryId = userDirectoryId
                        };

                    result.Merge(POUserDal.AddUserDirectory(domainId, administrator));
                }

                // Créer le profils
                if (result.IsSuccess)
                {
                    result.Merge(POProfileDal.AddProfile(domainId, POFunctionHelper.GetTechnicianProfile(ServiceContext.Current.InstalledLicence)));
                }

                // Créer le profils
                if (result.IsSuccess)
                {
                    result.Merge(POProfileDal.AddProfile(domainId, POFunctionHelper.GetIntegratedProfile(ServiceContext.Current.InstalledLicence)));
                }

                //Recup le paramétrage de la licence
                SpecificationService service = new SpecificationService();
                Specification currentSpecification = null;
                if (result.IsSuccess)
                {
                    //Pas de paramètre spécifique global donc on recup les valeurs par défaut du référentiel
                    BusinessResult<Specification> resultSpec = service.LoadCurrentSpecification(null);
                    result.Merge(resultSpec);
                    
                    if (result.IsSuccess)
                    {
                        currentSpecification = resultSpec.Value; 
                    }
                }

                if (result.IsSuccess && currentSpecification != null)
                {
                    //Ajout d'un paramétrage spécifique lors de la création des utilisateurs
                    result.Merge(service.SaveCurrentSpecification(currentSpecification.Id, null));
                }



                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Renames a client id in three places in order: the PO tables through the SQL helper, then
        /// the directory users, then the domain's provider client id. All of this runs inside one
        /// session that is completed only if every step succeeded.
        /// </summary>
        public BusinessResult UpdateClientId(string oldClientId, string newClientId)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                //Met à jour en base de données
                result.Merge(LicenceInitializationDal.UpdateClientId(ServiceContext.Current.DomainId, oldClientId, newClientId));

                if (result.IsSuccess)
                {
                    POUserService userSrv = new POUserService();
                    BusinessResult<IEnumerable<User>> resultUsers = userSrv.LoadUsersDirectory(ServiceContext.Current.DomainId);
                    result.Merge(resultUsers);

                    if (result.IsSuccess)
                    {
                        foreach (User u in resultUsers.Value)
                        {
                            // The match is case-insensitive, so a stored "ABC" matches an
                            // oldClientId of "abc". Users with a null or empty ClientId are
                            // skipped.
                            if (!string.IsNullOrEmpty(u.ClientId) && u.ClientId.Equals(oldClientId, StringComparison.OrdinalIgnoreCase))
                            {
                                u.ClientId = newClientId;

                                result.Merge(userSrv.UpdateUserDirectory(u));
                                // The loop stops at the first failed update, so later users keep
                                // the old id and the session is not completed.
                                if (!result.IsSuccess)
                                {
                                    break;
                                }
                            }
                        }
                    }

                    //Pour le provider
                    if (result.IsSuccess)
                    {
                        BusinessResult resultGetDomain = null;

                        // GetDomain reports its errors through the out parameter, which is merged
                        // so that a failure prevents Complete.
                        DomainDescription domainDescription = UserDirectoryManager.DirectoryService.GetDomain(ServiceContext.Current.DomainId, out resultGetDomain);
                        result.Merge(resultGetDomain);

                        if (result.IsSuccess && domainDescription != null
                            && !string.IsNullOrEmpty(domainDescription.ProviderClientId) && domainDescription.ProviderClientId.Equals(oldClientId, StringComparison.OrdinalIgnoreCase))
                        {
                            domainDescription.ProviderClientId = newClientId;
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Fills an empty farm group name from one of its farms. No session is opened, and any
        /// exception is only traced. For example, if LoadFarmGroups throws, the returned result
        /// carries no error.
        /// </summary>
        public BusinessResult UpdateLicence()
        {
            BusinessResult result = new BusinessResult();
            try
            {
                InstalledLicence licence = ServiceContext.Current.InstalledLicence;

                // Runs only for non-provider licences that include the PodJ230NomFerme module;
                // otherwise an empty successful result is returned.
                if (licence.ClientKind != ClientKind.Provider && Lanlavik.Porc.Core.Administration.LicenseHelper.HasLicenseModule(licence, Lanlavik.Porc.Common.Administration.LicenseModule.PodJ230NomFerme))
                {
                    BusinessResult<List<FarmGroup>> resultLoadFarmGroup = FarmGroupDal.LoadFarmGroups(ServiceContext.Current.DomainId);
                    result.Merge(resultLoadFarmGroup);

                    //Seul le cas d'une Ferme (un nom à M.à.j.) et un Libre ou Free (nom à NULL) est à prendre en compte.
                    if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(resultLoadFarmGroup.Value)
                        && resultLoadFarmGroup.Value.Count == 1 && string.IsNullOrEmpty(resultLoadFarmGroup.Value[0].Name))
                    {
                        //un seul groupe de ferme et son nom est vide
                        FarmGroup farmGroup = resultLoadFarmGroup.Value[0];
                        // Loads the farms of the single unnamed group; the third argument is
                        // passed as null.
                        BusinessResult<List<Farm>> resultLoadFarms = FarmDal.LoadFarms(ServiceContext.Current.DomainId, farmGroup.Id, null);
                        result.Merge(resultLoadFarms);

                        if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(resultLoadFarms.Value))
                        {
                            // The first active farm is preferred, and the first farm in the list
                            // is the fallback. For example, with [A inactive, B active] the group
                            // is named after B, and if every farm is inactive it is named after A.
                            Farm farm = resultLoadFarms.Value.FirstOrDefault(item => item.IsActive);
                            if (farm == null)
                            {
                                farm = resultLoadFarms.Value[0];
                            }
                            farmGroup.Name = farm.Name;
                            // Only the Name has changed on the loaded farm group before it is
                            // written back.
                            result.Merge(FarmGroupDal.UpdateFarmGroup(ServiceContext.Current.DomainId, farmGroup));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is traced; the stack trace and type are not kept, and
                // the caller is not told.
                Trace.WriteLine(string.Format("Erreur lors de la mise à jour de la licence ({0})", ex.Message), TraceLevel.Error);
            }

            return result;
        }
    }
}
