/*
 * Exposes one WCF operation that loads a Cockpit for a specification and POContext over a
 * CockpitPeriod, using a BreedingCalculationKind from the breeding results namespace.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Results;
using System;
using System.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Cockpits
{
    [StandardFaults]
    [ServiceContract]
    public interface ICockpitService : IServiceBase
    {
        [OperationContract]
        BusinessResult<Cockpit> LoadCockpit(int specificationId, POContext context, CockpitPeriod period, BreedingCalculationKind calculationKind, DateTime today);
    }
}
