namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp
{
	using System.CodeDom.Compiler;
	using Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;

	public class BatchesFollowUpView : EntityViewBase<BatchesFollowUp>
	{
		/// <summary>
		/// BatchesFollowUpView instance
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<BatchesFollowUp, BatchesFollowUpView> BatchesFollowUpViewInstance = new EntityInstanceProperty<BatchesFollowUp, BatchesFollowUpView>();
		/// <summary>
		/// Filter property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<BatchesFollowUp, BatchesFollowUpView, FilterBatchesFollowUp, FilterBatchesFollowUpView> FilterProperty = new EntityReferenceProperty<BatchesFollowUp, BatchesFollowUpView, FilterBatchesFollowUp, FilterBatchesFollowUpView>("Filter");
		/// <summary>
		/// BatchResultCriteria property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<BatchesFollowUp, BatchesFollowUpView, BatchResultCriterion, BatchResultCriterionView> BatchResultCriteriaProperty = new EntityListProperty<BatchesFollowUp, BatchesFollowUpView, BatchResultCriterion, BatchResultCriterionView>("BatchResultCriteria");
		/// <summary>
		/// TotalAverageBatchResultCriterion property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<BatchesFollowUp, BatchesFollowUpView, BatchResultCriterion, BatchResultCriterionView> TotalAverageBatchResultCriterionProperty = new EntityReferenceProperty<BatchesFollowUp, BatchesFollowUpView, BatchResultCriterion, BatchResultCriterionView>("TotalAverageBatchResultCriterion");
		/// <summary>
		/// AverageBatchResultCriterion property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<BatchesFollowUp, BatchesFollowUpView, AverageBatchResultCriterion, AverageBatchResultCriterionView> AverageBatchResultCriterionProperty = new EntityReferenceProperty<BatchesFollowUp, BatchesFollowUpView, AverageBatchResultCriterion, AverageBatchResultCriterionView>("AverageBatchResultCriterion");
		
		/// <summary>
		/// Filter
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public FilterBatchesFollowUpView Filter
		{
			get
			{
				return base.GetValue<FilterBatchesFollowUpView>(FilterProperty);
			}
		}
		
		/// <summary>
		/// List of all the criteria
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<BatchResultCriterionView> BatchResultCriteria
		{
			get
			{
				return base.GetValue<ListView<BatchResultCriterionView>>(BatchResultCriteriaProperty);
			}
		}
		
		/// <summary>
		/// All the results for total line
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public BatchResultCriterionView TotalAverageBatchResultCriterion
		{
			get
			{
				return base.GetValue<BatchResultCriterionView>(TotalAverageBatchResultCriterionProperty);
			}
		}
		
		/// <summary>
		/// All the average results
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public AverageBatchResultCriterionView AverageBatchResultCriterion
		{
			get
			{
				return base.GetValue<AverageBatchResultCriterionView>(AverageBatchResultCriterionProperty);
			}
		}
	}
}
