/*
 * Internal contract for a breeding export target view: initialized from production units, saves
 * and restores its state as a string, and validates.
 */
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding
{
    internal interface IExportDataTargetView
    {
        #region Methods

        void Initialize(List<ExportBreedingProductionUnit> productionUnits);
        void InitializeDataFromView(string data);
        string GetDataForView();
        bool IsValid();
        bool Check();

        #endregion
    }
}
