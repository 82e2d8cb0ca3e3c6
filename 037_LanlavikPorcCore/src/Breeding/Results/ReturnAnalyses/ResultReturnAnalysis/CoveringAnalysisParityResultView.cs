using System.CodeDom.Compiler;

using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;


namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysis
{
    public class CoveringAnalysisParityResultView : EntityViewBase<CoveringAnalysisParityResult>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<CoveringAnalysisParityResult, CoveringAnalysisParityResultView> CoveringAnalysisParityResultViewInstance = new EntityInstanceProperty<CoveringAnalysisParityResult, CoveringAnalysisParityResultView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringAnalysisParityResult, CoveringAnalysisParityResultView, ResultAnalysisCriteriaType> CriteriaTypeProperty = new EntityValueProperty<CoveringAnalysisParityResult, CoveringAnalysisParityResultView, ResultAnalysisCriteriaType>("CriteriaType");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringAnalysisParityResult, CoveringAnalysisParityResultView, Lanlavik.Porc.Core.Common.Results.Result> CriteriaIdProperty = new EntityValueProperty<CoveringAnalysisParityResult, CoveringAnalysisParityResultView, Lanlavik.Porc.Core.Common.Results.Result>("CriteriaId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringAnalysisParityResult, CoveringAnalysisParityResultView, int?> SubCriterionIndexProperty = new EntityValueProperty<CoveringAnalysisParityResult, CoveringAnalysisParityResultView, int?>("SubCriterionIndex");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringAnalysisParityResult, CoveringAnalysisParityResultView, int?> ParityIdProperty = new EntityValueProperty<CoveringAnalysisParityResult, CoveringAnalysisParityResultView, int?>("ParityId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringAnalysisParityResult, CoveringAnalysisParityResultView, decimal?> NumberProperty = new EntityValueProperty<CoveringAnalysisParityResult, CoveringAnalysisParityResultView, decimal?>("Number");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringAnalysisParityResult, CoveringAnalysisParityResultView, decimal?> RateProperty = new EntityValueProperty<CoveringAnalysisParityResult, CoveringAnalysisParityResultView, decimal?>("Rate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ResultAnalysisCriteriaType CriteriaType
        {
            get
            {
                return base.GetValue<ResultAnalysisCriteriaType>(CriteriaTypeProperty);
            }
            set
            {
                base.SetValue(CriteriaTypeProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Common.Results.Result CriteriaId
        {
            get
            {
                return base.GetValue<Lanlavik.Porc.Core.Common.Results.Result>(CriteriaIdProperty);
            }
            set
            {
                base.SetValue(CriteriaIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? SubCriterionIndex
        {
            get
            {
                return base.GetValue<int?>(SubCriterionIndexProperty);
            }
            set
            {
                base.SetValue(SubCriterionIndexProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? ParityId
        {
            get
            {
                return base.GetValue<int?>(ParityIdProperty);
            }
            set
            {
                base.SetValue(ParityIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? Number
        {
            get
            {
                return base.GetValue<decimal?>(NumberProperty);
            }
            set
            {
                base.SetValue(NumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? Rate
        {
            get
            {
                return base.GetValue<decimal?>(RateProperty);
            }
            set
            {
                base.SetValue(RateProperty, value);
            }
        }


    }
}
