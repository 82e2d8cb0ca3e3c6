namespace Lanlavik.Porc.Core.Breeding.NursingRobots {
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;

    using System;
    using System.Collections.Generic;
    using System.ServiceModel;

    /// <summary>
    /// Contract for nursing robots, each scoped to a production unit. Robots already used on an
    /// entity cannot be deleted. DeleteNursingRobots returns their ids instead of failing the whole
    /// call.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    /// <summary>
    /// Service de gestion des robots d'allaitement
    /// </summary>
    public interface INursingRobotService : IServiceBase {
        [OperationContract]
        BusinessResult<List<NursingRobot>> LoadNursingRobots(Guid productionUnitId);

        [OperationContract]
        BusinessResult AddNursingRobot(Guid productionUnitId, NursingRobot nursingRobot);

        [OperationContract]
        BusinessResult UpdateNursingRobot(Guid productionUnitId, NursingRobot nursingRobot);

        /// <summary>
        /// Supprimer des robots d'allaitement
        /// </summary>
        /// <param name="productionUnitId">Id de l'UP</param>
        /// <param name="ids">Id des robots d'allaitement</param>
        /// <returns>Id des robots d'allaitement qui ont été utilisé sur une entité et donc ne peuvent pas être supprimés</returns>
        [OperationContract]
        BusinessResult<List<Guid>> DeleteNursingRobots(Guid productionUnitId, List<Guid> ids);
    }
}
