using System.CodeDom.Compiler;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Batches;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow
{
    /// <summary>
    /// Représente la position de synthèse des truies en gestation
    /// </summary>
    public class GestationFlowView : global::Lanlavik.Windows.Data.EntityViewBase<GestationFlow>
    {
        /// <summary>
        /// Filtre de la vue de la position de synthèse des truies en gestation
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public FilterGestationFlowView Filter
        {
            get
            {
                return this.GetValue<FilterGestationFlowView>(FilterProperty);
            }
        }

        /// <summary>
        /// Résultats de la position de synthèse des truies en gestation
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::Lanlavik.Windows.Data.ListView<GestationFlowDetailView> Results
        {
            get
            {
                return this.GetValue<global::Lanlavik.Windows.Data.ListView<GestationFlowDetailView>>(ResultsProperty);
            }
        }

        /// <summary>
        /// Parités de sorties des femelles en gestation
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::Lanlavik.Windows.Data.ListView<GestationFlowExitParityGraphView> GestationExitParities
        {
            get
            {
                return this.GetValue<global::Lanlavik.Windows.Data.ListView<GestationFlowExitParityGraphView>>(GestationExitParitiesProperty);
            }
        }

        /// <summary>
        /// Constructeur par défaut de la classe
        /// </summary>
        public GestationFlowView()
        {
        }

        /// <summary>
        /// Instance du startItemsSource de la classe
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<GestationFlow, GestationFlowView> GestationFlowViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<GestationFlow, GestationFlowView>();

        /// <summary>
        /// Filtre de la vue de la position de synthèse des truies en gestation
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<GestationFlow, GestationFlowView, FilterGestationFlow, FilterGestationFlowView> FilterProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<GestationFlow, GestationFlowView, FilterGestationFlow, FilterGestationFlowView>("Filter");

        /// <summary>
        /// Résultats de la position de synthèse des truies en gestation
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<GestationFlow, GestationFlowView, GestationFlowDetail, GestationFlowDetailView> ResultsProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<GestationFlow, GestationFlowView, GestationFlowDetail, GestationFlowDetailView>("Results");

        /// <summary>
        /// Parités de sorties des femelles en gestation
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<GestationFlow, GestationFlowView, GestationFlowExitParityGraph, GestationFlowExitParityGraphView> GestationExitParitiesProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<GestationFlow, GestationFlowView, GestationFlowExitParityGraph, GestationFlowExitParityGraphView>("GestationExitParities");
    }
}
