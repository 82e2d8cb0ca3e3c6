using System;
using System.Collections.Generic;
using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Porc.Core.Breeding.Lists;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis
{
	public class UIPigletMortalityAnalysisView : EntityViewBase<UIPigletMortalityAnalysis>
	{
		static UIPigletMortalityAnalysisView()
		{
			UILookupModuleBase<LookupPigletMortalityModule, PigletMortality, EntityViewBase<PigletMortality>, Guid, PigletMortalityParams, EntityViewBase<PigletMortalityParams>>.LookupEvents[PigletMortalityIdsProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<PigletMortalityParams>>(UIPigletMortalityAnalysisView_Initialize);
		}

		private static void UIPigletMortalityAnalysisView_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.Lists.PigletMortalityParams> e)
		{
			e.Params.OnlyVisible = true;
		}	

		public static readonly ViewValueProperty<UIPigletMortalityAnalysisView, PigletMortalityAnalysisResult> DataTotalProperty = new ViewValueProperty<UIPigletMortalityAnalysisView, PigletMortalityAnalysisResult>("DataTotal");
		public PigletMortalityAnalysisResult DataTotal
		{
			get { return GetValue(DataTotalProperty); }
			set { SetValue(DataTotalProperty, value); }
		}
		public static readonly ViewValueProperty<UIPigletMortalityAnalysisView, int?> AnimalNumberProperty = new ViewValueProperty<UIPigletMortalityAnalysisView, int?>("AnimalNumber");
		public int? AnimalNumber
		{
			get { return GetValue(AnimalNumberProperty); }
			set { SetValue(AnimalNumberProperty, value); }
		}
		public static readonly ViewValueProperty<UIPigletMortalityAnalysisView, decimal?> AnimalAgeAverageProperty = new ViewValueProperty<UIPigletMortalityAnalysisView, decimal?>("AnimalAgeAverage");
		public decimal? AnimalAgeAverage
		{
			get { return GetValue(AnimalAgeAverageProperty); }
			set { SetValue(AnimalAgeAverageProperty, value); }
		}
		public static readonly ViewValueProperty<UIPigletMortalityAnalysisView, decimal?> AnimalWeightAverageProperty = new ViewValueProperty<UIPigletMortalityAnalysisView, decimal?>("AnimalWeightAverage");
		public decimal? AnimalWeightAverage
		{
			get { return GetValue(AnimalWeightAverageProperty); }
			set { SetValue(AnimalWeightAverageProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysis, Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysisView> UIPigletMortalityAnalysisViewInstance = new EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysis, Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysisView>();

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysis, Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysisView, PigletMortalityAnalysis, PigletMortalityAnalysisView> PigletMortalityAnalysisProperty = new EntityReferenceProperty<Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysis, Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysisView, PigletMortalityAnalysis, PigletMortalityAnalysisView>("PigletMortalityAnalysis");
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysis, Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysisView, PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView> PigletMortalityAnalysisAnimalsProperty = new EntityListProperty<Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysis, Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysisView, PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView>("PigletMortalityAnalysisAnimals");
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Collections.Generic.IList<System.Guid> PigletMortalityIds
		{
			get
			{
				return this.GetValue<System.Collections.Generic.IList<System.Guid>>(Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysisView.PigletMortalityIdsProperty);
			}
			set
			{
				this.SetValue<System.Collections.Generic.IList<System.Guid>>(Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysisView.PigletMortalityIdsProperty, value);
			}
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysis, Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysisView, System.Guid> PigletMortalityIdsProperty = new EntityListPrimitiveProperty<Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysis, Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysisView, System.Guid>("PigletMortalityIds");
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysis, Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysisView, PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView> PigletMortalityChangeProperty = new EntityListProperty<Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysis, Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysisView, PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView>("PigletMortalityChange");
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysis, Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysisView, PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView> PigletMortalityChangePreferenceProperty = new EntityListProperty<Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysis, Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysisView, PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView>("PigletMortalityChangePreference");
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysis, Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysisView, PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView> PigletMortalityAgeDistributionProperty = new EntityListProperty<Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysis, Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysisView, PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView>("PigletMortalityAgeDistribution");
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysis, Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysisView, PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView> PigletMortalityParityDistributionProperty = new EntityListProperty<Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysis, Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysisView, PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView>("PigletMortalityParityDistribution");
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.PigletMortalityAnalysisView PigletMortalityAnalysis
		{
			get
			{
				return this.GetValue<Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.PigletMortalityAnalysisView>(Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysisView.PigletMortalityAnalysisProperty);
			}
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.PigletMortalityAnalysisAnimalView> PigletMortalityAnalysisAnimals
		{
			get
			{
				return this.GetValue<ListView<Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.PigletMortalityAnalysisAnimalView>>(Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysisView.PigletMortalityAnalysisAnimalsProperty);
			}
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.PigletMortalityAnalysisDetailView> PigletMortalityChange
		{
			get
			{
				return this.GetValue<ListView<Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.PigletMortalityAnalysisDetailView>>(Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysisView.PigletMortalityChangeProperty);
			}
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.PigletMortalityAnalysisDetailView> PigletMortalityChangePreference
		{
			get
			{
				return this.GetValue<ListView<Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.PigletMortalityAnalysisDetailView>>(Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysisView.PigletMortalityChangePreferenceProperty);
			}
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.PigletMortalityAnalysisDetailView> PigletMortalityAgeDistribution
		{
			get
			{
				return this.GetValue<ListView<Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.PigletMortalityAnalysisDetailView>>(Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysisView.PigletMortalityAgeDistributionProperty);
			}
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.PigletMortalityAnalysisDetailView> PigletMortalityParityDistribution
		{
			get
			{
				return this.GetValue<ListView<Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.PigletMortalityAnalysisDetailView>>(Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis.UIPigletMortalityAnalysisView.PigletMortalityParityDistributionProperty);
			}
		}
	}
}
