using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.BatchSows
{
    /// <summary>
    /// Service des feuilles de travail des groupes de truies.
    /// </summary>
    public class WorkSheetBreedingBatchSowService : ServiceBase, IWorkSheetBreedingBatchSowService
    {
        #region IWorkSheetBreedingBatchSowService

        /// <summary>
        /// Charge les animaux du poste d'activité sélectionnés dans le paramètre
        /// </summary>
        /// <param name="productionUnitId">identifiant de l'unité de production</param>        
        /// <param name="batchId">Identifiant du poste d'activité</param>        
        /// <param name="nbRecord">Enregistrements à récupérer</param>
        /// <param name="firstBreederId">Identifiant première truie</param>
        /// <returns>Liste des animaux affectés en bande sur le poste d'activité demandé.</returns>
        public PaginatedBusinessResult<Guid?, List<WorkSheetBreedingBatchSow>> LoadWorkSheetBreedingBatchSowPaginated(Guid productionUnitId, Guid batchId, int nbRecord, Guid? firstBreederId)
        {
            // The domain comes from the ambient service context, so callers cannot query another
            // domain's batches.
            return WorkSheetBreedingBatchSowDal.LoadWorkSheetBreedingBatchSowPaginated(ServiceContext.Current.DomainId, productionUnitId, batchId, nbRecord, firstBreederId);
        }
        #endregion
    }
}
