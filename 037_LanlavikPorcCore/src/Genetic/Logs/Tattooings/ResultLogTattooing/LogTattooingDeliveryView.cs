using System;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common;
namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings.ResultLogTattooing{ 
    /// <summary>
    /// Vue sur l'entité LogTattooingDelivery.
    /// </summary>
    public class LogTattooingDeliveryView : EntityViewBase<LogTattooingDelivery>{
        #region VueEntiteInstance
        /// <summary>
        /// Description de la propriété LogTattooingDeliveryViewInstance.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<LogTattooingDelivery,
            LogTattooingDeliveryView> LogTattooingDeliveryViewInstance =
                new EntityInstanceProperty<LogTattooingDelivery,
            LogTattooingDeliveryView>();
        #endregion
        #region VueProprietes
        /// <summary>
        /// Description de la propriété Id.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogTattooingDelivery,
            LogTattooingDeliveryView, Guid> IdProperty =
                new EntityValueProperty<LogTattooingDelivery,
            LogTattooingDeliveryView, Guid>("Id");
        /// <summary>
        /// Description de la propriété RecipientThirdId.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogTattooingDelivery,
            LogTattooingDeliveryView, Guid?> RecipientThirdIdProperty =
                new EntityValueProperty<LogTattooingDelivery,
            LogTattooingDeliveryView, Guid?>("RecipientThirdId");
        /// <summary>
        /// Description de la propriété DeliveryDate.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogTattooingDelivery,
            LogTattooingDeliveryView, DateTime?> DeliveryDateProperty =
                new EntityValueProperty<LogTattooingDelivery,
            LogTattooingDeliveryView, DateTime?>("DeliveryDate");
        /// <summary>
        /// Description de la propriété TotalWeight.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogTattooingDelivery,
            LogTattooingDeliveryView, decimal?> TotalWeightProperty =
                new EntityValueProperty<LogTattooingDelivery,
            LogTattooingDeliveryView, decimal?>("TotalWeight");
        /// <summary>
        /// Description de la propriété TattooedNumber.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogTattooingDelivery,
            LogTattooingDeliveryView, int?> TattooedNumberProperty =
                new EntityValueProperty<LogTattooingDelivery,
            LogTattooingDeliveryView, int?>("TattooedNumber");
        #region propriétés dépendantes
        #region AverageWeight
        /// <summary>
        /// Moyenne du poids des objets.
        /// </summary>
        [DependOn("TotalWeight")]
        [DependOn("TattooedNumber")]
        public decimal? AverageWeight
        {
            get 
            {
                return LogTattooingRule.GetTattooedAverageWeight(TotalWeight, TattooedNumber);
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// Description de la propriété DeliveryNo.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogTattooingDelivery,
            LogTattooingDeliveryView, string> DeliveryNoProperty =
                new EntityValueProperty<LogTattooingDelivery,
            LogTattooingDeliveryView, string>("DeliveryNo");
        /// <summary>
        /// Constructeur statique.
        /// </summary>
        static LogTattooingDeliveryView()
        {
            POValuePropertyDescriptorHelper.SetInputProperty(TotalWeightProperty, POPropertyType.PositiveFiveDigitsIntegerValue);
        }
        /// <summary>
        /// Accesseur de la propriété Id.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id
        {
            get
            {
                return GetValue(IdProperty);
            }
            set
            {
                SetValue(IdProperty, value);
            }
        }
        /// <summary>
        /// Accesseur de la propriété RecipientThirdId.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? RecipientThirdId
        {
            get
            {
                return GetValue(RecipientThirdIdProperty);
            }
            set
            {
                SetValue(RecipientThirdIdProperty, value);
            }
        }
        /// <summary>
        /// Accesseur de la propriété DeliveryDate.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? DeliveryDate
        {
            get
            {
                return GetValue(DeliveryDateProperty);
            }
            set
            {
                SetValue(DeliveryDateProperty, value);
            }
        }
        /// <summary>
        /// Accesseur de la propriété TotalWeight.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? TotalWeight
        {
            get
            {
                return GetValue(TotalWeightProperty);
            }
            set
            {
                SetValue(TotalWeightProperty, value);
            }
        }
        /// <summary>
        /// Accesseur de la propriété TattooedNumber.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? TattooedNumber
        {
            get
            {
                return GetValue(TattooedNumberProperty);
            }
            set
            {
                SetValue(TattooedNumberProperty, value);
            }
        }
        /// <summary>
        /// Accesseur de la propriété DeliveryNo.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string DeliveryNo
        {
            get
            {
                return GetValue(DeliveryNoProperty);
            }
            set
            {
                SetValue(DeliveryNoProperty, value);
            }
        }
        #endregion
    }
}
