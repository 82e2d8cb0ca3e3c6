/*
 * Holds the private helpers of the mobile sync service: one updates a mobile livestock record
 * after a breeding event, one authenticates a mobile caller, and one stores health treatments sent
 * from a device. All three are static and keep their state in locals and in the objects passed in.
 * Authentication and saving report failures through a BusinessResult, and each later check runs
 * only while that result is still successful, so only the first failure is recorded. The livestock
 * update always overwrites the last-event fields, then lets four rule fields decide whether each
 * covering, farrowing, pregnancy-end and weaning field is set, cleared or kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Data.Linq;

using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Security;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.Data.Licence;

using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.Administration;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments;
using Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding;
using Lanlavik.Porc;

using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile;
using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding;



using Lanlavik.Porc.Core.Mobility.Health;
using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Health;
using MobileLivestock = Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileLivestock;
using MobileBreedingEvent = Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding.MobileBreedingEvent;
namespace Lanlavik.Porc.Core.Mobility
{
    [Porc.Common.FeatureAttribute(POFriendlyModuleName.Mobility)]
    [ServiceBehavior(Name = "MobileSyncService", InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public partial class MobileSyncService : ServiceBase, IExternalMobileSyncServiceV1
    {
        #region Méthode privées

        /// <summary>
        /// Met à jour les dates d'événements sur un animal suite à un évènement
        /// </summary>
        /// <param name="livestock"></param>
        /// <param name="breedingEvent"></param>
        /// <param name="breedingEventRule"></param>
        private static void UpdateLivestockStatistics(MobileLivestock livestock, MobileBreedingEvent breedingEvent, MobileBreedingEventRule breedingEventRule)
        {
            //Calcul du stade phys après un evenement
            if (breedingEventRule.NextPhysiologicalStage == EnumHelper.GetDataValue(PhysiologicalHerd.LactansNoEvaluation))
            {
                // When the rule's next stage is the LactansNoEvaluation value, the stage is read
                // out of PhysiologicalStageExpression. The event nature is searched
                // case-insensitively, and the single character two positions after the start of
                // the match is used. For example, a match at index 5 yields the character at index
                // 7. If the nature is absent, IndexOf returns -1 and the character at index 1 is
                // taken.
                livestock.PhysiologicalStage = breedingEventRule.PhysiologicalStageExpression.Substring(
                    breedingEventRule.PhysiologicalStageExpression.IndexOf(breedingEvent.EventNature,
                                                                           StringComparison.
                                                                               OrdinalIgnoreCase) + 2, 1);
            }
            else
            {
                // Any other rule gives the new stage directly.
                livestock.PhysiologicalStage = breedingEventRule.NextPhysiologicalStage;
            }
            // The last-event fields are overwritten for every event, whatever the update kinds
            // below say.
            livestock.LastEventKind = breedingEvent.EventKind;
            livestock.LastEventNature = breedingEvent.EventNature;
            livestock.LastEventDate = breedingEvent.EventDate;
            livestock.LastEventParity = breedingEvent.EventParity;
            livestock.LastEventNumber = breedingEvent.EventNumber;
            //PORC-60 : Champ ajouté :Identifiant du lot du dernier événement
            livestock.LastEventBatchId = breedingEvent.BatchId;

            //maj de la chaleur/sauvage même si valeur ''
            switch (EnumHelper.GetValueOfEnum<MobileEventUpdateKind>(breedingEventRule.CoveringUpdate))
            {
                // Each rule field is converted to MobileEventUpdateKind. SetCurrentEventDate
                // copies the event's values, ClearDate nulls them, and Nothing keeps what the
                // animal already had. A value that matches none of these cases also leaves the
                // fields unchanged.
                case MobileEventUpdateKind.SetCurrentEventDate:
                    livestock.LastCoveringDate = breedingEvent.EventDate;
                    livestock.LastCoveringParity = breedingEvent.EventParity;
                    livestock.LastCoveringNumber = breedingEvent.EventNumber;
                    //PORC-60 : Champ ajouté :Identifiant du lot de la dernière mise à la reproduction
                    livestock.LastCoveringBatchId = breedingEvent.BatchId;
                    break;
                // The date, parity, number and batch are cleared together, so no covering field
                // outlives the others.
                case MobileEventUpdateKind.ClearDate:
                    livestock.LastCoveringDate = null;
                    livestock.LastCoveringParity = null;
                    livestock.LastCoveringNumber = null;
                    //PORC-60 : Champ ajouté :Identifiant du lot de la dernière mise à la reproduction
                    livestock.LastCoveringBatchId = null;
                    break;
                case MobileEventUpdateKind.Nothing:
                    //Rien à faire
                    break;
            }
            // Farrowing keeps only a date and a parity, with the same three-way choice as
            // covering.
            switch (EnumHelper.GetValueOfEnum<MobileEventUpdateKind>(breedingEventRule.FarrowingUpdate))
            {
                case MobileEventUpdateKind.SetCurrentEventDate:
                    livestock.LastFarrowingDate = breedingEvent.EventDate;
                    livestock.LastFarrowingParity = breedingEvent.EventParity;
                    break;
                case MobileEventUpdateKind.ClearDate:
                    livestock.LastFarrowingDate = null;
                    livestock.LastFarrowingParity = null;
                    break;
                case MobileEventUpdateKind.Nothing:
                    //Rien à faire
                    break;
            }

            // Pregnancy end follows the same pattern, with a date and a parity.
            switch (EnumHelper.GetValueOfEnum<MobileEventUpdateKind>(breedingEventRule.PregnancyEndUpdate))
            {
                case MobileEventUpdateKind.SetCurrentEventDate:
                    livestock.LastPregnancyEndDate = breedingEvent.EventDate;
                    livestock.LastPregnancyEndParity = breedingEvent.EventParity;
                    break;
                case MobileEventUpdateKind.ClearDate:
                    livestock.LastPregnancyEndDate = null;
                    livestock.LastPregnancyEndParity = null;
                    break;
                case MobileEventUpdateKind.Nothing:
                    //Rien à faire
                    break;
            }

            // Weaning records only a date.
            switch (EnumHelper.GetValueOfEnum<MobileEventUpdateKind>(breedingEventRule.WeaningUpdate))
            {
                case MobileEventUpdateKind.SetCurrentEventDate:
                    livestock.LastWeaningDate = breedingEvent.EventDate;
                    break;
                case MobileEventUpdateKind.ClearDate:
                    livestock.LastWeaningDate = null;
                    break;
                case MobileEventUpdateKind.Nothing:
                    //Rien à faire
                    break;
            }
        }

        /// <summary>
        /// Authentification du domaine
        /// </summary>
        /// <param name="domainId">Domaine cible</param>
        /// <param name="dataSetLabel">Jeu de données</param>
        /// <param name="login">Login</param>
        /// <param name="password">Password</param>
        /// <param name="checkLicence">Check if active Licence with Porc Mobility module</param>
        /// <returns></returns>
        private static BusinessResult<User> Authenticate(string clientId, int domainId, string dataSetLabel, string login, string password, bool checkLicence = true)
        {
            // Errors accumulate in result, and Value is assigned only at the end if every check
            // passed.
            var result = new BusinessResult<User>();
            InstalledLicence licence = null;
            // An empty client id, or the literal text "null" in any case, fails at once before any
            // other work is done.
            if (clientId.IsNullOrEmpty() || clientId.Equals("null", StringComparison.OrdinalIgnoreCase))
            {
                result.AddError(BusinessErrorKindsCore.ErrorMobility.AuthenticationFailed, "AuthentificationError", new object[0]);
                return result;
            }

            // The literal text "null" in the dataset label or the password is treated the same as
            // an empty value.
            if (string.IsNullOrEmpty(dataSetLabel) || dataSetLabel.Equals("null", StringComparison.OrdinalIgnoreCase))
            {
                dataSetLabel = string.Empty;
            }
            //PORC-70-bonnes-pratiques
            if (string.IsNullOrEmpty(password) || password.Equals("null", StringComparison.OrdinalIgnoreCase))
            {
                password = string.Empty;
            }
            //PORC-70-bonnes-pratiques
            if (!string.IsNullOrEmpty(password))
            {
                // A non-empty password is decoded from the form the device sends. It is then
                // re-encrypted by CryptPassword below before being put into AuthenticationInfo. An
                // empty password skips decoding but is still passed through CryptPassword.
                password = Lanlavik.Porc.Common.POPasswordHelper.DecodePassword(password);
            }
            // This provider carries the client, domain and dataset context. It is used both for
            // user authentication and, later, for reading the licence.
            var authenticationProvider = new Progiciel.Startup.InProcessAuthenticationProvider(
                new Progiciel.Startup.InProcessAuthenticationContextInfo
                {
                    ClientId = clientId,
                    DomainId = domainId,
                    DatasetLabel = dataSetLabel
                });

            var authenticationInfo = new AuthenticationInfo();
            authenticationInfo.DomainId = domainId;
            authenticationInfo.UserLogin = login;
            authenticationInfo.UserPass = PasswordHelper.CryptPassword(password);

            bool isDBOk;
            BusinessResult isAuthenticateOk;
            User user = null;
            try
            {
                user = authenticationProvider.Authenticate(authenticationInfo, out isDBOk, out isAuthenticateOk);
                // Each check is guarded by IsSuccess, so only the first problem is reported: a
                // missing domain, then a database that is not ready, then an unknown user.
                if (result.IsSuccess && isAuthenticateOk.HasViolations(Progiciel.Data.FrameworkBusinessErrorKinds.DomainRef.DomainIdNotFound))
                {
                    result.AddError(BusinessErrorKindsCore.ErrorMobility.DomainNotFound, "MissingDomain", new object[0]);
                }
                if (result.IsSuccess && !isDBOk)
                {
                    result.AddError(BusinessErrorKindsCore.ErrorMobility.DomainNotInitialized, "VersionRange", new object[0]);
                }
                if (result.IsSuccess && user == null)
                {
                    result.AddError(BusinessErrorKindsCore.ErrorMobility.AuthenticationFailed, "AuthentificationError", new object[0]);
                }
            }
            catch (SqlHelperException she)
            {
                //CORE1508-115
                if (she.Message.StartsWith("DataBase not found for DomainId", StringComparison.OrdinalIgnoreCase))
                {
                    // A SqlHelperException whose message starts with this text is reported as a
                    // missing domain. Every other SQL error is rethrown to the caller.
                    result.AddError(BusinessErrorKindsCore.ErrorMobility.DomainNotFound, "MissingDomain", new object[0]);
                }
                else
                {
                    throw;
                }
            }
            if (result.IsSuccess)
            {
                // Ne pas remonter l'erreur HttpUnauthorizedErrorMobile.MissingModuleInLicence en cas d'absence de compatibilité
                licence = authenticationProvider.GetCurrentLicence(out isAuthenticateOk);
                result.Merge(isAuthenticateOk);
                if (result.IsSuccess)
                {
                    if (licence == null)
                    {
                        // A missing licence counts as a failed authentication.
                        result.AddError(BusinessErrorKindsCore.ErrorMobility.AuthenticationFailed, "AuthentificationError", new object[0]);
                    } /*PORC-308*/
                    else if (checkLicence && !LicenseHelper.HasLicenseModule((InstalledLicenceBase)licence, LicenseModule.Mobility))
                    {
                        // The Mobility module is required only when checkLicence is true. Callers
                        // passing false accept any licence that loads.
                        result.AddError(BusinessErrorKindsCore.ErrorMobility.LicenceInvalid, "MissingModuleInLicence", new object[0]);
                    }
                }
            }
            if (result.IsSuccess)
            {
                // user is not null here, because a null user already added an error above. The
                // application user is loaded by the user-directory id.
                var poUserResult = POUserDal.LoadUserByUserDirectoryId(domainId, user.Id);
                result.Merge(poUserResult);
                if (result.IsSuccess)
                {
                    // licence is not null at this point, since a null licence stopped the flow
                    // above. A user with no farm group is accepted only when the licence's
                    // ClientId equals its ProviderClientId.
                    if (poUserResult.Value.FarmGroupId.IsNullOrEmpty())
                    {
                        if (licence.ClientId != licence.ProviderClientId)
                        {
                            result.AddError(BusinessErrorKindsCore.ErrorMobility.AuthenticationFailed, "AuthentificationError", new object[0]);
                        }
                    }
                    else
                    {
                        // A user with a farm group is accepted only if that farm group belongs to
                        // the same client as the licence.
                        var farmGroupResult = FarmGroupDal.LoadFarmGroup(domainId, poUserResult.Value.FarmGroupId.Value);
                        result.Merge(farmGroupResult);
                        if (result.IsSuccess)
                        {
                            if (farmGroupResult.Value.ClientId != licence.ClientId)
                            {
                                result.AddError(BusinessErrorKindsCore.ErrorMobility.AuthenticationFailed, "AuthentificationError", new object[0]);
                            }
                        }
                    }
                }
            }

            if (result.IsSuccess)
            {
                // Any error leaves Value unset, so callers must check IsSuccess before reading it.
                result.Value = user;
            }
            return result;
        }

        /// <summary>
        /// Writes all treatments through one PODataAccessSession. Complete is called only when
        /// every step succeeded; on any error, the session is disposed without being completed.
        /// </summary>
        private static BusinessResult SaveHealth(int domainId, Guid productionUnitId, MobileProductionUnitData mobileData)
        {
            var result = new BusinessResult();
            using (var dataAccessSession = new PODataAccessSession(result))
            {
                // An absent or empty treatment list writes nothing, and the session is still
                // completed.
                if (!mobileData.BreedingHealthTreatments.IsNullOrEmpty())
                {
                    var livestockBreederHealthTreatments = new List<Core.Health.Inputs.BreederHealthTreatments.BreederHealthTreatment>();
                    var livestockPigletHealthTreatments = new List<Core.Health.Inputs.PigletHealthTreatments.PigletHealthTreatment>();

                    foreach (var breedingHealthTreatment in mobileData.BreedingHealthTreatments)
                    {
                        //PORC-145 : dissocier les soins cheptel et les soins porcelet
                        if (breedingHealthTreatment.TreatmentNature == MobileHealthRule.MobilePigletTreatmentNature)
                        {
                            livestockPigletHealthTreatments.Add(MobileHealthRule.ConvertToPigletHealthTreatment(breedingHealthTreatment));
                        }
                        else
                        {
                            livestockBreederHealthTreatments.Add(MobileHealthRule.ConvertToBreederHealthTreatment(breedingHealthTreatment));
                        }
                    }

                    if (!livestockBreederHealthTreatments.IsNullOrEmpty())
                    {
                        // Breeder treatments are saved first.
                        result.Merge(Core.Health.Inputs.BreederHealthTreatments.BreederHealthTreatmentDal.AddBreederHealthTreatments(domainId, productionUnitId, livestockBreederHealthTreatments));
                    }
                    if (result.IsSuccess && !livestockPigletHealthTreatments.IsNullOrEmpty())
                    {
                        // Piglet treatments are saved only if the breeder save succeeded, so a
                        // breeder failure stops the piglet save.
                        result.Merge(Core.Health.Inputs.PigletHealthTreatments.PigletHealthTreatmentDal.AddPigletHealthTreatments(domainId, productionUnitId, livestockPigletHealthTreatments));
                    }
                }
                if (result.IsSuccess)
                {
                    // Reached only when neither save reported an error.
                    dataAccessSession.Complete();
                }
            }
            return result;
        }
        #endregion

    }
}
