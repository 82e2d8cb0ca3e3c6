/*
 * Declares two WCF contracts for the remarks and remark categories of a farm. Both are filtered by
 * RemarkConceptKind and an optional RemarkSubConceptKind. Both offer loads, a breeding-event load,
 * add, update, delete and reading the entries of a repository. Remarks can also be added from
 * repository keys, and the last repository used can be stored per farm and concept kind.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Repositories;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    [StandardFaults]
    [ServiceContract]
    public interface IRemarkService : IServiceBase
    {
        /// <summary>
        /// WCF needs a distinct operation name for each overload, so the two LoadRemarks overloads
        /// are published as A and B; LoadRemarksCategories uses the same scheme.
        /// </summary>
        [OperationContract(Name = "A")]
        BusinessResult<List<Remark>> LoadRemarks(Guid farmId);

        [OperationContract(Name = "B")]
        BusinessResult<List<Remark>> LoadRemarks(Guid farmId, RemarkConceptKind conceptKind, RemarkSubConceptKind? subConceptKind);

        [OperationContract]
        BusinessResult<List<Remark>> LoadBreedingEventRemarks(Guid farmId);

        [OperationContract]
        BusinessResult<Remark> LoadRemark(Guid farmId, RemarkConceptKind conceptKind, Guid remarkId);

        /// <summary>
        /// The checkRepositoryRemark default of true is filled in by the C# compiler at the call
        /// site, so it only helps callers that compile against this interface; the value still
        /// travels as an ordinary parameter.
        /// </summary>
        [OperationContract]
        BusinessResult<Remark> AddRemark(Guid? farmGroupId, Guid farmId, Remark remark, bool checkRepositoryRemark = true);

        [OperationContract]
        BusinessResult<Remark> UpdateRemark(Guid? farmGroupId, Guid farmId, Remark remark, bool checkRepositoryRemark = true);

        [OperationContract]
        BusinessResult<List<Guid>> DeleteRemarks(RemarkConceptKind conceptKind, List<Guid> remarkIds);

        [OperationContract]
        BusinessResult<List<RepositoryRemark>> LoadRepositoryRemarks(Guid repositoryId);

        [OperationContract]
        BusinessResult<AddRemarksRepository> AddRepositoryRemarks(Guid? farmGroupId, Guid farmId, List<RepositoryConceptEntityKey> repositoryRemarkKeys, Guid? remarkId);

        [OperationContract]
        BusinessResult SaveLastRepository(Guid farmId, Guid repositoryId, RemarkConceptKind conceptKind);

        /// <summary>
        /// This returns a plain Guid, whereas IRepositoryService.LoadLastRepository returns Guid?.
        /// </summary>
        [OperationContract]
        BusinessResult<Guid> LoadLastRepository(Guid farmId, RemarkConceptKind conceptKind);
    }

    [StandardFaults]
    [ServiceContract]
    public interface IRemarksCategoryService : IServiceBase
    {
        [OperationContract(Name = "A")]
        BusinessResult<List<RemarksCategory>> LoadRemarksCategories(Guid farmId);

        [OperationContract(Name = "B")]
        BusinessResult<List<RemarksCategory>> LoadRemarksCategories(Guid farmId, RemarkConceptKind conceptKind, RemarkSubConceptKind? subConceptKind);

        [OperationContract]
        BusinessResult<List<RemarksCategory>> LoadBreedingEventRemarksCategories(Guid farmId);

        [OperationContract]
        BusinessResult<RemarksCategory> LoadRemarksCategory(RemarkConceptKind conceptKind, Guid id);

        [OperationContract]
        BusinessResult AddRemarksCategory(Guid farmId, RemarksCategory remarksCategory);

        [OperationContract]
        BusinessResult UpdateRemarksCategory(Guid farmId, RemarksCategory remarksCategory);

        /// <summary>
        /// notDeletedIds is an out parameter, which WCF sends back in the reply message together
        /// with the BusinessResult.
        /// </summary>
        [OperationContract]
        BusinessResult DeleteRemarksCategories(Guid farmId, RemarkConceptKind conceptKind, RemarkSubConceptKind? subConceptKind, List<Guid> remarksCategoryIds, out List<Guid> notDeletedIds);

        [OperationContract]
        BusinessResult<List<RepositoryRemarksCategory>> LoadRepositoryRemarksCategories(Guid repositoryId);
    }
}
