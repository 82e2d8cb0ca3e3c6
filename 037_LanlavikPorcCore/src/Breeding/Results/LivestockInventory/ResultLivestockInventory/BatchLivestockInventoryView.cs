using System;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Results;

namespace Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory
{
	public class BatchLivestockInventoryView : EntityViewBase<BatchLivestockInventory>
	{
        /// <summary>
        /// Obtient l'objectif portée.
        /// </summary>
        /// <value>The batch covering target.</value>
        public int? BatchCoveringTarget
        {
            get
            {
                FilterLivestockInventoryView filter = Module.InstanceFor<FilterLivestockInventoryModule>(FilterLivestockInventoryModule.Description).CurrentItem;

                if (!filter.ProductionUnitId.IsNullOrEmpty() && filter.Date != null)
                {
                    PreferenceTargetAlert preferenceTarget = BreedingPreferenceContext.DefaultContext.GetPreferenceTargetAlert(filter.ProductionUnitId);

                    if (preferenceTarget != null)
                    {
                        return preferenceTarget.BatchCoveringNumberTarget;
                    }
                }

                return null;
            }
        }


        /// <summary>
        /// Obtient le nombre de femelles à remplacer.
        /// </summary>
        /// <value>The replacement number.</value>
        [DependOn("BatchCoveringTarget")]
        [DependOn("FemaleTotal")]
        public int? ReplacementNumber
        {
            get
            {
                int? replacementNumber = null;

                if (BatchCoveringTarget != null && this.FemaleTotal != null)
                {
                    replacementNumber = (this.BatchCoveringTarget.Value - this.FemaleTotal.Value) + (this.ToReplace != null ? this.ToReplace.Value : 0);
                }


                if (!replacementNumber.HasValue || replacementNumber.Value <= 0)
                {
                    return null;
                }

                return replacementNumber.Value;
            }
        }


        /// <summary>
        /// Obtient la date du remplacmeent.
        /// </summary>
        /// <value>The replacement date.</value>
        [DependOn("ReplacementNumber")]
        public DateTime? ReplacementDate
        {
            get
            {
                if (this.ReplacementNumber != null)
                {
                    FilterLivestockInventoryView filter = Module.InstanceFor<FilterLivestockInventoryModule>(FilterLivestockInventoryModule.Description).CurrentItem;

                    if (!filter.ProductionUnitId.IsNullOrEmpty())
                    {
                        BusinessResult<Lanlavik.Porc.Core.Breeding.Batches.Batch> result = Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, filter.ProductionUnitId, this.BatchId);

                        if (result.IsSuccess && result.Value != null)
                        {
                            PreferenceAverageValue averageValue = BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(filter.ProductionUnitId);
                            DateTime weaningDate = BatchRule.GetWeaningDate(BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(filter.ProductionUnitId).BatchesManagementMode, averageValue.CoveringFarrowingAverageValue ?? 0, averageValue.AverageAgeInTheWeaning ?? 0, result.Value.EventDate);
                            weaningDate = weaningDate.AddDays((Double)averageValue.Weaning1stCoveringIntervalAverageValue.GetValueOrDefault() - averageValue.EntryCoveringIntervalAverageValue.GetValueOrDefault());

                            if (DateHelper.IsGreaterThanOrEqualTo(weaningDate, System.DateTime.Today, DateComparisonType.Date))
                            {
                                return weaningDate;
                            }
                        }
                    }
                }

                return null;
            }
        }

		/// <summary>Gets or sets the BatchId property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid BatchId
		{
			get { return base.GetValue(BatchIdProperty); }
			set { base.SetValue(BatchIdProperty, value); }
		}

		/// <summary>Gets or sets the BatchName property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.String BatchName
		{
			get { return base.GetValue(BatchNameProperty); }
			set { base.SetValue(BatchNameProperty, value); }
		}

		/// <summary>Gets or sets the BatchEventDate property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> BatchEventDate
		{
			get { return base.GetValue(BatchEventDateProperty); }
			set { base.SetValue(BatchEventDateProperty, value); }
		}

		/// <summary>Gets or sets the ToCover property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> ToCover
		{
			get { return base.GetValue(ToCoverProperty); }
			set { base.SetValue(ToCoverProperty, value); }
		}

		/// <summary>Gets or sets the PregnancyPeriod1 property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> PregnancyPeriod1
		{
			get { return base.GetValue(PregnancyPeriod1Property); }
			set { base.SetValue(PregnancyPeriod1Property, value); }
		}

		/// <summary>Gets or sets the PregnancyPeriod2 property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> PregnancyPeriod2
		{
			get { return base.GetValue(PregnancyPeriod2Property); }
			set { base.SetValue(PregnancyPeriod2Property, value); }
		}

		/// <summary>Gets or sets the PregnancyPeriod3 property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> PregnancyPeriod3
		{
			get { return base.GetValue(PregnancyPeriod3Property); }
			set { base.SetValue(PregnancyPeriod3Property, value); }
		}

		/// <summary>Gets or sets the PregnancyPeriod4 property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> PregnancyPeriod4
		{
			get { return base.GetValue(PregnancyPeriod4Property); }
			set { base.SetValue(PregnancyPeriod4Property, value); }
		}

		/// <summary>Gets or sets the PregnancyPeriod5 property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> PregnancyPeriod5
		{
			get { return base.GetValue(PregnancyPeriod5Property); }
			set { base.SetValue(PregnancyPeriod5Property, value); }
		}

		/// <summary>Gets or sets the Nursing property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> Nursing
		{
			get { return base.GetValue(NursingProperty); }
			set { base.SetValue(NursingProperty, value); }
		}

		/// <summary>Gets or sets the SucklingPigletsLeft property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> SucklingPigletsLeft
		{
			get { return base.GetValue(SucklingPigletsLeftProperty); }
			set { base.SetValue(SucklingPigletsLeftProperty, value); }
		}

		/// <summary>Gets or sets the FemaleTotal property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> FemaleTotal
		{
			get { return base.GetValue(FemaleTotalProperty); }
			set { base.SetValue(FemaleTotalProperty, value); }
		}

		/// <summary>Gets or sets the ParityOver property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> ParityOver
		{
			get { return base.GetValue(ParityOverProperty); }
			set { base.SetValue(ParityOverProperty, value); }
		}

		/// <summary>Gets or sets the ToReform property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> ToReform
		{
			get { return base.GetValue(ToReformProperty); }
			set { base.SetValue(ToReformProperty, value); }
		}

		/// <summary>Gets or sets the ToReplace property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> ToReplace
		{
			get { return base.GetValue(ToReplaceProperty); }
			set { base.SetValue(ToReplaceProperty, value); }
		}

        #pragma warning disable
        /// <summary>The property descriptor for the Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory entity this instance represents.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView> BatchLivestockInventoryViewInstance = new EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView>();

		/// <summary>The property descriptor for the Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory.BatchId property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.Guid> BatchIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.Guid>("BatchId");
		
		/// <summary>The property descriptor for the Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory.BatchName property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.String> BatchNameProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.String>("BatchName");
		
		/// <summary>The property descriptor for the Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory.BatchEventDate property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.Nullable<System.DateTime>> BatchEventDateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.Nullable<System.DateTime>>("BatchEventDate");
		
		/// <summary>The property descriptor for the Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory.ToCover property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.Nullable<System.Int32>> ToCoverProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.Nullable<System.Int32>>("ToCover");
		
		/// <summary>The property descriptor for the Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory.PregnancyPeriod1 property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.Nullable<System.Int32>> PregnancyPeriod1Property = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.Nullable<System.Int32>>("PregnancyPeriod1");
		
		/// <summary>The property descriptor for the Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory.PregnancyPeriod2 property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.Nullable<System.Int32>> PregnancyPeriod2Property = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.Nullable<System.Int32>>("PregnancyPeriod2");
		
		/// <summary>The property descriptor for the Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory.PregnancyPeriod3 property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.Nullable<System.Int32>> PregnancyPeriod3Property = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.Nullable<System.Int32>>("PregnancyPeriod3");
		
		/// <summary>The property descriptor for the Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory.PregnancyPeriod4 property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.Nullable<System.Int32>> PregnancyPeriod4Property = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.Nullable<System.Int32>>("PregnancyPeriod4");
		
		/// <summary>The property descriptor for the Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory.PregnancyPeriod5 property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.Nullable<System.Int32>> PregnancyPeriod5Property = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.Nullable<System.Int32>>("PregnancyPeriod5");
		
		/// <summary>The property descriptor for the Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory.Nursing property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.Nullable<System.Int32>> NursingProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.Nullable<System.Int32>>("Nursing");
		
		/// <summary>The property descriptor for the Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory.SucklingPigletsLeft property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.Nullable<System.Int32>> SucklingPigletsLeftProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.Nullable<System.Int32>>("SucklingPigletsLeft");
		
		/// <summary>The property descriptor for the Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory.FemaleTotal property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.Nullable<System.Int32>> FemaleTotalProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.Nullable<System.Int32>>("FemaleTotal");
		
		/// <summary>The property descriptor for the Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory.ParityOver property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.Nullable<System.Int32>> ParityOverProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.Nullable<System.Int32>>("ParityOver");
		
		/// <summary>The property descriptor for the Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory.ToReform property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.Nullable<System.Int32>> ToReformProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.Nullable<System.Int32>>("ToReform");
		
		/// <summary>The property descriptor for the Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory.ToReplace property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.Nullable<System.Int32>> ToReplaceProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.BatchLivestockInventory, Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.BatchLivestockInventoryView, System.Nullable<System.Int32>>("ToReplace");
		#pragma warning restore
		
	}
}
