using System;
using System.CodeDom.Compiler;

using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning
{
	/// <summary>
	/// Classe de vue pour <see cref="FarrowingWeaningPigletHealthTreatment"/>.
	/// </summary>
	public class FarrowingWeaningPigletHealthTreatmentView : EntityViewBase<FarrowingWeaningPigletHealthTreatment>
	{
		#region Déclarations

		/// <summary>
		/// Le descripteur de l'<see cref="EntityInstanceProperty{TEntity,TView}">instance de la vue elle-même</see><para>Vue utilisée dans <see cref="BreedingFarrowingWeaningView"/>.</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<FarrowingWeaningPigletHealthTreatment, FarrowingWeaningPigletHealthTreatmentView> FarrowingWeaningPigletHealthTreatmentViewInstance;

		/// <summary>
		/// Le descripteur de la propriété <see cref="Id"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FarrowingWeaningPigletHealthTreatment, FarrowingWeaningPigletHealthTreatmentView, Guid> IdProperty;
		/// <summary>
		/// Le descripteur de la propriété <see cref="PigletNumber"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FarrowingWeaningPigletHealthTreatment, FarrowingWeaningPigletHealthTreatmentView, Nullable<int>> PigletNumberProperty;
		/// <summary>
		/// Le descripteur de la propriété <see cref="TreatmentDate"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FarrowingWeaningPigletHealthTreatment, FarrowingWeaningPigletHealthTreatmentView, Nullable<DateTime>> TreatmentDateProperty;

		#endregion

		#region Constructeurs statiques

		static FarrowingWeaningPigletHealthTreatmentView()
		{
			FarrowingWeaningPigletHealthTreatmentViewInstance = new EntityInstanceProperty<FarrowingWeaningPigletHealthTreatment, FarrowingWeaningPigletHealthTreatmentView>();

			IdProperty = new EntityValueProperty<FarrowingWeaningPigletHealthTreatment, FarrowingWeaningPigletHealthTreatmentView, Guid>("Id");
			PigletNumberProperty = new EntityValueProperty<FarrowingWeaningPigletHealthTreatment, FarrowingWeaningPigletHealthTreatmentView, Nullable<int>>("PigletNumber");
			TreatmentDateProperty = new EntityValueProperty<FarrowingWeaningPigletHealthTreatment, FarrowingWeaningPigletHealthTreatmentView, Nullable<DateTime>>("TreatmentDate");
		}

		#endregion

		#region Propriétés déléguées

		/// <summary>
		/// Identifiant.
		/// <para>Correspond à la propriété <see cref="FarrowingWeaningPigletHealthTreatment.Id"/>.</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid Id
		{
			get { return GetValue(IdProperty); }
			set { SetValue(IdProperty, value); }
		}

		/// <summary>
		/// Numéro du porcelet.
		/// <para>Pas d'unité.</para>
		/// <para>Correspond à la propriété <see cref="FarrowingWeaningPigletHealthTreatment.PigletNumber"/>.</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<int> PigletNumber
		{
			get { return GetValue(PigletNumberProperty); }
			set { SetValue(PigletNumberProperty, value); }
		}

		/// <summary>
		/// Date de traitement.
		/// <para>Correspond à la propriété <see cref="FarrowingWeaningPigletHealthTreatment.TreatmentDate"/>.</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<DateTime> TreatmentDate
		{
			get { return GetValue(TreatmentDateProperty); }
			set { SetValue(TreatmentDateProperty, value); }
		}

		#endregion

	}
}
