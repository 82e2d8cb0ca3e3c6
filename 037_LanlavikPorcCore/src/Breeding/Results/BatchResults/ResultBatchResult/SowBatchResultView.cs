using System;
using Lanlavik.Porc.Core.Common.Results;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchResults.ResultBatchResult
{
    public class SowBatchResultView : EntityViewBase<SowBatchResult>
    {

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid SowId {
            get {
                return base.GetValue<System.Guid>(SowIdProperty);
            }
            set {
                base.SetValue<System.Guid>(SowIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public SowCareerResultCriterionView CareerCriterion {
            get {
                return base.GetValue<SowCareerResultCriterionView>(CareerCriterionProperty);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public SowBatchCriterionView BatchCriterion {
            get {
                return base.GetValue<SowBatchCriterionView>(BatchCriterionProperty);
            }
        }

        public SowBatchResultView(){}
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<SowBatchResult, SowBatchResultView> SowBatchResultViewInstance = new EntityInstanceProperty<SowBatchResult, SowBatchResultView>();
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowBatchResult, SowBatchResultView, System.Guid> SowIdProperty = new EntityValueProperty<SowBatchResult, SowBatchResultView, System.Guid>("SowId");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<SowBatchResult, SowBatchResultView, SowCareerResultCriterion, SowCareerResultCriterionView> CareerCriterionProperty = new EntityReferenceProperty<SowBatchResult, SowBatchResultView, SowCareerResultCriterion, SowCareerResultCriterionView>("CareerCriterion");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<SowBatchResult, SowBatchResultView, SowBatchCriterion, SowBatchCriterionView> BatchCriterionProperty = new EntityReferenceProperty<SowBatchResult, SowBatchResultView, SowBatchCriterion, SowBatchCriterionView>("BatchCriterion");
        
    }
}
