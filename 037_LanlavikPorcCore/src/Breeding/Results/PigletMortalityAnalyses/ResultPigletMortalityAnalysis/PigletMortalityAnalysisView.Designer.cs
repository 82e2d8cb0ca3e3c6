using System.CodeDom.Compiler;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis
{
	/// <summary>
	/// Classe de description de l'élément stocké dans le conteneur de données.
	/// </summary>
	public partial class PigletMortalityAnalysisView : EntityViewBase<PigletMortalityAnalysis>
	{
		/// <summary>
		/// La propriete d'instance.
		/// </summary>
		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<PigletMortalityAnalysis, PigletMortalityAnalysisView> PigletMortalityAnalysisViewInstance =
			new EntityInstanceProperty<PigletMortalityAnalysis, PigletMortalityAnalysisView>();
		/// <summary>
		/// La propriete associant  <see cref="PigletMortalityAnalysisView.Filter"/> à <see cref="PigletMortalityAnalysis.Filter" />.
		/// </summary>
		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<PigletMortalityAnalysis, PigletMortalityAnalysisView, FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView> FilterProperty =
			new EntityReferenceProperty<PigletMortalityAnalysis, PigletMortalityAnalysisView, FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView>("Filter");
		/// <summary>
		/// La propriete associant  <see cref="PigletMortalityAnalysisView.PigletGroupAgePreferences"/> à <see cref="PigletMortalityAnalysis.PigletGroupAgePreferences" />.
		/// </summary>
		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<PigletMortalityAnalysis, PigletMortalityAnalysisView, PreferencePigletMortality, PreferencePigletMortalityView> PigletGroupAgePreferencesProperty =
			new EntityReferenceProperty<PigletMortalityAnalysis, PigletMortalityAnalysisView, PreferencePigletMortality, PreferencePigletMortalityView>("PigletGroupAgePreferences");
		/// <summary>
		/// La propriete associant  <see cref="PigletMortalityAnalysisView.PigletMortalityDistribution"/> à <see cref="PigletMortalityAnalysis.PigletMortalityDistribution" />.
		/// </summary>
		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<PigletMortalityAnalysis, PigletMortalityAnalysisView, PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView> PigletMortalityDistributionProperty =
			new EntityListProperty<PigletMortalityAnalysis, PigletMortalityAnalysisView, PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView>("PigletMortalityDistribution");
		/// <summary>
		/// La propriete associant  <see cref="PigletMortalityAnalysisView.PigletMortalityChange"/> à <see cref="PigletMortalityAnalysis.PigletMortalityChange" />.
		/// </summary>
		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<PigletMortalityAnalysis, PigletMortalityAnalysisView, PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView> PigletMortalityChangeProperty =
			new EntityListProperty<PigletMortalityAnalysis, PigletMortalityAnalysisView, PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView>("PigletMortalityChange");
		/// <summary>
		/// La propriete associant  <see cref="PigletMortalityAnalysisView.PigletMortalityChangeLiveborn"/> à <see cref="PigletMortalityAnalysis.PigletMortalityChangeLiveborn" />.
		/// </summary>
		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<PigletMortalityAnalysis, PigletMortalityAnalysisView, PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView> PigletMortalityChangeLivebornProperty =
			new EntityListProperty<PigletMortalityAnalysis, PigletMortalityAnalysisView, PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView>("PigletMortalityChangeLiveborn");
		/// <summary>
		/// La propriete associant  <see cref="PigletMortalityAnalysisView.PigletMortalityAgeDistribution"/> à <see cref="PigletMortalityAnalysis.PigletMortalityAgeDistribution" />.
		/// </summary>
		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<PigletMortalityAnalysis, PigletMortalityAnalysisView, PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView> PigletMortalityAgeDistributionProperty =
			new EntityListProperty<PigletMortalityAnalysis, PigletMortalityAnalysisView, PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView>("PigletMortalityAgeDistribution");
		/// <summary>
		/// La propriete associant  <see cref="PigletMortalityAnalysisView.PigletMortalityParityDistribution"/> à <see cref="PigletMortalityAnalysis.PigletMortalityParityDistribution" />.
		/// </summary>
		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<PigletMortalityAnalysis, PigletMortalityAnalysisView, PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView> PigletMortalityParityDistributionProperty =
			new EntityListProperty<PigletMortalityAnalysis, PigletMortalityAnalysisView, PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView>("PigletMortalityParityDistribution");
		/// <summary>
		/// La propriete associant  <see cref="PigletMortalityAnalysisView.PigletMortalityAnalysisResults"/> à <see cref="PigletMortalityAnalysis.PigletMortalityAnalysisResults" />.
		/// </summary>
		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<PigletMortalityAnalysis, PigletMortalityAnalysisView, PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView> PigletMortalityAnalysisResultsProperty =
			new EntityListProperty<PigletMortalityAnalysis, PigletMortalityAnalysisView, PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView>("PigletMortalityAnalysisResults");
		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public FilterPigletMortalityAnalysisView Filter
		{
      get
        {
          return GetValue( FilterProperty );
        }
		}
		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public PreferencePigletMortalityView PigletGroupAgePreferences
		{
      get
        {
          return GetValue( PigletGroupAgePreferencesProperty );
        }
		}
		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<PigletMortalityAnalysisDetailView> PigletMortalityDistribution
		{
      get
        {
          return GetValue( PigletMortalityDistributionProperty );
        }
		}
		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<PigletMortalityAnalysisDetailView> PigletMortalityChange
		{
      get
        {
          return GetValue( PigletMortalityChangeProperty );
        }
		}
		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<PigletMortalityAnalysisDetailView> PigletMortalityChangeLiveborn
		{
      get
        {
          return GetValue( PigletMortalityChangeLivebornProperty );
        }
		}
		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<PigletMortalityAnalysisDetailView> PigletMortalityAgeDistribution
		{
      get
        {
          return GetValue( PigletMortalityAgeDistributionProperty );
        }
		}
		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<PigletMortalityAnalysisDetailView> PigletMortalityParityDistribution
		{
      get
        {
          return GetValue( PigletMortalityParityDistributionProperty );
        }
		}
		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<PigletMortalityAnalysisResultView> PigletMortalityAnalysisResults
		{
      get
        {
          return GetValue( PigletMortalityAnalysisResultsProperty );
        }
		}
	}
}
