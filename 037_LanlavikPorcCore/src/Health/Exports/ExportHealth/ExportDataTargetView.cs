using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;

namespace Lanlavik.Porc.Core.Health.Exports.ExportHealth
{
    public class ExportDataTargetView<T> : EntityViewBase<T>, IExportHealthDataTargetView
        where T : ExportDataTarget
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] // Do not use constant to keep track of code generation version
        public static readonly EntityInstanceProperty<T, ExportDataTargetView<T>> ExportDataTargetViewInstance;
        static ExportDataTargetView()
        {
            ExportDataTargetViewInstance = new EntityInstanceProperty<T, ExportDataTargetView<T>>();
        }

        public Type CurrentType
        {
            get { return base.GetType(); }
        }
        public string GetDataForView()
        {
            return string.Empty;
        }

        public void InitializeDataFromView(string data)
        {
        }

        public void Initialize(List<ExportHealthProductionUnit> productionUnits)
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
    }
}
