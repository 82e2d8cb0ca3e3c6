/*
 * Declares a WCF contract for farm localizations: load them by farm with a LocalizationPart
 * selector, save a batch, delete one along with related ids, and list the ProductionUnitBreeder
 * entries for a localization.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Localizations
{
    [StandardFaults]
    [ServiceContract]
    public interface ILocalizationService : IServiceBase
    {
        [OperationContract]
        BusinessResult<List<Localization>> LoadLocalizations(Guid farmId, LocalizationPart localizationPart);

        [OperationContract]
        BusinessResult SaveLocalizations(List<Localization> localizations);

        /// <summary>
        /// The caller passes the child ids and a Guid-to-Guid grandchild map together with the
        /// localization id, and gets back a list of Guids.
        /// </summary>
        [OperationContract]
        BusinessResult<List<Guid>> DeleteLocalization(Guid localizationId, List<Guid> childIds, Dictionary<Guid, Guid> grandChildIds);

        [OperationContract]
        BusinessResult<List<ProductionUnitBreeder>> GetLocalizationUniquePlace(Guid localizationId);
    }
}
