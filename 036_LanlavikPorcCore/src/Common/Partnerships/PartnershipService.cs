/*
 * Works out which partnerships apply to a breeder's hierarchy of domain, farm group, farm and
 * production unit, loads them, activates them and reads and writes their parameters. Every query
 * is scoped to ServiceContext.Current.DomainId. Each step merges its outcome into a single
 * BusinessResult and runs only while IsSuccess holds, so the first error stops the later
 * assignments. Activation queries are tried from domain down to production unit. Static parameters
 * are deserialized from the partnership itself. User parameters are stored as Partnership default
 * values under the partnership id and the "UserParameter" entry.
 */
namespace Lanlavik.Porc.Core.Common.Partnerships
{
    #region using...

    using Lanlavik;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Data.Task;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Common.DefaultValues;
    using Lanlavik.Porc.Common.Tasks;
    using Lanlavik.Porc.Core.Administration;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.Progiciel.Task;
    using Lanlavik.ServiceModel;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    #endregion

    /// <summary>
    /// Classe d'implémentation du service "Service partagé pour les partenariats entre éleveur et organisation"
    /// </summary>
    public class PartnershipService : ServiceBase, IPartnershipService
    {
        /// <summary>
        /// Clé des paramètres utilisateur dans les valeurs par défaut
        /// </summary>
        private const string UserParameterKey = "UserParameter";

        /// <summary>
        /// Charge les partenariats actifs pour l'éleveur
        /// </summary>
        /// <param name="farmGroupId">Identifiant du groupe d'élevage</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="allUP">Si vrai, on retourne tous les partenariats actifs pour l'UP, indépendamment du niveau de leurs activations. Si faux, on ne retourne que les partenariats activés pour l'UP</param>
        /// <param name="part">Parties du partenariat à charger</param>
        /// <returns>Liste des partenariats actifs pour l'éleveur</returns>
        public BusinessResult<List<Partnership>> LoadActivePartnerships(Guid? farmGroupId
            , Guid? farmId
            , Guid? productionUnitId
            , bool allUP = false
            , PartnershipPart part = PartnershipPart.Default)
        {
            // Value starts as an empty list, so a caller gets an empty list rather than an unset
            // value when nothing is active or nothing passes the filter.
            BusinessResult<List<Partnership>> result = new BusinessResult<List<Partnership>>();
            result.Value = new List<Partnership>();

            // One partnership can't appear twice in the set. Each id is therefore loaded once,
            // whatever the number of activations that name it.
            HashSet<Guid> partnershipIds = new HashSet<Guid>();

            // LoadPartnershipsActivations already gives at most one activation per partnership, at
            // the broadest level where it is authorized for this farm group and farm.
            BusinessResult<List<PartnershipActivation>> partnershipsActivationsResult = this.LoadPartnershipsActivations(farmGroupId, farmId);
            result.Merge(partnershipsActivationsResult);

            if (result.IsSuccess && partnershipsActivationsResult.Value.IsNotNullOrEmpty())
            {
                foreach (PartnershipActivation activation in partnershipsActivationsResult.Value)
                {
                    // Domain, farm group and farm activations are always kept. A production-unit
                    // activation is kept only when allUP is set, when no unit was given, or when
                    // it lists the given unit. Example: Q is activated only for units U1 and U2.
                    // With productionUnitId U3 and allUP false, Q is dropped. With U1, or with no
                    // unit, Q is kept.
                    if ((activation.ActivationLevel != PartnershipLevel.ProductionUnit) || allUP || productionUnitId.IsNullOrEmpty() || activation.ProductionUnitIds.Contains(productionUnitId.Value))
                    {
                        partnershipIds.Add(activation.PartnershipId);
                    }
                }
            }

            // When no activation passes, LoadPartnerships is never called and the empty list from
            // the start is returned.
            if (result.IsSuccess && partnershipIds.IsNotNullOrEmpty())
            {
                BusinessResult<List<Partnership>> partnershipsResult = this.LoadPartnerships(partnershipIds, part);
                result.Merge(partnershipsResult);

                if (result.IsSuccess)
                {
                    // The loaded list replaces the empty one only on success. On failure the
                    // caller gets the errors together with the empty list.
                    result.Value = partnershipsResult.Value;
                }
            }

            return result;
        }

        /// <summary>
        /// Charge les UP ayant le partenariat actif
        /// </summary>
        /// <param name="partnershipId">Identifiant du partenariat</param>
        /// <returns>Identifiants des UP</returns>
        public BusinessResult<List<Guid>> LoadProductionUnitsActivePartnership(Guid partnershipId)
        {
            // The current domain is added to the query, so only production units of that domain
            // are returned.
            return PartnershipDal.LoadProductionUnitsActivePartnership(ServiceContext.Current.DomainId, partnershipId);
        }

        /// <summary>
        /// Charge les référentiels associés à des partenariats
        /// </summary>
        /// <param name="partnershipIds">Identifiants des partenariats</param>
        /// <returns>
        /// Résultat avec les identifiants des partenariats par référentiels.
        /// </returns>
        public BusinessResult<Dictionary<Guid, List<Guid>>> LoadRepositoryIds(IEnumerable<Guid> partnershipIds)
        {
            // Unlike most queries here, this one gets no domain id. It is driven only by the given
            // partnership ids.
            return PartnershipDal.LoadRepositoryIds(partnershipIds);
        }

        /// <summary>
        /// Charge les partenariats
        /// </summary>
        /// <param name="partnershipIds">Identifiants des partenariats à charger</param>
        /// <param name="part">Parties du partenariat à charger</param>
        /// <returns>Partenariats</returns>
        public BusinessResult<List<Partnership>> LoadPartnerships(IEnumerable<Guid> partnershipIds, PartnershipPart part)
        {
            // The base definitions come back from the DAL. The requested parts are then filled
            // into those same objects in place.
            BusinessResult<List<Partnership>> result = PartnershipDal.LoadPartnerships(partnershipIds);

            // Functions are filled first. If that fails, IsSuccess is false and the repository
            // step below is skipped.
            if (result.IsSuccess && part.HasFlag(PartnershipPart.Functions) && result.Value.IsNotNullOrEmpty())
            {
                result.Merge(this.CompletePartnershipsFunctions(result.Value));
            }

            // Repository ids are attached only when the Repositories flag is set and the previous
            // steps succeeded.
            if (result.IsSuccess && part.HasFlag(PartnershipPart.Repositories) && result.Value.IsNotNullOrEmpty())
            {
                result.Merge(this.CompletePartnershipsRepositories(result.Value));
            }

            return result;
        }

        /// <summary>
        /// Charge un partenariats
        /// </summary>
        /// <param name="partnershipId">Identifiant du partenariats à charger</param>
        /// <param name="part">Parties du partenariat à charger</param>
        /// <returns>Partenariat</returns>
        public BusinessResult<Partnership> LoadPartnership(Guid partnershipId, PartnershipPart part)
        {
            // Goes through the list-based DAL call with a single id. The same completion steps as
            // LoadPartnerships then run against that one-element list.
            BusinessResult<Partnership> result = new BusinessResult<Partnership>();

            // The DAL result is kept apart from result because its list value has the wrong type
            // for this method. Only its status is merged.
            BusinessResult<List<Partnership>> loadResult = PartnershipDal.LoadPartnerships(new List<Guid>() { partnershipId });
            result.Merge(loadResult);

            if (result.IsSuccess && part.HasFlag(PartnershipPart.Functions) && loadResult.Value.IsNotNullOrEmpty())
            {
                result.Merge(this.CompletePartnershipsFunctions(loadResult.Value));
            }

            if (result.IsSuccess && part.HasFlag(PartnershipPart.Repositories) && loadResult.Value.IsNotNullOrEmpty())
            {
                result.Merge(this.CompletePartnershipsRepositories(loadResult.Value));
            }

            // If the id matches no partnership, Value is left unset while the result still counts
            // as a success.
            if (result.IsSuccess && loadResult.Value.IsNotNullOrEmpty())
            {
                result.Value = loadResult.Value[0];
            }

            return result;
        }

        /// <summary>
        /// Met à jour les fonctions ouvertes aux partenariats de la liste
        /// </summary>
        /// <param name="partnerships">Liste des partenariats à mettre à jour</param>
        /// <returns>Resultat</returns>
        private BusinessResult CompletePartnershipsFunctions(IEnumerable<Partnership> partnerships)
        {
            // Loads the functions of every given partnership in one DAL call, keyed by partnership
            // id, and assigns them to the objects passed in.
            BusinessResult result = new BusinessResult();

            BusinessResult<Dictionary<Guid, List<PartnershipFunction>>> loadResult = PartnershipDal.LoadPartnershipsFunctions(partnerships.Select((item) => item.Id));
            result.Merge(loadResult);

            if (result.IsSuccess)
            {
                foreach (Partnership partnership in partnerships)
                {
                    // A partnership missing from the dictionary keeps whatever Functions it
                    // already had. It is not set to an empty list.
                    if (loadResult.Value.ContainsKey(partnership.Id))
                    {
                        partnership.Functions = loadResult.Value[partnership.Id];
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Met à jour les référentiels des partenariats
        /// </summary>
        /// <param name="partnerships">Liste des partenariats à mettre à jour</param>
        /// <returns>Resultat</returns>
        private BusinessResult CompletePartnershipsRepositories(IEnumerable<Partnership> partnerships)
        {
            // Same pattern as CompletePartnershipsFunctions, but it fills RepositoryIds from one
            // keyed DAL call.
            BusinessResult result = new BusinessResult();

            BusinessResult<Dictionary<Guid, List<Guid>>> loadResult = PartnershipDal.LoadPartnershipsRepositories(partnerships.Select((item) => item.Id));
            result.Merge(loadResult);

            if (result.IsSuccess)
            {
                foreach (Partnership partnership in partnerships)
                {
                    // Partnerships with no repositories in the dictionary keep their current
                    // RepositoryIds.
                    if (loadResult.Value.ContainsKey(partnership.Id))
                    {
                        partnership.RepositoryIds = loadResult.Value[partnership.Id];
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Charge les niveaux d'activation des partenariats pour l'éleveur
        /// </summary>
        /// <param name="farmGroupId">Identifiant du groupe d'élevage</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <returns>Niveau d'activation des partenariats pour l'éleveur</returns>
        public BusinessResult<List<PartnershipActivation>> LoadPartnershipsActivations(Guid? farmGroupId, Guid? farmId)
        {
            // Builds the activation list from the broadest level to the narrowest: domain, then
            // farm group, then farm, then the farm's production units. Each level only adds
            // partnerships that no broader level has claimed. Example: P is authorized for the
            // domain and for farm F, so it shows up once, at Domain level. Q is authorized only
            // for units U1 and U2, so it shows up at ProductionUnit level with ProductionUnitIds
            // [U1, U2].
            BusinessResult<List<PartnershipActivation>> result = new BusinessResult<List<PartnershipActivation>>();
            result.Value = new List<PartnershipActivation>();

            IEnumerable<Guid> productionUnitIds = new List<Guid>();
            // Tracks the partnerships already given a level. This is what makes the broadest
            // authorization win over a narrower one.
            HashSet<Guid> partnershipIds = new HashSet<Guid>();

            if (result.IsSuccess)
            {
                // Domain-level authorizations need no farm group or farm. They are always queried
                // and always claim their partnerships first.
                BusinessResult<List<Guid>> partnershipDomainResult = PartnershipDal.LoadPartnershipDomainAuthorization(ServiceContext.Current.DomainId);
                result.Merge(partnershipDomainResult);

                if (result.IsSuccess && partnershipDomainResult.Value.IsNotNullOrEmpty())
                {
                    foreach (Guid partnershipId in partnershipDomainResult.Value)
                    {
                        partnershipIds.Add(partnershipId);
                        result.Value.Add(new PartnershipActivation { PartnershipId = partnershipId, ActivationLevel = PartnershipLevel.Domain });
                    }
                }
            }

            // Farm group authorizations are checked only when a farm group id is passed. The group
            // is not derived from farmId here.
            if (result.IsSuccess && (!farmGroupId.IsNullOrEmpty()))
            {
                BusinessResult<Dictionary<Guid, List<Guid>>> partnershipFarmGroupResult = PartnershipDal.LoadPartnershipFarmGroupAuthorization(ServiceContext.Current.DomainId, new List<Guid>() { farmGroupId.Value });
                result.Merge(partnershipFarmGroupResult);

                if (result.IsSuccess && partnershipFarmGroupResult.Value.IsNotNullOrEmpty())
                {
                    foreach (Guid partnershipId in partnershipFarmGroupResult.Value.Keys)
                    {
                        // A partnership already claimed at domain level is skipped, so it keeps
                        // its Domain activation.
                        if (!partnershipIds.Contains(partnershipId))
                        {
                            partnershipIds.Add(partnershipId);
                            result.Value.Add(new PartnershipActivation { PartnershipId = partnershipId, ActivationLevel = PartnershipLevel.FarmGroup });
                        }
                    }
                }
            }

            // Farm authorizations need a farm id. Farm group and domain claims take precedence
            // over them.
            if (result.IsSuccess && !farmId.IsNullOrEmpty())
            {
                BusinessResult<Dictionary<Guid, List<Guid>>> partnershipFarmResult = PartnershipDal.LoadPartnershipFarmAuthorization(ServiceContext.Current.DomainId, new List<Guid>() { farmId.Value });
                result.Merge(partnershipFarmResult);

                if (result.IsSuccess && partnershipFarmResult.Value.IsNotNullOrEmpty())
                {
                    foreach (Guid partnershipId in partnershipFarmResult.Value.Keys)
                    {
                        if (!partnershipIds.Contains(partnershipId))
                        {
                            partnershipIds.Add(partnershipId);
                            result.Value.Add(new PartnershipActivation { PartnershipId = partnershipId, ActivationLevel = PartnershipLevel.Farm });
                        }
                    }
                }
            }

            // The farm's production units are needed to query unit-level authorizations. Without a
            // farm id, no unit-level activation can be found.
            if (result.IsSuccess && !farmId.IsNullOrEmpty())
            {
                BusinessResult<Dictionary<Guid, List<ProductionUnit>>> productionUnitResult = ProductionUnitDal.LoadProductionUnits(ServiceContext.Current.DomainId, new List<Guid>() { farmId.Value }, ProductionUnitPart.None);
                result.Merge(productionUnitResult);

                if (result.IsSuccess && productionUnitResult.Value.IsNotNullOrEmpty())
                {
                    // The DAL returns units grouped by farm id. Only the ids of this farm's units
                    // are kept, as a deferred projection over the loaded list.
                    productionUnitIds = productionUnitResult.Value[farmId.Value].Select((item) => item.Id);
                }
            }

            // Skipped when the farm has no production units or no farm was given.
            // productionUnitIds then stays the empty list created above.
            if (result.IsSuccess && productionUnitIds.IsNotNullOrEmpty())
            {
                BusinessResult<Dictionary<Guid, List<Guid>>> partnershipProductionUnitResult = PartnershipDal.LoadPartnershipProductionUnitsAuthorization(ServiceContext.Current.DomainId, productionUnitIds);
                result.Merge(partnershipProductionUnitResult);

                if (result.IsSuccess && partnershipProductionUnitResult.Value.IsNotNullOrEmpty())
                {
                    foreach (Guid partnershipId in partnershipProductionUnitResult.Value.Keys)
                    {
                        // Unit-level ids are not added to partnershipIds because this is the last
                        // level. Dictionary keys are unique, so no duplicate can arise within it.
                        if (!partnershipIds.Contains(partnershipId))
                        {
                            // Every unit of the farm where the partnership is authorized is
                            // recorded. LoadActivePartnerships then uses this list to filter by a
                            // single unit.
                            result.Value.Add(new PartnershipActivation { PartnershipId = partnershipId, ActivationLevel = PartnershipLevel.ProductionUnit, ProductionUnitIds = partnershipProductionUnitResult.Value[partnershipId] });
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Active un partenariat pour le niveau duquel appartient l'unité spécifiée 
        /// </summary>
        /// <param name="farmGroupId">Identifiant du groupe d'élevage</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production</param>
        /// <param name="partnershipId">Identifiant du partenariat</param>
        /// <returns>Instance BusinessResult pour la charge</returns>
        public BusinessResult ActivatePartnership(Guid? farmGroupId, Guid? farmId, Guid? productionUnitId, Guid partnershipId)
        {
            // Records the activation at one level, then registers any scheduled tasks the
            // partnership's implementation asks for. All of it happens in one data access session
            // that is completed only on full success.
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession dataAccessSession = new PODataAccessSession(result))
            {
                // The most specific id given decides the level. Example: farmId and
                // productionUnitId both set gives a production-unit activation. No id at all gives
                // a domain activation.
                if (!productionUnitId.IsNullOrEmpty())
                {
                    result = PartnershipDal.ActivateProductionUnitPartnership(ServiceContext.Current.DomainId, productionUnitId.Value, partnershipId);
                }
                else if (!farmId.IsNullOrEmpty())
                {
                    result = PartnershipDal.ActivateFarmPartnership(ServiceContext.Current.DomainId, farmId.Value, partnershipId);
                }
                else if (!farmGroupId.IsNullOrEmpty())
                {
                    result = PartnershipDal.ActivateFarmGroupPartnership(ServiceContext.Current.DomainId, farmGroupId.Value, partnershipId);
                }
                else
                {
                    result = PartnershipDal.ActivateDomainPartnership(ServiceContext.Current.DomainId, partnershipId);
                }

                // Tasks are considered only after the activation itself succeeded. The partnership
                // is reloaded with the Default parts to build its implementation.
                if (result.IsSuccess)
                {
                    BusinessResult<List<Partnership>> getPartnershipResult = this.LoadPartnerships(new List<Guid>() { partnershipId }, PartnershipPart.Default);
                    result.Merge(getPartnershipResult);

                    if (result.IsSuccess && getPartnershipResult.Value.IsNotNullOrEmpty())
                    {
                        // The implementation object is created from the partnership. Partnerships
                        // whose implementation is not an IPartnershipActivator just skip task
                        // registration.
                        IPartnershipActivator activator = PartnershipRule.CreatePartnershipImplementationInstance(getPartnershipResult.Value[0]) as IPartnershipActivator;

                        if (activator != null)
                        {
                            IEnumerable<ScheduledTaskSetting> scheduledTaskSettings = activator.GetScheduledTaskSettings();

                            if (scheduledTaskSettings.IsNotNullOrEmpty())
                            {
                                foreach (ScheduledTaskSetting scheduledTaskSetting in scheduledTaskSettings)
                                {
                                    // A task setting is added only if ExistSheduledTask reports no
                                    // existing task for its TaskId and Id. Activating the same
                                    // partnership again does not register its tasks twice.
                                    BusinessResult<bool> existSheduledTaskResult = new POTaskService().ExistSheduledTask(scheduledTaskSetting.TaskId, scheduledTaskSetting.Id);
                                    result.Merge(existSheduledTaskResult);

                                    if (result.IsSuccess && !existSheduledTaskResult.Value)
                                    {
                                        // New tasks are stamped with the current domain and with a
                                        // token built from the current user and client ids in
                                        // invariant culture. Example: user u and client c give
                                        // "UserId=u;ClientId=c".
                                        scheduledTaskSetting.DomainId = ServiceContext.Current.DomainId;
                                        scheduledTaskSetting.Token = string.Format(CultureInfo.InvariantCulture, "UserId={0};ClientId={1}", ServiceContext.Current.UserId, ServiceContext.Current.ClientId);
                                        result.Merge(TaskManagerHelper.AddScheduledTaskSetting(scheduledTaskSetting, TaskPriority.Low));
                                    }

                                    // The loop stops at the first failed check or insert, so the
                                    // settings after it are not processed.
                                    if (!result.IsSuccess)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // Complete is reached only when the activation and every task insert succeeded.
                // After a failure the session is disposed without it.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charge les paramètres utilisateur d'un partenariat
        /// </summary>
        /// <param name="partnership">Partenariat dont on veut charger les paramètres utilisateur</param>
        /// <param name="farmGroupId">Identifiant du groupe d'élevages</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="productionUnitId">Identifiant de l'unité de prodution</param>
        /// <returns>Paramètres utilisateur</returns>
        private BusinessResult<PartnershipUserParameter> LoadPartnershipUserParameter(Partnership partnership, Guid? farmGroupId, Guid? farmId, Guid? productionUnitId)
        {
            // Returns the stored user parameter of a partnership for exactly the ids given, or a
            // fresh instance bound to those ids. Value stays unset when the partnership has no
            // user parameter level, has no parameter implementation, or has no parameter type for
            // the level.
            BusinessResult<PartnershipUserParameter> result = new BusinessResult<PartnershipUserParameter>();

            // UserParameterLevels None means the partnership takes no user parameters, so nothing
            // is loaded and the result is an empty success.
            if (partnership.UserParameterLevels != PartnershipLevel.None)
            {
                object implementation = PartnershipRule.CreatePartnershipImplementationInstance(partnership);
                if (implementation is IPartnershipParameterImplementation)
                {
                    // The "N" format gives the 32 hex digits without hyphens.
                    // SavePartnershipParameter builds the same key, so saved and loaded values
                    // line up.
                    string key = partnership.Id.ToString("N", CultureInfo.InvariantCulture);
                    // Default values are looked up at the exact mix of farm group, farm and
                    // production unit passed in. The caller decides which of them are null.
                    BusinessResult<Dictionary<string, string>> dicResult = DefaultValueDal.Load(ServiceContext.Current.DomainId, null, farmGroupId, farmId, productionUnitId, DefaultValueConceptKind.Partnership, key);
                    result.Merge(dicResult);

                    if (result.IsSuccess)
                    {
                        // The level comes from which ids are set. The implementation may give a
                        // different parameter type for each level.
                        PartnershipLevel level = PartnershipRule.GetPartnershipLevel(farmGroupId, farmId, productionUnitId);

                        Type obType = ((IPartnershipParameterImplementation)implementation).GetPartnershipUserParameterType(level);
                        if (obType != null)
                        {
                            // A stored value is deserialized into the level's type. Its ids come
                            // from what was serialized and are not overwritten here.
                            if (dicResult.Value.IsNotNullOrEmpty() && dicResult.Value.ContainsKey(UserParameterKey))
                            {
                                result.Value = (PartnershipUserParameter)SerializerHelper.Deserialize(obType, dicResult.Value[UserParameterKey]);
                            }
                            else
                            {
                                // With nothing stored yet, a default instance is created by
                                // reflection and tagged with the requested ids. A later save then
                                // writes it back to the same place.
                                result.Value = (PartnershipUserParameter)Activator.CreateInstance(obType);
                                result.Value.FarmGroupId = farmGroupId;
                                result.Value.FarmId = farmId;
                                result.Value.ProductionUnitId = productionUnitId;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Charge les paramètres statiques d'un partenariat
        /// </summary>
        /// <param name="partnership">Partenariat dont on veut charger les paramètres statiques</param>
        /// <returns>Paramètres statiques</returns>
        private BusinessResult<PartnershipStaticParameter> LoadPartnershipStaticParameter(Partnership partnership)
        {
            // Static parameters belong to the partnership itself, not to any farm or unit. They
            // are deserialized from partnership.StaticParameter.
            BusinessResult<PartnershipStaticParameter> result = new BusinessResult<PartnershipStaticParameter>();

            object implementation = PartnershipRule.CreatePartnershipImplementationInstance(partnership);
            if (implementation is IPartnershipParameterImplementation)
            {
                Type obType = ((IPartnershipParameterImplementation)implementation).GetPartnershipStaticParameterType();
                if (obType != null)
                {
                    // With no stored static data, a default instance of the implementation's
                    // static type is returned instead of an unset value.
                    if (partnership.StaticParameter != null)
                    {
                        result.Value = (PartnershipStaticParameter)SerializerHelper.Deserialize(obType, partnership.StaticParameter);
                    }
                    else
                    {
                        result.Value = (PartnershipStaticParameter)Activator.CreateInstance(obType);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Charge les paramètres des partenariats pour le contexte fonctionnel actif
        /// </summary>
        /// <param name="poContext">Le contexte POContext</param>
        /// <returns>Les paramètres de partenariat pour le contexte fonctionnel actif</returns>
        public BusinessResult<List<PartnershipParameter>> LoadPartnershipParameters(POContext poContext)
        {
            // Builds one PartnershipParameter per partnership and authorization scope visible in
            // the user's portfolio for the active context. It drops scopes below the context that
            // carry no user parameters at the context's level, then fills static and user
            // parameters for each remaining entry.
            BusinessResult<List<PartnershipParameter>> result = new BusinessResult<List<PartnershipParameter>>();
            result.Value = new List<PartnershipParameter>();

            using (PODataAccessSession dataAccessSession = new PODataAccessSession(result))
            {
                // contextLevel stays None when the portfolio is missing or holds no production
                // unit. All scope lists then stay empty, and the later authorization queries get
                // empty id lists.
                PartnershipLevel contextLevel = PartnershipLevel.None;
                List<Guid> productionUnitIds = new List<Guid>();
                List<Guid> farmIds = new List<Guid>();
                List<Guid> farmGroupIds = new List<Guid>();

                // The portfolio gives the production units this user and profile may see. All
                // unit, farm and group scopes below are derived from it.
                BusinessResult<PortFolio> portFolioResult = new PortFolioService().LoadPortFolio(poContext.UserId, poContext.ProfileId);
                result.Merge(portFolioResult);

                // The most specific id in the context decides the level: production unit first,
                // then farm, then farm group, else domain.
                if (result.IsSuccess && portFolioResult.Value != null && portFolioResult.Value.ProductionUnitIds.IsNotNullOrEmpty())
                {
                    // Production-unit context: the scope is just that unit, its farm and that
                    // farm's group. Nothing here checks the unit against the portfolio list.
                    if (poContext.ProductionUnitId.HasValue)
                    {
                        contextLevel = PartnershipLevel.ProductionUnit;
                        productionUnitIds.Add(poContext.ProductionUnitId.Value);

                        // The unit is loaded only to find its farm, and the farm only to find its
                        // group.
                        BusinessResult<ProductionUnit> pudResult = ProductionUnitDal.LoadProductionUnit(ServiceContext.Current.DomainId, poContext.ProductionUnitId.Value, ProductionUnitPart.None);
                        result.Merge(pudResult);

                        if (result.IsSuccess && pudResult.Value != null)
                        {
                            farmIds.Add(pudResult.Value.FarmId);

                            BusinessResult<List<Farm>> farmResult = FarmDal.LoadFarms(ServiceContext.Current.DomainId, farmIds);
                            result.Merge(farmResult);

                            if (result.IsSuccess && farmResult.Value.IsNotNullOrEmpty())
                            {
                                farmGroupIds.Add(farmResult.Value.First().FarmGroupId);
                            }
                        }
                    }
                    else
                    {
                        // For the wider contexts, every portfolio unit is loaded once and then
                        // filtered by farm or group.
                        BusinessResult<List<ProductionUnit>> productionUnitsResult = ProductionUnitDal.LoadProductionUnitsFromIds(ServiceContext.Current.DomainId, portFolioResult.Value.ProductionUnitIds, ProductionUnitPart.None);
                        result.Merge(productionUnitsResult);

                        if (result.IsSuccess && productionUnitsResult.Value.IsNotNullOrEmpty())
                        {
                            // Farm context: the scope is the given farm, the portfolio units on it
                            // and the farm's group.
                            if (poContext.FarmId.HasValue)
                            {
                                contextLevel = PartnershipLevel.Farm;
                                farmIds.Add(poContext.FarmId.Value);
                                // Example: portfolio units U1 and U2 on farm F1 and U3 on F2, with
                                // context farm F1. productionUnitIds becomes [U1, U2].
                                productionUnitIds.AddRange(productionUnitsResult.Value.Where((pu) => pu.FarmId.Equals(poContext.FarmId.Value)).Select((pu) => pu.Id));

                                BusinessResult<List<Farm>> farmResult = FarmDal.LoadFarms(ServiceContext.Current.DomainId, new List<Guid>() { poContext.FarmId.Value });
                                result.Merge(farmResult);

                                if (result.IsSuccess && farmResult.Value.IsNotNullOrEmpty())
                                {
                                    farmGroupIds.Add(farmResult.Value.First().FarmGroupId);
                                }
                            }
                            else if (poContext.FarmGroupId.HasValue)
                            {
                                // Farm group context: the group comes from the context. Its farms
                                // and units are taken from the portfolio.
                                contextLevel = PartnershipLevel.FarmGroup;
                                farmGroupIds.Add(poContext.FarmGroupId.Value);

                                // The farms of all portfolio units are loaded so they can be
                                // filtered by group. Distinct avoids asking twice for a farm that
                                // has several units.
                                BusinessResult<List<Farm>> farmsResult = FarmDal.LoadFarms(ServiceContext.Current.DomainId, productionUnitsResult.Value.Select((up) => up.FarmId).Distinct().ToList());
                                result.Merge(farmsResult);

                                if (result.IsSuccess && farmsResult.Value.IsNotNullOrEmpty())
                                {
                                    farmIds.AddRange(farmsResult.Value.Where((f) => f.FarmGroupId.Equals(poContext.FarmGroupId.Value)).Select((f) => f.Id));
                                    // Units are filtered against farmIds after that list is
                                    // filled. Only portfolio units on the group's portfolio farms
                                    // are kept.
                                    productionUnitIds.AddRange(productionUnitsResult.Value.Where((pu) => farmIds.Contains(pu.FarmId)).Select((f) => f.Id));
                                }
                            }
                            else
                            {
                                // Domain context: every portfolio unit, its distinct farms and
                                // their distinct groups are all in scope.
                                contextLevel = PartnershipLevel.Domain;
                                productionUnitIds.AddRange(productionUnitsResult.Value.Select((up) => up.Id));
                                farmIds.AddRange(productionUnitsResult.Value.Select((up) => up.FarmId).Distinct());

                                BusinessResult<List<Farm>> farmsResult = FarmDal.LoadFarms(ServiceContext.Current.DomainId, farmIds);
                                result.Merge(farmsResult);

                                if (result.IsSuccess && farmsResult.Value.IsNotNullOrEmpty())
                                {
                                    farmGroupIds.AddRange(farmsResult.Value.Select((f) => f.FarmGroupId).Distinct());
                                }
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // Domain-wide authorizations give one entry each with no scope id. Which
                    // entries survive depends on the context and on the filter below.
                    BusinessResult<List<Guid>> partnershipDomainResult = PartnershipDal.LoadPartnershipDomainAuthorization(ServiceContext.Current.DomainId);
                    result.Merge(partnershipDomainResult);

                    if (result.IsSuccess && partnershipDomainResult.Value.IsNotNullOrEmpty())
                    {
                        foreach (Guid partnershipId in partnershipDomainResult.Value)
                        {
                            result.Value.Add(new PartnershipParameter() { PartnershipId = partnershipId });
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // One entry is added per authorized partnership and farm group pair. The lists
                    // are not deduplicated, so a partnership authorized at several levels gets
                    // several entries.
                    BusinessResult<Dictionary<Guid, List<Guid>>> partnershipFarmGroupResult = PartnershipDal.LoadPartnershipFarmGroupAuthorization(ServiceContext.Current.DomainId, farmGroupIds);
                    result.Merge(partnershipFarmGroupResult);

                    if (result.IsSuccess && partnershipFarmGroupResult.Value.IsNotNullOrEmpty())
                    {
                        foreach (Guid partnershipId in partnershipFarmGroupResult.Value.Keys)
                        {
                            foreach (Guid farmGroupId in partnershipFarmGroupResult.Value[partnershipId])
                            {
                                result.Value.Add(new PartnershipParameter() { PartnershipId = partnershipId, FarmGroupId = farmGroupId });
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // Farm-level authorizations for the farms in scope give one entry per
                    // partnership and farm.
                    BusinessResult<Dictionary<Guid, List<Guid>>> partnershipFarmResult = PartnershipDal.LoadPartnershipFarmAuthorization(ServiceContext.Current.DomainId, farmIds);
                    result.Merge(partnershipFarmResult);

                    if (result.IsSuccess && partnershipFarmResult.Value.IsNotNullOrEmpty())
                    {
                        foreach (Guid partnershipId in partnershipFarmResult.Value.Keys)
                        {
                            foreach (Guid farmId in partnershipFarmResult.Value[partnershipId])
                            {
                                result.Value.Add(new PartnershipParameter() { PartnershipId = partnershipId, FarmId = farmId });
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // Unit-level authorizations for the units in scope give one entry per
                    // partnership and production unit.
                    BusinessResult<Dictionary<Guid, List<Guid>>> partnershipProductionUnitResult = PartnershipDal.LoadPartnershipProductionUnitsAuthorization(ServiceContext.Current.DomainId, productionUnitIds);
                    result.Merge(partnershipProductionUnitResult);

                    if (result.IsSuccess && partnershipProductionUnitResult.Value.IsNotNullOrEmpty())
                    {
                        foreach (Guid partnershipId in partnershipProductionUnitResult.Value.Keys)
                        {
                            foreach (Guid productionUnitId in partnershipProductionUnitResult.Value[partnershipId])
                            {
                                result.Value.Add(new PartnershipParameter() { PartnershipId = partnershipId, ProductionUnitId = productionUnitId });
                            }
                        }
                    }
                }

                Dictionary<Guid, Partnership> dico = new Dictionary<Guid, Partnership>();
                if (result.IsSuccess && result.Value.IsNotNullOrEmpty())
                {
                    // Each partnership is loaded once, whatever its number of entries. dico is
                    // then used to look up the definition of each entry.
                    BusinessResult<List<Partnership>> partnershipResult = PartnershipDal.LoadPartnerships(result.Value.Select((p) => p.PartnershipId).Distinct());
                    result.Merge(partnershipResult);

                    if (result.IsSuccess && partnershipResult.Value.IsNotNullOrEmpty())
                    {
                        foreach (Partnership partnership in partnershipResult.Value)
                        {
                            dico.Add(partnership.Id, partnership);
                        }

                        // An entry is dropped only when both the level computed from its ids and
                        // the partnership's UserParameterLevels are below contextLevel. Levels are
                        // compared as integers, so this depends on the numeric order of
                        // PartnershipLevel.
                        result.Value.RemoveAll((p) => (int)PartnershipRule.GetPartnershipLevel(p.FarmGroupId, p.FarmId, p.ProductionUnitId) < (int)contextLevel && (int)dico[p.PartnershipId].UserParameterLevels < (int)contextLevel);
                    }
                }

                if (result.IsSuccess && portFolioResult.Value != null)
                {
                    // All portfolio units and their farms are loaded again, even in
                    // production-unit context. They provide the units and farms to expand broad
                    // entries into below.
                    BusinessResult<List<ProductionUnit>> productionUnitsResult = ProductionUnitDal.LoadProductionUnitsFromIds(ServiceContext.Current.DomainId, portFolioResult.Value.ProductionUnitIds, ProductionUnitPart.None);
                    result.Merge(productionUnitsResult);

                    if (result.IsSuccess && productionUnitsResult.Value.IsNotNullOrEmpty())
                    {
                        BusinessResult<List<Farm>> farmsResult = FarmDal.LoadFarms(ServiceContext.Current.DomainId, productionUnitsResult.Value.Select((pu) => pu.FarmId).Distinct().ToList());
                        result.Merge(farmsResult);
                        if (result.IsSuccess && farmsResult.Value.IsNotNullOrEmpty())
                        {
                            foreach (PartnershipParameter parameter in result.Value)
                            {
                                // Each remaining entry's partnership is in dico, since dico was
                                // built from the ids of the entries before the filter.
                                Partnership p = dico[parameter.PartnershipId];
                                // Static parameters are attached only to entries whose own scope
                                // is at or below the context level. Broader entries kept for their
                                // user parameters get none.
                                if (PartnershipRule.GetPartnershipLevel(parameter.FarmGroupId, parameter.FarmId, parameter.ProductionUnitId) >= contextLevel)
                                {
                                    BusinessResult<PartnershipStaticParameter> staticParameterResult = this.LoadPartnershipStaticParameter(p);
                                    result.Merge(staticParameterResult);

                                    if (result.IsSuccess)
                                    {
                                        parameter.StaticParameter = staticParameterResult.Value;
                                    }
                                }

                                // When user parameters exist at unit level, one is loaded per
                                // portfolio unit covered by the entry. Each call passes only the
                                // unit id.
                                if (p.UserParameterLevels.HasFlag(PartnershipLevel.ProductionUnit))
                                {
                                    // A unit-scoped entry loads just its own unit.
                                    if (parameter.ProductionUnitId.HasValue)
                                    {
                                        BusinessResult<PartnershipUserParameter> paramResult = this.LoadPartnershipUserParameter(p, null, null, parameter.ProductionUnitId.Value);
                                        result.Merge(paramResult);

                                        if (result.IsSuccess && paramResult.Value != null)
                                        {
                                            parameter.UserParameters.Add(paramResult.Value);
                                        }

                                    }
                                    else if (parameter.FarmId.HasValue)
                                    {
                                        // A farm-scoped entry expands to the portfolio units on
                                        // that farm. Example: farm F1 with U1 and U2 gives two
                                        // user parameters.
                                        foreach (Guid pu in productionUnitsResult.Value.Where((pu) => pu.FarmId.Equals(parameter.FarmId.Value)).Select((pu) => pu.Id))
                                        {
                                            BusinessResult<PartnershipUserParameter> paramResult = this.LoadPartnershipUserParameter(p, null, null, pu);
                                            result.Merge(paramResult);

                                            if (result.IsSuccess && paramResult.Value != null)
                                            {
                                                parameter.UserParameters.Add(paramResult.Value);
                                            }
                                        }
                                    }
                                    else if (parameter.FarmGroupId.HasValue)
                                    {
                                        // A group-scoped entry goes through the portfolio farms of
                                        // that group to reach their portfolio units.
                                        IEnumerable<Guid> portfolioFarmIds = farmsResult.Value.Where((f) => f.FarmGroupId.Equals(parameter.FarmGroupId.Value)).Select((f) => f.Id);

                                        foreach (Guid pu in productionUnitsResult.Value.Where((pu) => portfolioFarmIds.Contains(pu.FarmId)).Select((pu) => pu.Id))
                                        {
                                            BusinessResult<PartnershipUserParameter> paramResult = this.LoadPartnershipUserParameter(p, null, null, pu);
                                            result.Merge(paramResult);

                                            if (result.IsSuccess && paramResult.Value != null)
                                            {
                                                parameter.UserParameters.Add(paramResult.Value);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // An entry with no scope id, a domain authorization,
                                        // expands to every portfolio unit.
                                        foreach (Guid pu in productionUnitsResult.Value.Select((pu) => pu.Id))
                                        {
                                            BusinessResult<PartnershipUserParameter> paramResult = this.LoadPartnershipUserParameter(p, null, null, pu);
                                            result.Merge(paramResult);

                                            if (result.IsSuccess && paramResult.Value != null)
                                            {
                                                parameter.UserParameters.Add(paramResult.Value);
                                            }
                                        }
                                    }
                                }

                                if (p.UserParameterLevels.HasFlag(PartnershipLevel.Farm))
                                {
                                    // Farm-level user parameters are skipped in production-unit
                                    // context. Otherwise they are loaded per farm covered by the
                                    // entry, from the portfolio farms.
                                    if (!poContext.ProductionUnitId.HasValue)
                                    {
                                        if (parameter.FarmId.HasValue)
                                        {
                                            BusinessResult<PartnershipUserParameter> paramResult = this.LoadPartnershipUserParameter(p, null, parameter.FarmId.Value, null);
                                            result.Merge(paramResult);

                                            if (result.IsSuccess && paramResult.Value != null)
                                            {
                                                parameter.UserParameters.Add(paramResult.Value);
                                            }
                                        }
                                        else if (parameter.FarmGroupId.HasValue)
                                        {
                                            foreach (Guid farmId in farmsResult.Value.Where((f) => f.FarmGroupId.Equals(parameter.FarmGroupId.Value)).Select((f) => f.Id))
                                            {
                                                BusinessResult<PartnershipUserParameter> paramResult = this.LoadPartnershipUserParameter(p, null, farmId, null);
                                                result.Merge(paramResult);

                                                if (result.IsSuccess && paramResult.Value != null)
                                                {
                                                    parameter.UserParameters.Add(paramResult.Value);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // An entry with neither farm nor group id expands to
                                            // every portfolio farm.
                                            foreach (Guid farmId in farmsResult.Value.Select((pu) => pu.Id))
                                            {
                                                BusinessResult<PartnershipUserParameter> paramResult = this.LoadPartnershipUserParameter(p, null, farmId, null);
                                                result.Merge(paramResult);

                                                if (result.IsSuccess && paramResult.Value != null)
                                                {
                                                    parameter.UserParameters.Add(paramResult.Value);
                                                }
                                            }
                                        }
                                    }
                                }

                                if (p.UserParameterLevels.HasFlag(PartnershipLevel.FarmGroup))
                                {
                                    // Farm-group user parameters are skipped when the context
                                    // names a farm. They are loaded for the entry's group, or for
                                    // every distinct group of the portfolio farms.
                                    if (!poContext.FarmId.HasValue)
                                    {
                                        if (parameter.FarmGroupId.HasValue)
                                        {
                                            BusinessResult<PartnershipUserParameter> paramResult = this.LoadPartnershipUserParameter(p, parameter.FarmGroupId.Value, null, null);
                                            result.Merge(paramResult);

                                            if (result.IsSuccess && paramResult.Value != null)
                                            {
                                                parameter.UserParameters.Add(paramResult.Value);
                                            }
                                        }
                                        else
                                        {
                                            foreach (Guid farmGroupId in farmsResult.Value.Select((f) => f.FarmGroupId).Distinct())
                                            {
                                                BusinessResult<PartnershipUserParameter> paramResult = this.LoadPartnershipUserParameter(p, farmGroupId, null, null);
                                                result.Merge(paramResult);

                                                if (result.IsSuccess && paramResult.Value != null)
                                                {
                                                    parameter.UserParameters.Add(paramResult.Value);
                                                }
                                            }
                                        }
                                    }
                                }

                                if (p.UserParameterLevels.HasFlag(PartnershipLevel.Domain))
                                {
                                    // The domain-level user parameter is loaded once per entry,
                                    // with all ids null, unless the context names a farm group.
                                    if (!poContext.FarmGroupId.HasValue)
                                    {
                                        BusinessResult<PartnershipUserParameter> paramResult = this.LoadPartnershipUserParameter(p, null, null, null);
                                        result.Merge(paramResult);

                                        if (result.IsSuccess && paramResult.Value != null)
                                        {
                                            parameter.UserParameters.Add(paramResult.Value);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // This point is reached on success and on failure alike. Any error is reported to
                // the caller only through result.
                dataAccessSession.Complete();
            }

            return result;
        }

        /// <summary>
        /// Enregistre les paramètres de partenariat
        /// </summary>
        /// <param name="partnershipParameter">Les paramètres de partenariat à enregistrer</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult SavePartnershipParameter(PartnershipParameter partnershipParameter)
        {
            // Writes every user parameter of the given entry as a default value at that
            // parameter's own farm group, farm and unit. All writes share one data access session.
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession dataAccessSession = new PODataAccessSession(result))
            {
                // Same key format as the loader, so the private LoadPartnershipUserParameter finds
                // these values again.
                string key = partnershipParameter.PartnershipId.ToString("N", CultureInfo.InvariantCulture);

                foreach (PartnershipUserParameter userParameter in partnershipParameter.UserParameters)
                {
                    // Serializes with the object's runtime type. The loader deserializes into the
                    // type the implementation gives for the level, so the two have to match.
                    Dictionary<string, string> dico = new Dictionary<string, string>() { { UserParameterKey, SerializerHelper.Serialize(userParameter.GetType(), userParameter) } };

                    BusinessResult saveResult = DefaultValueDal.Save(ServiceContext.Current.DomainId, null, userParameter.FarmGroupId, userParameter.FarmId, userParameter.ProductionUnitId, DefaultValueConceptKind.Partnership, key, dico);
                    result.Merge(saveResult);

                    // The first failed save ends the loop. The session is then left uncompleted,
                    // so the earlier writes are not confirmed by Complete.
                    if (!result.IsSuccess)
                    {
                        break;
                    }
                }

                // With an empty UserParameters list nothing is written and the session is still
                // completed.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charge les paramètres utilisateur d'un partenariat
        /// </summary>
        /// <param name="farmGroupId">Identifiant du groupe d'élevages</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="productionUnitId">Identifiant de l'unité de prodution</param>
        /// <param name="partnership">Partenariat dont on veut charger les paramètres utilisateur</param>
        /// <returns>Paramètres utilisateur</returns>
        public BusinessResult<PartnershipUserParameter> LoadPartnershipUserParameter(Guid? farmGroupId, Guid? farmId, Guid? productionUnitId, Partnership partnership)
        {
            // Turns the given ids into the single scope that matches the partnership's
            // UserParameterLevels, looking up a missing farm or group where needed, and then
            // delegates to the private loader.
            BusinessResult<PartnershipUserParameter> result = new BusinessResult<PartnershipUserParameter>();

            // Decided before the switch, so a None level returns an empty success without touching
            // the ids.
            bool shouldLoadParameter = partnership.UserParameterLevels != PartnershipLevel.None;

            // Only exact single-level values match a case. Any other value, such as a combination
            // of flags, keeps the ids as passed in.
            switch (partnership.UserParameterLevels)
            {
                // Domain-level parameters ignore every id, so lookups from any unit of the domain
                // share one stored value.
                case PartnershipLevel.Domain:
                    farmGroupId = null;
                    farmId = null;
                    productionUnitId = null;
                    break;
                case PartnershipLevel.FarmGroup:
                    // At least one id is needed to find a group. Without any, an
                    // IncorrectUserParameterLevel error is added and nothing is loaded.
                    if (farmGroupId.IsNullOrEmpty() && farmId.IsNullOrEmpty() && productionUnitId.IsNullOrEmpty())
                    {
                        result.AddError(BusinessErrorKindsCore.Partnership.IncorrectUserParameterLevel, "Core.Common.Partnerships.Errors.IncorrectUserParameterLevel");
                    }
                    else
                    {
                        // When only a unit is known, its farm is loaded first. The farm then gives
                        // the group.
                        if (farmGroupId.IsNullOrEmpty())
                        {
                            if (farmId.IsNullOrEmpty())
                            {
                                BusinessResult<ProductionUnit> pudResult = ProductionUnitDal.LoadProductionUnit(ServiceContext.Current.DomainId, productionUnitId.Value, ProductionUnitPart.None);
                                result.Merge(pudResult);

                                if (result.IsSuccess)
                                {
                                    farmId = pudResult.Value.FarmId;
                                }
                            }

                            // Example: only unit U1 on farm F1 in group G1 is given. U1 leads to
                            // F1, F1 leads to G1, and the parameter is read at (G1, null, null).
                            BusinessResult<List<Farm>> farmResult = FarmDal.LoadFarms(ServiceContext.Current.DomainId, null, farmId);
                            result.Merge(farmResult);

                            if (result.IsSuccess && !farmResult.Value.IsNullOrEmpty())
                            {
                                farmGroupId = farmResult.Value[0].FarmGroupId;
                            }
                        }

                        // The farm and unit ids are cleared so the lookup happens at group scope
                        // only.
                        farmId = null;
                        productionUnitId = null;
                    }

                    break;
                case PartnershipLevel.Farm:
                    // Farm scope needs either a farm or a unit from which the farm can be derived.
                    if (farmId.IsNullOrEmpty() && productionUnitId.IsNullOrEmpty())
                    {
                        result.AddError(BusinessErrorKindsCore.Partnership.IncorrectUserParameterLevel, "Core.Common.Partnerships.Errors.IncorrectUserParameterLevel");
                    }
                    else
                    {
                        // A given farm id is used as it is. The unit is loaded only when the farm
                        // id is missing.
                        if (farmId.IsNullOrEmpty())
                        {
                            BusinessResult<ProductionUnit> pudResult = ProductionUnitDal.LoadProductionUnit(ServiceContext.Current.DomainId, productionUnitId.Value, ProductionUnitPart.None);
                            result.Merge(pudResult);

                            if (result.IsSuccess)
                            {
                                farmId = pudResult.Value.FarmId;
                            }
                        }

                        // Group and unit ids are cleared so the value is read at farm scope only.
                        farmGroupId = null;
                        productionUnitId = null;
                    }

                    break;
                case PartnershipLevel.ProductionUnit:
                    // Unit-scoped parameters can't be derived from a farm or a group, so the unit
                    // id is required.
                    if (productionUnitId.IsNullOrEmpty())
                    {
                        result.AddError(BusinessErrorKindsCore.Partnership.IncorrectUserParameterLevel, "Core.Common.Partnerships.Errors.IncorrectUserParameterLevel");
                    }
                    else
                    {
                        // Only the unit id is kept for the lookup.
                        farmGroupId = null;
                        farmId = null;
                    }

                    break;
            }

            if (result.IsSuccess && shouldLoadParameter)
            {
                // The private overload, whose Partnership parameter comes first, loads or creates
                // the parameter for the scope set above. Its Value may stay unset when the
                // implementation provides no type for that level.
                BusinessResult<PartnershipUserParameter> loadResult = LoadPartnershipUserParameter(partnership, farmGroupId, farmId, productionUnitId);
                result.Merge(loadResult);

                if (result.IsSuccess)
                {
                    result.Value = loadResult.Value;
                }
            }

            return result;
        }
    }
}
