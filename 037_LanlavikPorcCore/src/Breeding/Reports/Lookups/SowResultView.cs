namespace Lanlavik.Porc.Core.Breeding.Reports.Lookups
{
	using System;
	using System.CodeDom.Compiler;
	using Lanlavik.Data;
	using Lanlavik.ServiceModel;
	using Lanlavik.ComponentModel;
	using Lanlavik.Windows.Data;
	using Lanlavik.Porc.Core.Breeding;
	
	/// <summary>
	/// Vue représentant la classe SowResult
	/// </summary>
	public class SowResultView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult>
	{
		/// <summary>
		/// Propriété représentant EntityInstanceProperty SowResultViewInstance
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView> SowResultViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView>();
		
		/// <summary>
		/// Propriété représentant EntityValueProperty Id
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, System.Guid>("Id");
		
		/// <summary>
		/// Propriété représentant EntityValueProperty ProductionUnitId
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, System.Guid> ProductionUnitIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, System.Guid>("ProductionUnitId");
		
		/// <summary>
		/// Propriété représentant EntityValueProperty RegisterNo
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, string> RegisterNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, string>("RegisterNo");
		
		/// <summary>
		/// Propriété représentant EntityValueProperty AdditionalNo
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, string> AdditionalNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, string>("AdditionalNo");
		
		/// <summary>
		/// Propriété représentant EntityValueProperty EarTagNo
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, string> EarTagNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, string>("EarTagNo");
		
		/// <summary>
		/// Propriété représentant EntityValueProperty BirthDate
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, System.Nullable<System.DateTime>> BirthDateProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, System.Nullable<System.DateTime>>("BirthDate");
		
		/// <summary>
		/// Propriété représentant EntityValueProperty EntryDate
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, System.Nullable<System.DateTime>> EntryDateProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, System.Nullable<System.DateTime>>("EntryDate");
		
		/// <summary>
		/// Propriété représentant EntityValueProperty EntryParity
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, System.Nullable<int>> EntryParityProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, System.Nullable<int>>("EntryParity");
		
		/// <summary>
		/// Propriété représentant EntityValueProperty OutputDate
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, System.Nullable<System.DateTime>> OutputDateProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, System.Nullable<System.DateTime>>("OutputDate");
		
		/// <summary>
		/// Propriété représentant EntityValueProperty OutputNature
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, Lanlavik.Porc.Core.Breeding.BreedingEventNature?> OutputNatureProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, Lanlavik.Porc.Core.Breeding.BreedingEventNature?>("OutputNature");
		
		/// <summary>
		/// Propriété représentant EntityValueProperty LocalizationId
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, System.Nullable<System.Guid>> LocalizationIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, System.Nullable<System.Guid>>("LocalizationId");
		
		/// <summary>
		/// Propriété représentant EntityValueProperty LastEventLastParityKind
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, Lanlavik.Porc.Core.Breeding.BreedingEventKind?> LastEventLastParityKindProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, Lanlavik.Porc.Core.Breeding.BreedingEventKind?>("LastEventLastParityKind");
		
		/// <summary>
		/// Propriété représentant EntityValueProperty LastEventLastParityNature
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, Lanlavik.Porc.Core.Breeding.BreedingEventNature?> LastEventLastParityNatureProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, Lanlavik.Porc.Core.Breeding.BreedingEventNature?>("LastEventLastParityNature");
		
		/// <summary>
		/// Propriété représentant EntityValueProperty LastEventLastParityDate
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, System.Nullable<System.DateTime>> LastEventLastParityDateProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, System.Nullable<System.DateTime>>("LastEventLastParityDate");
		
		/// <summary>
		/// Propriété représentant EntityValueProperty LastEventLastParityParity
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, System.Nullable<int>> LastEventLastParityParityProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, System.Nullable<int>>("LastEventLastParityParity");
		
		/// <summary>
		/// Propriété représentant EntityValueProperty LastEventLastParityBatchId
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, System.Nullable<System.Guid>> LastEventLastParityBatchIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, System.Nullable<System.Guid>>("LastEventLastParityBatchId");
		
		/// <summary>
		/// Propriété représentant EntityValueProperty ExistsCovering
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, System.Nullable<bool>> ExistsCoveringProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResult, Lanlavik.Porc.Core.Breeding.Reports.Lookups.SowResultView, System.Nullable<bool>>("ExistsCovering");
		public string LastEventKindDisplay { get {return Lanlavik.Porc.Core.Breeding.BreederRule.GetLastEventKindLabel(this.EntryDate.Value, this.LastEventLastParityDate, this.LastEventLastParityKind, this.LastEventLastParityNature, this.OutputDate, this.OutputNature);} }
		
		public string LastEventParityDisplay { get {return Lanlavik.Porc.Core.Breeding.SowRule.GetParityLabel(this.EntryParity.GetValueOrDefault(0), this.LastEventLastParityParity, this.ExistsCovering.GetValueOrDefault());} }

		public System.Nullable<DateTime> LastEventDateDisplay { get {return Lanlavik.Porc.Core.Breeding.BreederRule.GetLastEventDate(this.EntryDate.Value, this.LastEventLastParityDate);} }

		public string RegisterNoForSort { get {return Lanlavik.Porc.Core.Breeding.BreederRule.RegisterNoForSort(this.RegisterNo);} }
		
		/// <summary>
		/// Gets or sets the Id value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid Id
		{
			get
			{
				return this.GetValue<System.Guid>(IdProperty);
			}
			set
			{
				this.SetValue<System.Guid>(IdProperty, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the ProductionUnitId value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid ProductionUnitId
		{
			get
			{
				return this.GetValue<System.Guid>(ProductionUnitIdProperty);
			}
			set
			{
				this.SetValue<System.Guid>(ProductionUnitIdProperty, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the RegisterNo value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string RegisterNo
		{
			get
			{
				return this.GetValue<string>(RegisterNoProperty);
			}
			set
			{
				this.SetValue<string>(RegisterNoProperty, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the AdditionalNo value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string AdditionalNo
		{
			get
			{
				return this.GetValue<string>(AdditionalNoProperty);
			}
			set
			{
				this.SetValue<string>(AdditionalNoProperty, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the EarTagNo value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string EarTagNo
		{
			get
			{
				return this.GetValue<string>(EarTagNoProperty);
			}
			set
			{
				this.SetValue<string>(EarTagNoProperty, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the BirthDate value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> BirthDate
		{
			get
			{
				return this.GetValue<System.Nullable<System.DateTime>>(BirthDateProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.DateTime>>(BirthDateProperty, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the EntryDate value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> EntryDate
		{
			get
			{
				return this.GetValue<System.Nullable<System.DateTime>>(EntryDateProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.DateTime>>(EntryDateProperty, value);
			}
		}
		
		public System.Nullable<int> ParityForSort { get {return Lanlavik.Porc.Core.Breeding.SowRule.GetParityForSort(this.EntryParity.GetValueOrDefault(0), this.LastEventLastParityParity, this.ExistsCovering.GetValueOrDefault());} }
		
		
		/// <summary>
		/// Gets or sets the EntryParity value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> EntryParity
		{
			get
			{
				return this.GetValue<System.Nullable<int>>(EntryParityProperty);
			}
			set
			{
				this.SetValue<System.Nullable<int>>(EntryParityProperty, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the OutputDate value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> OutputDate
		{
			get
			{
				return this.GetValue<System.Nullable<System.DateTime>>(OutputDateProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.DateTime>>(OutputDateProperty, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the OutputNature value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature> OutputNature
		{
			get
			{
				return this.GetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>(OutputNatureProperty);
			}
			set
			{
				this.SetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>(OutputNatureProperty, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the LocalizationId value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> LocalizationId
		{
			get
			{
				return this.GetValue<System.Nullable<System.Guid>>(LocalizationIdProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Guid>>(LocalizationIdProperty, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the LastEventLastParityKind value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind> LastEventLastParityKind
		{
			get
			{
				return this.GetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>>(LastEventLastParityKindProperty);
			}
			set
			{
				this.SetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>>(LastEventLastParityKindProperty, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the LastEventLastParityNature value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature> LastEventLastParityNature
		{
			get
			{
				return this.GetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>(LastEventLastParityNatureProperty);
			}
			set
			{
				this.SetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>(LastEventLastParityNatureProperty, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the LastEventLastParityDate value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> LastEventLastParityDate
		{
			get
			{
				return this.GetValue<System.Nullable<System.DateTime>>(LastEventLastParityDateProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.DateTime>>(LastEventLastParityDateProperty, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the LastEventLastParityParity value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> LastEventLastParityParity
		{
			get
			{
				return this.GetValue<System.Nullable<int>>(LastEventLastParityParityProperty);
			}
			set
			{
				this.SetValue<System.Nullable<int>>(LastEventLastParityParityProperty, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the LastEventLastParityBatchId value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> LastEventLastParityBatchId
		{
			get
			{
				return this.GetValue<System.Nullable<System.Guid>>(LastEventLastParityBatchIdProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Guid>>(LastEventLastParityBatchIdProperty, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the ExistsCovering value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<bool> ExistsCovering
		{
			get
			{
				return this.GetValue<System.Nullable<bool>>(ExistsCoveringProperty);
			}
			set
			{
				this.SetValue<System.Nullable<bool>>(ExistsCoveringProperty, value);
			}
		}
	}
}
