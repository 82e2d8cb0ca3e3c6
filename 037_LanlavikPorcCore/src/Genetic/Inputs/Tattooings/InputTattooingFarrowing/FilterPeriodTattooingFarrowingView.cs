namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;

    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Lookups.Internal;


    public class FilterPeriodTattooingFarrowingView : EntityViewBase<FilterPeriodTattooingFarrowing>
    {
        #region Properties
        /// <summary>
        /// Instance of this entity view
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FilterPeriodTattooingFarrowing, FilterPeriodTattooingFarrowingView> FilterPeriodTattooingFarrowingViewInstance = new EntityInstanceProperty<FilterPeriodTattooingFarrowing, FilterPeriodTattooingFarrowingView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterPeriodTattooingFarrowing, FilterPeriodTattooingFarrowingView, DateTime?> FarrowingStartDateProperty = new EntityValueProperty<FilterPeriodTattooingFarrowing, FilterPeriodTattooingFarrowingView, DateTime?>("FarrowingStartDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterPeriodTattooingFarrowing, FilterPeriodTattooingFarrowingView, DateTime?> FarrowingEndDateProperty = new EntityValueProperty<FilterPeriodTattooingFarrowing, FilterPeriodTattooingFarrowingView, DateTime?>("FarrowingEndDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterPeriodTattooingFarrowing, FilterPeriodTattooingFarrowingView, Guid?> FarrowingBatchIdProperty = new EntityValueProperty<FilterPeriodTattooingFarrowing, FilterPeriodTattooingFarrowingView, Guid?>("FarrowingBatchId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterPeriodTattooingFarrowing, FilterPeriodTattooingFarrowingView, string> SowRegisterNoProperty = new EntityValueProperty<FilterPeriodTattooingFarrowing, FilterPeriodTattooingFarrowingView, string>("SowRegisterNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterPeriodTattooingFarrowing, FilterPeriodTattooingFarrowingView, string> TattooingNoProperty = new EntityValueProperty<FilterPeriodTattooingFarrowing, FilterPeriodTattooingFarrowingView, string>("TattooingNo");

        public Lanlavik.Porc.Core.Company.Navigations.NavigationContext CurrentNavigationContext
        {
            get { return this.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext; }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? FarrowingStartDate
        {
            get { return this.GetValue<DateTime?>(FarrowingStartDateProperty); }
            set { this.SetValue<DateTime?>(FarrowingStartDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? FarrowingEndDate
        {
            get { return this.GetValue<DateTime?>(FarrowingEndDateProperty); }
            set { this.SetValue<DateTime?>(FarrowingEndDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? FarrowingBatchId
        {
            get { return this.GetValue<Guid?>(FarrowingBatchIdProperty); }
            set { this.SetValue<Guid?>(FarrowingBatchIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string SowRegisterNo
        {
            get { return this.GetValue<string>(SowRegisterNoProperty); }
            set { this.SetValue<string>(SowRegisterNoProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string TattooingNo
        {
            get { return this.GetValue<string>(TattooingNoProperty); }
            set { this.SetValue<string>(TattooingNoProperty, value); }
        }
        #endregion

        #region Constructors
        static FilterPeriodTattooingFarrowingView()
        {
            FilterPeriodTattooingFarrowingViewInstance.Validating += FilterPeriodTattooingFarrowingViewInstance_Validating;

            // Contexte de saisie
            SowRegisterNoProperty.SetInputProperty(POPropertyType.RegisterNo);

            TattooingNoProperty.FilterChar = Constants.AdditionalNoAuthorizedFilterChar;
            TattooingNoProperty.FilterCharMode = FilterCharMode.AlphaNumerical;
            TattooingNoProperty.CharacterCasing = System.Windows.Controls.CharacterCasing.Upper;

            if (BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IdentificationKind == IdentificationKind.FRENCH)
            {
                TattooingNoProperty.MaxLength = Constants.FrenchAdditionalNoLength;
            }
            else
            {
                TattooingNoProperty.MaxLength = Constants.FreeAdditionalNoMaxLength;
            }

            FarrowingStartDateProperty.Changed += DateFromProperty_Changed;
            FarrowingEndDateProperty.Changed += DateToProperty_Changed;
            FarrowingBatchIdProperty.Changed += BatchIdProperty_Changed;
        }

        public FilterPeriodTattooingFarrowingView()
        {
            LookupBatchResultModule.LookupEvents[FarrowingBatchIdProperty].Initialize += LookupBatchResult_Initialize;
        }

        private void LookupBatchResult_Initialize(object sender, InitializeLookupModuleEventArgs<BatchResultParams> e)
        {
            e.Params.Used = true;
            e.Params.Sort = true;
            e.Params.ProductionUnitId = CurrentNavigationContext.ProductionUnitId.Value;
            e.Params.ShowCoveredSow = false;
            e.Params.ShowFarrowingSow = false;
            e.Params.ShowWeanedSow = false;
        }

        private static void DateFromProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterPeriodTattooingFarrowing, FilterPeriodTattooingFarrowingView, DateTime?> e)
        {
            if (e.CurrentValue.HasValue)
            {
                e.EntityView.FarrowingBatchId = null;
            }
        }

        private static void DateToProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterPeriodTattooingFarrowing, FilterPeriodTattooingFarrowingView, DateTime?> e)
        {
            if (e.CurrentValue.HasValue)
            {
                e.EntityView.FarrowingBatchId = null;
            }
        }

        private static void BatchIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterPeriodTattooingFarrowing, FilterPeriodTattooingFarrowingView, Guid?> e)
        {
            if (!e.CurrentValue.IsNullOrEmpty())
            {
                e.EntityView.FarrowingStartDate = null;
                e.EntityView.FarrowingEndDate = null;
            }
        }

        #endregion

        #region Event handlers

        private static void FilterPeriodTattooingFarrowingViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterPeriodTattooingFarrowing, FilterPeriodTattooingFarrowingView> e)
        {
            // Règle métier : la date la plus récente saisie ne doit pas être inférieure à la date la moins récente
            if (e.EntityView.FarrowingStartDate.HasValue)
            {
                if (e.EntityView.FarrowingEndDate.HasValue)
                {
                    if (e.EntityView.FarrowingEndDate.Value.IsLessThan(e.EntityView.FarrowingStartDate.Value))
                    {
                        e.EntityView.CheckBusinessError(() => e.EntityView.FarrowingEndDate, BusinessErrorKindsCore.FilterPeriodDateInvalid, "Core.Breeding.Filters.FilterPeriod.InvalidDateTo");
                    }
                }
            }
        }
        #endregion
    }
}
