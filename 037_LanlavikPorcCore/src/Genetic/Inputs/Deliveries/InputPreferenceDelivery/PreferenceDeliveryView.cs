using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Genetic.Inputs;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputPreferenceDelivery
{
	public class PreferenceDeliveryView : EntityViewBase<PreferenceDelivery>
	{
			/// <summary>
			/// Instance property for this PreferenceDeliveryView instance
			/// </summary>
			[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
			new public static readonly EntityInstanceProperty<PreferenceDelivery, PreferenceDeliveryView> PreferenceDeliveryViewInstance = new EntityInstanceProperty<PreferenceDelivery, PreferenceDeliveryView>();

			[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
			public static readonly EntityValueProperty<PreferenceDelivery, PreferenceDeliveryView, System.Nullable<bool>> DeliveryCopySellerProperty = new EntityValueProperty<PreferenceDelivery, PreferenceDeliveryView, System.Nullable<bool>>("DeliveryCopySeller");

			[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
			public static readonly EntityValueProperty<PreferenceDelivery, PreferenceDeliveryView, System.Nullable<bool>> DeliveryCopyBreedingProperty = new EntityValueProperty<PreferenceDelivery, PreferenceDeliveryView, System.Nullable<bool>>("DeliveryCopyBreeding");

			[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
			public static readonly EntityValueProperty<PreferenceDelivery, PreferenceDeliveryView, System.Nullable<bool>> DeliveryCopyDriverProperty = new EntityValueProperty<PreferenceDelivery, PreferenceDeliveryView, System.Nullable<bool>>("DeliveryCopyDriver");

			[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
			public static readonly EntityValueProperty<PreferenceDelivery, PreferenceDeliveryView, System.Nullable<bool>> DeliveryCopyPurchaserProperty = new EntityValueProperty<PreferenceDelivery, PreferenceDeliveryView, System.Nullable<bool>>("DeliveryCopyPurchaser");

			static PreferenceDeliveryView()
			{
				PreferenceDeliveryViewInstance.Validating += PreferenceDeliveryViewInstance_Validating;
			}

			private static void PreferenceDeliveryViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<PreferenceDelivery, PreferenceDeliveryView> e)
			{
				if (!e.EntityView.DeliveryCopyBreeding.GetValueOrDefault())
				{
					if (!e.EntityView.DeliveryCopySeller.GetValueOrDefault())
					{
						if (!e.EntityView.DeliveryCopyDriver.GetValueOrDefault())
						{
							if (!e.EntityView.DeliveryCopyPurchaser.GetValueOrDefault())
							{
								e.EntityView.CheckBusinessError(BusinessErrorKindsCore.InputDelivery.PreferenceDeliveryNoCopy, "Core.Genetic.Inputs.Deliveries.Errors.PreferenceDeliveryNoCopy");
							}
						}
					}
				}
			}

			[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
			public bool? DeliveryCopySeller
			{
				get
				{
					return GetValue(DeliveryCopySellerProperty);
				}
				set
				{
					SetValue(DeliveryCopySellerProperty, value);
				}
			}

			[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
			public bool? DeliveryCopyBreeding
			{
				get
				{
					return GetValue(DeliveryCopyBreedingProperty);
				}
				set
				{
					SetValue(DeliveryCopyBreedingProperty, value);
				}
			}

			[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
			public bool? DeliveryCopyDriver
			{
				get
				{
					return GetValue(DeliveryCopyDriverProperty);
				}
				set
				{
					SetValue(DeliveryCopyDriverProperty, value);
				}
			}

			[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
			public bool? DeliveryCopyPurchaser
			{
				get
				{
					return GetValue(DeliveryCopyPurchaserProperty);
				}
				set
				{
					SetValue(DeliveryCopyPurchaserProperty, value);
				}
			}
	}
}
