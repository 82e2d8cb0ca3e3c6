/*
 * Contract for a breeding export filter view that checks a list of production units and returns a
 * business result.
 */
using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding
{
    public interface IExportBreedingDataFilterView
    {
        #region Properties
        #endregion

        #region Methods

        BusinessResult IsValid(List<ExportBreedingProductionUnit> productionUnits);

        #endregion
    }
}
