using System;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Weanings.InputBreedingWeaning
{
	/// <summary>
	/// Provides a display of <see cref="Lanlavik.Porc.Core.Breeding.Inputs.Weanings.InputBreedingWeaning.WeaningPigletHealthTreatment" />.
	/// </summary>
	public class WeaningPigletHealthTreatmentView
		: EntityViewBase<WeaningPigletHealthTreatment>
	{
		/// <summary>
		/// Instance of the view element
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<WeaningPigletHealthTreatment, WeaningPigletHealthTreatmentView> WeaningPigletHealthTreatmentViewInstance = new EntityInstanceProperty<WeaningPigletHealthTreatment, WeaningPigletHealthTreatmentView>();

		/// <summary>
		/// Description of element <see cref="WeaningPigletHealthTreatment.Id"/> (<see cref="WeaningPigletHealthTreatmentView.Id"/>)
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WeaningPigletHealthTreatment, WeaningPigletHealthTreatmentView, System.Guid> IdProperty = new EntityValueProperty<WeaningPigletHealthTreatment, WeaningPigletHealthTreatmentView, System.Guid>("Id");

		/// <summary>
		/// Description of element <see cref="WeaningPigletHealthTreatment.PigletNumber"/> (<see cref="WeaningPigletHealthTreatmentView.PigletNumber"/>)
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WeaningPigletHealthTreatment, WeaningPigletHealthTreatmentView, System.Nullable<int>> PigletNumberProperty = new EntityValueProperty<WeaningPigletHealthTreatment, WeaningPigletHealthTreatmentView, System.Nullable<int>>("PigletNumber");

		/// <summary>
		/// Description of element <see cref="WeaningPigletHealthTreatment.TreatmentDate"/> (<see cref="WeaningPigletHealthTreatmentView.TreatmentDate"/>)
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WeaningPigletHealthTreatment, WeaningPigletHealthTreatmentView, System.Nullable<System.DateTime>> TreatmentDateProperty = new EntityValueProperty<WeaningPigletHealthTreatment, WeaningPigletHealthTreatmentView, System.Nullable<System.DateTime>>("TreatmentDate");
		#region Properties
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid Id {
			get {
				return GetValue(IdProperty);
			}
			set {
				SetValue(IdProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> PigletNumber {
			get {
				return GetValue(PigletNumberProperty);
			}
			set {
				SetValue(PigletNumberProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> TreatmentDate {
			get {
				return GetValue(TreatmentDateProperty);
			}
			set {
				SetValue(TreatmentDateProperty, value);
			}
		}
		#endregion
	}
}
