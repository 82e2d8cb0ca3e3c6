using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;
using System.Security.Permissions;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Results.SowCareerPerformances.ResultSowsCareerPerformance;
using Lanlavik.Porc.Core.Breeding.Results;

namespace Lanlavik.Porc.Core.Breeding.Results.SowCareerPerformances.ResultSowsCareerPerformance
{
    #region UISowsCareerPerformanceView
    public class UISowsCareerPerformanceView : Lanlavik.Windows.Data.EntityViewBase<UISowsCareerPerformance>
    {
        // Methods
        public UISowsCareerPerformanceView()
        {
        }

        #region Static Fields
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<UISowsCareerPerformance, Lanlavik.Porc.Core.Breeding.Results.SowCareerPerformances.ResultSowsCareerPerformance.UISowsCareerPerformanceView> UISowsCareerPerformanceViewInstance = new EntityInstanceProperty<UISowsCareerPerformance, Lanlavik.Porc.Core.Breeding.Results.SowCareerPerformances.ResultSowsCareerPerformance.UISowsCareerPerformanceView>();
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UISowsCareerPerformance, UISowsCareerPerformanceView, SowCareerPerformance, SowCareerPerformanceView> SowCareerPerformancesProperty = new EntityListProperty<UISowsCareerPerformance, UISowsCareerPerformanceView, SowCareerPerformance, SowCareerPerformanceView>("SowCareerPerformances");
        #endregion

        #region Instance Fields
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Windows.Data.ListView<SowCareerPerformanceView> SowCareerPerformances
        {
            get
            {
                return base.GetValue<Lanlavik.Windows.Data.ListView<SowCareerPerformanceView>>(SowCareerPerformancesProperty);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<UISowsCareerPerformance, UISowsCareerPerformanceView, Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView> AverageCareerCriterionProperty = new EntityReferenceProperty<UISowsCareerPerformance, UISowsCareerPerformanceView, Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView>("AverageCareerCriterion");
        #endregion

        #region Ajouté à la main : Instance Properties
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public SowCareerResultCriterionView AverageCareerCriterion
        {
            get
            {
                return base.GetValue<SowCareerResultCriterionView>(AverageCareerCriterionProperty);
            }
        }

        #endregion
    }
    #endregion
}
