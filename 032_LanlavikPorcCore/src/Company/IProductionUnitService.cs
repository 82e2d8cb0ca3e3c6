/*
 * Declares a WCF contract for the production units of a farm: load, bulk delete, add, update, and
 * load a dictionary from Guid to ProductionUnitLastEventDates for a list of ids.
 */
using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Company
{
    [StandardFaults]
    [ServiceContract]
    public interface IProductionUnitService : IServiceBase
    {
        [OperationContract]
        BusinessResult<List<ProductionUnit>> LoadProductionUnits(Guid farmId);

        /// <summary>
        /// Delete and update take a specificationId, but AddProductionUnit does not.
        /// </summary>
        [OperationContract]
        BusinessResult<List<Guid>> DeleteProductionUnits(int specificationId, List<Guid> ids);

        [OperationContract]
        BusinessResult AddProductionUnit(ProductionUnit productionUnit);

        [OperationContract]
        BusinessResult UpdateProductionUnit(int specificationId, ProductionUnit productionUnit);

        [OperationContract]
        BusinessResult<Dictionary<Guid, ProductionUnitLastEventDates>> LoadLastEventDates(List<Guid> ProductionUnitIds);    
    }
}
