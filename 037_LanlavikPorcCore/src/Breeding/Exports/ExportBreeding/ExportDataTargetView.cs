using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding
{
    /// <summary>
    /// Base view of a breeding export's target (as the health and AI-boar exports have theirs): a target with no
    /// settings of its own is valid and keeps no view data.
    /// </summary>
    public class ExportDataTargetView<T> : EntityViewBase<T>, IExportDataTargetView where T : ExportDataTarget
    {
        public Type CurrentType
        {
            get { return GetType(); }
        }

        public string GetDataForView()
        {
            return string.Empty;
        }

        public void InitializeDataFromView(string data)
        {
        }

        public void Initialize(List<ExportBreedingProductionUnit> productionUnits)
        {
        }

        public bool IsValid()
        {
            return true;
        }

        public bool Check()
        {
            return true;
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<T, ExportDataTargetView<T>> ExportDataTargetViewInstance = new EntityInstanceProperty<T, ExportDataTargetView<T>>();
    }
}
