using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;


namespace Lanlavik.Porc.Core.Breeding.Results.BatchResults.ResultBatchResult
{
	/// <summary>
	/// Represents the view of the entity BatchResultEntity.<br />
	/// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public class BatchResultEntityView : EntityViewBase<BatchResultEntity>
    {
        /// <summary>
        /// Represents the entity view instance property of BatchResultEntityView.
        /// </summary>
        public static readonly EntityInstanceProperty<BatchResultEntity, BatchResultEntityView> BatchResultEntityViewInstance = new EntityInstanceProperty<BatchResultEntity, BatchResultEntityView>();
    
        /// <summary>
        /// Gets the list of the sumary results.
        /// </summary>
        public ListView<SummaryBatchResultTitleView> SummaryBatchResults
        {
            get
            {
                return GetValue(SummaryBatchResultsProperty);
            }
        }

       /// <summary>
        /// Represents the SummaryBatchResults property.
        /// </summary>
        public static readonly EntityListProperty<BatchResultEntity, BatchResultEntityView, SummaryBatchResultTitle, SummaryBatchResultTitleView> SummaryBatchResultsProperty = new EntityListProperty<BatchResultEntity, BatchResultEntityView, SummaryBatchResultTitle, SummaryBatchResultTitleView>("SummaryBatchResults");

        /// <summary>
        /// Gets the list of the SowBatchResults.
        /// </summary>
        public ListView<SowBatchResultView> SowBatchResults
        {
            get
            {
                return GetValue(SowBatchResultsProperty);
            }
        }

       /// <summary>
        /// Represents the SowBatchResults property.
        /// </summary>
        public static readonly EntityListProperty<BatchResultEntity, BatchResultEntityView, SowBatchResult, SowBatchResultView> SowBatchResultsProperty = new EntityListProperty<BatchResultEntity, BatchResultEntityView, SowBatchResult, SowBatchResultView>("SowBatchResults");

        /// <summary>
        /// Récupère le critère des bandes.
        /// </summary>
		public BatchResultCriterionView BatchCriterion
        {
            get
            {
                return GetValue(BatchCriterionProperty);
            }
        }

       /// <summary>
        /// Represents the BatchCriterion property.
        /// </summary>
        public static readonly EntityReferenceProperty<BatchResultEntity, BatchResultEntityView, BatchResultCriterion, BatchResultCriterionView> BatchCriterionProperty = new EntityReferenceProperty<BatchResultEntity, BatchResultEntityView, BatchResultCriterion, BatchResultCriterionView>("BatchCriterion");

		#region Constructors

		/// <summary>
        /// Initialize a new instance of the <see cref="BatchResultEntityView"/> class.
        /// </summary>
        public BatchResultEntityView()
		{
		}
		#endregion
    }
}
