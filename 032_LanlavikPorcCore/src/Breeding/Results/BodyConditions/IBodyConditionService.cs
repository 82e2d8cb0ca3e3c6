using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Results.BodyConditions;
using Lanlavik.Porc.Core.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    /// <summary>
    /// Service concernant l'état corporel
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IBodyConditionService : IServiceBase
    {
        /// <summary>
        /// Charger interval des dates des dernières informations
        /// </summary>
        /// <param name="specificationId">Identifiant du type d'élevage.</param>
        /// <param name="productionUnitIds">Identifiants des unités de production</param>
        /// <param name="today">Date du jours</param>
        [OperationContract]
        BusinessResult<DateTimeInterval> LoadLastInformation(int specificationId, List<Guid> productionUnitIds, DateTime today);

        /// <summary>
        /// Charger le résultat de l'analyse d'état corporel.
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification.</param>
        /// <param name="farmGroupId">Identifiant du groupe d'exploitation.</param>
        /// <param name="farmId">Identifiant de l'exploitation.</param>
        /// <param name="filter">filtre d'état corporel à charger.</param>
        /// <param name="today">Date du jour.</param>
        [OperationContract]
        BusinessResult<BodyConditionLoaded> LoadBodyConditionAnalysis(int specificationId, Guid? farmGroupId, Guid? farmId, BodyConditionFilter filter, DateTime today);

        /// <summary>
        /// Charger les données de la fiche paginée
        /// </summary>
        /// <param name="specificationId">Identifiant du type d'élevage</param>
        /// <param name="filter">Filtre d'état corporel</param>
        /// <param name="today">Date du jour</param>
        /// <param name="firstBreederId">Id de la première truie affichée</param>
        /// <param name="nbMax">Nombre maximum de fiche à afficher</param>
        /// <param name="calledFromAnalysis">Détermine si l'appel est fait depuis l'analyse d'état corporel ou la fiche d'état corporel</param>
        [OperationContract]
        PaginatedBusinessResult<Guid?, Dictionary<BodyConditionDetailKey, BodyConditionDetail>> LoadBodyConditionDetails(int specificationId, BodyConditionFilter filter, DateTime today, Guid? firstBreederId, int? nbMax, bool calledFromAnalysis);

        /// <summary>
        /// Charger la préférence d'analyse d'état corporel.
        /// </summary>
        /// <param name="farmGroupId">Identifiant du groupe d'exploitation. null si préférence utilisateur.</param>
        /// <param name="farmId">Identifiant de l'exploitation. null si préférence groupe d'exploitation.</param>
        [OperationContract]
        BusinessResult<PreferenceBodyCondition> LoadPreferenceBodyCondition(Guid? farmGroupId, Guid? farmId);

        /// <summary>
        /// Charges les remarques sur l'état corporel d'une ferme.
        /// </summary>
        /// <param name="farmId">Identifiant de l'exploitation.</param>
        [OperationContract]
        BusinessResult<List<PreferenceBodyConditionRemark>> LoadBodyConditionRemarks(Guid farmId);

        /// <summary>
        /// Enregistrer les remarques sur l'état corporel d'une ferme.
        /// </summary>
        /// <param name="farmId">Identifiant de l'exploitation.</param>
        /// /// <param name="remarks">Remarques sur l'état corporel.</param>
        [OperationContract]
        BusinessResult SaveBodyConditionRemarks(Guid farmId, List<PreferenceBodyConditionRemark> remarks);

        /// <summary>
        /// Charger les classes d'état corporel d'un groupe d'exploitation. 
        /// </summary>
        /// <param name="farmGroupId">Id du group d'exploitation pour lequel on charges les classes. Si null charge les classes d'un utilisateur.</param>
        [OperationContract]
        BusinessResult<List<PreferenceBodyConditionClass>> LoadBodyConditionClasses(Guid? farmGroupId);

        /// <summary>
        /// Enregistrer les classes d'état corporel d'un groupe d'exploitation.
        /// </summary>
        /// <param name="farmGroupId">Id du groupe d'exploitation à modifier. Si null enregistre les classes pour l'utilisateur courant.</param>
        /// <param name="classes">Classes</param>
        [OperationContract]
        BusinessResult SaveBodyConditionClasses(Guid? farmGroupId, List<PreferenceBodyConditionClass> classes);
    }
}
