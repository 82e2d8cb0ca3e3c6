using System.CodeDom.Compiler;
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.ChangeLocalizations.InputChangeLocalization
{
	/// <summary>
	///  Edition d'une localisation d'une truie
	/// </summary>
	[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	public partial class ChangeLocalizationSowView : EntityViewBase<ChangeLocalizationSow>
	{
		/// <summary>
		/// Instance property ChangeLocalizationSowViewInstance.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<ChangeLocalizationSow, ChangeLocalizationSowView>
			ChangeLocalizationSowViewInstance
				= new EntityInstanceProperty<ChangeLocalizationSow, ChangeLocalizationSowView>();
			
		/// <summary>
		/// Gets or sets the Id value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid Id
		{
			get { return GetValue<System.Guid>(IdProperty); }
			set { SetValue<System.Guid>(IdProperty, value); }
		}
		
		/// <summary>
		/// IP Id property descriptor.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ChangeLocalizationSow, ChangeLocalizationSowView,System.Guid>
			IdProperty
				= new EntityValueProperty<ChangeLocalizationSow, ChangeLocalizationSowView, System.Guid>("Id");
			
		/// <summary>
		/// Gets or sets the AdditionalNo value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string AdditionalNo
		{
			get { return GetValue<string>(AdditionalNoProperty); }
			set { SetValue<string>(AdditionalNoProperty, value); }
		}
		
		/// <summary>
		/// IP AdditionalNo property descriptor.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ChangeLocalizationSow, ChangeLocalizationSowView,string>
			AdditionalNoProperty
				= new EntityValueProperty<ChangeLocalizationSow, ChangeLocalizationSowView, string>("AdditionalNo");
			
		/// <summary>
		/// Gets or sets the RegisterNo value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string RegisterNo
		{
			get { return GetValue<string>(RegisterNoProperty); }
			set { SetValue<string>(RegisterNoProperty, value); }
		}
		
		/// <summary>
		/// IP RegisterNo property descriptor.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ChangeLocalizationSow, ChangeLocalizationSowView,string>
			RegisterNoProperty
				= new EntityValueProperty<ChangeLocalizationSow, ChangeLocalizationSowView, string>("RegisterNo");
			
		/// <summary>
		/// Gets or sets the EntryDate value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> EntryDate
		{
			get { return GetValue<System.Nullable<System.DateTime>>(EntryDateProperty); }
			set { SetValue<System.Nullable<System.DateTime>>(EntryDateProperty, value); }
		}
		
		/// <summary>
		/// IP EntryDate property descriptor.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ChangeLocalizationSow, ChangeLocalizationSowView,System.Nullable<System.DateTime>>
			EntryDateProperty
				= new EntityValueProperty<ChangeLocalizationSow, ChangeLocalizationSowView, System.Nullable<System.DateTime>>("EntryDate");
			
		/// <summary>
		/// Gets or sets the OutputDate value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> OutputDate
		{
			get { return GetValue<System.Nullable<System.DateTime>>(OutputDateProperty); }
			set { SetValue<System.Nullable<System.DateTime>>(OutputDateProperty, value); }
		}
		
		/// <summary>
		/// IP OutputDate property descriptor.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ChangeLocalizationSow, ChangeLocalizationSowView,System.Nullable<System.DateTime>>
			OutputDateProperty
				= new EntityValueProperty<ChangeLocalizationSow, ChangeLocalizationSowView, System.Nullable<System.DateTime>>("OutputDate");
			
		/// <summary>
		/// Gets or sets the EntryParity value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> EntryParity
		{
			get { return GetValue<System.Nullable<int>>(EntryParityProperty); }
			set { SetValue<System.Nullable<int>>(EntryParityProperty, value); }
		}
		
		/// <summary>
		/// IP EntryParity property descriptor.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ChangeLocalizationSow, ChangeLocalizationSowView,System.Nullable<int>>
			EntryParityProperty
				= new EntityValueProperty<ChangeLocalizationSow, ChangeLocalizationSowView, System.Nullable<int>>("EntryParity");
			
		/// <summary>
		/// Gets or sets the HasCovering value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<bool> HasCovering
		{
			get { return GetValue<System.Nullable<bool>>(HasCoveringProperty); }
			set { SetValue<System.Nullable<bool>>(HasCoveringProperty, value); }
		}
		
		/// <summary>
		/// IP HasCovering property descriptor.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ChangeLocalizationSow, ChangeLocalizationSowView,System.Nullable<bool>>
			HasCoveringProperty
				= new EntityValueProperty<ChangeLocalizationSow, ChangeLocalizationSowView, System.Nullable<bool>>("HasCovering");
			
		/// <summary>
		/// Gets or sets the LastEventLastParityKind value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind> LastEventLastParityKind
		{
			get { return GetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>>(LastEventLastParityKindProperty); }
			set { SetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>>(LastEventLastParityKindProperty, value); }
		}
		
		/// <summary>
		/// IP LastEventLastParityKind property descriptor.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ChangeLocalizationSow, ChangeLocalizationSowView,System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>>
			LastEventLastParityKindProperty
				= new EntityValueProperty<ChangeLocalizationSow, ChangeLocalizationSowView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>>("LastEventLastParityKind");
			
		/// <summary>
		/// Gets or sets the LastEventLastParityNature value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature> LastEventLastParityNature
		{
			get { return GetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>(LastEventLastParityNatureProperty); }
			set { SetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>(LastEventLastParityNatureProperty, value); }
		}
		
		/// <summary>
		/// IP LastEventLastParityNature property descriptor.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ChangeLocalizationSow, ChangeLocalizationSowView,System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>
			LastEventLastParityNatureProperty
				= new EntityValueProperty<ChangeLocalizationSow, ChangeLocalizationSowView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>("LastEventLastParityNature");
			
		/// <summary>
		/// Gets or sets the LastEventLastParityDate value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> LastEventLastParityDate
		{
			get { return GetValue<System.Nullable<System.DateTime>>(LastEventLastParityDateProperty); }
			set { SetValue<System.Nullable<System.DateTime>>(LastEventLastParityDateProperty, value); }
		}
		
		/// <summary>
		/// IP LastEventLastParityDate property descriptor.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ChangeLocalizationSow, ChangeLocalizationSowView,System.Nullable<System.DateTime>>
			LastEventLastParityDateProperty
				= new EntityValueProperty<ChangeLocalizationSow, ChangeLocalizationSowView, System.Nullable<System.DateTime>>("LastEventLastParityDate");
			
		/// <summary>
		/// Gets or sets the LastEventLastParityParity value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> LastEventLastParityParity
		{
			get { return GetValue<System.Nullable<int>>(LastEventLastParityParityProperty); }
			set { SetValue<System.Nullable<int>>(LastEventLastParityParityProperty, value); }
		}
		
		/// <summary>
		/// IP LastEventLastParityParity property descriptor.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ChangeLocalizationSow, ChangeLocalizationSowView,System.Nullable<int>>
			LastEventLastParityParityProperty
				= new EntityValueProperty<ChangeLocalizationSow, ChangeLocalizationSowView, System.Nullable<int>>("LastEventLastParityParity");
			
		/// <summary>
		/// Gets or sets the LocalizationId value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> LocalizationId
		{
			get { return GetValue<System.Nullable<System.Guid>>(LocalizationIdProperty); }
			set { SetValue<System.Nullable<System.Guid>>(LocalizationIdProperty, value); }
		}
		
		/// <summary>
		/// IP LocalizationId property descriptor.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ChangeLocalizationSow, ChangeLocalizationSowView,System.Nullable<System.Guid>>
			LocalizationIdProperty
				= new EntityValueProperty<ChangeLocalizationSow, ChangeLocalizationSowView, System.Nullable<System.Guid>>("LocalizationId");
	}
}
