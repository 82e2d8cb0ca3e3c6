using System;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding
{
    /// <summary>
    /// Base view of a breeding export's filter (as the health and AI-boar exports have theirs).
    /// </summary>
    public class ExportDataFilterView<T> : EntityViewBase<T> where T : ExportDataFilter
    {
        public Type CurrentType
        {
            get { return GetType(); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<T, ExportDataFilterView<T>> ExportDataFilterViewInstance = new EntityInstanceProperty<T, ExportDataFilterView<T>>();
    }
}
