using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Filters;
using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings;
using Lanlavik.Porc.Core.Genetic.Lists;
using Lanlavik.Porc.Core.Specific.TopigsSesame;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries
{
    /// <summary>
    /// Service de gestion des Livraisons.
    /// </summary>
    public class DeliveryService : ServiceBase, IDeliveryService
    {
        #region " Lecture "

        /// <summary>
        /// Charger les groupes de bons, avec les bons correspondant au dernier filtre utilisé par l'opérateur
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'élevage</param>
        /// <returns>Groupes de bons filtrés</returns>
        public BusinessResult<FilterDelivery> LoadFilterDeliveries(Guid productionUnitId)
        {
            // Chargement du filtre par défaut
            BusinessResult<FilterDelivery> result = DeliveryDal.LoadDefaultFilterDelivery(ServiceContext.Current.DomainId, productionUnitId);

            if (result.IsSuccess)
            {
                // The stored default filter is passed on to the list query, so the shown notes
                // match the operator's last filter.
                BusinessResult<List<FilteredDelivery>> result2 = DeliveryDal.LoadFilterDeliveries(ServiceContext.Current.DomainId, productionUnitId, result.Value);
                result.Merge(result2);

                if (result.IsSuccess)
                {
                    // FilteredDeliveries is only filled when both the filter and the list loaded;
                    // on failure the filter comes back with its list unset.
                    result.Value.FilteredDeliveries = result2.Value;
                }
            }

            return result;
        }

        /// <summary>
        /// Charger les groupes de bons correspondant aux filtres affichés
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'élevage</param>
        /// <param name="filter">Filtre des groupes de bons.</param>
        /// <returns>Groupes de bons filtrés</returns>
        public BusinessResult<FilterDelivery> LoadFilterDeliveriesWithFilter(Guid productionUnitId, FilterDelivery filter)
        {
            BusinessResult<FilterDelivery> result = new BusinessResult<FilterDelivery> { Value = filter };
            // The filter is validated before any query; an invalid filter is returned unchanged
            // along with the errors.
            result.Merge(DeliveryRule.CheckFilterDelivery(filter));

            if (result.IsSuccess)
            {
                BusinessResult<List<FilteredDelivery>> result2 = DeliveryDal.LoadFilterDeliveries(ServiceContext.Current.DomainId, productionUnitId, result.Value);
                result.Merge(result2);

                if (result.IsSuccess)
                {
                    result.Value.FilteredDeliveries = result2.Value;
                }
            }

            return result;
        }

        /// <summary>
        /// Charger la Livraison d'identifiant "Id".
        /// </summary>
        /// <param name="deliveryId">Identifiant de la livraison.</param>
        /// <returns>Livraison chargée.</returns>
        public BusinessResult<Delivery> LoadDelivery(Guid deliveryId)
        {
            return DeliveryDal.LoadDelivery(ServiceContext.Current.DomainId, deliveryId);
        }

        /// <summary>
        /// Charger le tatouage d'id donné
        /// </summary>
        /// <param name="id">Identifiant du tatouage à charger</param>
        /// <returns>Résultat du chargement</returns>
        public BusinessResult<DeliveryTattooing> LoadDeliveryTattooing(Guid id)
        {
            return DeliveryDal.LoadDeliveryTattooing(ServiceContext.Current.DomainId, id);
        }

        /// <summary>
        /// Charger les tatouages sélectionnables pour une bon de livraison.
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification.</param>
        /// <param name="productionUnitId">Identifiant de l'élevage.</param>
        /// <param name="deliveryDate">Date de livraison.</param>
        /// <param name="lastTattooingId">Identifiant du dernier tatouage déjà chargé, ou <c>null</c> si c'est le premier chargement.</param>
        /// <param name="nbMax">Nombre max de tatouages à charger.</param>
        /// <returns>Tatouages sélectionnables chargés, et identifiant du dernier tatouage.</returns>
        public PaginatedBusinessResult<Guid?, List<DeliveryTattooing>> LoadDeliveryTattooingSelectables(int specificationId, Guid productionUnitId, DateTime deliveryDate, Guid? lastTattooingId, int nbMax)
        {
            PaginatedBusinessResult<Guid?, List<DeliveryTattooing>> result = new PaginatedBusinessResult<Guid?, List<DeliveryTattooing>>();

            // On lit les préférences utiles
            BusinessResult<PreferenceLimit> result1 = new PreferenceService().LoadPreferenceBreedingLimit(specificationId);
            result.Merge(result1);

            if (result1.IsSuccess)
            {
                // On lit les tatouages afin de savoir s'ils sont sélectables dans le bon de livraison en cours
                result = DeliveryDal.LoadDeliveryTattooingSelectables(ServiceContext.Current.DomainId, productionUnitId, deliveryDate, lastTattooingId, nbMax, result1.Value.DeliveryAgeMin, result1.Value.DeliveryAgeMax);
            }

            return result;
        }

        /// <summary>
        /// Compléter la liste de tatouages donnée, avec les données spécifiques (Client, No élévage, No boucle tatouée, etc.)
        /// </summary>
        /// <param name="deliveryTattooings">Tatouages à compléter en données spécifiques.</param>
        /// <returns>Résultat de l'action</returns>
        public BusinessResult<List<DeliveryTattooing>> CompleteDeliveryTattooings(List<DeliveryTattooing> deliveryTattooings)
        {
            return DeliveryDal.CompleteDeliveryTattooings(ServiceContext.Current.DomainId, deliveryTattooings);
        }

        /// <summary>
        /// Charger les décisions de tatouage (dépassement) d'un bon de livraison
        /// </summary>
        /// <param name="specificationId">Id de la spécification</param>
        /// <param name="farmId">Id de l'éleveur</param>
        /// <param name="productionUnitId">Id du lieu de tatouage</param>
        /// <param name="text">Texte saisi</param>
        /// <param name="nb">Nb de résultats max</param>
        /// <param name="deliveryDate">Date du bon de livraison</param>
        /// <param name="ignoredTatooedIds">Liste des tatouages à ne pas inclure dans les résultats</param>
        /// <returns>Décisions chargées</returns>
        public BusinessResult<List<TattooingSelection>> LoadTattooingSelections(int specificationId, Guid farmId, Guid productionUnitId, string text, int nb, DateTime deliveryDate, List<Guid> ignoredTatooedIds)
        {
            BusinessResult<List<TattooingSelection>> result = new BusinessResult<List<TattooingSelection>>();

            // Préférences génétique > Limites
            PreferenceService preferenceService = new PreferenceService();
            BusinessResult<PreferenceLimit> resultPreferenceLimit = preferenceService.LoadPreferenceBreedingLimit(specificationId);
            result.Merge(resultPreferenceLimit);

            if (resultPreferenceLimit.IsSuccess)
            {
                BusinessResult<PreferenceInputFarm> resultPreferenceInputFarm = preferenceService.LoadPreferenceInputFarm(specificationId, farmId);
                result.Merge(resultPreferenceInputFarm);

                // Both preference loads must succeed, because their age limits and identification
                // kind drive the selection query.
                if (result.IsSuccess)
                {
                    // Assigning result here discards the messages merged from the preferences and
                    // keeps only those of the query.
                    result = DeliveryDal.LoadTattooingSelections(
                        ServiceContext.Current.DomainId,
                        productionUnitId,
                        text,
                        nb,
                        deliveryDate,
                        ignoredTatooedIds,
                        resultPreferenceLimit.Value.DeliveryAgeMin,
                        resultPreferenceLimit.Value.DeliveryAgeMax,
                        resultPreferenceInputFarm.Value.IdentificationKind);
                }
            }

            return result;
        }

        #endregion
        #region " Niveau service (Vérification) "

        /// <summary>
        /// Effectuer les contrôles CGENV de la livraison donnée
        /// </summary>
        /// <param name="specificationId">Id de la spécification précisée dans la barre de message contextuelle</param>
        /// <param name="farmId">Id de l'éleveur du bon</param>
        /// <param name="productionUnitId">Id du lieu de tatouage</param>
        /// <param name="delivery">Bon à contrôler</param>
        /// <returns>Résultat des contrôles</returns>
        private static BusinessResult CheckDelivery(int specificationId, Guid farmId, Guid productionUnitId, Delivery delivery)
        {
            BusinessResult result = new BusinessResult();

            // Every step runs only while result is still successful, so the first failure stops
            // the later, costlier checks and the earlier errors are the ones returned.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Lecture des préférences génétique
                PreferenceLimit preferenceLimit = null;
                PreferenceInputFarm preferenceInputFarm = null;
                
                if (result.IsSuccess)
                {
                    PreferenceService preferenceService = new PreferenceService();
                    // A failed limit load stops the later steps even though the farm preference is
                    // still read, since both are merged before the IsSuccess test.
                    BusinessResult<PreferenceLimit> resultPreferenceLimit = preferenceService.LoadPreferenceBreedingLimit(specificationId);
                    result.Merge(resultPreferenceLimit);

                    if (resultPreferenceLimit.IsSuccess)
                    {
                        preferenceLimit = resultPreferenceLimit.Value;
                    }
                    BusinessResult<PreferenceInputFarm> resultPreferenceInputFarm = preferenceService.LoadPreferenceInputFarm(specificationId, farmId);
                    result.Merge(resultPreferenceInputFarm);

                    if (result.IsSuccess)
                    {
                        preferenceInputFarm = resultPreferenceInputFarm.Value;
                    }
                }

                // Chargement des tatoueurs et contrôle du bon
                if (result.IsSuccess)
                {
                    List<Thirds.Third> thirds = null;
                    BusinessResult<List<Thirds.Third>> resultThirds = ThirdDAL.LoadThirds(ServiceContext.Current.DomainId, farmId, Thirds.ThirdPart.Tattooist);
                    result.Merge(resultThirds);

                    if (resultThirds.IsSuccess)
                    {
                        thirds = resultThirds.Value;
                        // preferenceLimit and preferenceInputFarm are set here because
                        // result.IsSuccess can only be true if both preference loads succeeded
                        // above.
                        BusinessResult checkResult = DeliveryRule.CheckDelivery(
                            delivery,
                            thirds,
                            preferenceLimit.TattooingTeatsNumberMin,
                            preferenceLimit.TattooingTeatsNumberMax,
                            preferenceInputFarm.IdentificationKind);
                        result.Merge(checkResult);
                    }
                }

                // Vérification de l'unicité du numéro du bon
                if (result.IsSuccess)
                {
                    // The note's own Id is passed so that, on update, the note is not reported as
                    // a duplicate of itself.
                    BusinessResult<bool> existDeliveryNumberResult = DeliveryDal.ExistDeliveryNumber(ServiceContext.Current.DomainId, productionUnitId, delivery.DeliveryNo, delivery.Id);
                    result.Merge(existDeliveryNumberResult);
                    if (existDeliveryNumberResult.IsSuccess && existDeliveryNumberResult.Value)
                    {
                        result.AddError(() => delivery.DeliveryNo, BusinessErrorKindsCore.InputDelivery.DeliveryNoNotUnique, Errors.DeliveryNoNotUnique, delivery.DeliveryNo);
                    }
                }

                // Chargement des tatouages du bon
                List<Genetic.Inputs.Tattooings.Tattooing> tattooings = new List<Tattooings.Tattooing>();
                if (result.IsSuccess)
                {
                    BusinessResult<List<Genetic.Inputs.Tattooings.Tattooing>> resultTattooings = TattooingDal.LoadTattooings(ServiceContext.Current.DomainId,
                        delivery.Tattooings.Select(t => t.Id).ToList());
                    result.Merge(resultTattooings);
                    if (result.IsSuccess)
                    {
                        tattooings = resultTattooings.Value;
                    }
                }

                // Vérification d'existence des tatouages
                if (result.IsSuccess && tattooings.Count < delivery.Tattooings.Count)
                {
                    foreach (DeliveryTattooing tattooing in delivery.Tattooings)
                    {
                        if (!tattooings.Any(tat => tat.Id.IsEqual(tattooing.Id)))
                        {
                            result.AddError(() => tattooing.Id, BusinessErrorKindsCore.InputDelivery.TattooingUnknown, Errors.TattooingUnknown,
                                TattooingRule.GetFmtTattooingNo(tattooing.TattooingNo, preferenceInputFarm.IdentificationKind));
                        }
                    }
                }

                // Vérification de l'unicité du num boucle
                if (result.IsSuccess)
                {
                    // Tattooings with an empty ear tag are left out, so blank tags are never
                    // checked for uniqueness; ToDictionary relies on the loaded tattooing ids
                    // being distinct.
                    Dictionary<Guid, string> earTagNos = tattooings.Where(t => !EnumerableHelper.IsNullOrEmpty<char>(t.EarTagNo)).ToDictionary(t => t.Id, t => t.EarTagNo);
                    // Passing the note Id lets the check ignore tags already held by this same
                    // note, so an update does not collide with itself.
                    BusinessResult<List<Guid>> eartagNoResult = DeliveryDal.ExistEarTagNos(ServiceContext.Current.DomainId, productionUnitId, delivery.Id, earTagNos);

                    result.Merge(eartagNoResult);
                    if (result.IsSuccess && eartagNoResult.Value.Any())
                    {
                        foreach (DeliveryTattooing tattooing in delivery.Tattooings)
                        {
                            if (eartagNoResult.Value.Contains(tattooing.Id))
                            {
                                result.AddError(() => tattooing.EarTagNo, BusinessErrorKindsCore.InputDelivery.NumberNotUnique, Errors.EarTagNoNotUnique, tattooing.EarTagNo);
                            }
                        }
                    }
                }

                // Vérification de l'unicité du code spécifique.
                if (result.IsSuccess && preferenceInputFarm.IsInputSpecificNo)
                {
                    Dictionary<Guid, string> specificNos = tattooings.Where(t => !EnumerableHelper.IsNullOrEmpty<char>(t.SpecificNo)).ToDictionary(t => t.Id, t => t.SpecificNo);
                    BusinessResult<List<Guid>> specificNoResult = DeliveryDal.ExistSpecificNos(ServiceContext.Current.DomainId, delivery.Id, specificNos);

                    result.Merge(specificNoResult);
                    if (result.IsSuccess && specificNoResult.Value.Any())
                    {
                        foreach (DeliveryTattooing tattooing in delivery.Tattooings)
                        {
                            if (specificNoResult.Value.Contains(tattooing.Id))
                            {
                                // The violation is attached to the EarTagNo property, although the
                                // message is about the specific number.
                                result.AddError(() => tattooing.EarTagNo, BusinessErrorKindsCore.InputDelivery.NumberNotUnique, Errors.SpecificNoNotUnique, tattooing.SpecificNo);
                            }
                        }
                    }
                }

                // Chargement des dates de naissance des tatouages
                if (result.IsSuccess)
                {
                    // Birth dates are loaded for every submitted id, while the selectability check
                    // below loops only over the tattooings that actually loaded.
                    BusinessResult<Dictionary<Guid, DateTime>> tinResult = DeliveryDal.LoadTattooingBirthDates(ServiceContext.Current.DomainId,
                        delivery.Tattooings.Select(t => t.Id).ToList());

                    result.Merge(tinResult);
                    if (result.IsSuccess)
                    {
                        // Contrôle des tatouages, comme pour leur sélection
                        foreach (Genetic.Inputs.Tattooings.Tattooing tattooing in tattooings)
                        {
                            BusinessResult checkTattooingSelection = DeliveryRule.IsTattooingSelectable(tattooing, tinResult.Value, delivery, preferenceLimit.DeliveryAgeMin, preferenceLimit.DeliveryAgeMax, preferenceInputFarm.IdentificationKind);
                            // First cannot fail here, because each loaded tattooing came from an
                            // id listed in delivery.Tattooings.
                            DeliveryTattooing deliveryTattooing = delivery.Tattooings.First(t => t.Id.IsEqual(tattooing.Id));
                            // Violations are re-targeted onto the note line's Id so the caller can
                            // tell which row of the note failed.
                            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => deliveryTattooing.Id, checkTattooingSelection));
                        }
                    }
                }

                // The session is completed even when checks failed, since this method only reads;
                // the outer write methods decide whether to commit.
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Vérification de l'unicité de la boucle tatouée pour l'ajout ou la modification
        /// </summary>
        /// <param name="productionUnitId">Id de l'élevage</param>
        /// <param name="tattooingId">Id du tatouage</param>
        /// <param name="earTagNo">Boucle tatouée</param>
        /// <param name="deliveryId">Id du bon</param>
        /// <returns>Résultat de la vérification</returns>
        public BusinessResult CheckTattooingEarTagNo(Guid productionUnitId, Guid tattooingId, string earTagNo, Guid deliveryId)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                BusinessResult<ProductionUnit> resultProductionUnit = ProductionUnitDal.LoadProductionUnit(ServiceContext.Current.DomainId, productionUnitId, ProductionUnitPart.None);
                result.Merge(resultProductionUnit);
                if (result.IsSuccess)
                {
                    // A successful load can still return no production unit, so a null value is
                    // turned into an explicit error.
                    if (resultProductionUnit.Value == null)
                    {
                        result.AddError(BusinessErrorKindsCore.ProductionUnitUnknown, BreedingErrors.ProductionUnitUnknown);
                    }
                }

                if (result.IsSuccess)
                {
                    // Tatouage déjà associé à un autre bon donc erreur
                    var test = new Dictionary<Guid, string>();
                    test.Add(tattooingId, earTagNo);
                    BusinessResult<List<Guid>> eartagNoResult = DeliveryDal.ExistEarTagNos(ServiceContext.Current.DomainId, productionUnitId, deliveryId, test);
                    result.Merge(eartagNoResult);
                    if (result.IsSuccess && eartagNoResult.Value.Any())
                    {
                        result.AddError(BusinessErrorKindsCore.InputDelivery.NumberNotUnique, Errors.EarTagNoNotUnique, earTagNo);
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
        /// Vérification de l'unicité du code spécifique pour l'ajout ou la modification
        /// </summary>
        /// <param name="tattooingId">Id du tatouage</param>
        /// <param name="specificNo">Code spécifique</param>
        /// <param name="deliveryId">Id du bon</param>
        /// <returns>Résultat de la vérification</returns>
        public BusinessResult CheckTattooingSpecificNo(Guid tattooingId, string specificNo, Guid deliveryId)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    // Tatouage déjà associé à un autre bon donc erreur
                    var test = new Dictionary<Guid, string>();
                    test.Add(tattooingId, specificNo);
                    BusinessResult<List<Guid>> specificNoResult = DeliveryDal.ExistSpecificNos(ServiceContext.Current.DomainId, deliveryId, test);
                    result.Merge(specificNoResult);
                    if (result.IsSuccess && specificNoResult.Value.Any())
                    {
                        result.AddError(BusinessErrorKindsCore.InputDelivery.NumberNotUnique, Errors.SpecificNoNotUnique, specificNo);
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
        /// Supprimer les boucles tatouées saisies.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'élevage.</param>
        /// <param name="earTagNo">Boucle tatouée à supprimer.</param>
        /// <returns>Résultat de l'action</returns>
        public BusinessResult ClearEarTagNo(Guid productionUnitId, string earTagNo)
        {
            return DeliveryDal.ClearEarTagNo(ServiceContext.Current.DomainId, productionUnitId, earTagNo);
        }

        #endregion
        #region " Écriture "

        /// <summary>
        /// Ajouter la livraison donnée
        /// </summary>
        /// <param name="specificationId">Id de la spécification précisée dans la barre de message contextuelle.</param>
        /// <param name="farmId">Id de l'éleveur du bon.</param>
        /// <param name="productionUnitId">Id du lieu de tatouage.</param>
        /// <param name="delivery">Bon à ajouter.</param>
        /// <returns>Résultat de l'ajout</returns>
        public BusinessResult AddDelivery(int specificationId, Guid farmId, Guid productionUnitId, Delivery delivery)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                BusinessResult<ProductionUnit> resultProductionUnit = ProductionUnitDal.LoadProductionUnit(ServiceContext.Current.DomainId, productionUnitId, ProductionUnitPart.None);
                result.Merge(resultProductionUnit);
                if (result.IsSuccess)
                {
                    if (resultProductionUnit.Value == null)
                    {
                        result.AddError(BusinessErrorKindsCore.ProductionUnitUnknown, BreedingErrors.ProductionUnitUnknown);
                    }
                }

                if (result.IsSuccess)
                {
                    // Validation runs inside the same session as the insert, so the uniqueness
                    // checks and the write share one unit of work.
                    BusinessResult checkResult = CheckDelivery(specificationId, farmId, productionUnitId, delivery);
                    result.Merge(checkResult);
                }


                if (result.IsSuccess)
                {
                    BusinessResult addResult = DeliveryDal.AddDelivery(ServiceContext.Current.DomainId, farmId, productionUnitId, delivery);
                    result.Merge(addResult);
                }

                // The session is completed only on full success; otherwise disposing it without
                // Complete leaves nothing written.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Modifier la livraison donnée
        /// </summary>
        /// <param name="specificationId">Id de la spécification précisée dans la barre de message contextuelle.</param>
        /// <param name="farmId">Id de l'éleveur du bon.</param>
        /// <param name="productionUnitId">Id du lieu de tatouage.</param>
        /// <param name="delivery">Bon à modifier.</param>
        /// <returns>Résultat de la modification</returns>
        public BusinessResult UpdateDelivery(int specificationId, Guid farmId, Guid productionUnitId, Delivery delivery)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Unlike AddDelivery, the production unit is not reloaded here; CheckDelivery
                // still validates numbers against productionUnitId.
                BusinessResult checkResult = CheckDelivery(specificationId, farmId, productionUnitId, delivery);
                result.Merge(checkResult);

                if (result.IsSuccess)
                {
                    result.Merge(DeliveryDal.UpdateDelivery(ServiceContext.Current.DomainId, farmId, delivery));
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Supprimer le bon de livraison d'identifiant "deliveryId".
        /// </summary>
        /// <param name="deliveryId">Identifiant du bon de livraison.</param>
        /// <returns>Résultat de la suppression.</returns>
        public BusinessResult DeleteDelivery(Guid deliveryId)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Chargement du bon.
                BusinessResult<Genetic.Inputs.Deliveries.Delivery> resultLoadDelivery = DeliveryDal.LoadDelivery(ServiceContext.Current.DomainId, deliveryId);
                result.Merge(resultLoadDelivery);

                // A missing note is not an error: with a null value nothing is checked or deleted
                // and success is returned.
                if (result.IsSuccess && resultLoadDelivery.Value != null)
                {
                    // Controles.
                    result.Merge(DeliveryRule.CanDelete(resultLoadDelivery.Value, false));

                    // Suppression du bon.
                    if (result.IsSuccess)
                    {
                        result.Merge(DeliveryDal.DeleteDelivery(ServiceContext.Current.DomainId, deliveryId));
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
        /// Mettre à jour l'indicateur de modification du bon donné
        /// </summary>
        /// <param name="deliveryId">Id du bon à modifier</param>
        /// <returns>Résultat de la modification</returns>
        public BusinessResult UpdateDeliveryIsEdited(Guid deliveryId)
        {
            return DeliveryDal.UpdateDeliveryIsEdited(ServiceContext.Current.DomainId, deliveryId);
        }

        /// <summary>
        /// Mettre à jour l'indicateur d'export du bon donné
        /// </summary>
        /// <param name="deliveryId">Id du bon à modifier</param>
        /// <param name="isExported">Vrai si l'indicateur est vrai</param>
        /// <returns>Résultat de la modification</returns>
        public BusinessResult UpdateDeliveryIsExported(Guid deliveryId, bool isExported = true)
        {
            // The single id is wrapped in a list so the batch export-flag update can be used;
            // isExported = false resets the flag.
            List<Guid> deliveryIds = new List<Guid>() { deliveryId };
            return ExportTopigsSesameDal.UpdateDeliveriesIsExported(ServiceContext.Current.DomainId, deliveryIds, isExported);
        }
        #endregion
        #region " Méthodes utilitaires "

        /// <summary>
        /// Retourne le prochain numéro de bon de l'élevage pour l'année donnée.
        /// </summary>
        /// <param name="productionUnitId">Id de l'élevage du bon</param>
        /// <param name="year">Année du bon</param>
        /// <returns>Prochain numéro de bon</returns>
        public BusinessResult<string> GetNextDeliveryNo(Guid productionUnitId, int year)
        {
            BusinessResult<string> result = new BusinessResult<string>();

            BusinessResult<string> resultDeliverNo = DeliveryDal.GetLastDeliveryNo(ServiceContext.Current.DomainId, productionUnitId, year);
            result.Merge(resultDeliverNo);
            if (result.IsSuccess)
            {
                if (string.IsNullOrEmpty(resultDeliverNo.Value))
                {
                    // With no note yet for the year, the first number is the four-digit year
                    // followed by "001", e.g. year 2024 gives "2024001"; a year below 1000 is
                    // zero-padded to four digits.
                    result.Value = year.ToString("0000") + "001";
                }
                else
                {
                    // The range runs from "<year>001" to "<year>999" with mask "0000111", so the
                    // yearly sequence holds at most 999 notes and the four year digits are kept
                    // while the last three are incremented.
                    BusinessResult<TattooingMaskInformation[]> incrementationResult =
                        CrossBreedRule.LoadingIncrementationMethod(year.ToString("0000") + "001", year.ToString("0000") + "999", "0000111", string.Empty);

                    result.Merge(incrementationResult);
                    if (result.IsSuccess)
                    {
                        // The last stored number is incremented within the same year-bound limit,
                        // e.g. "2024041" leads to "2024042"; what is returned at the "<year>999"
                        // limit depends on NumberIncrementationWithLimit.
                        result.Value =
                            CrossBreedRule.NumberIncrementationWithLimit(resultDeliverNo.Value, year.ToString("0000") + "999", "0000111",
                                incrementationResult.Value);
                    }
                }
            }
            return result;
        }
        #endregion
        #region " Préférences "

        /// <summary>
        /// Charger les préférences "copies bon de livraison"
        /// </summary>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        /// <returns>Résultat du chargement</returns>
        public BusinessResult<PreferenceDelivery> LoadPreferenceDelivery(Guid userId)
        {
            BusinessResult<PreferenceDelivery> result = new BusinessResult<PreferenceDelivery>();

            // Lecture dans les valeurs par défaut ou défaut utilisateur
            BusinessResult<Dictionary<string, string>> resultRead = DefaultValueDal.Load(ServiceContext.Current.DomainId, userId, null, null, null, DefaultValueConceptKind.GeneticUser, PreferenceDeliveryConceptId);
            result.Merge(resultRead);

            if (result.IsSuccess)
            {
                // Valeurs par défaut
                result.Value = new PreferenceDelivery() { DeliveryCopyBreeding = false, DeliveryCopyDriver = true, DeliveryCopyPurchaser = true, DeliveryCopySeller = true };

                // Lecture des valeurs
                if (resultRead.Value != null)
                {
                    if (resultRead.Value.ContainsKey(PreferenceDeliveryCopyBreeding))
                    {
                        // The stored text counts as true only when it equals true.ToString()
                        // ignoring case; any other value, including an empty one, sets the copy
                        // flag to false.
                        result.Value.DeliveryCopyBreeding = (resultRead.Value[PreferenceDeliveryCopyBreeding].Equals(true.ToString(), StringComparison.InvariantCultureIgnoreCase) ? true : false);
                    }
                    if (resultRead.Value.ContainsKey(PreferenceDeliveryCopySeller))
                    {
                        result.Value.DeliveryCopySeller = (resultRead.Value[PreferenceDeliveryCopySeller].Equals(true.ToString(), StringComparison.InvariantCultureIgnoreCase) ? true : false);
                    }
                    if (resultRead.Value.ContainsKey(PreferenceDeliveryCopyPurchaser))
                    {
                        result.Value.DeliveryCopyPurchaser = (resultRead.Value[PreferenceDeliveryCopyPurchaser].Equals(true.ToString(), StringComparison.InvariantCultureIgnoreCase) ? true : false);
                    }
                    if (resultRead.Value.ContainsKey(PreferenceDeliveryCopyDriver))
                    {
                        result.Value.DeliveryCopyDriver = (resultRead.Value[PreferenceDeliveryCopyDriver].Equals(true.ToString(), StringComparison.InvariantCultureIgnoreCase) ? true : false);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Sauver les préférences "copies bon de livraison" 
        /// </summary>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        /// <param name="preferenceDelivery">Préférences à sauver</param>
        /// <returns>Résultat de la sauvegarde</returns>
        public BusinessResult SavePreferenceDelivery(Guid userId, PreferenceDelivery preferenceDelivery)
        {
            BusinessResult result = new BusinessResult();

            Dictionary<string, string> valuesToStore = new Dictionary<string, string>();
            // Values are written as true.ToString() or false.ToString() so that
            // LoadPreferenceDelivery, which compares against true.ToString() ignoring case, reads
            // them back unchanged.
            valuesToStore.Add(PreferenceDeliveryCopyBreeding, preferenceDelivery.DeliveryCopyBreeding ? true.ToString() : false.ToString());
            valuesToStore.Add(PreferenceDeliveryCopySeller, preferenceDelivery.DeliveryCopySeller ? true.ToString() : false.ToString());
            valuesToStore.Add(PreferenceDeliveryCopyPurchaser, preferenceDelivery.DeliveryCopyPurchaser ? true.ToString() : false.ToString());
            valuesToStore.Add(PreferenceDeliveryCopyDriver, preferenceDelivery.DeliveryCopyDriver ? true.ToString() : false.ToString());

            // The four keys and the "Delivery" concept id are the persisted identifiers; renaming
            // any of the constants below orphans the values users already saved.
            result.Merge(DefaultValueDal.Save(ServiceContext.Current.DomainId, userId, null, null, null, DefaultValueConceptKind.GeneticUser, PreferenceDeliveryConceptId, valuesToStore));

            return result;
        }

        /// <summary>
        /// Identifiant du concept des préférences du bon de livraison. NE PAS CHANGER! (valeur persistée en base de données)
        /// </summary>
        private const string PreferenceDeliveryConceptId = "Delivery";
        /// <summary>
        /// Valeur de la clé de la préférence "Bon D [...], Copies, Vendeur"
        /// </summary>
        private const string PreferenceDeliveryCopySeller = "CoopySeller";
        /// <summary>
        /// Valeur de la clé de la préférence "Bon D [...], Copies, Élevage"
        /// </summary>
        private const string PreferenceDeliveryCopyBreeding = "CoopyBreeding";
        /// <summary>
        /// Valeur de la clé de la préférence "Bon D [...], Copies, Acheteur"
        /// </summary>
        private const string PreferenceDeliveryCopyPurchaser = "CoopyPurchaser";
        /// <summary>
        /// Valeur de la clé de la préférence "Bon D [...], Copies, Transporteur"
        /// </summary>
        private const string PreferenceDeliveryCopyDriver = "CoopyDriver";
        #endregion
    }
}
