using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Boars.Imports;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Boars
{
    /// <summary>
    /// Service relatif aux verrats en AI.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IBoarService : IServiceBase
    {
        /// <summary>
        /// Charge les verrats en AI d'une ferme.
        /// Les verrats en AI sont triés par code verrat.
        /// Charge tous les VerratIA de la ferme sans le last covering date
        /// </summary>
        /// <param name="userId">Id de l'utilisateur</param>
        /// <param name="farmId">Id de la ferme</param>
        /// <param name="today">Aujourd'hui</param>
        /// <returns>Le résultat de l'opération contenant la liste des verrats en AI d'une ferme trouvés</returns>
        [OperationContract(Name = "A")]
        BusinessResult<BoarAILoaded> LoadBoarsAI(Guid userId, System.Guid farmId, DateTime today);

        /// <summary>
        /// Charge les verrats en AI d'une ferme.
        /// Les verrats en AI sont triés par code verrat.
        /// </summary>
        /// <param name="userId">Id de l'utilisateur</param>
        /// <param name="farmId">Id de la ferme</param>
        /// <param name="filter">Critères de filtre sur les verrats en AI</param>
        /// <param name="today">Aujourd'hui</param>
        /// <returns>Le résultat de l'opération contenant la liste des verrats en AI d'une ferme trouvés</returns>
        [OperationContract(Name = "B")]
        BusinessResult<List<BoarAI>> LoadBoarsAI(Guid userId, System.Guid farmId, BoarAIFilter filter, DateTime today);

        /// <summary>
        /// Ajoute un verrat en AI
        /// </summary>
        /// <param name="specificationId">L'id de la spec</param>
        /// <param name="farmId">Id de la ferme</param>
        /// <param name="boar">Verrat en AI à ajouter</param>
        /// <param name="today">Aujourd'hui</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult AddBoarAI(int specificationId, System.Guid farmId, BoarAI boar, DateTime today);

        /// <summary>
        /// Met à jour un verrat en AI
        /// </summary>
        /// <param name="specificationId">L'id de la spec</param>
        /// <param name="farmId">Id de la ferme</param>
        /// <param name="boar">Verrat en AI à mettre à jour</param>
        /// <param name="today">Aujourd'hui</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult UpdateBoarAI(int specificationId, System.Guid farmId, BoarAI boar, DateTime today);

        /// <summary>
        /// Supprime une liste des reproducteurs verrat AI
        /// </summary>
        /// <param name="farmId">Id de la ferme</param>
        /// <param name="breederIds">Liste des ids des verrats à supprimer</param>
        /// <returns>Liste des ids de reproducteurs verrat AI qui n'ont pas été supprimés</returns>
        [OperationContract]
        BusinessResult<List<Guid>> DeleteBoarsAI(System.Guid farmId, List<Guid> breederIds);

        /// <summary>
        /// Charge les reproducteurs de la table boarsearch à partir du code verrat et de la ferme
        /// </summary>
        /// <param name="farmId">Id de la ferme</param>
        /// <param name="additionalNo">Code verrat</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult<List<BoarSearch>> SearchBoar(System.Guid farmId, string additionalNo);

        /// <summary>
        /// Charge les verrats AI et les verrats Ferme d'une ferme pour le lookup qui affiche également le dernier covering date.
        /// </summary>
        /// <param name="specificationId">L'id de la spec</param>
        /// <param name="farmId">Id de la ferme</param>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="boarOrigin">Origine du verrat: Sperme ou Monte</param>
        /// <param name="coveringDate">Date de la monte pour retrouve rle boar</param>
        /// <param name="text">Texte a rechercher</param>
        /// <param name="nb">Nombre à renvoyer</param>
        /// <param name="today">Aujourd'hui</param>
        /// <returns>Le résultat de l'opération contenant la liste des verrats trouvés</returns>
        [OperationContract(Name = "D")]
        BusinessResult<List<BoarLookup>> LoadBoars(int specificationId, Guid farmId, Guid productionUnitId, CoveringTypeBoarOrigin? boarOrigin, DateTime coveringDate, string text, int nb, DateTime today);

        /// <summary>
        /// Importer les verrats AI
        /// </summary>
        /// <param name="specificationId">L'id de la spec</param>
        /// <param name="farmGroupId">Site propriétaire</param>
        /// <param name="farmId">Id de la ferme</param>
        /// <param name="setting"></param>
        /// <param name="boars">Liste des verrats en AI à ajouter</param>
        /// <param name="today">Aujourd'hui</param>
        /// <returns>Rapports de l'import</returns>
        [OperationContract]
        BusinessResult<ImportBoarAIReport> ImportBoarsAI(int specificationId, System.Guid? farmGroupId, System.Guid farmId, ImportBoarAISetting setting, List<ImportBoarAIData> boars, DateTime today);

        /// <summary>
        /// Charge les verrats en AI qui ne sont pas réformés ni morts
        /// </summary>
        /// <param name="farmId">Id de la ferme</param>
        /// <param name="productionUnitIds">Ids des unité de production</param>
        /// <param name="text">Code à chercher</param>
        /// <param name="nb">Nombre à rechercher</param>
        /// <returns>Liste des verrats</returns>
        [OperationContract]
        BusinessResult<List<BoarResult>> LoadBoars(System.Guid farmId, List<System.Guid> productionUnitIds, string text, int nb);

        /// <summary>
        /// Vérifie s'il existe des verrats en AI pour la ferme.
        /// </summary>
        /// <param name="farmId">Id de la ferme</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult<bool> AnyBoarAI(System.Guid farmId);

        /// <summary>
        /// Vérifier si le verrat IA existe.
        /// </summary>
        /// <param name="farmId">Id de la ferme</param>
        /// <param name="text">Code à chercher</param>
        /// <returns>Vrai si le verrat existe</returns>
        [OperationContract]
        BusinessResult<bool> ExistBoarAI(System.Guid farmId, string text);

        /// <summary>
        /// Vérifier si le verrat ferme existe dans le breeder service.
        /// </summary>
        /// <param name="farmId">Id de la ferme</param>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="text">Code à chercher</param>
        /// <returns>Vrai si le verrat existe</returns>
        [OperationContract]
        BusinessResult<bool> ExistBoarFarm(System.Guid farmId, Guid productionUnitId, string text);

        /// <summary>
        /// Sauvegarder les valeurs de défaut pour l'import des verrats boars en AI
        /// </summary>
        /// <param name="farmId">Id de la ferme</param>
        /// <param name="defaultValue">Valeurs de défaut</param>
        [OperationContract(IsOneWay = true)]
        void SaveImportDefaultValue(System.Guid farmId, ImportBoarAIDefaultValue defaultValue);

        /// <summary>
        /// Charger les valeurs de défaut pour l'import des verrats boars en AI
        /// </summary>
        /// <param name="farmId">Id de la ferme</param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<ImportBoarAIDefaultValue> LoadImportDefaultValue(System.Guid farmId);

        /// <summary>
        /// Charger les verrats boars en AI pour le lookup sur la saisie de monte
        /// </summary>
        /// <param name="farmId">Id de la ferme</param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<List<BoarAILookup>> LoadBoarsAILookup(System.Guid farmId);

        /// <summary>
        /// Charger les verrats farm pour le lookup sur la saisie de monte
        /// </summary>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<List<BoarFarmLookup>> LoadBoarsFarmLookup(System.Guid productionUnitId);

        /// <summary>
        /// Créer une nouvelle entité BoarResources
        /// </summary>
        /// <param name="specificationId">L'id de la spec</param>
        /// <param name="farmGroupId">Site propriétaire</param>
        /// <param name="farmId">Id de la ferme</param>
        /// <param name="searchboar">Reproducteur boar ferme</param> 
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult<BoarResources> CreateResources(int specificationId, System.Guid? farmGroupId, System.Guid farmId, BoarSearch searchboar);
    }
}
