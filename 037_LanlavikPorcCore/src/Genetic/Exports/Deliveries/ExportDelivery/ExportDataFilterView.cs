using System;

namespace Lanlavik.Porc.Core.Genetic.Exports.Deliveries.ExportDelivery
{
    /// <summary>
    /// The view for export parameter filter Model.
    /// </summary>
    /// <typeparam name="T"><see cref="Lanlavik.Porc.Core.Common.ExportDatas.ExportDataFilter"/>.</typeparam>
    public class ExportDataFilterView<T> : Lanlavik.Windows.Data.EntityViewBase<T> where T : Lanlavik.Porc.Core.Common.ExportDatas.ExportDataFilter
    {
        /// <summary>
        /// Defines the instance property of the view.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<T, ExportDataFilterView<T>> ExportDataFilterViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<T, ExportDataFilterView<T>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportDataFilterView{T}" /> class.
        /// </summary>
        public ExportDataFilterView()
        {
        }

        /// <summary>
        /// Gets the current type.
        /// </summary>
        /// <value>The current type.</value>
        /// <example>View.CurrentType will return View&lt;TEntity&gt;</example>
        public Type CurrentType
        {
            get
            {
                return this.GetType();
            }
        }
    }
}
