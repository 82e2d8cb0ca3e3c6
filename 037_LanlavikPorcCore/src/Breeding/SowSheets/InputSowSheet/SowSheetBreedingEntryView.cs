namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
	using System;
	using System.CodeDom.Compiler;
	using Lanlavik.Data;
	using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
	using Lanlavik.Porc.Core.Breeding.Preferences;
	using Lanlavik.Porc.Core.Breeding.SowSheets;
	using Lanlavik.Porc.Core.Common;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.Internal;
	using Lanlavik.Windows.Data.PropertyDescription;

	public class SowSheetBreedingEntryView : SowSheetBreedingEventView<SowSheetBreedingEntry>
	{
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<SowSheetBreedingEntry, SowSheetBreedingEntryView> SowSheetBreedingEntryViewInstance = new EntityInstanceProperty<SowSheetBreedingEntry, SowSheetBreedingEntryView>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowSheetBreedingEntry, SowSheetBreedingEntryView, Guid?> OriginThirdIdProperty = new EntityValueProperty<SowSheetBreedingEntry, SowSheetBreedingEntryView, Guid?>("OriginThirdId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowSheetBreedingEntry, SowSheetBreedingEntryView, decimal?> WeightProperty = new EntityValueProperty<SowSheetBreedingEntry, SowSheetBreedingEntryView, decimal?>("Weight");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowSheetBreedingEntry, SowSheetBreedingEntryView, string> VoucherNumberProperty = new EntityValueProperty<SowSheetBreedingEntry, SowSheetBreedingEntryView, string>("VoucherNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowSheetBreedingEntry, SowSheetBreedingEntryView, string> InvoiceNumberProperty = new EntityValueProperty<SowSheetBreedingEntry, SowSheetBreedingEntryView, string>("InvoiceNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowSheetBreedingEntry, SowSheetBreedingEntryView, DateTime?> DeliveryDateProperty = new EntityValueProperty<SowSheetBreedingEntry, SowSheetBreedingEntryView, DateTime?>("DeliveryDate");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowSheetBreedingEntry, SowSheetBreedingEntryView, decimal?> PurchasePriceProperty = new EntityValueProperty<SowSheetBreedingEntry, SowSheetBreedingEntryView, decimal?>("PurchasePrice");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowSheetBreedingEntry, SowSheetBreedingEntryView, BreedingEntrySource> SourceProperty = new EntityValueProperty<SowSheetBreedingEntry, SowSheetBreedingEntryView, BreedingEntrySource>("Source");

		static SowSheetBreedingEntryView()
		{
			POValuePropertyDescriptorHelper.SetInputProperty(WeightProperty, POPropertyType.Weight);
			POValuePropertyDescriptorHelper.SetInputProperty(PurchasePriceProperty, POPropertyType.Price);
			POValuePropertyDescriptorHelper.SetInputProperty(ParityProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
			POValuePropertyDescriptorHelper.SetInputProperty(InvoiceNumberProperty, POPropertyType.InvoiceNumber);
			POValuePropertyDescriptorHelper.SetInputProperty(VoucherNumberProperty, POPropertyType.VoucherNumber);
			ParityProperty.Changing += ParityProperty_Changing;
			InvoiceNumberProperty.Changed += InvoiceNumberProperty_Changed;
			VoucherNumberProperty.Changed += VoucherNumberProperty_Changed;
			WeightProperty.Changing += WeightProperty_Changing;
		}

		public SowSheetBreedingEntryView()
		{
		}

		private static void WeightProperty_Changing(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<SowSheetBreedingEntry, SowSheetBreedingEntryView, decimal?> e)
		{
			e.EntityView.CheckBusinessResult(SowSheetRule.CheckBreedingEntryWeight(e.ProposedValue, Windows.UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit));
		}

		private static void ParityProperty_Changing(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<SowSheetBreedingEntry, SowSheetBreedingEventView<SowSheetBreedingEntry>, int?> e)
		{
			e.EntityView.CheckBusinessResult(BreedingEntryRule.CheckEntryParity(e.ProposedValue, default(Sex), null, null, null, Windows.UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit, null, null, false));
		}

		private static void InvoiceNumberProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<SowSheetBreedingEntry, SowSheetBreedingEntryView, String> e)
		{
			if (e.CurrentValue.IsNullOrEmpty() && e.EntityView.VoucherNumber.IsNullOrEmpty())
				e.EntityView.PurchasePrice = null;
		}

		private static void VoucherNumberProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<SowSheetBreedingEntry, SowSheetBreedingEntryView, String> e)
		{
			if (e.CurrentValue.IsNullOrEmpty() && e.EntityView.InvoiceNumber.IsNullOrEmpty())
				e.EntityView.PurchasePrice = null;
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid? OriginThirdId
		{
			get { return base.GetValue<Guid?>(OriginThirdIdProperty); }
			set { base.SetValue<Guid?>(OriginThirdIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? Weight
		{
			get { return base.GetValue<decimal?>(WeightProperty); }
			set { base.SetValue<decimal?>(WeightProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string VoucherNumber
		{
			get { return base.GetValue<string>(VoucherNumberProperty); }
			set { base.SetValue<string>(VoucherNumberProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string InvoiceNumber
		{
			get { return base.GetValue<string>(InvoiceNumberProperty); }
			set { base.SetValue<string>(InvoiceNumberProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? DeliveryDate
		{
			get { return base.GetValue<DateTime?>(DeliveryDateProperty); }
			set { base.SetValue<DateTime?>(DeliveryDateProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PurchasePrice
		{
			get { return base.GetValue<decimal?>(PurchasePriceProperty); }
			set { base.SetValue<decimal?>(PurchasePriceProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public BreedingEntrySource Source
		{
			get { return base.GetValue<BreedingEntrySource>(SourceProperty); }
			set { base.SetValue<BreedingEntrySource>(SourceProperty, value); }
		}
	}
}
