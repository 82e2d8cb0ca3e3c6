/*
 * Contract for a health export filter view that validates production units and returns a boolean
 * business result.
 */
using Lanlavik.Data;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Health.Exports.ExportHealth
{
    public interface IExportHealthDataFilterView
    {
        #region Methods 

        BusinessResult<bool> IsValid(List<ExportHealthProductionUnit> productionUnits);

        #endregion
    }
}
