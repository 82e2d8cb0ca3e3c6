using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.NursingRobots;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using System;

namespace Lanlavik.Porc.Core.Breeding.NursingRobots
{
    /// <summary>
    /// Fournit les services sur la gestion des robots d'allaitement
    /// </summary>
    public class NursingRobotService : ServiceBase, INursingRobotService
    {
        /// <summary>
        /// Charge les robots d'allaitement d'un élevage
        /// </summary>
        /// <param name="productionUnitId">Identifiant d'un élevage</param>
        /// <returns>liste des robots d'allaitement</returns>
        public BusinessResult<List<NursingRobot>> LoadNursingRobots(Guid productionUnitId)
        {
            // The domain comes from the service context, so callers can only reach robots of their
            // own domain.
            return NursingRobotDal.LoadNursingRobots(ServiceContext.Current.DomainId, productionUnitId);
        }

        /// <summary>
        /// Ajout d'un robot d'allaitement
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'élevage cible</param>
        /// <param name="nursingRobot">nursingRobot cible</param>
        /// <returns>Résultat de l'ajout, Echec si le code ou le nom existe déjà</returns>
        public BusinessResult AddNursingRobot(Guid productionUnitId, NursingRobot nursingRobot)
        {
            // Fails, and inserts nothing, when another robot of the unit already uses the same
            // code or name.
            return NursingRobotDal.AddNursingRobot(ServiceContext.Current.DomainId, productionUnitId, nursingRobot);
        }

        /// <summary>
        /// Modification d'un robot d'allaitement
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'élevage cible</param>
        /// <param name="nursingRobot">Robot d'allaitement cible</param>
        /// <returns>Résultat de la modification, Echec si le code ou le nom existe déjà</returns>
        public BusinessResult UpdateNursingRobot(Guid productionUnitId, NursingRobot nursingRobot)
        {
            // Same code and name rule as adding, with the robot itself excluded from the
            // comparison.
            return NursingRobotDal.UpdateNursingRobot(ServiceContext.Current.DomainId, productionUnitId, nursingRobot);
        }

        /// <summary>
        /// Suppression de robots d'allaitement
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'élevage cible</param>
        /// <param name="ids">Liste des nursingRobotIds à supprimer</param>
        /// <returns>Résultat de la suppression, avec la liste des robots d'allaitement non supprimés car utilisés dans un sevrage artificiel.</returns>
        public BusinessResult<List<Guid>> DeleteNursingRobots(Guid productionUnitId, List<Guid> ids)
        {
            // Robots used in an artificial weaning are not deleted. Their ids come back in Value
            // so the caller can report them.
            return NursingRobotDal.DeleteNursingRobots(ServiceContext.Current.DomainId, productionUnitId, ids);
        }
    }
}
