/*
 * Groups database import operations into two WCF contracts. The streaming contract builds a
 * repository file and imports a table from a stream parameter. The plain contract empties data at
 * domain, farm, TVA-list or production unit scope, and also handles per-user default values and
 * portfolio delegation data for a farm group.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Porc.Core.Common.ImportDatabases
{

    [StandardFaults]
    [ServiceContract]
    public interface IImportDatabaseServiceStreaming : IServiceBase
    {
        [OperationContract]
        ImportDatabaseRepositoryStreamingResponse CreateRepositoryFile(ImportDatabaseRepositoryParameter parameter);

        [OperationContract]
        ImportDatabaseResponse ImportTable(ImportDatabaseStreamParameter parameter);
    }

    [StandardFaults]
    [ServiceContract]
    public interface IImportDatabaseService : IServiceBase
    {
        [OperationContract]
        BusinessResult EmptyDomainDatabase(int domainId, Guid farmGroupId);

        [OperationContract]
        BusinessResult EmptyFarms(int domainId, List<Guid> farmIds);

        /// <summary>
        /// The TVA values arrive as a single string, unlike the Guid lists taken by EmptyFarms.
        /// </summary>
        [OperationContract]
        BusinessResult EmptyFarmsTVA(int domainId, string tVAlist);

        /// <summary>
        /// It takes two separate Guid lists, productionUnitDeleted and productionUnitKepted, under
        /// the same domainId.
        /// </summary>
        [OperationContract]
        BusinessResult EmptyProductionUnits(int domainId, List<Guid> productionUnitDeleted, List<Guid> productionUnitKepted);

        [OperationContract]
        BusinessResult<bool> HasDomainPreferenceValue();

        /// <summary>
        /// Pairs with SaveDefaultValue, which takes a string[] of paths for the same kind of
        /// userId.
        /// </summary>
        [OperationContract]
        BusinessResult<string[]> LoadDefaultValue(Guid userId);

        [OperationContract]
        BusinessResult SaveDefaultValue(string[] paths, Guid userId);

        [OperationContract]
        BusinessResult InsertDataPortefolioDelegation(Guid farmGroupId);
    }

}
