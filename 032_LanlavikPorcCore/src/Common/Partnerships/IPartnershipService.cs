/*
 * Declares a WCF contract for partnerships: load definitions by id with a PartnershipPart
 * selector, load their activations, load and save parameters for a POContext, and load the user
 * parameter of one partnership.
 */
using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Partnerships
{
    [StandardFaults]
    [ServiceContract]
    public interface IPartnershipService : IServiceBase
    {
        [OperationContract]
        BusinessResult<List<Partnership>> LoadPartnerships(IEnumerable<Guid> partnershipIds, PartnershipPart part);

        [OperationContract]
        BusinessResult<List<PartnershipActivation>> LoadPartnershipsActivations(Guid? farmGroupId, Guid? farmId);

        [OperationContract]
        BusinessResult<List<PartnershipParameter>> LoadPartnershipParameters(POContext poContext);

        [OperationContract]
        BusinessResult SavePartnershipParameter(PartnershipParameter partnershipParameter);

        /// <summary>
        /// Each of the three scope ids is nullable, and the partnership is passed as a whole object
        /// rather than by id.
        /// </summary>
        [OperationContract]
        BusinessResult<PartnershipUserParameter> LoadPartnershipUserParameter(Guid? farmGroupId, Guid? farmId, Guid? productionUnitId, Partnership partnership);
    }
}
