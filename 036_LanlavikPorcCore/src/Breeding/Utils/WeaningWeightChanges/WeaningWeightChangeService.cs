using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Utils.WeaningWeightChanges
{
    /// <summary>
    /// Implémentation du service d'une modif de la masse du sevrage
    /// </summary>
    public class WeaningWeightChangeService : ServiceBase, IWeaningWeightChangeService
    {
        /// <summary>
        /// Met à jour les masses des sevrages
        /// </summary>
        /// <param name="weaningWeightChange">Critère du changement</param>
        /// <returns>renvoie un resultat positif</returns>
        public BusinessResult UpdateBreedingWeaningWeight(WeaningWeightChange weaningWeightChange)
        {
            // The domain comes from the service context; the period, batches, production unit and
            // weight all come from the caller.
            return WeaningWeightChangeDal.UpdateBreedingWeaningWeight(ServiceContext.Current.DomainId, weaningWeightChange);
        }
    }
}
