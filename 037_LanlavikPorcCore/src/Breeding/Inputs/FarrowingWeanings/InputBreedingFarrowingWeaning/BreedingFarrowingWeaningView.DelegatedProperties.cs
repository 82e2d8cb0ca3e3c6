using System;
using System.CodeDom.Compiler;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning
{
	/// <summary>
	/// Classe de vue pour <see cref="BreedingFarrowingWeaning"/>.
	/// </summary>
	public partial class BreedingFarrowingWeaningView : EntityViewBase<BreedingFarrowingWeaning>
	{
		#region Propriétés déléguées

		/// <summary>
		/// Nombre de mort-nés ou portée morte.
		/// <para>Correspond à la propriété <see cref="BreedingFarrowingWeaning.StillbornNumber"/>.</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? StillbornNumber
		{
			get { return GetValue(StillbornNumberProperty); }
			set { SetValue(StillbornNumberProperty, value); }
		}

		/// <summary>
		/// Total de porcelets nés.
		/// <para>Correspond à la propriété <see cref="BreedingFarrowingWeaning.TotalBornNumber"/>.</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? TotalBornNumber
		{
			get { return GetValue(TotalBornNumberProperty); }
			set { SetValue(TotalBornNumberProperty, value); }
		}

		/// <summary>
		/// Nombre de momies ou anormaux.
		/// <para>Correspond à la propriété <see cref="BreedingFarrowingWeaning.MummifiedNumber"/>.</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? MummifiedNumber
		{
			get { return GetValue(MummifiedNumberProperty); }
			set { SetValue(MummifiedNumberProperty, value); }
		}

		/// <summary>
		/// Nombre de mâles nés vifs.
		/// <para>Correspond à la propriété <see cref="BreedingFarrowingWeaning.MaleLivebornNumber"/>.</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? MaleLivebornNumber
		{
			get { return GetValue(MaleLivebornNumberProperty); }
			set { SetValue(MaleLivebornNumberProperty, value); }
		}

		/// <summary>
		/// Nombre de femelles nées vives.
		/// <para>Correspond à la propriété <see cref="BreedingFarrowingWeaning.FemaleLivebornNumber"/>.</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? FemaleLivebornNumber
		{
			get { return GetValue(FemaleLivebornNumberProperty); }
			set { SetValue(FemaleLivebornNumberProperty, value); }
		}

		/// <summary>
		/// Nombre de porcelets parachevés ou adoptés.
		/// <para>Correspond à la propriété <see cref="BreedingFarrowingWeaning.AdoptedNumber"/>.</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? AdoptedNumber
		{
			get { return GetValue(AdoptedNumberProperty); }
			set { SetValue(AdoptedNumberProperty, value); }
		}

		/// <summary>
		/// Nombre de porcelets retirés.
		/// <para>Correspond à la propriété <see cref="BreedingFarrowingWeaning.RemovedNumber"/>.</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? RemovedNumber
		{
			get { return GetValue(RemovedNumberProperty); }
			set { SetValue(RemovedNumberProperty, value); }
		}

		/// <summary>
		/// Nombre de porcelets morts.
		/// <para>Correspond à la propriété <see cref="BreedingFarrowingWeaning.DeadNumber"/>.</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? DeadNumber
		{
			get { return GetValue(DeadNumberProperty); }
			set { SetValue(DeadNumberProperty, value); }
		}

		/// <summary>
		/// Nombre de porcelets gardés en engraissement par les éleveurs.
		/// </summary>
		/// <remarks>
		/// <para><see cref="EntityView.Attributes"/> = <see cref="AttributesMask.ThisField"/>.</para>
		/// <para>Correspond à la propriété <see cref="BreedingFarrowingWeaning.KeptNumber"/>.</para>
		/// </remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? KeptNumber
		{
			get { return GetValue(KeptNumberProperty); }
			set { SetValue(KeptNumberProperty, value); }
		}

		/// <summary>
		/// Poids total en kg des nés vivants.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? LivebornTotalWeight
		{
			get { return GetValue(LivebornTotalWeightProperty); }
			set { SetValue(LivebornTotalWeightProperty, value); }
		}
		
		/// <summary>
		/// Identifiant de l'opérateur affecté à la réalisation de la mise bas.
		/// <para>Correspond à la propriété <see cref="BreedingFarrowingWeaning.FarrowingOperatorId"/>.</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid? FarrowingOperatorId
		{
			get { return GetValue(FarrowingOperatorIdProperty); }
			set { SetValue(FarrowingOperatorIdProperty, value); }
		}
		/// <summary>
		/// Valeurs de remarques associées à la mise bas.
		/// </summary>
		/// <remarks>
		/// <para>Définit la propriété <see cref="T:Lanlavik.Windows.Data.PropertyDescription.EntityAccessor`2">accesseur</see> <see cref="FarrowingRemarkValuesProperty"/>.</para>
		/// </remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView FarrowingRemarkValues
		{
			get { return base.GetValue(FarrowingRemarkValuesProperty); }
		}
		/// <summary>
		/// Valeurs de remarques associées à la portée.
		/// </summary>
		/// <remarks>
		/// <para>Définit la propriété <see cref="T:Lanlavik.Windows.Data.PropertyDescription.EntityAccessor`2">accesseur</see> <see cref="PigletsRemarkValuesProperty"/>.</para>
		/// </remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView PigletsRemarkValues
		{
			get { return base.GetValue(PigletsRemarkValuesProperty); }
		}
		/// <summary>
		/// Mortalité des porcelets.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Windows.Data.ListView<Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValueView> PigletMortalityValues
		{
			get { return GetValue(PigletMortalityValuesProperty); }
		}
		/// <summary>
		/// Indique si l'on force la crétion d'une bande à la validation.
		/// </summary>
		/// <remarks>
		/// <para><see cref="EntityView.Attributes"/> = <see cref="AttributesMask.ThisField"/>.</para>
		/// </remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<bool> ForceCoveringCreation
		{
			get { return GetValue(ForceCoveringCreationProperty); }
			set { SetValue(ForceCoveringCreationProperty, value); }
		}

		/// <summary>
		/// Indique s'il existe au moins un élevage pour la saillie de l'enregistrement courant.
		/// </summary>
		/// <remarks>
		/// <para><see cref="EntityView.Attributes"/> = <see cref="AttributesMask.ThisField"/>.</para>
		/// </remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<bool> ExistChild 
		{
			get { return GetValue(ExistChildProperty); }
			set { SetValue(ExistChildProperty, value); }
		}

		/// <summary>
		/// Identifiant de l'année-semaine.
		/// </summary>
		/// <remarks>
		/// <para>"Vue utilisée pour le calcul des prises de rendez-vous".</para>
		/// <para><see cref="EntityView.Attributes"/> = <see cref="AttributesMask.ThisField"/>.</para>
		/// </remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid? FarrowingLocalizationId 
		{
			get { return GetValue(FarrowingLocalizationIdProperty); }
			set { SetValue(FarrowingLocalizationIdProperty, value); }
		}

		/// <summary>
		/// Plus petite date de prise de traitement renseignée sur les porcelets présents à la mise bas.
		/// </summary>
		/// <remarks>
		/// <para><see cref="EntityView.Attributes"/> = <see cref="AttributesMask.ThisField"/>.</para>
		/// </remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<DateTime> MinPigletHealthTreatmentDate
		{
			get { return GetValue(MinPigletHealthTreatmentDateProperty); }
			set { SetValue(MinPigletHealthTreatmentDateProperty, value); }
		}

		/// <summary>
		/// Traitement des porcelets.
		/// </summary>
		/// <remarks>
		/// <para><see cref="EntityView.Attributes"/> = <see cref="AttributesMask.None"/>.</para>
		/// </remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Windows.Data.ListView<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.FarrowingWeaningPigletHealthTreatmentView> PigletHealthTreatments
		{
			get { return GetValue(PigletHealthTreatmentsProperty); }
		}

		/// <summary>
		/// Identifiant de la race des porcelets.
		/// </summary>
		/// <remarks>
		/// <para>Vue utilisée pour retrouver la race de la femelle reproductrice qui a accueilli la nouvelle portée.</para>
		/// <para><see cref="EntityView.Attributes"/> = <see cref="AttributesMask.ThisField"/>.</para>
		/// </remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Guid> ChildBreedId 
		{
			get { return GetValue(ChildBreedIdProperty); }
			set { SetValue(ChildBreedIdProperty, value); }
		}

		/// <summary>
		/// Indique s'il existe des repères appliqués aux porcelets présents à la mise bas.
		/// </summary>
		/// <remarks>
		/// <para><see cref="EntityView.Attributes"/> = <see cref="AttributesMask.ThisField"/>.</para>
		/// </remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<bool> ExistBreederTattooing 
		{
			get { return GetValue(ExistBreederTattooingProperty); }
			set { SetValue(ExistBreederTattooingProperty, value); }
		}

		/// <summary>
		/// Nombre de femelles ayant des repères.
		/// </summary>
		/// <remarks>
		/// <para><see cref="EntityView.Attributes"/> = <see cref="AttributesMask.ThisField"/>.</para>
		/// </remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> FemalesTattooingNumber 
		{
			get { return GetValue(FemalesTattooingNumberProperty); }
			set { SetValue(FemalesTattooingNumberProperty, value); }
		}

		/// <summary>
		/// Nombre de mâles ayant des repères.
		/// </summary>
		/// <remarks>
		/// <para><see cref="EntityView.Attributes"/> = <see cref="AttributesMask.ThisField"/>.</para>
		/// </remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> MalesTattooingNumber 
		{
			get { return GetValue(MalesTattooingNumberProperty); }
			set { SetValue(MalesTattooingNumberProperty, value); }
		}

		/// <summary>
		/// Nombre de mort-nés ayant des repères.
		/// </summary>
		/// <remarks>
		/// <para><see cref="EntityView.Attributes"/> = <see cref="AttributesMask.ThisField"/>.</para>
		/// </remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> StillbornsTattooingNumber 
		{
			get { return GetValue(StillbornsTattooingNumberProperty); }
			set { SetValue(StillbornsTattooingNumberProperty, value); }
		}

		/// <summary>
		/// Plus petite date de tous les événements de mortalité des repères d'éleveurs.
		/// </summary>
		/// <remarks>
		/// <para><see cref="EntityView.Attributes"/> = <see cref="AttributesMask.ThisField"/>.</para>
		/// </remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<DateTime> TattooingsMortalityMinDate 
		{
			get { return GetValue(TattooingsMortalityMinDateProperty); }
			set { SetValue(TattooingsMortalityMinDateProperty, value); }
		}

		/// <summary>
		/// Identifiant du sevrage associé.
		/// <para>Correspond à la propriété <see cref="BreedingFarrowingWeaning.WeaningId"/>.</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid WeaningId
		{
			get { return GetValue(WeaningIdProperty); }
			set { SetValue(WeaningIdProperty, value); }
		}

		/// <summary>
		/// Indique si une cull est à réaliser suite au sevrage.
		/// <para>Correspond à la propriété <see cref="BreedingFarrowingWeaning.ToCull"/>.</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<bool> ToCull
		{
			get { return GetValue(ToCullProperty); }
			set { SetValue(ToCullProperty, value); }
		}

		/// <summary>
		/// Date du sevrage.
		/// <para>Correspond à la propriété <see cref="BreedingFarrowingWeaning.WeaningDate"/>.</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<DateTime> WeaningDate
		{
			get { return GetValue(WeaningDateProperty); }
			set { SetValue(WeaningDateProperty, value); }
		}

		/// <summary>
		/// Age des porcelets au sevrage en jour.
		/// <para>Correspond à la propriété <see cref="BreedingFarrowingWeaning.PigletsAge"/>.</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> PigletsAge
		{
			get { return GetValue(PigletsAgeProperty); }
			set { SetValue(PigletsAgeProperty, value); }
		}

		/// <summary>
		/// Pour combien de porcelets le sevrage partiel entre dans la portée.
		/// </summary>
		/// <remarks>
		/// <para>Valeur doit être supérieure ou égale à zéro.</para>
		/// <para>Exemple: dans le cas d'un sevrage partiel, vu avec le directeur technique, de 5 porcelets pour une portée de 9, on entrera la valeur '5'.</para>
		/// <para>Cette valeur est a mettre à jour par l'utilisateur lors du sevrage partiel. La valeur par défaut doit être '0'.</para>
		/// <para><see cref="EntityView.Attributes"/> = <see cref="AttributesMask.ThisField"/>.</para>
		/// <para>Correspond à la propriété <see cref="BreedingFarrowingWeaning.WeanedByNumber"/>.</para>
		/// </remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> WeanedByNumber
		{
			get { return GetValue(WeanedByNumberProperty); }
			set { SetValue(WeanedByNumberProperty, value); }
		}
		/// <summary>
		/// A combien de porcelets (vif après traitement) correspond le sevrage.
		/// </summary>
		/// <remarks>
		/// <para><see cref="EntityView.Attributes"/> = <see cref="AttributesMask.ThisField"/>.</para>
		/// <para>Correspond à la propriété <see cref="BreedingFarrowingWeaning.WeanedOfNumber"/>.</para>
		/// </remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> WeanedOfNumber
		{
			get { return GetValue(WeanedOfNumberProperty); }
			set { SetValue(WeanedOfNumberProperty, value); }
		}

		/// <summary>
		/// Poids total en kg des porcelets sevrés.
		/// </summary>
		/// <remarks>
		/// <para><see cref="EntityView.Attributes"/> = <see cref="AttributesMask.ThisField"/>.</para>
		/// <para>Correspond à la propriété <see cref="BreedingFarrowingWeaning.WeanedTotalWeight"/>.</para>
		/// </remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? WeanedTotalWeight
		{
			get { return GetValue(WeanedTotalWeightProperty); }
			set { SetValue(WeanedTotalWeightProperty, value); }
		}

		/// <summary>
		/// A combien de porcelets correspondait le sevrage partiel.
		/// <para>Correspond à la propriété <see cref="BreedingFarrowingWeaning.PartialWeanedByNumber"/>.</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> PartialWeanedByNumber
		{
			get { return GetValue(PartialWeanedByNumberProperty); }
			set { SetValue(PartialWeanedByNumberProperty, value); }
		}

		/// <summary>
		/// Identifiant de l'opérateur affecté à la réalisation du sevrage.
		/// <para>Correspond à la propriété <see cref="BreedingFarrowingWeaning.WeaningOperatorId"/>.</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid? WeaningOperatorId
		{
			get { return GetValue(WeaningOperatorIdProperty); }
			set { SetValue(WeaningOperatorIdProperty, value); }
		}

		/// <summary>
		/// Valeurs de remarques associées au sevrage.
		/// </summary>
		/// <remarks>
		/// <para>Définit la propriété <see cref="T:Lanlavik.Windows.Data.PropertyDescription.EntityAccessor`2">accesseur</see> <see cref="WeaningRemarkValuesProperty"/>.</para>
		/// </remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView WeaningRemarkValues
		{
			get { return base.GetValue(WeaningRemarkValuesProperty); }
		}
		/// <summary>
		/// Identifiant de l'année-semaine à sa position à la date du sevrage.
		/// </summary>
		/// <remarks>
		/// <para>"Vue utilisée pour retrouver la composition de la truie à la date du sevrage".</para>
		/// <para><see cref="EntityView.Attributes"/> = <see cref="AttributesMask.None"/>.</para>
		/// </remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Guid> WeaningLocalizationId 
		{
			get { return GetValue(WeaningLocalizationIdProperty); }
			set { SetValue(WeaningLocalizationIdProperty, value); }
		}
		/// <summary>
		/// Plus grande date de prise de traitement renseignée sur les porcelets présents à la mise bas.
		/// </summary>
		/// <remarks>
		/// <para><see cref="EntityView.Attributes"/> = <see cref="AttributesMask.ThisField"/>.</para>
		/// </remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<DateTime> MaxPigletHealthTreatmentDate
		{
			get { return GetValue(MaxPigletHealthTreatmentDateProperty); }
			set { SetValue(MaxPigletHealthTreatmentDateProperty, value); }
		}
		#endregion
	}
}
