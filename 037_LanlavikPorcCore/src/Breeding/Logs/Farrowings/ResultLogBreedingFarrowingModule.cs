using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Breeding.Logs.Farrowings
{
	public class ResultLogBreedingFarrowingModule : POLogListModule<LogBreedingFarrowing, ResultLogBreedingFarrowing.LogBreedingFarrowingView, FilterLogBreedingFarrowing, ResultLogBreedingFarrowing.FilterLogBreedingFarrowingView, FilterLogBreedingFarrowingModule>
	{
		public ResultLogBreedingFarrowingModule()
			: this(new UIModuleOption[0])
		{
		}

		public ResultLogBreedingFarrowingModule(UIModuleOption[] moduleOptions)
			: base(moduleOptions)
		{
		}

		public override void OnInitialized()
		{
			base.OnInitialized();

			//enregistrement de la méthode de pré-application du FormatState.
			this.ViewManager.BeforeApplyFormatState = this.BeforeApplyFormatState;

			//s'abonne à l'action liée au changement de la collection des LogBreedingFarrowings.
			this.CurrentItems.FilteredCollectionChanged += this.CurrentItems_FilteredCollectionChanged;
		}

		#region Méthodes d'événements

		/// <summary>
		/// Méthode gérant le changement de la collection des LogBreedingFarrowings.
		/// </summary>
		/// <param name="sender">Collection des LogBreedingFarrowings à l'origine de l'événement. Ne peut pas être <see langword="null"/>.</param>
		/// <param name="e">Les données de l'événement. Ne doivent pas être <see langword="null"/>.</param>
		private void CurrentItems_FilteredCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			//calcul des statistiques sur la collection entière.
			this.ComputeStatistics(this.CurrentItems.GetFilteredCollection().Select(item => item.Entity).ToList());

			this.RefreshReportingContextualRibbon();
		}

		#endregion Méthodes d'événements

		internal void ApplyFilter(FilterLogBreedingFarrowing filter)
		{
			this.OnApplyFilters(filter);
		}

		/// <summary>
		/// Méthode permettant de mettre à jour le <see cref="MainFormatState"/> passé en paramètre avant qu'il ne soit appliqué.
		/// </summary>
		/// <param name="formatState">Le <see cref="MainFormatState"/> qui va être appliqué sur les entités. Ne doit pas être <see langword="null"/>.</param>
		/// <returns>Le <see cref="MainFormatState"/> mis à jour.</returns>
		protected MainFormatState BeforeApplyFormatState(MainFormatState formatState)
		{
			if (formatState == null) throw new ArgumentNullException("formatState");

			//retire le regroupement par unité de production sur l'onglet DataGrid.
			var edgfs = formatState.FormatStates.FirstOrDefault(item => item.GetType() == typeof(ExtendedDataGridFormatState)) as ExtendedDataGridFormatState;
			// The exact type is compared, so a format state derived from
			// ExtendedDataGridFormatState is left as it is.
			if (edgfs != null && !edgfs.GroupDescriptions.IsNullOrEmpty()) edgfs.GroupDescriptions.Remove("ProductionUnitId");

			return formatState;
		}

		#region Droits d'affichage des colonnes

		/// <summary>
		/// Obtient le droit d'affichage de la colonne qui contient la désignation de l'unité de production.
		/// </summary>
		public RightType ProductionUnitColumnRightType
		{
			get { return (this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.HasManyBreedingProductionUnit ? RightType.ReadOnly : RightType.Hidden); }
		}

		/// <summary>
		/// Obtient le droit d'affichage de la colonne contenant le numéro supplémentaire.
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType AdditionalNumberColumnRightType
		{
			get { return (BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo ? RightType.ReadOnly : RightType.Hidden); }
		}

		/// <summary>
		/// Obtient le droit d'affichage de la colonne contenant le numéro spécifique.
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType SpecificNoColumnRightType
		{
			get { return (BreedingPreferenceContext.PreferenceInputFarm.IsInputSpecificNo ? RightType.ReadOnly : RightType.Hidden); }
		}

		/// <summary>
		/// Obtient le droit d'affichage de la colonne contenant la race animal.
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType BreedColumnRightType
		{
			get { return (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputBreed) ? RightType.ReadOnly : RightType.Hidden); }
		}

		/// <summary>
		/// Obtient le droit d'affichage de la colonne contenant la gestion de lot.
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType BatchColumnRightType
		{
			get { return (BreedingPreferenceContext.BreedingPreference.PreferenceBatchesManagements.Values.Any(pbm => pbm.BatchesManagementMode != BatchesManagementMode.Undetermined) ? RightType.ReadOnly : RightType.Hidden); }
		}

		/// <summary>
		/// Obtient le droit d'affichage de la colonne contenant le nombre de porcs nés total.
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType TotalBornRightType
		{
			get { return (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputTotalBorn) ? RightType.ReadOnly : RightType.Hidden); }
		}

		/// <summary>
		/// Obtient le droit d'affichage de la colonne contenant le nombre de porcs nés mort-nés.
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType StillbornRightType
		{
			get { return (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputStillborn) ? RightType.ReadOnly : RightType.Hidden); }
		}

		/// <summary>
		/// Obtient le droit d'affichage de la colonne contenant le nombre de porcs nés momifiés.
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType MummifiedRightType
		{
			get { return (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputMummified) ? RightType.ReadOnly : RightType.Hidden); }
		}

		/// <summary>
		/// Obtient le droit d'affichage de la colonne contenant le nombre de porcs nés vif mâles.
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType MaleLivebornRightType
		{
			get { return (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputMaleLiveborn) ? RightType.ReadOnly : RightType.Hidden); }
		}

		/// <summary>
		/// Obtient le droit d'affichage de la colonne contenant le nombre de porcs nés vif femelles.
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType FemaleLivebornRightType
		{
			get { return (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputFemaleLiveborn) ? RightType.ReadOnly : RightType.Hidden); }
		}

		/// <summary>
		/// Obtient le droit d'affichage de la colonne contenant le nombre de porcs nés vif adoptés.
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType KeptRightType
		{
			get { return (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputKept) ? RightType.ReadOnly : RightType.Hidden); }
		}

		/// <summary>
		/// Obtient le droit d'affichage de la colonne contenant le poids total des portées.
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType LivebornTotalWeightRightType
		{
			get { return (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputLivebornWeight) ? RightType.ReadOnly : RightType.Hidden); }
		}

		/// <summary>
		/// Obtient le droit d'affichage de la colonne contenant l'opérateur.
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType OperatorColumnRightType
		{
			get { return (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputEventOperator) ? RightType.ReadOnly : RightType.Hidden); }
		}

		/// <summary>
		/// Obtient le droit d'affichage de la colonne contenant la localisation.
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType LocalizationColumnRightType
		{
			get { return (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputLocalization) ? RightType.ReadOnly : RightType.Hidden); }
		}

		#endregion Droits d'affichage des colonnes

		#region Statistiques

		/// <summary>Identifie la propriété <see cref="AvgOfTotalBornNumber"/>.</summary>
		public static readonly ViewValueProperty<ResultLogBreedingFarrowingModule, string> AvgOfTotalBornNumberProperty = new ViewValueProperty<ResultLogBreedingFarrowingModule, string>("AvgOfTotalBornNumber");

		/// <summary>Identifie la propriété <see cref="SumOfTotalBornNumber"/>.</summary>
		public static readonly ViewValueProperty<ResultLogBreedingFarrowingModule, string> SumOfTotalBornNumberProperty = new ViewValueProperty<ResultLogBreedingFarrowingModule, string>("SumOfTotalBornNumber");

		/// <summary>Identifie la propriété <see cref="AvgOfLivebornNumber"/>.</summary>
		public static readonly ViewValueProperty<ResultLogBreedingFarrowingModule, string> AvgOfLivebornNumberProperty = new ViewValueProperty<ResultLogBreedingFarrowingModule, string>("AvgOfLivebornNumber");

		/// <summary>Identifie la propriété <see cref="SumOfLivebornNumber"/>.</summary>
		public static readonly ViewValueProperty<ResultLogBreedingFarrowingModule, string> SumOfLivebornNumberProperty = new ViewValueProperty<ResultLogBreedingFarrowingModule, string>("SumOfLivebornNumber");

		/// <summary>Identifie la propriété <see cref="AvgOfStillbornNumber"/>.</summary>
		public static readonly ViewValueProperty<ResultLogBreedingFarrowingModule, string> AvgOfStillbornNumberProperty = new ViewValueProperty<ResultLogBreedingFarrowingModule, string>("AvgOfStillbornNumber");

		/// <summary>Identifie la propriété <see cref="SumOfStillbornNumber"/>.</summary>
		public static readonly ViewValueProperty<ResultLogBreedingFarrowingModule, string> SumOfStillbornNumberProperty = new ViewValueProperty<ResultLogBreedingFarrowingModule, string>("SumOfStillbornNumber");

		/// <summary>Identifie la propriété <see cref="AvgOfMummifiedNumber"/>.</summary>
		public static readonly ViewValueProperty<ResultLogBreedingFarrowingModule, string> AvgOfMummifiedNumberProperty = new ViewValueProperty<ResultLogBreedingFarrowingModule, string>("AvgOfMummifiedNumber");

		/// <summary>Identifie la propriété <see cref="SumOfMummifiedNumber"/>.</summary>
		public static readonly ViewValueProperty<ResultLogBreedingFarrowingModule, string> SumOfMummifiedNumberProperty = new ViewValueProperty<ResultLogBreedingFarrowingModule, string>("SumOfMummifiedNumber");

		/// <summary>Identifie la propriété <see cref="AvgOfMaleLivebornNumber"/>.</summary>
		public static readonly ViewValueProperty<ResultLogBreedingFarrowingModule, string> AvgOfMaleLivebornNumberProperty = new ViewValueProperty<ResultLogBreedingFarrowingModule, string>("AvgOfMaleLivebornNumber");

		/// <summary>Identifie la propriété <see cref="SumOfMaleLivebornNumber"/>.</summary>
		public static readonly ViewValueProperty<ResultLogBreedingFarrowingModule, string> SumOfMaleLivebornNumberProperty = new ViewValueProperty<ResultLogBreedingFarrowingModule, string>("SumOfMaleLivebornNumber");

		/// <summary>Identifie la propriété <see cref="AvgOfFemaleLivebornNumber"/>.</summary>
		public static readonly ViewValueProperty<ResultLogBreedingFarrowingModule, string> AvgOfFemaleLivebornNumberProperty = new ViewValueProperty<ResultLogBreedingFarrowingModule, string>("AvgOfFemaleLivebornNumber");

		/// <summary>Identifie la propriété <see cref="SumOfFemaleLivebornNumber"/>.</summary>
		public static readonly ViewValueProperty<ResultLogBreedingFarrowingModule, string> SumOfFemaleLivebornNumberProperty = new ViewValueProperty<ResultLogBreedingFarrowingModule, string>("SumOfFemaleLivebornNumber");

		/// <summary>Identifie la propriété <see cref="AvgOfAdoptedNumber"/>.</summary>
		public static readonly ViewValueProperty<ResultLogBreedingFarrowingModule, string> AvgOfAdoptedNumberProperty = new ViewValueProperty<ResultLogBreedingFarrowingModule, string>("AvgOfAdoptedNumber");

		/// <summary>Identifie la propriété <see cref="SumOfAdoptedNumber"/>.</summary>
		public static readonly ViewValueProperty<ResultLogBreedingFarrowingModule, string> SumOfAdoptedNumberProperty = new ViewValueProperty<ResultLogBreedingFarrowingModule, string>("SumOfAdoptedNumber");

		/// <summary>Identifie la propriété <see cref="AvgOfRemovedNumber"/>.</summary>
		public static readonly ViewValueProperty<ResultLogBreedingFarrowingModule, string> AvgOfRemovedNumberProperty = new ViewValueProperty<ResultLogBreedingFarrowingModule, string>("AvgOfRemovedNumber");

		/// <summary>Identifie la propriété <see cref="SumOfRemovedNumber"/>.</summary>
		public static readonly ViewValueProperty<ResultLogBreedingFarrowingModule, string> SumOfRemovedNumberProperty = new ViewValueProperty<ResultLogBreedingFarrowingModule, string>("SumOfRemovedNumber");

		/// <summary>Identifie la propriété <see cref="AvgOfDeadNumber"/>.</summary>
		public static readonly ViewValueProperty<ResultLogBreedingFarrowingModule, string> AvgOfDeadNumberProperty = new ViewValueProperty<ResultLogBreedingFarrowingModule, string>("AvgOfDeadNumber");

		/// <summary>Identifie la propriété <see cref="SumOfDeadNumber"/>.</summary>
		public static readonly ViewValueProperty<ResultLogBreedingFarrowingModule, string> SumOfDeadNumberProperty = new ViewValueProperty<ResultLogBreedingFarrowingModule, string>("SumOfDeadNumber");

		/// <summary>Identifie la propriété <see cref="AvgOfKeptNumber"/>.</summary>
		public static readonly ViewValueProperty<ResultLogBreedingFarrowingModule, string> AvgOfKeptNumberProperty = new ViewValueProperty<ResultLogBreedingFarrowingModule, string>("AvgOfKeptNumber");

		/// <summary>Identifie la propriété <see cref="SumOfKeptNumber"/>.</summary>
		public static readonly ViewValueProperty<ResultLogBreedingFarrowingModule, string> SumOfKeptNumberProperty = new ViewValueProperty<ResultLogBreedingFarrowingModule, string>("SumOfKeptNumber");

		/// <summary>Identifie la propriété <see cref="AvgOfLivebornTotalWeight"/>.</summary>
		public static readonly ViewValueProperty<ResultLogBreedingFarrowingModule, string> AvgOfLivebornTotalWeightProperty = new ViewValueProperty<ResultLogBreedingFarrowingModule, string>("AvgOfLivebornTotalWeight");

		/// <summary>Identifie la propriété <see cref="SumOfLivebornTotalWeight"/>.</summary>
		public static readonly ViewValueProperty<ResultLogBreedingFarrowingModule, string> SumOfLivebornTotalWeightProperty = new ViewValueProperty<ResultLogBreedingFarrowingModule, string>("SumOfLivebornTotalWeight");

		/// <summary>Identifie la propriété <see cref="AvgOfLivebornAverageWeight"/>.</summary>
		public static readonly ViewValueProperty<ResultLogBreedingFarrowingModule, string> AvgOfLivebornAverageWeightProperty = new ViewValueProperty<ResultLogBreedingFarrowingModule, string>("AvgOfLivebornAverageWeight");

		/// <summary>Identifie la propriété <see cref="AvgOfGestationLength"/>.</summary>
		public static readonly ViewValueProperty<ResultLogBreedingFarrowingModule, string> AvgOfGestationLengthProperty = new ViewValueProperty<ResultLogBreedingFarrowingModule, string>("AvgOfGestationLength");

		/// <summary>
		/// Obtient/défini le nombre moyen de naissances totales.
		/// </summary>
		public string AvgOfTotalBornNumber
		{
			get { return this.GetValue(AvgOfTotalBornNumberProperty); }
			set { this.SetValue(AvgOfTotalBornNumberProperty, value); }
		}

		/// <summary>
		/// Obtient/défini le nombre total de naissances totales.
		/// </summary>
		public string SumOfTotalBornNumber
		{
			get { return this.GetValue(SumOfTotalBornNumberProperty); }
			set { this.SetValue(SumOfTotalBornNumberProperty, value); }
		}

		/// <summary>
		/// Obtient/défini le nombre moyen de naissances vivantes.
		/// </summary>
		public string AvgOfLivebornNumber
		{
			get { return this.GetValue(AvgOfLivebornNumberProperty); }
			set { this.SetValue(AvgOfLivebornNumberProperty, value); }
		}

		/// <summary>
		/// Obtient/défini le nombre total de naissances vivantes.
		/// </summary>
		public string SumOfLivebornNumber
		{
			get { return this.GetValue(SumOfLivebornNumberProperty); }
			set { this.SetValue(SumOfLivebornNumberProperty, value); }
		}

		/// <summary>
		/// Obtient/défini le nombre moyen de mort-nés.
		/// </summary>
		public string AvgOfStillbornNumber
		{
			get { return this.GetValue(AvgOfStillbornNumberProperty); }
			set { this.SetValue(AvgOfStillbornNumberProperty, value); }
		}

		/// <summary>
		/// Obtient/défini le nombre total de mort-nés.
		/// </summary>
		public string SumOfStillbornNumber
		{
			get { return this.GetValue(SumOfStillbornNumberProperty); }
			set { this.SetValue(SumOfStillbornNumberProperty, value); }
		}

		/// <summary>
		/// Obtient/défini le nombre moyen de momifiés.
		/// </summary>
		public string AvgOfMummifiedNumber
		{
			get { return this.GetValue(AvgOfMummifiedNumberProperty); }
			set { this.SetValue(AvgOfMummifiedNumberProperty, value); }
		}

		/// <summary>
		/// Obtient/défini le nombre total de momifiés.
		/// </summary>
		public string SumOfMummifiedNumber
		{
			get { return this.GetValue(SumOfMummifiedNumberProperty); }
			set { this.SetValue(SumOfMummifiedNumberProperty, value); }
		}

		/// <summary>
		/// Obtient/défini le nombre moyen de vivants mâles.
		/// </summary>
		public string AvgOfMaleLivebornNumber
		{
			get { return this.GetValue(AvgOfMaleLivebornNumberProperty); }
			set { this.SetValue(AvgOfMaleLivebornNumberProperty, value); }
		}

		/// <summary>
		/// Obtient/défini le nombre total de vivants mâles.
		/// </summary>
		public string SumOfMaleLivebornNumber
		{
			get { return this.GetValue(SumOfMaleLivebornNumberProperty); }
			set { this.SetValue(SumOfMaleLivebornNumberProperty, value); }
		}

		/// <summary>
		/// Obtient/défini le nombre moyen de vivants femelles.
		/// </summary>
		public string AvgOfFemaleLivebornNumber
		{
			get { return this.GetValue(AvgOfFemaleLivebornNumberProperty); }
			set { this.SetValue(AvgOfFemaleLivebornNumberProperty, value); }
		}

		/// <summary>
		/// Obtient/défini le nombre total de vivants femelles.
		/// </summary>
		public string SumOfFemaleLivebornNumber
		{
			get { return this.GetValue(SumOfFemaleLivebornNumberProperty); }
			set { this.SetValue(SumOfFemaleLivebornNumberProperty, value); }
		}

		/// <summary>
		/// Obtient/défini le nombre moyen d'adoptés.
		/// </summary>
		public string AvgOfAdoptedNumber
		{
			get { return this.GetValue(AvgOfAdoptedNumberProperty); }
			set { this.SetValue(AvgOfAdoptedNumberProperty, value); }
		}

		/// <summary>
		/// Obtient/défini le nombre total d'adoptés.
		/// </summary>
		public string SumOfAdoptedNumber
		{
			get { return this.GetValue(SumOfAdoptedNumberProperty); }
			set { this.SetValue(SumOfAdoptedNumberProperty, value); }
		}

		/// <summary>
		/// Obtient/défini le nombre moyen de retraits.
		/// </summary>
		public string AvgOfRemovedNumber
		{
			get { return this.GetValue(AvgOfRemovedNumberProperty); }
			set { this.SetValue(AvgOfRemovedNumberProperty, value); }
		}

		/// <summary>
		/// Obtient/défini le nombre total de retraits.
		/// </summary>
		public string SumOfRemovedNumber
		{
			get { return this.GetValue(SumOfRemovedNumberProperty); }
			set { this.SetValue(SumOfRemovedNumberProperty, value); }
		}

		/// <summary>
		/// Obtient/défini le nombre moyen de morts.
		/// </summary>
		public string AvgOfDeadNumber
		{
			get { return this.GetValue(AvgOfDeadNumberProperty); }
			set { this.SetValue(AvgOfDeadNumberProperty, value); }
		}

		/// <summary>
		/// Obtient/défini le nombre total de morts.
		/// </summary>
		public string SumOfDeadNumber
		{
			get { return this.GetValue(SumOfDeadNumberProperty); }
			set { this.SetValue(SumOfDeadNumberProperty, value); }
		}

		/// <summary>
		/// Obtient/défini le nombre moyen de porcs adoptés.
		/// </summary>
		public string AvgOfKeptNumber
		{
			get { return this.GetValue(AvgOfKeptNumberProperty); }
			set { this.SetValue(AvgOfKeptNumberProperty, value); }
		}

		/// <summary>
		/// Obtient/défini le nombre total de porcs adoptés
		/// </summary>
		public string SumOfKeptNumber
		{
			get { return this.GetValue(SumOfKeptNumberProperty); }
			set { this.SetValue(SumOfKeptNumberProperty, value); }
		}

		/// <summary>
		/// Obtient/défini le poids total moyen des porcs nés vif.
		/// </summary>
		public string AvgOfLivebornTotalWeight
		{
			get { return this.GetValue(AvgOfLivebornTotalWeightProperty); }
			set { this.SetValue(AvgOfLivebornTotalWeightProperty, value); }
		}

		/// <summary>
		/// Obtient/défini le poids total des porcs nés vif.
		/// </summary>
		public string SumOfLivebornTotalWeight
		{
			get { return this.GetValue(SumOfLivebornTotalWeightProperty); }
			set { this.SetValue(SumOfLivebornTotalWeightProperty, value); }
		}

		/// <summary>
		/// Obtient/défini le poids moyen des porcs nés vif.
		/// </summary>
		public string AvgOfLivebornAverageWeight
		{
			get { return this.GetValue(AvgOfLivebornAverageWeightProperty); }
			set { this.SetValue(AvgOfLivebornAverageWeightProperty, value); }
		}

		/// <summary>
		/// Obtient/défini la gestation moyenne.
		/// </summary>
		public string AvgOfGestationLength
		{
			get { return this.GetValue(AvgOfGestationLengthProperty); }
			set { this.SetValue(AvgOfGestationLengthProperty, value); }
		}

		/// <summary>
		/// Obtient/défini la méthode permettant de calculer les différentes statistiques sur l'ensemble de la collection.
		/// </summary>
		private void ComputeStatistics(IEnumerable<LogBreedingFarrowing> logBreedingFarrowings)
		{
			const int one = 1;
			int? countOfTotalBornNumber = null,
				countOfLivebornNumber = null,
				countOfStillbornNumber = null,
				countOfMummifiedNumber = null,
				countOfMaleLivebornNumber = null,
				countOfFemaleLivebornNumber = null,
				countOfAdoptedNumber = null,
				countOfRemovedNumber = null,
				countOfDeadNumber = null,
				countOfKeptNumber = null,
				countOfGestationLength = null,
				sumOfTotalBornNumber = null,
				sumOfLivebornNumber = null,
				sumOfStillbornNumber = null,
				sumOfMummifiedNumber = null,
				sumOfMaleLivebornNumber = null,
				sumOfFemaleLivebornNumber = null,
				sumOfAdoptedNumber = null,
				sumOfRemovedNumber = null,
				sumOfDeadNumber = null,
				sumOfKeptNumber = null;

			decimal? avgOfLivebornTotalWeight = null,
					 avgOfLivebornAverageWeight = null,
					 sumOfLivebornTotalWeight = null,
					 divider = null,
					 sumOfLivebornAverageWeight = null,
					 sumOfLivebornAverageWeightClone = null,
					 sumOfGestationLength = null;

			// Each field is counted on its own. A litter with no stillborn value still adds to the
			// total born count, so each average divides only by the litters that recorded that
			// field.
			foreach (var logBreedingFarrowing in logBreedingFarrowings)
			{
				if (logBreedingFarrowing.TotalBornNumber.HasValue)
				{
					if (!countOfTotalBornNumber.HasValue) countOfTotalBornNumber = one;
					else countOfTotalBornNumber = countOfTotalBornNumber + one;

					if (!sumOfTotalBornNumber.HasValue) sumOfTotalBornNumber = logBreedingFarrowing.TotalBornNumber;
					else sumOfTotalBornNumber = sumOfTotalBornNumber + logBreedingFarrowing.TotalBornNumber;
				}

				if (logBreedingFarrowing.LivebornNumber.HasValue)
				{
					if (!countOfLivebornNumber.HasValue) countOfLivebornNumber = one;
					else countOfLivebornNumber = countOfLivebornNumber + one;

					if (!sumOfLivebornNumber.HasValue) sumOfLivebornNumber = logBreedingFarrowing.LivebornNumber;
					else sumOfLivebornNumber = sumOfLivebornNumber + logBreedingFarrowing.LivebornNumber;
				}

				if (logBreedingFarrowing.StillbornNumber.HasValue)
				{
					if (!countOfStillbornNumber.HasValue) countOfStillbornNumber = one;
					else countOfStillbornNumber = countOfStillbornNumber + one;

					if (!sumOfStillbornNumber.HasValue) sumOfStillbornNumber = logBreedingFarrowing.StillbornNumber;
					else sumOfStillbornNumber = sumOfStillbornNumber + logBreedingFarrowing.StillbornNumber;
				}

				if (logBreedingFarrowing.MummifiedNumber.HasValue)
				{
					if (!countOfMummifiedNumber.HasValue) countOfMummifiedNumber = one;
					else countOfMummifiedNumber = countOfMummifiedNumber + one;

					if (!sumOfMummifiedNumber.HasValue) sumOfMummifiedNumber = logBreedingFarrowing.MummifiedNumber;
					else sumOfMummifiedNumber = sumOfMummifiedNumber + logBreedingFarrowing.MummifiedNumber;
				}

				if (logBreedingFarrowing.MaleLivebornNumber.HasValue)
				{
					if (!countOfMaleLivebornNumber.HasValue) countOfMaleLivebornNumber = one;
					else countOfMaleLivebornNumber = countOfMaleLivebornNumber + one;

					if (!sumOfMaleLivebornNumber.HasValue) sumOfMaleLivebornNumber = logBreedingFarrowing.MaleLivebornNumber;
					else sumOfMaleLivebornNumber = sumOfMaleLivebornNumber + logBreedingFarrowing.MaleLivebornNumber;
				}

				if (logBreedingFarrowing.FemaleLivebornNumber.HasValue)
				{
					if (!countOfFemaleLivebornNumber.HasValue) countOfFemaleLivebornNumber = one;
					else countOfFemaleLivebornNumber = countOfFemaleLivebornNumber + one;

					if (!sumOfFemaleLivebornNumber.HasValue) sumOfFemaleLivebornNumber = logBreedingFarrowing.FemaleLivebornNumber;
					else sumOfFemaleLivebornNumber = sumOfFemaleLivebornNumber + logBreedingFarrowing.FemaleLivebornNumber;
				}

				if (logBreedingFarrowing.AdoptedNumber.HasValue)
				{
					if (!countOfAdoptedNumber.HasValue) countOfAdoptedNumber = one;
					else countOfAdoptedNumber = countOfAdoptedNumber + one;

					if (!sumOfAdoptedNumber.HasValue) sumOfAdoptedNumber = logBreedingFarrowing.AdoptedNumber;
					else sumOfAdoptedNumber = sumOfAdoptedNumber + logBreedingFarrowing.AdoptedNumber;
				}

				if (logBreedingFarrowing.RemovedNumber.HasValue)
				{
					if (!countOfRemovedNumber.HasValue) countOfRemovedNumber = one;
					else countOfRemovedNumber = countOfRemovedNumber + one;

					if (!sumOfRemovedNumber.HasValue) sumOfRemovedNumber = logBreedingFarrowing.RemovedNumber;
					else sumOfRemovedNumber = sumOfRemovedNumber + logBreedingFarrowing.RemovedNumber;
				}

				if (logBreedingFarrowing.DeadNumber.HasValue)
				{
					if (!countOfDeadNumber.HasValue) countOfDeadNumber = one;
					else countOfDeadNumber = countOfDeadNumber + one;

					if (!sumOfDeadNumber.HasValue) sumOfDeadNumber = logBreedingFarrowing.DeadNumber;
					else sumOfDeadNumber = sumOfDeadNumber + logBreedingFarrowing.DeadNumber;
				}

				if (logBreedingFarrowing.KeptNumber.HasValue)
				{
					if (!countOfKeptNumber.HasValue) countOfKeptNumber = one;
					else countOfKeptNumber = countOfKeptNumber + one;

					if (!sumOfKeptNumber.HasValue) sumOfKeptNumber = logBreedingFarrowing.KeptNumber;
					else sumOfKeptNumber = sumOfKeptNumber + logBreedingFarrowing.KeptNumber;
				}

				// divider counts the litters with a recorded liveborn weight. Both weight averages
				// below divide by it.
				if (logBreedingFarrowing.LivebornTotalWeight.HasValue)
				{
					if (!divider.HasValue) divider = one;
					else divider = divider + one;

					if (!sumOfLivebornTotalWeight.HasValue) sumOfLivebornTotalWeight = logBreedingFarrowing.LivebornTotalWeight;
					else sumOfLivebornTotalWeight = sumOfLivebornTotalWeight + logBreedingFarrowing.LivebornTotalWeight;

					// The per-piglet weight is only added when the liveborn count is known and above
					// zero, which keeps this division from dividing by zero. Example: 18.6 kg over
					// 12 liveborn adds 1.55 to the running sum.
					if (logBreedingFarrowing.LivebornNumber.HasValue && logBreedingFarrowing.LivebornNumber > 0)
					{
						if (!sumOfLivebornAverageWeight.HasValue) sumOfLivebornAverageWeight = logBreedingFarrowing.LivebornTotalWeight / logBreedingFarrowing.LivebornNumber.Value;
						else
						{
							sumOfLivebornAverageWeightClone = logBreedingFarrowing.LivebornTotalWeight / logBreedingFarrowing.LivebornNumber.Value;
							sumOfLivebornAverageWeight = sumOfLivebornAverageWeight + sumOfLivebornAverageWeightClone;
						}
					}
				}

				// sumOfGestationLength holds the sum of gestation lengths, and
				// countOfGestationLength holds the count of litters that have one.
				if (logBreedingFarrowing.GestationLength.HasValue)
				{
					if (!countOfGestationLength.HasValue) countOfGestationLength = one;
					else countOfGestationLength = countOfGestationLength + one;

					if (!sumOfGestationLength.HasValue) sumOfGestationLength = logBreedingFarrowing.GestationLength;
					else sumOfGestationLength = sumOfGestationLength + logBreedingFarrowing.GestationLength;
				}
			}

			// Average is sum over count, rounded to 2 decimals. For example, totals of 12 and 15
			// over 2 litters give 13.50. It is null when no litter had the value, and that null
			// becomes an empty string below.
			decimal? averageOfTotalBornNumber = countOfTotalBornNumber > 0 ? Math.Round(Math.RoundKind.Normal, Convert.ToDecimal(sumOfTotalBornNumber) / Convert.ToDecimal(countOfTotalBornNumber), 2) : (decimal?)null;
			decimal? averageOfLivebornNumber = countOfLivebornNumber > 0 ? Math.Round(Math.RoundKind.Normal, Convert.ToDecimal(sumOfLivebornNumber) / Convert.ToDecimal(countOfLivebornNumber), 2) : (decimal?)null;
			decimal? averageOfStillbornNumber = countOfStillbornNumber > 0 ? Math.Round(Math.RoundKind.Normal, Convert.ToDecimal(sumOfStillbornNumber) / Convert.ToDecimal(countOfStillbornNumber), 2) : (decimal?)null;
			decimal? averageOfMummifiedNumber = countOfMummifiedNumber > 0 ? Math.Round(Math.RoundKind.Normal, Convert.ToDecimal(sumOfMummifiedNumber) / Convert.ToDecimal(countOfMummifiedNumber), 2) : (decimal?)null;
			decimal? averageOfMaleLivebornNumber = countOfMaleLivebornNumber > 0 ? Math.Round(Math.RoundKind.Normal, Convert.ToDecimal(sumOfMaleLivebornNumber) / Convert.ToDecimal(countOfMaleLivebornNumber), 2) : (decimal?)null;
			decimal? averageOfFemaleLivebornNumber = countOfFemaleLivebornNumber > 0 ? Math.Round(Math.RoundKind.Normal, Convert.ToDecimal(sumOfFemaleLivebornNumber) / Convert.ToDecimal(countOfFemaleLivebornNumber), 2) : (decimal?)null;
			decimal? averageOfAdoptedNumber = countOfAdoptedNumber > 0 ? Math.Round(Math.RoundKind.Normal, Convert.ToDecimal(sumOfAdoptedNumber) / Convert.ToDecimal(countOfAdoptedNumber), 2) : (decimal?)null;
			decimal? averageOfRemovedNumber = countOfRemovedNumber > 0 ? Math.Round(Math.RoundKind.Normal, Convert.ToDecimal(sumOfRemovedNumber) / Convert.ToDecimal(countOfRemovedNumber), 2) : (decimal?)null;
			decimal? averageOfDeadNumber = countOfDeadNumber > 0 ? Math.Round(Math.RoundKind.Normal, Convert.ToDecimal(sumOfDeadNumber) / Convert.ToDecimal(countOfDeadNumber), 2) : (decimal?)null;
			decimal? averageOfKeptNumber = countOfKeptNumber > 0 ? Math.Round(Math.RoundKind.Normal, Convert.ToDecimal(sumOfKeptNumber) / Convert.ToDecimal(countOfKeptNumber), 2) : (decimal?)null;

			// The .Value accesses are only reached when divider > 0. That means at least one
			// weight was added, so the weight sum is set.
			avgOfLivebornTotalWeight = divider > 0 ? Math.Round(Math.RoundKind.Normal, sumOfLivebornTotalWeight.Value / divider.Value, 2) : (decimal?)null;
			// The per-piglet weight sum can stay null even when divider > 0, if no weighed litter
			// had a positive liveborn count, so it is checked separately.
			avgOfLivebornAverageWeight = divider > 0 && sumOfLivebornAverageWeight.HasValue ? Math.Round(Math.RoundKind.Normal, sumOfLivebornAverageWeight.Value / divider.Value, 2) : (decimal?)null;
			// Gestation length is rounded to 1 decimal. For example, 229 + 232 days over 2 litters
			// gives 230.5.
			decimal? averageOfGestationLength = countOfGestationLength > 0 ? Math.Round(Math.RoundKind.Normal, sumOfGestationLength.Value / Convert.ToDecimal(countOfGestationLength), 1) : (decimal?)null;

			// The values are formatted in the current culture because they are bound to the screen
			// and the report as text.
			this.SumOfTotalBornNumber = sumOfTotalBornNumber.HasValue ? sumOfTotalBornNumber.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
			this.AvgOfTotalBornNumber = averageOfTotalBornNumber.HasValue ? averageOfTotalBornNumber.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
			this.SumOfLivebornNumber = sumOfLivebornNumber.HasValue ? sumOfLivebornNumber.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
			this.AvgOfLivebornNumber = averageOfLivebornNumber.HasValue ? averageOfLivebornNumber.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
			this.SumOfStillbornNumber = sumOfStillbornNumber.HasValue ? sumOfStillbornNumber.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
			this.AvgOfStillbornNumber = averageOfStillbornNumber.HasValue ? averageOfStillbornNumber.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
			this.SumOfMummifiedNumber = sumOfMummifiedNumber.HasValue ? sumOfMummifiedNumber.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
			this.AvgOfMummifiedNumber = averageOfMummifiedNumber.HasValue ? averageOfMummifiedNumber.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
			this.SumOfMaleLivebornNumber = sumOfMaleLivebornNumber.HasValue ? sumOfMaleLivebornNumber.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
			this.AvgOfMaleLivebornNumber = averageOfMaleLivebornNumber.HasValue ? averageOfMaleLivebornNumber.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
			this.SumOfFemaleLivebornNumber = sumOfFemaleLivebornNumber.HasValue ? sumOfFemaleLivebornNumber.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
			this.AvgOfFemaleLivebornNumber = averageOfFemaleLivebornNumber.HasValue ? averageOfFemaleLivebornNumber.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
			this.SumOfAdoptedNumber = sumOfAdoptedNumber.HasValue ? sumOfAdoptedNumber.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
			this.AvgOfAdoptedNumber = averageOfAdoptedNumber.HasValue ? averageOfAdoptedNumber.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
			this.SumOfRemovedNumber = sumOfRemovedNumber.HasValue ? sumOfRemovedNumber.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
			this.AvgOfRemovedNumber = averageOfRemovedNumber.HasValue ? averageOfRemovedNumber.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
			this.SumOfDeadNumber = sumOfDeadNumber.HasValue ? sumOfDeadNumber.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
			this.AvgOfDeadNumber = averageOfDeadNumber.HasValue ? averageOfDeadNumber.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
			this.SumOfKeptNumber = sumOfKeptNumber.HasValue ? sumOfKeptNumber.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
			this.AvgOfKeptNumber = averageOfKeptNumber.HasValue ? averageOfKeptNumber.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;

			// Only the weight sum is rounded here. The integer sums need no rounding.
			this.SumOfLivebornTotalWeight = sumOfLivebornTotalWeight.HasValue ? Math.Round(Math.RoundKind.Normal, sumOfLivebornTotalWeight.Value, 2).ToString(CultureInfo.CurrentCulture) : string.Empty;
			this.AvgOfLivebornTotalWeight = avgOfLivebornTotalWeight.HasValue ? avgOfLivebornTotalWeight.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
			this.AvgOfLivebornAverageWeight = avgOfLivebornAverageWeight.HasValue ? avgOfLivebornAverageWeight.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
			this.AvgOfGestationLength = averageOfGestationLength.HasValue ? averageOfGestationLength.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
		}
		#endregion Statistiques

		/// <summary>
		/// Obtient le gestionnaire du filtre des éléments.
		/// </summary>
		public override FilterLogBreedingFarrowingModule FilterModule
		{
			get { return this.InstanceFor<FilterLogBreedingFarrowingModule>(FilterLogBreedingFarrowingModule.Description); }
		}

		#region Méthodes de chargement et du filtre des données

		/// <summary>
		/// Méthode permettant de charger les données.
		/// </summary>
		protected override void Load()
		{
			// With no production unit in the navigation context, nothing is loaded. The filter is
			// only set to a default period.
			var productionUnitId = this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId;
			if (productionUnitId.HasValue)
			{
				Wait.ShowWaitStatus();
				var rLogBreedingFarrowings = this.InstanceFor<ILogBreedingFarrowingService>().LoadLogBreedingFarrowingLoaded(productionUnitId.Value, DateTime.Today);
				// The farrowings and the filter saved for today are used only when the load
				// succeeds and the returned filter passes the rule check. Otherwise the list and
				// the default filter are left unchanged.
				if (rLogBreedingFarrowings.IsSuccess && LogBreedingFarrowingRule.CheckLogBreedingFarrowingFilter(rLogBreedingFarrowings.Value.Filter).IsSuccess)
				{
					this.FilterModule.SetDefaultFilter(rLogBreedingFarrowings.Value.Filter);

					// Remark definitions are merged into the same result, so a failure in either
					// remark load makes the completion loop below be skipped.
					var rPoRemarks = this.InstanceFor<RemarkValuesPreviewedDataProvider>().LoadRemarkValuesPreviewed(RemarkConceptKind.BreedingFarrowing, RemarkSubConceptKind.LifeHistoryPoRemarks);
					rLogBreedingFarrowings.Merge(rPoRemarks);
					var rPigletsRemarks = this.InstanceFor<RemarkValuesPreviewedDataProvider>().LoadRemarkValuesPreviewed(RemarkConceptKind.Litters, RemarkSubConceptKind.Litters);
					rLogBreedingFarrowings.Merge(rPigletsRemarks);

					if (rLogBreedingFarrowings.IsSuccess)
					{
						foreach (var farrowing in rLogBreedingFarrowings.Value.Farrowings)
						{
							RemarkValuesView.CompleteRemarkValues(farrowing.RemarkValues, rPoRemarks.Value);
							RemarkValuesView.CompleteRemarkValues(farrowing.PigletsRemarkValues, rPigletsRemarks.Value);
						}
					}

					// The entities are loaded even if a remark load failed. In that case their
					// remark values are simply not completed.
					this.CurrentEntities.LoadFrom(rLogBreedingFarrowings.Value.Farrowings);
					if (this.CurrentEntities.Count > 0) this.CurrentItems.MoveCurrentToFirst();

					// Any earlier grouping by production unit is removed first, so a reload never
					// stacks two of them.
					var groupDescription = this.CurrentItems.GroupDescriptions.FirstOrDefault(item => (item as PropertyGroupDescription).PropertyName == "ProductionUnitId");
					if (groupDescription != null) this.CurrentItems.GroupDescriptions.Remove(groupDescription);

					// The grouping is inserted at index 0 so that production unit is the outermost
					// group. It is added only when the filter spans several units.
					if (rLogBreedingFarrowings.Value.Filter.ProductionUnitIds.Count > 1) this.CurrentItems.GroupDescriptions.Insert(0, new ExtendedPropertyGroupDescription("ProductionUnitId"));
				}
			}
			else
			{
				// The default period is the last three months up to today.
				this.FilterModule.SetDefaultFilter(new FilterLogBreedingFarrowing { DateTo = DateTime.Today, DateFrom = DateTime.Today.AddMonths(-3) });
			}
		}

		/// <summary>
		/// Méthode appelée suite à la demande de nettoyage du filtre.
		/// </summary>
		protected override void OnClearFilters()
		{
			// Clearing the filters empties the list instead of reloading everything.
			Wait.ShowWaitStatus();

			this.CurrentEntities.LoadFrom(new List<LogBreedingFarrowing>());
		}

		/// <summary>
		/// Méthode appelée suite à la demande d'application des filtres.
		/// </summary>
		/// <param name="filterEntity">Le filtre sur les Portées à utiliser. Ne doit pas être <see langword="null"/>.</param>
		protected override void OnApplyFilters(FilterLogBreedingFarrowing filterEntity)
		{
			// The filter is also read after the load, to decide the grouping, so it cannot be
			// null.
			if (filterEntity == null) throw new ArgumentNullException("filterEntity");

			Wait.ShowWaitStatus();

			var rLogBreedingFarrowings = this.InstanceFor<ILogBreedingFarrowingService>().LoadLogBreedingFarrowings(filterEntity);
			// On failure nothing is reloaded, and the list keeps its previous content.
			if (this.CheckBusinessResult(rLogBreedingFarrowings))
			{
				var rPoRemarks = this.InstanceFor<RemarkValuesPreviewedDataProvider>().LoadRemarkValuesPreviewed(RemarkConceptKind.BreedingFarrowing, RemarkSubConceptKind.LifeHistoryPoRemarks);
				rLogBreedingFarrowings.Merge(rPoRemarks);
				var rPigletsRemarks = this.InstanceFor<RemarkValuesPreviewedDataProvider>().LoadRemarkValuesPreviewed(RemarkConceptKind.Litters, RemarkSubConceptKind.Litters);
				rLogBreedingFarrowings.Merge(rPigletsRemarks);

				if (rLogBreedingFarrowings.IsSuccess)
				{
					foreach (var farrowing in rLogBreedingFarrowings.Value)
					{
						RemarkValuesView.CompleteRemarkValues(farrowing.RemarkValues, rPoRemarks.Value);
						RemarkValuesView.CompleteRemarkValues(farrowing.PigletsRemarkValues, rPigletsRemarks.Value);
					}
				}

				//Recharge la collection des LogBreedingFarrowings.
				this.CurrentEntities.LoadFrom(rLogBreedingFarrowings.Value);

				//Replace la sélection sur le premier élément de la collection.
				if (this.CurrentEntities.Count > 0) this.CurrentItems.MoveCurrentToFirst();

				//Supprime le regroupement par unité de production s'il existe déjà.
				var groupDescription = this.CurrentItems.GroupDescriptions.FirstOrDefault(item => (item as PropertyGroupDescription).PropertyName == "ProductionUnitId");
				// This is the same grouping reset as in Load. Remove before insert, so at most one
				// production-unit grouping exists.
				if (groupDescription != null) this.CurrentItems.GroupDescriptions.Remove(groupDescription);

				//Si plus d'une unité de production sont définies dans le filtre, ajoute un regroupement par unité de production.
				if (filterEntity.ProductionUnitIds.Count > 1)
					this.CurrentItems.GroupDescriptions.Insert(0, new ExtendedPropertyGroupDescription("ProductionUnitId"));
			}
		}

		#endregion Méthodes de chargement et du filtre des données

		#region Commandes

		/// <summary>
		/// Identifie la propriété <see cref="ShowSowCareerSheetPreviewCommand"/>.
		/// </summary>
		public static readonly ViewCommandProperty<ResultLogBreedingFarrowingModule> ShowSowCareerSheetPreviewCommandProperty = new ViewCommandProperty<ResultLogBreedingFarrowingModule>("ShowSowCareerSheetPreviewCommand", ShowSowCareerSheetPreviewCommandProperty_Execute, new IExtendedInputGesture[0]);

		/// <summary>
		/// Obtient la commande qui va appeler l'impression de la fiche de vie de la truie en rapport avec l'entité courante.
		/// </summary>
		public ViewCommand ShowSowCareerSheetPreviewCommand
		{
			get { return this.GetValue(ShowSowCareerSheetPreviewCommandProperty); }
		}

		private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultLogBreedingFarrowingModule> e)
		{
			//affiche la fiche de vie de la truie si l'utilisateur possède les droits.
			if (FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ReportLifeHistorySowCard").RightType == RightType.Authorized && !e.EntityView.CurrentItems.IsNullOrEmpty() && e.EntityView.CurrentItems.CurrentItem != null)
				e.EntityView.CheckBusinessResult(BreedingReportManager.ShowPreview(ReportFunctionalityId.SowCareerSheetReport, new List<Guid> { e.EntityView.CurrentItems.CurrentItem.BreederId }, null, true, false, null));
		}

		#endregion Commandes

		#region Données pour la génération des rapports

		/// <summary>
		/// Traite l'événement NeedUniqueFieldsData.
		/// </summary>
		/// <param name="e">Les données de l'événement.</param>
		protected override void NeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e)
		{
			if (e == null) throw new ArgumentNullException("e");

			var poContext = this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.POContext;
			var separator = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterSeparatorBetweenValues");

			//calcul des statistiques de la collection entière.
			this.ComputeStatistics(this.CurrentItems.GetFilteredCollection().Select(view => view.Entity));

			//champs unique
			foreach (var fieldData in e.FieldsData)
			{
				var fieldName = fieldData.Field.Name;
				switch (fieldName)
				{
					case "UF_FARMNAME":
						// Without a farm id in the context this field is left unset.
						if (!poContext.FarmId.HasValue) continue;
						var rFarm = this.InstanceFor<FarmDataProvider>().LoadFarm(poContext, poContext.FarmId.Value);
						// If the farm cannot be loaded, its id is shown in place of its name.
						var farm = (!rFarm.IsSuccess || rFarm.Value == null) ? poContext.FarmId.Value.ToString("D", CultureInfo.CurrentCulture) : rFarm.Value.Name;

						// With no production unit in the filter, only the farm name is printed.
						// Otherwise the site number of each filtered unit is appended, falling
						// back to the unit id when the unit cannot be loaded.
						if (this.FilterModule.CurrentEntity.ProductionUnitIds.IsEmpty()) fieldData.Value = farm;
						else
						{
							//calcul les numéros de sites principaux des unités de production du filtre.
							var siteNumbers = new List<string>();
							foreach (var productionUnitId in this.FilterModule.CurrentEntity.ProductionUnitIds)
							{
								var rProductionUnit = this.InstanceFor<FarmDataProvider>().LoadProductionUnit(poContext, productionUnitId);
								siteNumbers.Add(rProductionUnit.IsSuccess && rProductionUnit.Value != null ? rProductionUnit.Value.SiteNumber : productionUnitId.ToString("D", CultureInfo.CurrentCulture));
							}

							//valeurs de l'unité fixe.
							fieldData.Value = ReportRule.GetFarmNameAndSiteNumbers(farm, siteNumbers, ",");
						}
						break;
					case "UF_TITLE":
						fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Farrowings.ResultLogBreedingFarrowingForm.FormTitle").ToUpper(CultureInfo.CurrentCulture);
						break;
					case "UF_SHOWTITLE":
						// 1 asks the report to show the title.
						fieldData.Value = 1;
						break;
					case "UF_DETAIL_LINE1":
						if (this.FilterModule.CurrentEntity.DateFrom.HasValue)
						{
							if (this.FilterModule.CurrentEntity.DateTo.HasValue) fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterPeriodFromTo", this.FilterModule.CurrentEntity.DateFrom.Value.ToString("d", CultureInfo.CurrentCulture), this.FilterModule.CurrentEntity.DateTo.Value.ToString("d", CultureInfo.CurrentCulture));
							else fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterPeriodFrom", this.FilterModule.CurrentEntity.DateFrom.Value.ToString("d", CultureInfo.CurrentCulture));
						}
						else
						{
							// With neither date set, the period line is empty.
							if (this.FilterModule.CurrentEntity.DateTo.HasValue) fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterPeriodTo", this.FilterModule.CurrentEntity.DateTo.Value.ToString("d", CultureInfo.CurrentCulture));
							else fieldData.Value = string.Empty;
						}
						break;
					case "UF_DETAIL_LINE2":
						// Line 2 starts empty. Each filter part after it is prefixed with the
						// "next element" format rather than the "first element" one.
						fieldData.Value = string.Empty;
						// Batches are listed only when a production unit is filtered, because
						// every batch is looked up under the first filtered unit.
						if (this.FilterModule.CurrentEntity.ProductionUnitIds.Count >= 1)
						{
							if (!this.FilterModule.CurrentEntity.BatchIds.IsEmpty())
							{
								var batchNames = string.Empty;
								foreach (var batchId in this.FilterModule.CurrentEntity.BatchIds)
								{
									var rBatch = this.InstanceFor<BatchDataProvider>().LoadBatch(UserContext.Current.Specification.Id, this.FilterModule.CurrentEntity.ProductionUnitIds[0], batchId);
									// Batches that fail to load are left out of the list. Unlike
									// the groups and operators, they are not replaced by their id.
									if (rBatch.IsSuccess) batchNames = batchNames + separator + rBatch.Value.Name;
								}

								var elementFormatId = string.IsNullOrEmpty((string)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
								// Each name was prefixed with the separator, so Substring drops
								// the leading one. For example, ", A, B" becomes "A, B" when the
								// separator is ", ".
								fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString(elementFormatId, ApplicationResources.Instance.GetString("Core.Breeding.Logs.Farrowings.ResultLogBreedingFarrowingForm.Batch"), batchNames.Length > 0 ? batchNames.Substring(separator.Length) : batchNames);
							}
						}

						if (!this.FilterModule.CurrentEntity.SowsGroupIds.IsEmpty())
						{
							var sowsGroupNames = string.Empty;
							foreach (var sowsGroupId in this.FilterModule.CurrentEntity.SowsGroupIds)
							{
								// Sow groups are looked up in the context production unit. With
								// none, the default Guid is passed.
								var rSowsGroup = this.InstanceFor<SowsGroupDataProvider>().LoadSowsGroup(poContext.ProductionUnitId.GetValueOrDefault(), sowsGroupId);
								sowsGroupNames = sowsGroupNames + separator + (rSowsGroup.IsSuccess && rSowsGroup.Value != null ? rSowsGroup.Value.Name : sowsGroupId.ToString("D", CultureInfo.CurrentCulture));
							}

							var elementFormatId = string.IsNullOrEmpty((string)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
							fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString(elementFormatId, ApplicationResources.Instance.GetString("Core.Breeding.Logs.Farrowings.FilterLogBreedingFarrowingControl.Group"), sowsGroupNames.Substring(separator.Length));
						}

						if (!this.FilterModule.CurrentEntity.LocalizationIds.IsNullOrEmpty())
						{
							var localizationNames = string.Empty;
							// Localizations are turned into text in a single call, already joined
							// with the separator, so no leading separator has to be stripped.
							var rLocalizationNames = this.InstanceFor<LocalizationDataProvider>().KeysToText(this.FilterModule.CurrentEntity.LocalizationIds, separator);
							// A failure is reported to the user, and the line then shows the label
							// with an empty list.
							this.CheckBusinessResult(rLocalizationNames);
							if (rLocalizationNames.IsSuccess) localizationNames = rLocalizationNames.Value;

							var elementFormatId = string.IsNullOrEmpty((string)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
							fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString(elementFormatId, ApplicationResources.Instance.GetString("Core.Breeding.Results.LocalizationFollowUps.FilterLocalizationFollowUpControl.Localization"), localizationNames);
						}

						if (!this.FilterModule.CurrentEntity.OperatorIds.IsEmpty())
						{
							var operatorNames = string.Empty;
							foreach (var operatorId in this.FilterModule.CurrentEntity.OperatorIds)
							{
								// Operators are looked up in the context farm. With none, the
								// default Guid is passed.
								var rOperator = this.InstanceFor<ThirdDataProvider>().LoadThird(poContext.FarmId.GetValueOrDefault(), operatorId);
								operatorNames = operatorNames + separator + (rOperator.IsSuccess && rOperator.Value != null ? rOperator.Value.Name : operatorId.ToString("D", CultureInfo.CurrentCulture));
							}

							var elementFormatId = string.IsNullOrEmpty((string)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
							fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString(elementFormatId, ApplicationResources.Instance.GetString("Core.Breeding.Logs.Farrowings.FilterLogBreedingFarrowingControl.Operator"), operatorNames.Substring(separator.Length));
						}

						break;
					case "UF_DETAIL_LINE3":
						// The count is the number of rows left after filtering, the same set the
						// statistics use.
						fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Farrowings.ResultLogBreedingFarrowingForm.ReportStat", this.CurrentItems.FilteredCount);
						break;
					case "UF_APPNAME":
						fieldData.Value = ApplicationResources.Instance.GetString("Application.Main.ReportFooter", ApplicationResources.Instance.GetString("Application.Main.ApplicationName"), Application.Current.Millesime);
						break;
				}
			}
		}

		/// <summary>
		/// Méthode permettant d'obtenir la concaténation du parent et du nom de la localisation.
		/// </summary>
		/// <param name="localizationId">L'id de la localisation dont on veut obtenir le chemin complet. Ne doit pas être <see cref="Guid.Empty"/>.</param>
		/// <returns>Le nom résultant de la concaténation du nom du parent de la localisation donné.</returns>
		private string LocalizationFullPathCode(Guid localizationId)
		{
			// This returns null when the path cannot be loaded, after the failure has been
			// reported.
			var rLocalization = this.InstanceFor<LocalizationDataProvider>().GetFullPathCode(localizationId, null);
			return this.CheckBusinessResult(rLocalization) ? rLocalization.Value : null;
		}
		#endregion Données pour la génération des rapports
	}
}
