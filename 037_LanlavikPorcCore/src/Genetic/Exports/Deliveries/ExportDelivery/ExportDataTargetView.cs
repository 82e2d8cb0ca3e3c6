using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Windows.Input;

namespace Lanlavik.Porc.Core.Genetic.Exports.Deliveries.ExportDelivery
{
    /// <summary>
    /// The view for export parameter target Model.
    /// </summary>
    /// <typeparam name="T"><see cref="Lanlavik.Porc.Core.Common.ExportDatas.ExportDataTarget"/>.</typeparam>
    public class ExportDataTargetView<T> : Lanlavik.Windows.Data.EntityViewBase<T>, IExportDeliveryDataTargetView where T : Lanlavik.Porc.Core.Common.ExportDatas.ExportDataTarget
    {
        /// <summary>
        /// Defines the instance property of the view.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<T, ExportDataTargetView<T>> ExportDataTargetViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<T, ExportDataTargetView<T>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportDataTargetView{T}" /> class.
        /// </summary>
        public ExportDataTargetView()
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

        /// <summary>
        /// Gets data to be available for storage
        /// </summary>
        /// <returns>Data for the view.</returns>
        public string GetDataForView()
        {
            return string.Empty;
        }

        /// <summary>
        /// Sets data to be restored from the storage
        /// </summary>
        /// <param name="data">Data to populate the view.</param>
        public void InitializeDataFromView(string data)
        {
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="deliveryIds">The Ids of delivery to export.</param>
        public virtual void Initialize(List<Guid> deliveryIds)
        {
        }

        /// <summary>
        /// Determines whether this instance contains valid data.
        /// </summary>
        /// <returns> true if valid; else false.</returns>
        public virtual bool IsValid()
        {
            return true;
        }

        /// <summary>
        /// Checks parameters.
        /// </summary>
        /// <returns>true if it's clean; else false.</returns>
        public virtual bool Check()
        {
            return true;
        }

        /// <summary>
        /// Creates a export data send parameter, filtered in accordance with the user selections.
        /// </summary>
        /// <returns>An <see cref="Lanlavik.Porc.Core.Genetic.Exports.ExportGeneticSendParameter" />.</returns>
        public virtual ExportGeneticSendParameter GetSendParameter()
        {
            return new ExportGeneticSendParameter();
        }
    }
}
