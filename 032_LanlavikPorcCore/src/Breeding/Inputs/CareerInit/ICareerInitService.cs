using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Inputs.CareerInit
{
    /// <summary>
    /// Service relatif aux inits de carrière.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ICareerInitService : IServiceBase
    {
        /// <summary>
        /// Charge les inits de carrière des animaux 
        /// </summary>
        /// <param name="specificationId">L'Id de la spec</param>
        /// <param name="poContext">Le contexte du post-saisie, Id de la ferme et de l'unité de production</param>
        /// <param name="userId">Id de l'utilisateur</param> 
        /// <returns>Le résultat de l'opération contenant la liste des inits de carrière des animaux</returns>
        [OperationContract]
        BusinessResult<AnimalCareerInitLoaded> LoadAnimalCareerInits(int specificationId, POContext poContext, System.Guid userId);

        /// <summary>
        /// Met à jour un init de carrière
        /// </summary>
        /// <param name="specificationId">L'Id de la spec</param>
        /// <param name="poContext">Le contexte du post-saisie, Id de la ferme et de l'unité de production</param> 
        /// <param name="animalCareerInit">Init de carrière à mettre à jour</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult UpdateAnimalCareerInit(int specificationId, POContext poContext, AnimalCareerInit animalCareerInit);

        /// <summary>
        /// Ajoute un init de carrière
        /// </summary>
        /// <param name="specificationId">L'Id de la spec</param>
        /// <param name="poContext">Le contexte du post-saisie, Id de la ferme et de l'unité de production</param>
        /// <param name="animalCareerInit">Init de carrière à ajouter</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult AddAnimalCareerInit(int specificationId, POContext poContext, AnimalCareerInit animalCareerInit);

        /// <summary>
        /// Supprime des inits de carrière
        /// </summary>
        /// <param name="ids">Ids des inits de carrière à supprimer</param>
        /// <returns>Le résultat de l'opération contenant les ids des inits de carrière n'ayant pas été supprimés</returns>
        [OperationContract]
        BusinessResult<List<Guid>> DeleteAnimalCareerInits(List<Guid> ids);

        /// <summary>
        /// Intègre des inits de carrière
        /// </summary>
        /// <param name="specificationId">L'Id de la spec</param>
        /// <param name="poContext">Le contexte du post-saisie, Id de la ferme et de l'unité de production</param>
        /// <param name="animalCareerInitIds">Ids des inits de carrière à intégrer</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult<List<Guid>> IntegrateAnimalCareerInits(int specificationId, POContext poContext, List<Guid> animalCareerInitIds);

        /// <summary>
        /// Sauvegarder les valeurs de défaut pour les inits de carrière
        /// </summary>
        /// <param name="productionUnitId">L'identifiant de l'unité de production</param>
        /// <param name="userId">L'identifiant de l'utilisateur</param>
        /// <param name="defaultValue">Valeurs de défaut</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult SaveDefaultValues(System.Guid productionUnitId, System.Guid userId, DefaultValueAnimalCareerInit defaultValue);
    }
}
