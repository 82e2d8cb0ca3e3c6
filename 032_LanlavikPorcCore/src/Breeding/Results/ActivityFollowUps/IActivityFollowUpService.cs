using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps
{
    /// <summary>
    /// Service concernant les suivis d'activité
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IActivityFollowUpService : IServiceBase
    {
        /// <summary>
        /// Charge le résultat
        /// </summary>
        /// <param name="specificationId">Identifiant du type d'élevage</param>
        /// <param name="filter">Filtre recherche suivis activité</param>
        /// <param name="cockpitResults">Indique si on vient du cockpit</param>
        /// <param name="today">Date du jour.</param>
        [OperationContract]
        BusinessResult<ActivityFollowUpLoaded> LoadActivityFollowUp(int specificationId, FilterActivityFollowUp filter, bool cockpitResults, DateTime today);
    }
}
