/*
 * Declares a WCF contract for specifications: load or save the current one for an optional farm
 * group, and load any specification by its integer id.
 */
using Lanlavik.Data;
using System;
using System.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Specifications
{
    [StandardFaults]
    [ServiceContract]
    public interface ISpecificationService : IServiceBase
    {
        [OperationContract]
        BusinessResult<Specification> LoadCurrentSpecification(Guid? farmGroupId);

        [OperationContract]
        BusinessResult SaveCurrentSpecification(int specificationId, Guid? farmGroupId);

        [OperationContract]
        BusinessResult<Specification> LoadSpecification(int specificationId);
    }
}
