using System;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Rights;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
	//------------------------------------------------------------------------------
	// ATTENTION :
	// Le code ci-dessous est régénéré à chaque Build à partir des définitions des entités.
	// Toute modification, y compris commentaire, risque d'être écrasée à ce moment.
	//------------------------------------------------------------------------------

	/// <summary>
	/// Type EntityView privé permettant l'accès aux données de l'entité UISowSheetBreedingWeaning
	/// </summary>
	public partial class UISowSheetBreedingWeaningView
	{
		/// <summary>
		/// Propriété d'instance UISowSheetBreedingWeaningViewInstance
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<UISowSheetBreedingWeaning, UISowSheetBreedingWeaningView> UISowSheetBreedingWeaningViewInstance = new EntityInstanceProperty<UISowSheetBreedingWeaning, UISowSheetBreedingWeaningView>();


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		/// <summary>
		/// Propriété déclarés AdoptedNumber
		/// </summary>
		public static readonly EntityValueProperty<UISowSheetBreedingWeaning, UISowSheetBreedingWeaningView, System.Nullable<int>> AdoptedNumberProperty = new EntityValueProperty<UISowSheetBreedingWeaning, UISowSheetBreedingWeaningView, System.Nullable<int>>("AdoptedNumber");

		/// <summary>
		///Propriété réecrite AdoptedNumber
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> AdoptedNumber
		{
			get
			{
				return this.GetValue<System.Nullable<int>>(AdoptedNumberProperty);
			}
			set
			{
				this.SetValue<System.Nullable<int>>(AdoptedNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		/// <summary>
		/// Propriété déclarés RemovedNumber
		/// </summary>
		public static readonly EntityValueProperty<UISowSheetBreedingWeaning, UISowSheetBreedingWeaningView, System.Nullable<int>> RemovedNumberProperty = new EntityValueProperty<UISowSheetBreedingWeaning, UISowSheetBreedingWeaningView, System.Nullable<int>>("RemovedNumber");

		/// <summary>
		///Propriété réecrite RemovedNumber
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> RemovedNumber
		{
			get
			{
				return this.GetValue<System.Nullable<int>>(RemovedNumberProperty);
			}
			set
			{
				this.SetValue<System.Nullable<int>>(RemovedNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		/// <summary>
		/// Propriété déclarés DeadNumber
		/// </summary>
		public static readonly EntityValueProperty<UISowSheetBreedingWeaning, UISowSheetBreedingWeaningView, System.Nullable<int>> DeadNumberProperty = new EntityValueProperty<UISowSheetBreedingWeaning, UISowSheetBreedingWeaningView, System.Nullable<int>>("DeadNumber");

		/// <summary>
		///Propriété réecrite DeadNumber
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> DeadNumber
		{
			get
			{
				return this.GetValue<System.Nullable<int>>(DeadNumberProperty);
			}
			set
			{
				this.SetValue<System.Nullable<int>>(DeadNumberProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		/// <summary>
		/// Propriété déclarés PigletsRemarkValues
		/// </summary>
		public static readonly EntityReferenceProperty<UISowSheetBreedingWeaning, UISowSheetBreedingWeaningView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView> PigletsRemarkValuesProperty = new EntityReferenceProperty<UISowSheetBreedingWeaning, UISowSheetBreedingWeaningView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView>("PigletsRemarkValues");

		/// <summary>
		///Propriété réecrite PigletsRemarkValues
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView PigletsRemarkValues
		{
			get
			{
				return this.GetValue<Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView>(PigletsRemarkValuesProperty);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		/// <summary>
		/// Propriété déclarés PigletMortalityValues
		/// </summary>
		public static readonly EntityListProperty<UISowSheetBreedingWeaning, UISowSheetBreedingWeaningView, Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValue, Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValueView> PigletMortalityValuesProperty = new EntityListProperty<UISowSheetBreedingWeaning, UISowSheetBreedingWeaningView, Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValue, Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValueView>("PigletMortalityValues");

		/// <summary>
		///Propriété réecrite PigletMortalityValues
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Windows.Data.ListView<Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValueView> PigletMortalityValues
		{
			get
			{
				return this.GetValue<Lanlavik.Windows.Data.ListView<Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValueView>>(PigletMortalityValuesProperty);
			}
		}

	}
}
