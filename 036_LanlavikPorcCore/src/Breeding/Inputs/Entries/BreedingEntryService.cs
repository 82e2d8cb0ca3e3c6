/*
 * Fetches the breeding entries for one farm and production unit within an optional date range,
 * handing the query to the data layer together with the current domain and licence country.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
  public partial class BreedingEntryService : ServiceBase, IBreedingEntryService
  {
    /// <summary>
    /// Load Breeding entries
    /// </summary>
    /// <param name="farmId"></param>
    /// <param name="productionUnitId"></param>
    /// <param name="firstDate"></param>
    /// <param name="lastDate"></param>
    /// <returns></returns>
    public BusinessResult<List<BreedingEntry>> LoadBreedingEntries(Guid farmId, Guid productionUnitId, DateTime? firstDate, DateTime? lastDate)
    {
      // Domain and country come from the ambient ServiceContext, so callers supply only farm, unit
      // and dates; null dates pass through unchanged, and the data layer's result is returned as
      // is.
      return BreedingEntryDAL.LoadBreedingEntries(ServiceContext.Current.DomainId, farmId, productionUnitId, firstDate, lastDate, ServiceContext.Current.InstalledLicence.Country);
    }
  }
}
