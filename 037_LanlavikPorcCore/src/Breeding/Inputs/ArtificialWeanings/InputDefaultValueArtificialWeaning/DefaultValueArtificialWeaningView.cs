namespace Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings.InputDefaultValueArtificialWeaning
{
    using System;
    using System.CodeDom.Compiler;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Data.Query;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Preferences;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Lanlavik.Porc.Core.Breeding.Inputs;
    using Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings;
    using Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings.InputDefaultValueArtificialWeaning;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups;
    /// <summary>
    /// Describes the input view for the default values of an artificial weaning.
    /// </summary>
    /// <seealso cref="Lanlavik.Windows.Data.EntityViewBase{Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings.DefaultValueArtificialWeaning}" />
    public class DefaultValueArtificialWeaningView : EntityViewBase<DefaultValueArtificialWeaning>
    {
        #region Properties

        /// <summary>
        /// Gets or sets the current navigation context.
        /// </summary>
        /// <value>
        /// The current navigation context.
        /// </value>
        public NavigationContext CurrentNavigationContext { get; set; }
        #endregion
        #region Constructors

        /// <summary>
        /// The view whose handlers are currently attached to the shared property events.
        /// </summary>
        private static DefaultValueArtificialWeaningView attachedView;

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultValueArtificialWeaningView" /> class.
        /// </summary>
        public DefaultValueArtificialWeaningView()
        {
            var previousView = attachedView;
            if (previousView != null)
            {
                DefaultValueArtificialWeaningViewInstance.Validating -= previousView.DefaultValueArtificialWeaningViewInstance_Validating;
                WeaningDateProperty.Changing -= previousView.WeaningDateProperty_Changing;
                AdoptionDateProperty.Changing -= previousView.AdoptionDateProperty_Changing;
                LookupBatchBreedingEventModule.LookupEvents[BatchIdProperty].Initialize -= previousView.DefaultValueArtificialWeaningView_Initialize;
            }

            attachedView = this;
            DefaultValueArtificialWeaningViewInstance.Validating += this.DefaultValueArtificialWeaningViewInstance_Validating;
            WeaningDateProperty.Changing += this.WeaningDateProperty_Changing;
            AdoptionDateProperty.Changing += this.AdoptionDateProperty_Changing;
            LookupBatchBreedingEventModule.LookupEvents[BatchIdProperty].Initialize += this.DefaultValueArtificialWeaningView_Initialize;

            WeanedAverageWeightProperty.FixedInteger = true;
            WeanedAverageWeightProperty.FixedDecimal = true;
            WeanedAverageWeightProperty.FormatText = "#0.00";
            WeanedAverageWeightProperty.MinValue = 0;
            WeanedAverageWeightProperty.MaxValue = 100;
        }
        #endregion

        #region Event raiser
        /// <summary>
        /// Called when the view instance is validating.
        /// </summary>
        private void DefaultValueArtificialWeaningViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<DefaultValueArtificialWeaning, DefaultValueArtificialWeaningView> e)
        {
            if (e.EntityView.AdoptionDate.HasValue)
            {
                if (e.EntityView.WeaningDate.HasValue && e.EntityView.AdoptionDate.IsGreaterThan(e.EntityView.WeaningDate, DateComparisonType.Day))
                {
                    e.EntityView.CheckBusinessError(() => WeaningDate, BusinessErrorKindsCore.ArtificialWeaning.WeaningDateInvalid, "Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaningForm.WeaningDateInvalid");
                }
            }
        }

        /// <summary>
        /// Weaning date is changing.
        /// </summary>
        private void WeaningDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueArtificialWeaning, DefaultValueArtificialWeaningView, DateTime?> e)
        {
            if (e.ProposedValue != null)
            {
                var result = new BusinessResult();
                var specResult = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();
                if (specResult.IsSuccess)
                {
                    result.Merge(specResult);
                    result.Merge(CheckRule.CheckCurrentDate(e.ProposedValue.Value, specResult.Value.WeaningDateToleranceMax, specResult.Value.WeaningDateToleranceMaxWarning, null));
                }
                e.EntityView.CheckBusinessResult(result);
            }
        }

        /// <summary>
        /// Adoption date is changing.
        /// </summary>
        private void AdoptionDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueArtificialWeaning, DefaultValueArtificialWeaningView, DateTime?> e)
        {
            if (e.ProposedValue != null)
            {
                var result = new BusinessResult();
                var specResult = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();
                if (specResult.IsSuccess)
                {
                    result.Merge(specResult);
                    result.Merge(CheckRule.CheckCurrentDate(e.ProposedValue.Value, specResult.Value.AdoptionDateToleranceMax, specResult.Value.AdoptionDateToleranceMaxWarning, null));
                }
                e.EntityView.CheckBusinessResult(result);
            }
        }

        /// <summary>
        /// Handles the Initialize event of the batch lookup.
        /// </summary>
        private void DefaultValueArtificialWeaningView_Initialize(object sender, InitializeLookupModuleEventArgs<BatchBreedingEventParams> e)
        {
            e.Params.ProductionUnitId = this.CurrentNavigationContext.ProductionUnitId ?? default(Guid);
            e.Params.Kind = BreedingEventKind.ArtificialWeaning;
            e.Params.BatchId = this.BatchId;
            e.Params.CoveringDate = null;
            e.Params.FarrowingDate = null;
            e.Params.WeaningDate = this.WeaningDate;
            e.Params.PreviousBatchId = null;
        }
        #endregion

        #region Generated members

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<DefaultValueArtificialWeaning, DefaultValueArtificialWeaningView> DefaultValueArtificialWeaningViewInstance = new EntityInstanceProperty<DefaultValueArtificialWeaning, DefaultValueArtificialWeaningView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueArtificialWeaning, DefaultValueArtificialWeaningView, DateTime?> AdoptionDateProperty = new EntityValueProperty<DefaultValueArtificialWeaning, DefaultValueArtificialWeaningView, DateTime?>("AdoptionDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueArtificialWeaning, DefaultValueArtificialWeaningView, DateTime?> WeaningDateProperty = new EntityValueProperty<DefaultValueArtificialWeaning, DefaultValueArtificialWeaningView, DateTime?>("WeaningDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueArtificialWeaning, DefaultValueArtificialWeaningView, Guid?> BatchIdProperty = new EntityValueProperty<DefaultValueArtificialWeaning, DefaultValueArtificialWeaningView, Guid?>("BatchId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueArtificialWeaning, DefaultValueArtificialWeaningView, decimal?> WeanedAverageWeightProperty = new EntityValueProperty<DefaultValueArtificialWeaning, DefaultValueArtificialWeaningView, decimal?>("WeanedAverageWeight");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? AdoptionDate
        {
            get { return base.GetValue<DateTime?>(AdoptionDateProperty); }
            set { base.SetValue<DateTime?>(AdoptionDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? WeaningDate
        {
            get { return base.GetValue<DateTime?>(WeaningDateProperty); }
            set { base.SetValue<DateTime?>(WeaningDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BatchId
        {
            get { return base.GetValue<Guid?>(BatchIdProperty); }
            set { base.SetValue<Guid?>(BatchIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? WeanedAverageWeight
        {
            get { return base.GetValue<decimal?>(WeanedAverageWeightProperty); }
            set { base.SetValue<decimal?>(WeanedAverageWeightProperty, value); }
        }
        #endregion
    }
}
