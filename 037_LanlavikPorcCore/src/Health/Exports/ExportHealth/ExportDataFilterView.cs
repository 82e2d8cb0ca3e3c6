using System;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;

namespace Lanlavik.Porc.Core.Health.Exports.ExportHealth
{
    public class ExportDataFilterView<T> : EntityViewBase<T>
        where T : ExportDataFilter
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] // Do not use constant to keep track of code generation version
        public static readonly EntityInstanceProperty<T, ExportDataFilterView<T>> ExportDataFilterViewInstance;
        
        static ExportDataFilterView()
        {
            ExportDataFilterViewInstance = new EntityInstanceProperty<T, ExportDataFilterView<T>>();
        }
        
        public Type CurrentType
        {
            get { return base.GetType(); }
        }
    }
}
