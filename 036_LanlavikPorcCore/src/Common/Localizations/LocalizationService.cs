using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Localizations
{
    /// <summary>
    /// Each call reads the domain from the current service context, so callers never pass a domain
    /// and cannot reach another domain's localizations.
    /// </summary>
    public class LocalizationService : ServiceBase, ILocalizationService
    {
        /// <summary>
        /// Charge la liste des localisations d'un bâtiment
        /// </summary>
        /// <param name="farmId">identifiant du bâtiment</param>
        /// <returns>Le résultat de l'opération contenant la liste des localisations</returns>
        public BusinessResult<List<Localization>> LoadLocalizations(Guid farmId, LocalizationPart localizationPart)
        {
            // No checks are made here; the data layer's result, including any errors, is returned
            // unchanged.
            return LocalizationDal.LoadLocalizations(ServiceContext.Current.DomainId, farmId, localizationPart);
        }

        /// <summary>
        /// Sauvegarde une liste de localisations
        /// </summary>
        /// <param name="localizations">liste de localisations à sauvegarder</param>
        /// <returns>Le résultat de l'opération</returns>
        public BusinessResult SaveLocalizations(List<Localization> localizations)
        {
            // A null list is a caller error and is thrown rather than reported in the result. An
            // empty list passes through with no production unit to check.
            if (localizations == null)
            {
                throw new ArgumentNullException("localizations");
            }

            BusinessResult result = new BusinessResult();

            // The session is linked to the result, and its writes are kept only if Complete is
            // reached. Any error merged into the result therefore discards the whole batch.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Ids are made distinct so that the loaded count can be compared with the
                // requested count. For example, five localizations in two units give two ids, so
                // two units are expected.
                List<Guid> productionUnitIds = new List<Guid>(localizations.Select(l => l.ProductionUnitId).Distinct());

                //Vérifie que toutes les identifiants d'unité de production sont valides
                BusinessResult<List<ProductionUnit>> resultVerifyProductionUnit = ProductionUnitDal.LoadProductionUnitsFromIds(ServiceContext.Current.DomainId,
                                                                                                                               productionUnitIds,
                                                                                                                               ProductionUnitPart.None);
                result.Merge(resultVerifyProductionUnit);

                // If fewer units come back than were asked for, at least one id does not exist in
                // this domain. A null Value skips this check instead of failing it.
                if (result.IsSuccess && resultVerifyProductionUnit.Value != null && resultVerifyProductionUnit.Value.Count < productionUnitIds.Count)
                {
                    result.AddError(BusinessErrorKindsCore.ProductionUnitUnknown, "Core.Breeding.Errors.ProductionUnitUnknown");
                }
                
                //Enregistre les localisations
                if (result.IsSuccess)
                {
                    // Saving is attempted only after every production unit id has been confirmed.
                    result.Merge(LocalizationDal.SaveLocalizations(ServiceContext.Current.DomainId, localizations));
                }

                // Complete is skipped on any error, so a partial save is never kept.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Efface les localisations "liées" à la localisation Id passée en paramètre
        /// </summary>
        /// <param name="localizationId"></param>
        /// <param name="childIds">Liste des identifiants des enfants directs</param>
        /// <param name="grandChildIds">Dictionnaire entre l'identifiant des enfants directs et l'identifiant de l'enfant de l'enfant (idEnfantDirect = idPetitEnfant)</param>
        /// <returns></returns>
        public BusinessResult<List<Guid>> DeleteLocalization(Guid localizationId, List<Guid> childIds, Dictionary<Guid, Guid> grandChildIds)
        {
            // The child and grandchild ids are passed through to the data layer unchanged.
            return LocalizationDal.DeleteLocalization(ServiceContext.Current.DomainId, localizationId, childIds, grandChildIds);
        }

        /// <summary>
        /// Charge la liste des lots dans les localisations spécifiées
        /// </summary>
        /// <param name="localizationId">identifiant des localisations</param>
        /// <returns>Le résultat de l'opération contenant la liste des localisations</returns>
        public BusinessResult<List<ProductionUnitBreeder>> GetLocalizationUniquePlace(Guid localizationId)
        {
            return LocalizationDal.GetLocalizationUniquePlace(ServiceContext.Current.DomainId, localizationId);
        }

        /// <summary>
        /// Vérifie la liste des localisations  pour savoir si elles ont quelques lots dedans 
        /// </summary>
        /// <param name="localizations">liste des localisations</param>
        /// <returns>Le résultat de l'opération contenant 
        /// dictionnaire avec l'identifiant de la localisation et aussi la liste des lots</returns>
        public static BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>> CheckMonoPlaceLocalizations(List<Localization> localizations)
        {
            // This method is static, so it can be called without a service instance. It still
            // depends on the current service context for the domain.
            return LocalizationDal.CheckMonoPlaceLocalizations(ServiceContext.Current.DomainId, localizations);
        }
    }
}
