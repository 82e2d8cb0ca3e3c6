using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.PigletMortalityValues
{
    /// <summary>
    /// Class representing a piglet mortality value
    /// </summary>
    public partial class PigletMortalityValueView : EntityViewBase<PigletMortalityValue>
    {
        #region Properties

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] public static readonly EntityInstanceProperty<PigletMortalityValue, PigletMortalityValueView> PigletMortalityValueViewInstance;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] public static readonly EntityValueProperty<PigletMortalityValue, PigletMortalityValueView, System.Guid> IdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] public static readonly EntityValueProperty<PigletMortalityValue, PigletMortalityValueView, System.Nullable<System.Guid>> PigletMortalityIdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] public static readonly EntityValueProperty<PigletMortalityValue, PigletMortalityValueView, System.Nullable<System.DateTime>> DateProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] public static readonly EntityValueProperty<PigletMortalityValue, PigletMortalityValueView, System.Nullable<System.Int32>> NumberProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] public static readonly EntityValueProperty<PigletMortalityValue, PigletMortalityValueView, System.Nullable<System.Decimal>> WeightProperty;

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid Id
        {
            get
            {
                return GetValue<System.Guid>(PigletMortalityValueView.IdProperty);
            }
            set
            {
                SetValue<System.Guid>(PigletMortalityValueView.IdProperty, value);
            }
        }
        /// <summary>
        /// Gets the piglet mortality identifier.
        /// </summary>
        /// <value>The piglet mortality identifier.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> PigletMortalityId
        {
            get
            {
                return GetValue<System.Nullable<System.Guid>>(PigletMortalityValueView.PigletMortalityIdProperty);
            }
            set
            {
                SetValue<System.Nullable<System.Guid>>(PigletMortalityValueView.PigletMortalityIdProperty, value);
            }
        }
        /// <summary>
        /// Gets the date.
        /// </summary>
        /// <value>The date.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> Date
        {
            get
            {
                return GetValue<System.Nullable<System.DateTime>>(PigletMortalityValueView.DateProperty);
            }
            set
            {
                SetValue<System.Nullable<System.DateTime>>(PigletMortalityValueView.DateProperty, value);
            }
        }
        /// <summary>
        /// Gets the number.
        /// </summary>
        /// <value>The number.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> Number
        {
            get
            {
                return GetValue<System.Nullable<System.Int32>>(PigletMortalityValueView.NumberProperty);
            }
            set
            {
                SetValue<System.Nullable<System.Int32>>(PigletMortalityValueView.NumberProperty, value);
            }
        }
        /// <summary>
        /// Gets the weight in kg.
        /// </summary>
        /// <value>The weight.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Decimal> Weight
        {
            get
            {
                return GetValue<System.Nullable<System.Decimal>>(PigletMortalityValueView.WeightProperty);
            }
            set
            {
                SetValue<System.Nullable<System.Decimal>>(PigletMortalityValueView.WeightProperty, value);
            }
        }
        #endregion Properties
    }
}
