using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp
{
    public class UIBatchesFollowUpView : Lanlavik.Windows.Data.EntityViewBase<global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.UIBatchesFollowUp>
    {

        /// <summary>
        /// ToolTip for Header
        /// </summary>
        public static string BatchesFollowUpTargetFarrowingsToolTip
        {
            get
            {
                return global::Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUpForm.BatchesFollowUpTargetFarrowingsToolTip");
            }
        }

        /// <summary>
        /// ToolTip for Header
        /// </summary>
        public static string BatchesFollowUpTargetWeanedToolTip
        {
            get
            {
                return global::Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUpForm.BatchesFollowUpTargetWeanedToolTip");
            }
        }

        #region BatchesFollowUp

        /// <summary>
        /// Provides access to the IInputPropertyDescriptor&lt;BatchesFollowUpView&gt; associated to the BatchesFollowUp property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.UIBatchesFollowUp, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.UIBatchesFollowUpView, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.BatchesFollowUp, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.BatchesFollowUpView> BatchesFollowUpProperty =
            new global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.UIBatchesFollowUp, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.UIBatchesFollowUpView, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.BatchesFollowUp, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.BatchesFollowUpView>("BatchesFollowUp");
        /// <summary>
        /// Provides access to the BatchesFollowUpView associated to this view
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.BatchesFollowUpView BatchesFollowUp
        {
            get
            {
                return GetValue<global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.BatchesFollowUpView>(BatchesFollowUpProperty);
            }
        }
        #endregion

        #region TargetCriteria

        /// <summary>
        /// Provides access to the IInputPropertyDescriptor&lt;BatchResultCriterionView&gt; associated to the TargetCriteria property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.UIBatchesFollowUp, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.UIBatchesFollowUpView, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.BatchResultCriterion, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.BatchResultCriterionView> TargetCriteriaProperty =
            new global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.UIBatchesFollowUp, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.UIBatchesFollowUpView, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.BatchResultCriterion, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.BatchResultCriterionView>("TargetCriteria");
        /// <summary>
        /// Provides access to the BatchesFollowUpView.BatchResultCriterionView associated to this view
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.BatchResultCriterionView TargetCriteria
        {
            get
            {
                return GetValue<global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.BatchResultCriterionView>(TargetCriteriaProperty);
            }
        }
        #endregion

        #region TotalCriteria

        /// <summary>
        /// Provides access to the IInputPropertyDescriptor&lt;BatchResultCriterionView&gt; associated to the TotalCriteria property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.UIBatchesFollowUp, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.UIBatchesFollowUpView, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.BatchResultCriterion, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.BatchResultCriterionView> TotalCriteriaProperty =
            new global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.UIBatchesFollowUp, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.UIBatchesFollowUpView, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.BatchResultCriterion, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.BatchResultCriterionView>("TotalCriteria");
        /// <summary>
        /// Provides access to the BatchesFollowUpView.BatchResultCriterionView associated to this view
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.BatchResultCriterionView TotalCriteria
        {
            get
            {
                return GetValue<global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.BatchResultCriterionView>(TotalCriteriaProperty);
            }
        }
        #endregion

        #region AverageCriteria

        /// <summary>
        /// Provides access to the IInputPropertyDescriptor&lt;AverageBatchResultCriterionView&gt; associated to the AverageCriteria property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.UIBatchesFollowUp, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.UIBatchesFollowUpView, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.AverageBatchResultCriterion, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.AverageBatchResultCriterionView> AverageCriteriaProperty =
            new global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.UIBatchesFollowUp, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.UIBatchesFollowUpView, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.AverageBatchResultCriterion, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.AverageBatchResultCriterionView>("AverageCriteria");
        /// <summary>
        /// Provides access to the BatchesFollowUpView.AverageBatchResultCriterionView associated to this view
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.AverageBatchResultCriterionView AverageCriteria
        {
            get
            {
                return GetValue<global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.AverageBatchResultCriterionView>(AverageCriteriaProperty);
            }
        }
        #endregion

        #region TargetWeanedCriteria

        /// <summary>
        /// Provides access to the IInputPropertyDescriptor&lt;ListView&lt;BatchResultCriterionView&gt;&gt; associated to the TargetWeanedCriteria property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.UIBatchesFollowUp, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.UIBatchesFollowUpView, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.BatchResultCriterion, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.BatchResultCriterionView> TargetWeanedCriteriaProperty =
            new global::Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.UIBatchesFollowUp, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.UIBatchesFollowUpView, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.BatchResultCriterion, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.BatchResultCriterionView>("TargetWeanedCriteria");
        /// <summary>
        /// Provides access to the BatchesFollowUpView.ListView associated to this view
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::Lanlavik.Windows.Data.ListView<global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.BatchResultCriterionView> TargetWeanedCriteria
        {
            get
            {
                return GetValue<global::Lanlavik.Windows.Data.ListView<global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.BatchResultCriterionView>>(TargetWeanedCriteriaProperty);
            }
        }
        #endregion

        #region TargetFarrowingsCriteria

        /// <summary>
        /// Provides access to the IInputPropertyDescriptor&lt;ListView&lt;BatchResultCriterionView&gt;&gt; associated to the TargetFarrowingsCriteria property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.UIBatchesFollowUp, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.UIBatchesFollowUpView, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.BatchResultCriterion, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.BatchResultCriterionView> TargetFarrowingsCriteriaProperty =
            new global::Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.UIBatchesFollowUp, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.UIBatchesFollowUpView, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.BatchResultCriterion, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.BatchResultCriterionView>("TargetFarrowingsCriteria");
        /// <summary>
        /// Provides access to the BatchesFollowUpView.ListView associated to this view
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::Lanlavik.Windows.Data.ListView<global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.BatchResultCriterionView> TargetFarrowingsCriteria
        {
            get
            {
                return GetValue<global::Lanlavik.Windows.Data.ListView<global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.BatchResultCriterionView>>(TargetFarrowingsCriteriaProperty);
            }
        }
        #endregion

        /// <summary>
        /// Provides access to the IEntityInstancePropertyDescriptor&lt;UIBatchesFollowUpView&gt; associated to the Entity and Entity.Entity instance
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.UIBatchesFollowUp, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.UIBatchesFollowUpView> UIBatchesFollowUpViewInstance =
            new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.UIBatchesFollowUp, global::Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.UIBatchesFollowUpView>();
    }
}
