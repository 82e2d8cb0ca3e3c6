/*
 * Internal contract for a health export target view: initialized from production units, with a
 * string state round-trip and two validation checks.
 */
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Health.Exports.ExportHealth
{
    internal interface IExportHealthDataTargetView
    {
        #region Methods

        void Initialize(List<ExportHealthProductionUnit> productionUnits);
        void InitializeDataFromView(string data);
        string GetDataForView();
        bool IsValid();
        bool Check();

        #endregion
    }
}
