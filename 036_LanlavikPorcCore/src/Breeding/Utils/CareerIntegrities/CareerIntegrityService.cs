/*
 * Checks the breeding careers of the sows on a set of farms and marks sows with career errors as
 * invalid. CheckCareerSow loads the sows and their breeding events through
 * LoadCareerIntegrityBreedingEvent, loads the product's duration limits and period definitions,
 * and runs CareerIntegrityRule.Check to build report lines. CheckInvalidateCareerSow invalidates
 * every reported sow, while CheckInvalidateReportCareerSow returns the report one page of sows at
 * a time, sets each sow's validity on the first page and adds register and ear tag numbers. A
 * "CareerIntegrity" = "1" entry in each farm's integrity configuration marks the farm as checked,
 * and CheckInvalidateCareerSowParameter reads it to skip farms already done. Each method opens its
 * own PODataAccessSession bound to its result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Data;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities
{
    /// <summary>
    /// Service de l'integrite de carrière.
    /// </summary>
    public class CareerIntegrityService : Lanlavik.ServiceModel.ServiceBase, ICareerIntegrityService
    {
        #region Chargement
        /// <summary>
        /// Charge les evenements de reproduction des truies.
        /// </summary>
        /// <param name="farmIds">Identifiants des élevages.</param>
        /// <param name="firstBreederId">Identifiant de la première truie à charger.</param>
        /// <returns>Retourne la liste des truies et les evenements de reproduction.</returns>
        BusinessResult<List<CareerIntegritySow<CareerIntegrityBreedingEvent>>> LoadCareerIntegrityBreedingEvent( List<Guid> farmIds, Guid? firstBreederId )
        {
            // Value starts as an empty list, so a caller gets an empty list rather than null when
            // no sow is found.
            BusinessResult<List<CareerIntegritySow<CareerIntegrityBreedingEvent>>> Result = new BusinessResult<List<CareerIntegritySow<CareerIntegrityBreedingEvent>>>();
            Result.Value = new List<CareerIntegritySow<CareerIntegrityBreedingEvent>>();
            using (PODataAccessSession Session = new PODataAccessSession(Result))
            {                
                // Loads the sows of the given farms for the domain of the current service context,
                // starting from firstBreederId when one is given.
                BusinessResult<List<CareerIntegritySow<CareerIntegrityBreedingEvent>>> BreedingEvent = CareerIntegrityDal.LoadCareerIntegritySow( ServiceContext.Current.DomainId, farmIds, firstBreederId );
                //Remonter les erreurs
                Result.Merge( BreedingEvent );
                //Chargement des évènements.
                if( BreedingEvent.IsSuccess && BreedingEvent.Value.Any() )
                {
                    // Reached only when the sow load succeeded and found at least one sow. Result
                    // is then replaced by the event load's own result, so the returned list is the
                    // one built by that load, not the sow list above.
                    Result = CareerIntegrityDal.LoadCareerIntegrityBreedingEvent( ServiceContext.Current.DomainId, BreedingEvent.Value );
                }
                Session.Complete();
            }
            return Result;
        }
        #endregion

        #region Update
        /// <summary>
        /// Sauvegarde les truies à invalider.
        /// </summary>
        /// <param name="sowIds">Identifiants de truies à invalider.</param>
        /// <returns>Retourne le résultat de l'opération.</returns>
        BusinessResult InvalidateCareerSow( List<Guid> sowIds )
        {
            // Maps each sow id to false, meaning invalid career. ToDictionary throws on a repeated
            // id, so callers must pass distinct ids.
            return BreederDAL.UpdateSowsCareerValidity( ServiceContext.Current.DomainId, sowIds.ToDictionary( item => item, item => false ) );
        }
        #endregion 

        #region Verification d'integrité
        /// <summary>
        /// Recherche les erreurs sur les carrières et invalide les truies concernées.
        /// </summary>
        /// <param name="farmIds">Identifiants des élevages.</param>
        /// <param name="specificationId">Identifiant du Produit.</param>
        /// <returns>Retourne le résultat de l'opération.</returns>
        public BusinessResult CheckInvalidateCareerSow( List<Guid> farmIds, int specificationId )
        {
            BusinessResult Result = new BusinessResult();
            using (PODataAccessSession Session = new PODataAccessSession(Result))
            {
                // Runs the check on every sow of the farms (no starting sow), with isErrorReport
                // false.
                BusinessResult<List<CareerIntegrityReport>> Report = CheckCareerSow( farmIds, specificationId, false );
                Result.Merge( Report );
                if( Result.IsSuccess && Report.Value.Any() )
                {
                    //Invalidation des truies
                    List<Guid> breederIds = Report.Value.Select( item => item.BreederId ).Distinct().ToList();
                    if (breederIds.Any())
                    {
                        BusinessResult saveResult = InvalidateCareerSow( breederIds );
                        Result.Merge( saveResult );
                    }
                    //Mise à jour du paramètre
                    if (Result.IsSuccess)
                    {
                        // The checked flag is written only when errors were found and the
                        // invalidation succeeded. CheckInvalidateCareerSowParameter writes it
                        // itself for the no-error case.
                        foreach( Guid farmId in farmIds )
                        {
                            Dictionary<string, string> parameterValue = new Dictionary<string, string>();
                            parameterValue.Add( "CareerIntegrity", "1" );
                            DefaultValueDal.Save( ServiceContext.Current.DomainId, null, null, farmId, null, DefaultValueConceptKind.DefaultValueConfigurationFarm, DefaultValueParameter.IntegrityFrameConfiguration.GetDataValue(), parameterValue );
                        }
                    }
                }
                // The session is completed only when every step before it succeeded.
                if (Result.IsSuccess)
                {
                    Session.Complete();
                }
            }
            return Result;
        }

        /// <summary>
        /// Recherche une erreur sur les carrières
        /// </summary>
        /// <param name="farmIds">Identifiants des élevages.</param>
        /// <param name="specificationId">Identifiant du Produit.</param>
        /// <param name="firstBreederId">Identifiant de la première truie à charger.</param>
        /// <param name="nbRecord">Nombre de ligne à charger.</param>
        /// <returns>Retourne le résultat de l'opération.</returns>
        public PaginatedBusinessResult<Guid?, List<CareerIntegrityReport>> CheckInvalidateReportCareerSow( List<Guid> farmIds, int specificationId, Guid? firstBreederId, int nbRecord )
        {
            PaginatedBusinessResult<Guid?, List<CareerIntegrityReport>> Result = new PaginatedBusinessResult<Guid?, List<CareerIntegrityReport>>();
            Result.Value = new List<CareerIntegrityReport>();
            using (PODataAccessSession Session = new PODataAccessSession(Result))
            {
                // Runs the check with isErrorReport true, starting at firstBreederId. A null or
                // empty firstBreederId means this is the first page.
                BusinessResult<List<CareerIntegrityReport>> Report = CheckCareerSow( farmIds, specificationId, true, firstBreederId );
                Result.Merge( Report );
                if (Result.IsSuccess)
                {
                    // breederId holds the sow of the last line accepted for the page. It starts at
                    // Guid.Empty, so the first line is accepted through the count test, not the
                    // sow test.
                    Guid breederId = Guid.Empty;
                    // Despite its name, each value is a validity flag: true keeps the sow valid,
                    // false marks its career invalid. It is filled on the first page only, from
                    // every report line, not only the lines that make the page.
                    Dictionary<Guid, bool> breederInvalid = new Dictionary<Guid, bool>();
                    foreach (var item in Report.Value)
                    {
                        if (firstBreederId.IsNullOrEmpty())
                        {
                            if (!breederInvalid.ContainsKey(item.BreederId))
                            {
                                // Each sow starts as valid. A single major error on any of its
                                // lines switches it to invalid, and later lines never switch it
                                // back.
                                breederInvalid.Add(item.BreederId, true);
                            }
                            if (CareerIntegrityRule.IsCareerMajorError(item))
                            {
                                breederInvalid[item.BreederId] = false;
                            }
                        }
                    
                        // Once NextKey is set, the page is closed. The remaining lines are still
                        // walked, but only to fill breederInvalid.
                        if (Result.NextKey.IsNullOrEmpty())
                        {
                            // A line is accepted while the page holds fewer than nbRecord lines,
                            // or when it belongs to the same sow as the previous accepted line.
                            // This way adjacent lines of one sow are not split across pages.
                            // Example with nbRecord 2 and lines A, A, A, B: A and A fill the page,
                            // the third A still joins as the same sow, and B becomes NextKey.
                            if (Result.Value.Count < nbRecord || Guid.Equals(item.BreederId, breederId))
                            {
                                // Only lines with a minor or major error are shown, but breederId
                                // still moves to this sow. A sow with no shown lines therefore
                                // still counts as the current sow.
                                if (CareerIntegrityRule.IsCareerMinorMajorError(item))
                                {
                                    Result.Value.Add(item);
                                }
                                breederId = item.BreederId;
                            }
                            else
                            {
                                // The first rejected line's sow becomes the starting sow for the
                                // next call.
                                Result.NextKey = item.BreederId;
                            }
                        }
                    }
                    if (firstBreederId.IsNullOrEmpty())
                    {
                        //Invalidation des truies
                        Result.Merge(BreederDAL.UpdateSowsCareerValidity(ServiceContext.Current.DomainId, breederInvalid));
                    }
                }
                if (Result.IsSuccess)
                {
                    // Unlike CheckInvalidateCareerSow, this marks every farm as checked even when
                    // no error was found.
                    foreach (Guid farmId in farmIds)
                    {
                        Dictionary<string, string> parameterValue = new Dictionary<string, string>();
                        parameterValue.Add( "CareerIntegrity", "1" );
                        DefaultValueDal.Save(ServiceContext.Current.DomainId, null, null, farmId, null, DefaultValueConceptKind.DefaultValueConfigurationFarm, DefaultValueParameter.IntegrityFrameConfiguration.GetDataValue(), parameterValue);
                    }
                }
                if (Result.IsSuccess)
                {
                    //Récupération de l'immatriculation
                    BusinessResult<List<CareerIntegrityReport>> reportEarTagNo = CareerIntegrityDal.GetRegisterEarTagNo( ServiceContext.Current.DomainId, Result.Value );
                    Result.Merge( reportEarTagNo );
                    if( Result.IsSuccess )
                    {
                        foreach( CareerIntegrityReport reportSow in Result.Value )
                        {
                            // A number is matched on both production unit and sow. A line with no
                            // match keeps its current RegisterNo and EarTagNo.
                            CareerIntegrityReport eartagNo = reportEarTagNo.Value.FirstOrDefault( item => Guid.Equals( item.ProductionUnitId, reportSow.ProductionUnitId ) && Guid.Equals( item.BreederId, reportSow.BreederId ) );
                            if( eartagNo != null )
                            {
                                reportSow.RegisterNo = eartagNo.RegisterNo;
                                reportSow.EarTagNo = eartagNo.EarTagNo;
                            }
                        }
                    }
                }
                if (Result.IsSuccess)
                {
                    Session.Complete();
                }
            }
            return Result;
        }
                
        /// <summary>
        /// Chargement des evenements de reproduction et vérification des erreurs.
        /// </summary>
        /// <param name="farmIds">Identifiants des élevages.</param>
        /// <param name="specificationId">Identifiant du Produit.</param>
        /// <param name="isErrorReport">Indicateur permettant d'alimenter le code d'erreur.</param>
        /// <param name="firstBreederId">Identifiant de la première truie à charger.</param>
        /// <returns>Retourne le résultat de l'opération.</returns>
        BusinessResult<List<CareerIntegrityReport>> CheckCareerSow(List<Guid> farmIds, int specificationId, bool isErrorReport, Guid? firstBreederId = null)
        {
            BusinessResult<List<CareerIntegrityReport>> Result = new BusinessResult<List<CareerIntegrityReport>>();
            Result.Value = new List<CareerIntegrityReport>();

            // limitResult and definitionResult start as empty results. They are filled only when
            // at least one sow was loaded.
            PreferenceService preferenceService = new PreferenceService();
            BusinessResult<PreferenceLimit> limitResult = new BusinessResult<PreferenceLimit>();
            BusinessResult<List<PreferenceDefinition>> definitionResult = new BusinessResult<List<PreferenceDefinition>>();

            using (PODataAccessSession Session = new PODataAccessSession(Result))
            {
                //Obtenir Les evenements de reproduction des truies
                BusinessResult<List<CareerIntegritySow<CareerIntegrityBreedingEvent>>> Career = LoadCareerIntegrityBreedingEvent( farmIds, firstBreederId );
                Result.Merge(Career);
                
                // When no sow is found, the method returns its empty list as a success without
                // loading preferences.
                if (Result.IsSuccess && Career.Value.Any())
                {
                    //Retourner les limites de durée
                    limitResult = preferenceService.LoadPreferenceBreedingLimit( specificationId );
                    Result.Merge( limitResult );
                    
                    if (Result.IsSuccess)
                    {
                        //Retourner les durées de chaque période
                        definitionResult = preferenceService.LoadPreferenceDefinitions( specificationId );
                        Result.Merge( definitionResult );
                    }
                    
                    if (Result.IsSuccess)
                    {
                        //Recherche des erreurs
                        Result = CareerIntegrityRule.Check( Career.Value, CareerIntegrityRule.LoadCareerIntegrityBreedingEventRule(), false, limitResult.Value, definitionResult.Value, isErrorReport );
                    }
                }
                if (Result.IsSuccess)
                {
                    Session.Complete();
                }
            }
            return Result;
        }

        /// <summary>
        /// Vérification des carrières associée au produit.
        /// </summary>
        /// <param name="farmId">Identifiant de l'élevage.</param>
        /// <param name="specificationId">Identifiant du Produit.</param>
        public void CheckInvalidateCareerSowParameter(Guid farmId, int specificationId)
        {
            // Reads the farm's integrity configuration. If this read fails, the method does
            // nothing and reports nothing, since it returns void.
            BusinessResult<Dictionary<string, string>> careerIntegrity = DefaultValueDal.Load(ServiceContext.Current.DomainId, null, null, farmId, null, DefaultValueConceptKind.DefaultValueConfigurationFarm, DefaultValueParameter.IntegrityFrameConfiguration.GetDataValue() );
            if (careerIntegrity.IsSuccess)
            {
                // A stored "1" means the farm's careers were already checked, so the costly check
                // is skipped.
                if (careerIntegrity.Value.ContainsKey( "CareerIntegrity" ) && string.Equals( careerIntegrity.Value["CareerIntegrity"], "1"))
                {
                    return;
                }

                // Checks and invalidates this single farm. The flag is saved afterwards, because
                // CheckInvalidateCareerSow writes it only when it found errors.
                if (CheckInvalidateCareerSow( new List<Guid>{farmId}, specificationId).IsSuccess)
                {
                    Dictionary<string, string> parameterValue = new Dictionary<string, string>();
                    parameterValue.Add( "CareerIntegrity", "1" );
                    DefaultValueDal.Save(ServiceContext.Current.DomainId, null, null, farmId, null, DefaultValueConceptKind.DefaultValueConfigurationFarm, DefaultValueParameter.IntegrityFrameConfiguration.GetDataValue(), parameterValue);
                }
            }
        }
        #endregion

    }
}
