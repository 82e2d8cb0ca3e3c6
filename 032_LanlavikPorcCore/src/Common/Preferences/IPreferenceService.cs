/*
 * Declares a WCF contract for reading and writing preferences across the breeding, health and
 * genetic areas. Every load takes a specificationId, usually together with a farm or production
 * unit id. Some writes, such as the breeding limit, target alert and user preference saves, do not
 * take one. Breeding limits, target alerts, user preferences, average values, inputs, batches
 * management, identification kind, and health and genetic settings each have their own operations.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Genetic.Preferences;
using Lanlavik.Porc.Core.Health.Preferences;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Preferences
{
    [StandardFaults]
    [ServiceContract]
    public interface IPreferenceService : IServiceBase
    {
        
        [OperationContract]
        BusinessResult<List<PreferenceDefinition>> LoadPreferenceDefinitions(int specificationId);
        
        [OperationContract]
        BusinessResult<PreferenceLimit> LoadPreferenceBreedingLimit(int specificationId);

        /// <summary>
        /// It takes only the limit object, with no specificationId or scope id, unlike
        /// LoadPreferenceBreedingLimit.
        /// </summary>
        [OperationContract]
        BusinessResult UpdatePreferenceBreedingLimit(PreferenceLimit breedingLimit);

        [OperationContract]
        BusinessResult<PreferenceTargetAlert> LoadPreferenceBreedingTargetAlert(int specificationId, Guid productionUnitId);

        /// <summary>
        /// It is scoped by productionUnitId alone, and the specificationId used by the matching
        /// load is not passed.
        /// </summary>
        [OperationContract]
        BusinessResult SavePreferenceBreedingTargetAlert(Guid productionUnitId, PreferenceTargetAlert breedingTargetAlert);

        /// <summary>
        /// User preferences are keyed by userId plus either a farm or a farm group, and each key
        /// has its own load and save pair.
        /// </summary>
        [OperationContract]
        BusinessResult<UserPreferenceFarm> LoadUserPreferenceFarm(int specificationId, Guid userId, Guid farmId);

        [OperationContract]
        BusinessResult<UserPreferenceFarmGroup> LoadUserPreferenceFarmGroup(int specificationId, Guid userId, Guid farmGroupId);

        [OperationContract]
        BusinessResult SaveUserPreferenceFarm(Guid userId, Guid farmId, UserPreferenceFarm preference);

        [OperationContract]
        BusinessResult SaveUserPreferenceFarmGroup(Guid userId, Guid farmGroupId, UserPreferenceFarmGroup preference);

        [OperationContract]
        BusinessResult<PreferenceAverageValue> LoadPreferenceAverageValue(int specificationId, Guid productionUnitId);

        [OperationContract]
        BusinessResult UpdatePreferenceAverageValue(int specificationId, Guid productionUnitId, PreferenceAverageValue preferenceAverageValue);

        [OperationContract]
        BusinessResult<PreferenceInputFarm> LoadPreferenceInputFarm(int specificationId, Guid farmId);

        [OperationContract]
        BusinessResult<PreferenceInputProductionUnit> LoadPreferenceInputProductionUnit(int specificationId, Guid farmId, Guid productionUnitId);

        /// <summary>
        /// Several preference objects are written in one call. The input and batches management
        /// objects have no other write operation in this contract, whereas the target alert can
        /// also be saved through SavePreferenceBreedingTargetAlert.
        /// </summary>
        [OperationContract]
        BusinessResult UpdatePreferenceInput(int specificationId, Guid farmId, Guid productionUnitId, PreferenceInputFarm preferenceInputFarm, PreferenceInputProductionUnit preferenceInputProductionUnit, PreferenceBatchesManagement preferenceBatchesManagement, PreferenceTargetAlert preferenceTargetAlert);

        [OperationContract]
        BusinessResult<PreferenceBatchesManagement> LoadPreferenceBatchesManagement(int specificationId, Guid productionUnitId);

        [OperationContract]
        BusinessResult<BreedingPreference> LoadBreedingPreference(int specificationId, Guid farmId);

        [OperationContract]
        BusinessResult<PreferenceSpecification> LoadPreferenceSpecification(int specificationId);

        /// <summary>
        /// It takes a whole Preference object, rather than a scope id, alongside the
        /// specificationId.
        /// </summary>
        [OperationContract]
        BusinessResult<IdentificationKind> LoadDefaultIdentificationKind(int specificationId, Preference preference);

        /// <summary>
        /// Health and genetic preferences are loaded per farm but updated per production unit,
        /// through the ProductionUnit-specific types.
        /// </summary>
        [OperationContract]
        BusinessResult<PreferenceHealth> LoadPreferenceHealth(int specificationId, Guid farmId);

        [OperationContract]
        BusinessResult UpdatePreferenceHealthProductionUnit(int specificationId, Guid productionUnitId, PreferenceHealthProductionUnit preferenceHealthProductionUnit);

        [OperationContract]
        BusinessResult<PreferenceGenetic> LoadPreferenceGenetic(int specificationId, Guid farmId);

        [OperationContract]
        BusinessResult UpdatePreferenceGeneticProductionUnit(int specificationId, Guid productionUnitId, PreferenceGeneticProductionUnit preferenceGeneticProductionUnit);

    }
}
