using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    /// <summary>
    /// Service concernant les fiches truies.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ISowSheetService : IServiceBase
    {
        /// <summary>
        /// Charger la fiche d'une truie.
        /// </summary>
        /// <param name="farmId">Identifiant de l'exploitation.</param>
        /// <param name="sowId">Identifiant de la truie.</param>
        [OperationContract]
        BusinessResult<SowSheet> LoadSow(Guid farmId, Guid sowId);
       
        /// <summary>
        /// Charger une truie dans un porte feuille.
        /// </summary>
        /// <param name="portFolioProductionUnitIds">IDs des élevages du porte-feuille</param>.
        /// <param name="currentProductionUnitId">Id élevage en cours de la fiche.</param>
        /// /// <remarks>1 Vérifier si la truie est dans le porte-feuille sinon message: Pas UP dans le PF, Pas de truie dans le PF. 0 Sinon charger fiche.</remarks>
        [OperationContract]
        BusinessResult<Guid?> LoadOneSowFromPortFolio(System.Collections.Generic.List<Guid> portFolioProductionUnitIds, Guid? currentProductionUnitId);


        /// <summary>
        /// Enregistrer les informations de l'identité de l'animal.
        /// /// </summary>
        /// <remarks>La contrainte Unique sur l'animal se fera obligatoirement à partir de là
        /// Ne pas oublier de MAj le Unit of Work à chaque appel de ces méthodes
        /// </remarks>
        [OperationContract]
        BusinessResult<SowSheet> SaveIdentity(int specificationId, Guid farmId, Guid sowId, SowSheetFarmIdentity farmIdentity, SowSheetProductionUnitIdentity productionUnitIdentity);

        #region 'Engendrement'

        /// <summary>
        /// Enregistrer les évenéments de parité de la truie.
        /// </summary>
        [OperationContract]
        BusinessResult<SowSheet> SaveParity(int specificationId, Guid farmId, Guid productionUnitId, Guid sowId, int parity, System.Collections.Generic.List<SowSheetBreedingEvent> breedingEvents);

        /// <summary>
        /// Suppression d'une parité d'une truie.
        /// </summary>
        /// <param name="farmId">Identifiant de l'exploitation.</param>
        /// <param name="productionUnitId">Identifiant de l'élevage.</param>
        /// <param name="sowId">Identifiant de la truie.</param>
        /// <param name="parity">Numéro de la parité à supprimer.</param>
        [OperationContract]
        BusinessResult<SowSheet> DeleteParity(Guid farmId, Guid productionUnitId, Guid sowId, int parity);

        /// <summary>
        /// Charger une truie dans le cadre de l'utilité principale qui est la navigation sans changer l'élevage des autres fiches ouvertes.
        /// </summary>
        /// <param name="farmId"> Exploitation du porte-feuille</param>
        /// <param name="portFolioProductionUnitIds">IDs des élevages du porte-feuille</param>.
        /// <param name="currentProductionUnitId">Id élevage en cours de la fiche.</param>
        /// <param name="newProductionUnitId">Id élevage de la nouvelle truie</param>
        /// /// <param name="noMessage">permet d'autoriser ou non les messages</param>
        [OperationContract]
        BusinessResult<SowSheet> LoadOneSow(Guid farmId, System.Collections.Generic.List<Guid> portFolioProductionUnitIds, Guid? currentProductionUnitId, Guid newProductionUnitId, bool noMessage);

        #region Santé truie

        /// <summary>
        /// Sauvegarder les traitements santé de la truie.
        /// </summary>
        /// <param name="specificationId">Identifiant du type d'élevage.</param>
        /// <param name="farmId">Identifiant de l'exploitation.</param>
        /// <param name="productionUnitId">Identifiant de l'élevage.</param>
        /// <param name="sowId">Identifiant de la truie.</param>
        /// <param name="addedTreatments">Traitements santé à ajouter.</param>
        /// <param name="updatedTreatments">Traitements santé à modifier.</param>
        /// <param name="deletedTreatmentIds">Identifiants des traitements de santé à supprimer.</param>
        [OperationContract]
        BusinessResult<SowSheet> SaveBreederHealthTreatments(int specificationId, Guid farmId, Guid productionUnitId, Guid sowId, System.Collections.Generic.List<SowSheetBreederHealthTreatment> addedTreatments, System.Collections.Generic.List<SowSheetBreederHealthTreatment> updatedTreatments, System.Collections.Generic.List<Guid> deletedTreatmentIds);

        /// <summary>
        /// Sauvegarder les traitements santé des porcelets pour la parité en cours.
        /// </summary>
        /// <param name="specificationId">Identifiant du type d'élevage.</param>
        /// <param name="farmId">Identifiant de l'exploitation.</param>
        /// <param name="productionUnitId">Identifiant de l'élevage.</param>
        /// <param name="sowId">Identifiant de la truie.</param>
        /// <param name="addedTreatments">Traitements santé à ajouter.</param>
        /// <param name="updatedTreatments">Traitements santé à modifier.</param>
        /// <param name="deletedTreatmentIds">Identifiants des traitements de santé à supprimer.</param>
        /// <param name="today">Date du jours utilsier pour les calculs de l'âge.</param>
        [OperationContract]
        BusinessResult<SowSheet> SavePigletHealthTreatments(int specificationId, Guid farmId, Guid productionUnitId, Guid sowId, System.Collections.Generic.List<SowSheetPigletHealthTreatment> addedTreatments, System.Collections.Generic.List<SowSheetPigletHealthTreatment> updatedTreatments, System.Collections.Generic.List<Guid> deletedTreatmentIds, System.DateTime today);

        #endregion
        #endregion
    }
}
