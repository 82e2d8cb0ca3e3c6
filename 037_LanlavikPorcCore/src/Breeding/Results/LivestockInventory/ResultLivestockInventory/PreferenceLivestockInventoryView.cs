using System;
using System.Text;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Windows;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory
{
	// Generated publicly implementable view on the PreferenceLivestockInventory entity displaying all published properties
	public class PreferenceLivestockInventoryView : EntityViewBase<PreferenceLivestockInventory>
	{
		// Public generated element descriptors
		#region Published property descriptors
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<PreferenceLivestockInventory, PreferenceLivestockInventoryView> PreferenceLivestockInventoryViewInstance = new EntityInstanceProperty<PreferenceLivestockInventory, PreferenceLivestockInventoryView>();

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceLivestockInventory, PreferenceLivestockInventoryView, System.Nullable<int>> DummyKeyProperty = new EntityValueProperty<PreferenceLivestockInventory, PreferenceLivestockInventoryView, System.Nullable<int>>("DummyKey");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceLivestockInventory, PreferenceLivestockInventoryView, System.Nullable<int>> PregnancyPeriod1LastDayNoProperty = new EntityValueProperty<PreferenceLivestockInventory, PreferenceLivestockInventoryView, System.Nullable<int>>("PregnancyPeriod1LastDayNo");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceLivestockInventory, PreferenceLivestockInventoryView, System.Nullable<int>> PregnancyPeriod2LastDayNoProperty = new EntityValueProperty<PreferenceLivestockInventory, PreferenceLivestockInventoryView, System.Nullable<int>>("PregnancyPeriod2LastDayNo");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceLivestockInventory, PreferenceLivestockInventoryView, System.Nullable<int>> PregnancyPeriod3LastDayNoProperty = new EntityValueProperty<PreferenceLivestockInventory, PreferenceLivestockInventoryView, System.Nullable<int>>("PregnancyPeriod3LastDayNo");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceLivestockInventory, PreferenceLivestockInventoryView, System.Nullable<int>> PregnancyPeriod4LastDayNoProperty = new EntityValueProperty<PreferenceLivestockInventory, PreferenceLivestockInventoryView, System.Nullable<int>>("PregnancyPeriod4LastDayNo");
		#endregion

		#region Published properties

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> DummyKey
		{
			get
			{
				return this.GetValue<System.Nullable<int>>(DummyKeyProperty);
			}
			set
			{
				this.SetValue<System.Nullable<int>>(DummyKeyProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> PregnancyPeriod1LastDayNo
		{
			get
			{
				return this.GetValue<System.Nullable<int>>(PregnancyPeriod1LastDayNoProperty);
			}
			set
			{
				this.SetValue<System.Nullable<int>>(PregnancyPeriod1LastDayNoProperty, value);
			}
		}

		public static string PregnancyPeriod1FirstDayNo
		{
			get
			{
				return ApplicationResources.Instance.GetString("Core.Breeding.Results.LivestockInventory.ResultLivestockInventoryForm.PregnancyPeriodLabel", 1);
			}
		}

		[DependOn("PregnancyPeriod1LastDayNo")]
		public string PregnancyPeriod2FirstDayNo
		{
			get
			{
				return ApplicationResources.Instance.GetString("Core.Breeding.Results.LivestockInventory.ResultLivestockInventoryForm.PregnancyPeriodLabel", PregnancyPeriod1LastDayNo + 1);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> PregnancyPeriod2LastDayNo
		{
			get
			{
				return this.GetValue<System.Nullable<int>>(PregnancyPeriod2LastDayNoProperty);
			}
			set
			{
				this.SetValue<System.Nullable<int>>(PregnancyPeriod2LastDayNoProperty, value);
			}
		}

		[DependOn("PregnancyPeriod2LastDayNo")]
		public string PregnancyPeriod3FirstDayNo
		{
			get
			{
				return ApplicationResources.Instance.GetString("Core.Breeding.Results.LivestockInventory.ResultLivestockInventoryForm.PregnancyPeriodLabel", PregnancyPeriod2LastDayNo + 1);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> PregnancyPeriod3LastDayNo
		{
			get
			{
				return this.GetValue<System.Nullable<int>>(PregnancyPeriod3LastDayNoProperty);
			}
			set
			{
				this.SetValue<System.Nullable<int>>(PregnancyPeriod3LastDayNoProperty, value);
			}
		}

		[DependOn("PregnancyPeriod3LastDayNo")]
		public string PregnancyPeriod4FirstDayNo
		{
			get
			{
				return ApplicationResources.Instance.GetString("Core.Breeding.Results.LivestockInventory.ResultLivestockInventoryForm.PregnancyPeriodLabel", PregnancyPeriod3LastDayNo + 1);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> PregnancyPeriod4LastDayNo
		{
			get
			{
				return this.GetValue<System.Nullable<int>>(PregnancyPeriod4LastDayNoProperty);
			}
			set
			{
				this.SetValue<System.Nullable<int>>(PregnancyPeriod4LastDayNoProperty, value);
			}
		}

		[DependOn("PregnancyPeriod4LastDayNo")]
		public string PregnancyPeriod5FirstDayNo
		{
			get
			{
				return PregnancyPeriod4LastDayNo.HasValue ? (PregnancyPeriod4LastDayNo.Value + 1).ToString(System.Globalization.CultureInfo.CurrentCulture) : string.Empty;
			}
		}

		#endregion

		#region Constructor

		/// <summary>
		/// The handlers are attached once for the type and work on e.EntityView, the view that raised the event.
		/// </summary>
		static PreferenceLivestockInventoryView()
		{
			PregnancyPeriod1LastDayNoProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<PreferenceLivestockInventory, PreferenceLivestockInventoryView, Nullable<int>>>(PregnancyPeriod1LastDayNoProperty_Changing);
			PregnancyPeriod2LastDayNoProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<PreferenceLivestockInventory, PreferenceLivestockInventoryView, Nullable<int>>>(PregnancyPeriod2LastDayNoProperty_Changing);
			PregnancyPeriod3LastDayNoProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<PreferenceLivestockInventory, PreferenceLivestockInventoryView, Nullable<int>>>(PregnancyPeriod3LastDayNoProperty_Changing);
			PregnancyPeriod4LastDayNoProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<PreferenceLivestockInventory, PreferenceLivestockInventoryView, Nullable<int>>>(PregnancyPeriod4LastDayNoProperty_Changing);

			PreferenceLivestockInventoryViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<PreferenceLivestockInventory, PreferenceLivestockInventoryView>>(PreferenceLivestockInventoryViewInstance_Validating);
		}

		public PreferenceLivestockInventoryView()
		{
			POValuePropertyDescriptorHelper.SetInputProperty(PregnancyPeriod1LastDayNoProperty, POPropertyType.PositiveThreeDigitsIntegerValue);
			POValuePropertyDescriptorHelper.SetInputProperty(PregnancyPeriod2LastDayNoProperty, POPropertyType.PositiveThreeDigitsIntegerValue);
			POValuePropertyDescriptorHelper.SetInputProperty(PregnancyPeriod3LastDayNoProperty, POPropertyType.PositiveThreeDigitsIntegerValue);
			POValuePropertyDescriptorHelper.SetInputProperty(PregnancyPeriod4LastDayNoProperty, POPropertyType.PositiveThreeDigitsIntegerValue);

		}

		#endregion Constructor

		#region PreferenceLivestockInventoryViewInstance Property
		private static void PreferenceLivestockInventoryViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<PreferenceLivestockInventory, PreferenceLivestockInventoryView> e)
		{
			if (!e.EntityView.PregnancyPeriod1LastDayNo.HasValue)
			{
				e.EntityView.CheckBusinessError(() => e.EntityView.PregnancyPeriod1LastDayNo, BusinessErrorKindsCore.MandatoryValue, "Core.Breeding.Results.LivestockInventory.InputPreferenceLivestockInventoryForm.PregnancyPeriodMandatory");
			}
			if (!e.EntityView.PregnancyPeriod2LastDayNo.HasValue)
			{
				e.EntityView.CheckBusinessError(() => e.EntityView.PregnancyPeriod2LastDayNo, BusinessErrorKindsCore.MandatoryValue, "//Core.Breeding.Results.LivestockInventory.InputPreferenceLivestockInventoryForm.PregnancyPeriodMandatory");
			}
			if (!e.EntityView.PregnancyPeriod3LastDayNo.HasValue)
			{
				e.EntityView.CheckBusinessError(() => e.EntityView.PregnancyPeriod3LastDayNo, BusinessErrorKindsCore.MandatoryValue, "//Core.Breeding.Results.LivestockInventory.InputPreferenceLivestockInventoryForm.PregnancyPeriodMandatory");
			}
			if (!e.EntityView.PregnancyPeriod4LastDayNo.HasValue)
			{
				e.EntityView.CheckBusinessError(() => e.EntityView.PregnancyPeriod4LastDayNo, BusinessErrorKindsCore.MandatoryValue, "//Core.Breeding.Results.LivestockInventory.InputPreferenceLivestockInventoryForm.PregnancyPeriodMandatory");
			}
		}
		#endregion

		#region PregnancyPeriod1LastDayNo Property

		private static void PregnancyPeriod1LastDayNoProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceLivestockInventory, PreferenceLivestockInventoryView, Nullable<int>> e)
		{
      if (e.ProposedValue.HasValue)
      {
        if (e.ProposedValue <= 1)
        {
          e.EntityView.CheckBusinessError(BusinessErrorKindsCore.ValueIsUnderLimit, "Core.Breeding.Results.LivestockInventory.InputPreferenceLivestockInventoryForm.PregnancyPeriodIsUnderLimit");
        }
        else if (e.ProposedValue >= e.EntityView.PregnancyPeriod2LastDayNo)
        {
          e.EntityView.CheckBusinessError(BusinessErrorKindsCore.ValueIsOverLimit, "Core.Breeding.Results.LivestockInventory.InputPreferenceLivestockInventoryForm.PregnancyPeriodIsOverLimit", 2);
        }
      }
      else
      {
        e.EntityView.CheckBusinessError(BusinessErrorKindsCore.MandatoryValue, "Core.Breeding.Results.LivestockInventory.InputPreferenceLivestockInventoryForm.PregnancyPeriodMandatory");
      }
		}
		#endregion

		#region PregnancyPeriod2LastDayNo Property

		private static void PregnancyPeriod2LastDayNoProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceLivestockInventory, PreferenceLivestockInventoryView, Nullable<int>> e)
		{
      if (e.ProposedValue.HasValue)
      {
        if (e.ProposedValue <= e.EntityView.PregnancyPeriod1LastDayNo)
        {
          e.EntityView.CheckBusinessError(BusinessErrorKindsCore.ValueIsUnderLimit, "Core.Breeding.Results.LivestockInventory.InputPreferenceLivestockInventoryForm.PregnancyPeriodIsUnderLimit");
        }
        else if (e.ProposedValue >= e.EntityView.PregnancyPeriod3LastDayNo)
        {
          e.EntityView.CheckBusinessError(BusinessErrorKindsCore.ValueIsOverLimit, "Core.Breeding.Results.LivestockInventory.InputPreferenceLivestockInventoryForm.PregnancyPeriodIsOverLimit", 3);
        }
      }
      else
      {
        e.EntityView.CheckBusinessError(BusinessErrorKindsCore.MandatoryValue, "Core.Breeding.Results.LivestockInventory.InputPreferenceLivestockInventoryForm.PregnancyPeriodMandatory");
      }
		}
		#endregion

		#region PregnancyPeriod3LastDayNo Property

		private static void PregnancyPeriod3LastDayNoProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceLivestockInventory, PreferenceLivestockInventoryView, Nullable<int>> e)
		{
      if (e.ProposedValue.HasValue)
      {
        if (e.ProposedValue <= e.EntityView.PregnancyPeriod2LastDayNo)
        {
          e.EntityView.CheckBusinessError(BusinessErrorKindsCore.ValueIsUnderLimit, "Core.Breeding.Results.LivestockInventory.InputPreferenceLivestockInventoryForm.PregnancyPeriodIsUnderLimit");
        }
        else if (e.ProposedValue >= e.EntityView.PregnancyPeriod4LastDayNo)
        {
          e.EntityView.CheckBusinessError(BusinessErrorKindsCore.ValueIsOverLimit, "Core.Breeding.Results.LivestockInventory.InputPreferenceLivestockInventoryForm.PregnancyPeriodIsOverLimit", 4);
        }
      }
      else
      {
        e.EntityView.CheckBusinessError(BusinessErrorKindsCore.MandatoryValue, "Core.Breeding.Results.LivestockInventory.InputPreferenceLivestockInventoryForm.PregnancyPeriodMandatory");
      }
		}
		#endregion

		#region PregnancyPeriod4LastDayNo Property

		private static void PregnancyPeriod4LastDayNoProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceLivestockInventory, PreferenceLivestockInventoryView, Nullable<int>> e)
		{
      if (e.ProposedValue.HasValue)
      {
        if (e.ProposedValue <= e.EntityView.PregnancyPeriod3LastDayNo)
        {
          e.EntityView.CheckBusinessError(BusinessErrorKindsCore.ValueIsUnderLimit, "Core.Breeding.Results.LivestockInventory.InputPreferenceLivestockInventoryForm.PregnancyPeriodIsUnderLimit");
        }

        
        if (BreedingPreferenceContext.DefaultContext.PreferenceLimit.CoveringFarrowingIntervalMax.HasValue &&
        e.ProposedValue > BreedingPreferenceContext.DefaultContext.PreferenceLimit.CoveringFarrowingIntervalMax)
        {
          e.EntityView.CheckBusinessError(BusinessErrorKindsCore.ValueIsOverLimit, "Core.Breeding.Results.LivestockInventory.InputPreferenceLivestockInventoryForm.PregnancyPeriodIsOverMaxi", BreedingPreferenceContext.DefaultContext.PreferenceLimit.CoveringFarrowingIntervalMax.Value);
        }
      }
      else
      {
        e.EntityView.CheckBusinessError(BusinessErrorKindsCore.MandatoryValue, "Core.Breeding.Results.LivestockInventory.InputPreferenceLivestockInventoryForm.PregnancyPeriodMandatory");
      }
		}
		#endregion

	}
}
