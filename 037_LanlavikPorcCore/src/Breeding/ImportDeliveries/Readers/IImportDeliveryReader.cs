/*
 * Disposable data-exchange reader that returns delivery breeders for one production unit, setting,
 * site number and country inside a BusinessResult.
 */
using System;
using Lanlavik.Porc.Core.Common.DataExchange;
using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.ImportDeliveries.Readers
{
    public interface IImportDeliveryReader : IDataExchangeReader, IDisposable
    {
        BusinessResult<List<ImportDeliveryBreeder>> ReadImportDeliveryBreeders(Guid productionUnitId, ImportDeliverySetting setting, string siteNumber, string country);
    }
}
