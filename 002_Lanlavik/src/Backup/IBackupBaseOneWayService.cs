/*
 * WCF contract that starts backup generation and restore as one-way messages.
 */
using Lanlavik.Data.Backup;
using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.Backup
{
    [ServiceContract]
    [StandardFaults]
    public interface IBackupBaseOneWayService
    {
        /// <summary>
        /// One-way, so the caller receives no result or fault back.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void Generate(GenerateArgs args);

        [OperationContract(IsOneWay = true)]
        void Restore(RestoreArgs args);
    }
}
