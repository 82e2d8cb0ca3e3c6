using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Progiciel.DashBoard
{
    /// <summary>
    /// Service des messages du tableau de bord.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IRalsaVioServiceV1
    {
        /// <summary>
        /// Messages à afficher pour le framework et l'application demandeurs.
        /// </summary>
        [OperationContract]
        SimpleBusinessResult<IList<DashBoardMessageV1>> GetMessages(RequestFrameworkInfosV1 requestFrameworkInfos, RequestApplicationInfosV1 requestApplicationInfos);
    }
}
