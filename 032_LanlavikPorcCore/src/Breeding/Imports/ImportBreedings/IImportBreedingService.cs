using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings
{
    /// <summary>
    /// Service relatif aux imports des données d'élevage.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IImportBreedingService : IServiceBase
    {
        /// <summary>
        /// Charge l'import des données d'élevage
        /// </summary>
        /// <param name="farmGroupId">L'id du site</param>
        /// <param name="farmId">Id de la ferme</param>
        /// <returns>L'import des données d'élevage</returns>
        [OperationContract]
        BusinessResult<ImportBreedingFile> LoadImportBreedingFile(Guid? farmGroupId, Guid? farmId);

        /// <summary>
        /// Sauvegarder l'import des données d'élevage
        /// </summary>
        /// <param name="farmGroupId">L'id du site</param>
        /// <param name="farmId">Id de la ferme</param>
        /// <param name="importBreedingFile">Import des données d'élevage</param>
        [OperationContract]
        void SaveImportBreedingFile(Guid? farmGroupId, Guid? farmId, ImportBreedingFile importBreedingFile);

        /// <summary>
        /// Importer les croise génétiques
        /// </summary>
        /// <param name="specificationId">L'id de la spec</param>
        /// <param name="farmId">Id de la ferme</param>
        /// <param name="repositoryId">Id du répertoire à traiter</param>
        /// <param name="importCrossBreeds">Liste des données des croises génétiques</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult ImportCrossBreeds(int specificationId, System.Guid farmId, Guid? repositoryId, List<ImportBreedingCrossBreed> importCrossBreeds);
    }
}
