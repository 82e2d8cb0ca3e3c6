namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition
{
    using Lanlavik.Porc.Core.Breeding.SowsGroups;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Localizations;
    using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Core.Thirds;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.Porc.Core.Breeding.Batches.LookupBatchResultBlue;
    using Lanlavik.Windows;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Administration;

    /// <summary>
    /// EntityView for type <see cref="BodyConditionFilter"/>.
    /// </summary>
    public class BodyConditionFilterView : EntityViewBase<BodyConditionFilter>
    {
        /// <summary>
        /// A <see cref="EntityInstanceProperty{T, TEntityView}"/> describing the instance
        /// of the current <see cref="BodyConditionFilterView"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<BodyConditionFilter, BodyConditionFilterView> BodyConditionFilterViewInstance = new EntityInstanceProperty<BodyConditionFilter, BodyConditionFilterView>();

        /// <summary>
        /// A <see cref="EntityListPrimitiveProperty{T, TEntityView, TTypeValue}"/> describing the <see cref="IProductionUnitId.ProductionUnitIdsProperty"/> from entity interface <see cref="IProductionUnitId"/>
        /// associated with the current <see cref="BodyConditionFilterView"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<BodyConditionFilter, BodyConditionFilterView, System.Guid> ProductionUnitIdsProperty = new EntityListPrimitiveProperty<BodyConditionFilter, BodyConditionFilterView, System.Guid>("ProductionUnitIds");

        /// <summary>
        /// A <see cref="EntityValueProperty{T, TEntityView, TTypeValue}"/> describing the <see cref="IIsGroupSelected.IsGroupSelectedProperty"/> from entity interface <see cref="IIsGroupSelected"/>
        /// associated with the current <see cref="BodyConditionFilterView"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionFilter, BodyConditionFilterView, System.Nullable<bool>> IsGroupSelectedProperty = new EntityValueProperty<BodyConditionFilter, BodyConditionFilterView, System.Nullable<bool>>("IsGroupSelected");

        /// <summary>
        /// A <see cref="EntityValueProperty{T, TEntityView, TTypeValue}"/> describing the <see cref="IGroupNumber.GroupNumberProperty"/> from entity interface <see cref="IGroupNumber"/>
        /// associated with the current <see cref="BodyConditionFilterView"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionFilter, BodyConditionFilterView, System.Nullable<int>> GroupNumberProperty = new EntityValueProperty<BodyConditionFilter, BodyConditionFilterView, System.Nullable<int>>("GroupNumber");

        /// <summary>
        /// A <see cref="EntityValueProperty{T, TEntityView, TTypeValue}"/> describing the <see cref="IGroupKind.GroupKindProperty"/> from entity interface <see cref="IGroupKind"/>
        /// associated with the current <see cref="BodyConditionFilterView"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionFilter, BodyConditionFilterView, System.Nullable<BodyConditionBatchKind>> GroupKindProperty = new EntityValueProperty<BodyConditionFilter, BodyConditionFilterView, System.Nullable<BodyConditionBatchKind>>("GroupKind");

        /// <summary>
        /// The group kind a group selection starts with (as the view sets it when the group is selected).
        /// </summary>
        public const BodyConditionBatchKind KindDefaultValue = BodyConditionBatchKind.CurrentGroup;

        /// <summary>
        /// A <see cref="EntityValueProperty{T, TEntityView, TTypeValue}"/> describing the <see cref="IIsPeriodSelected.IsPeriodSelectedProperty"/> from entity interface <see cref="IIsPeriodSelected"/>
        /// associated with the current <see cref="BodyConditionFilterView"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionFilter, BodyConditionFilterView, System.Nullable<bool>> IsPeriodSelectedProperty = new EntityValueProperty<BodyConditionFilter, BodyConditionFilterView, System.Nullable<bool>>("IsPeriodSelected");

        /// <summary>
        /// A <see cref="EntityValueProperty{T, TEntityView, TTypeValue}"/> describing the <see cref="IFirstDate.FirstDateProperty"/> from entity interface <see cref="IFirstDate"/>
        /// associated with the current <see cref="BodyConditionFilterView"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionFilter, BodyConditionFilterView, System.Nullable<System.DateTime>> FirstDateProperty = new EntityValueProperty<BodyConditionFilter, BodyConditionFilterView, System.Nullable<System.DateTime>>("FirstDate");

        /// <summary>
        /// A <see cref="EntityValueProperty{T, TEntityView, TTypeValue}"/> describing the <see cref="ILastDate.LastDateProperty"/> from entity interface <see cref="ILastDate"/>
        /// associated with the current <see cref="BodyConditionFilterView"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionFilter, BodyConditionFilterView, System.Nullable<System.DateTime>> LastDateProperty = new EntityValueProperty<BodyConditionFilter, BodyConditionFilterView, System.Nullable<System.DateTime>>("LastDate");

        /// <summary>
        /// A <see cref="EntityValueProperty{T, TEntityView, TTypeValue}"/> describing the <see cref="IIsBatchSelected.IsBatchSelectedProperty"/> from entity interface <see cref="IIsBatchSelected"/>
        /// associated with the current <see cref="BodyConditionFilterView"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionFilter, BodyConditionFilterView, System.Nullable<bool>> IsBatchSelectedProperty = new EntityValueProperty<BodyConditionFilter, BodyConditionFilterView, System.Nullable<bool>>("IsBatchSelected");

        /// <summary>
        /// A <see cref="EntityListPrimitiveProperty{T, TEntityView, TTypeValue}"/> describing the <see cref="IBatchIds.BatchIdsProperty"/> from entity interface <see cref="IBatchIds"/>
        /// associated with the current <see cref="BodyConditionFilterView"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<BodyConditionFilter, BodyConditionFilterView, System.Guid> BatchIdsProperty = new EntityListPrimitiveProperty<BodyConditionFilter, BodyConditionFilterView, System.Guid>("BatchIds");

        /// <summary>
        /// A <see cref="EntityListPrimitiveProperty{T, TEntityView, TTypeValue}"/> describing the SowsGroupIds <see cref="IBodyConditionFilter.SowsGroupIdsProperty"/> from entity interface <see cref="IBodyConditionFilter"/>
        /// associated with the current <see cref="BodyConditionFilterView"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<BodyConditionFilter, BodyConditionFilterView, System.Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<BodyConditionFilter, BodyConditionFilterView, System.Guid>("SowsGroupIds");

        /// <summary>
        /// A <see cref="EntityListPrimitiveProperty{T, TEntityView, TTypeValue}"/> describing the BreedIds <see cref="IBodyConditionFilter.BreedIdsProperty"/> from entity interface <see cref="IBodyConditionFilter"/>
        /// associated with the current <see cref="BodyConditionFilterView"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<BodyConditionFilter, BodyConditionFilterView, System.Guid> BreedIdsProperty = new EntityListPrimitiveProperty<BodyConditionFilter, BodyConditionFilterView, System.Guid>("BreedIds");

        /// <summary>
        /// A <see cref="EntityValueProperty{T, TEntityView, TTypeValue}"/> describing the ParityOperator <see cref="IBodyConditionFilter.ParityOperatorProperty"/> from entity interface <see cref="IBodyConditionFilter"/>
        /// associated with the current <see cref="BodyConditionFilterView"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionFilter, BodyConditionFilterView, System.Nullable<CompareOperator>> ParityOperatorProperty = new EntityValueProperty<BodyConditionFilter, BodyConditionFilterView, System.Nullable<CompareOperator>>("ParityOperator");

        /// <summary>
        /// A <see cref="EntityValueProperty{T, TEntityView, TTypeValue}"/> describing the Parity <see cref="IBodyConditionFilter.ParityProperty"/> from entity interface <see cref="IBodyConditionFilter"/>
        /// associated with the current <see cref="BodyConditionFilterView"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionFilter, BodyConditionFilterView, System.Nullable<int>> ParityProperty = new EntityValueProperty<BodyConditionFilter, BodyConditionFilterView, System.Nullable<int>>("Parity");

        /// <summary>
        /// A <see cref="EntityValueProperty{T, TEntityView, TTypeValue}"/> describing the ParityMax <see cref="IBodyConditionFilter.ParityMaxProperty"/> from entity interface <see cref="IBodyConditionFilter"/>
        /// associated with the current <see cref="BodyConditionFilterView"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionFilter, BodyConditionFilterView, System.Nullable<int>> ParityMaxProperty = new EntityValueProperty<BodyConditionFilter, BodyConditionFilterView, System.Nullable<int>>("ParityMax");

        /// <summary>
        /// A <see cref="EntityListPrimitiveProperty{T, TEntityView, TTypeValue}"/> describing the BirthThirdIds <see cref="IBodyConditionFilter.BirthThirdIdsProperty"/> from entity interface <see cref="IBodyConditionFilter"/>
        /// associated with the current <see cref="BodyConditionFilterView"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<BodyConditionFilter, BodyConditionFilterView, System.Guid> BirthThirdIdsProperty = new EntityListPrimitiveProperty<BodyConditionFilter, BodyConditionFilterView, System.Guid>("BirthThirdIds");

        /// <summary>
        /// A <see cref="EntityListPrimitiveProperty{T, TEntityView, TTypeValue}"/> describing the OriginThirdIds <see cref="IBodyConditionFilter.OriginThirdIdsProperty"/> from entity interface <see cref="IBodyConditionFilter"/>
        /// associated with the current <see cref="BodyConditionFilterView"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<BodyConditionFilter, BodyConditionFilterView, System.Guid> OriginThirdIdsProperty = new EntityListPrimitiveProperty<BodyConditionFilter, BodyConditionFilterView, System.Guid>("OriginThirdIds");

        /// <summary>
        /// A <see cref="EntityListPrimitiveProperty{T, TEntityView, TTypeValue}"/> describing the LocalizationIds <see cref="IBodyConditionFilter.LocalizationIdsProperty"/> from entity interface <see cref="IBodyConditionFilter"/>
        /// associated with the current <see cref="BodyConditionFilterView"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<BodyConditionFilter, BodyConditionFilterView, System.Guid> LocalizationIdsProperty = new EntityListPrimitiveProperty<BodyConditionFilter, BodyConditionFilterView, System.Guid>("LocalizationIds");

        /// <summary>
        /// A <see cref="EntityValueProperty{T, TEntityView, TTypeValue}"/> describing the ExcludedToOutput <see cref="IBodyConditionFilter.ExcludedToOutputProperty"/> from entity interface <see cref="IBodyConditionFilter"/>
        /// associated with the current <see cref="BodyConditionFilterView"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionFilter, BodyConditionFilterView, System.Nullable<bool>> ExcludedToOutputProperty = new EntityValueProperty<BodyConditionFilter, BodyConditionFilterView, System.Nullable<bool>>("ExcludedToOutput");

        /// <summary>
        /// Initializes static members of the <see cref="BodyConditionFilterView" /> class.
        /// </summary>
        static BodyConditionFilterView()
        {
            LookupProductionUnitModule.LookupEvents[ProductionUnitIdsProperty].Initialize += ProductionUnitIdsLookup_Initialize;
            LookupThirdModule.LookupEvents[BirthThirdIdsProperty].Initialize += BirthThirdIdsLookup_Initialize;
            LookupThirdModule.LookupEvents[OriginThirdIdsProperty].Initialize += OriginThirdIdsLookup_Initialize;
            LookupOperatorModule.LookupEvents[ParityOperatorProperty].Initialize += BodyConditionFilterView_Initialize;
            POValuePropertyDescriptorHelper.SetInputProperty(ParityProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty(ParityMaxProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
            ParityOperatorProperty.Changed += ParityOperatorProperty_Changed;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BodyConditionFilterView" /> class.
        /// </summary>
        public BodyConditionFilterView()
        {
            LookupSowsGroupModule.LookupEvents[SowsGroupIdsProperty].Initialize += this.SowsGroupIdsLookup_Initialize;
            LookupHierarchicalLocalizationModule.LookupEvents[LocalizationIdsProperty].Initialize += this.LocalizationIdsLookup_Initialize;
            LookupBatchResultModule.LookupEvents[BatchIdsProperty].Initialize += this.BatchIdsLookup_Initialize1;
            BodyConditionFilterViewInstance.Validating += this.BodyConditionFilterViewInstance_Validating;
            IsGroupSelectedProperty.Changed += this.IsGroupSelectedProperty_Changed;
            IsBatchSelectedProperty.Changed += this.IsBatchSelectedProperty_Changed;
            IsPeriodSelectedProperty.Changed += this.IsPeriodSelectedProperty_Changed;
        }

        /// <summary>
        /// Gets or sets the ProductionUnitIds of the current <see cref="IProductionUnitId"/>.
        /// </summary>
        /// <remarks>Represents the ProductionUnitIds</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> ProductionUnitIds
        {
            get
            {
                return this.GetValue(ProductionUnitIdsProperty);
            }

            set
            {
                this.SetValue(ProductionUnitIdsProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the IsGroupSelected of the current <see cref="IIsGroupSelected"/>.
        /// </summary>
        /// <remarks>Represents the Sélectionner le lot</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsGroupSelected
        {
            get
            {
                return this.GetValue(IsGroupSelectedProperty);
            }

            set
            {
                this.SetValue(IsGroupSelectedProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the GroupNumber of the current <see cref="IGroupNumber"/>.
        /// </summary>
        /// <remarks>Represents the Numéro</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> GroupNumber
        {
            get
            {
                return this.GetValue(GroupNumberProperty);
            }

            set
            {
                this.SetValue(GroupNumberProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the GroupKind of the current <see cref="IGroupKind"/>.
        /// </summary>
        /// <remarks>Represents the Lot</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionBatchKind> GroupKind
        {
            get
            {
                return this.GetValue(GroupKindProperty);
            }

            set
            {
                this.SetValue(GroupKindProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the IsPeriodSelected of the current <see cref="IIsPeriodSelected"/>.
        /// </summary>
        /// <remarks>Represents the Choisir une période</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsPeriodSelected
        {
            get
            {
                return this.GetValue(IsPeriodSelectedProperty);
            }

            set
            {
                this.SetValue(IsPeriodSelectedProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the FirstDate of the current <see cref="IFirstDate"/>.
        /// </summary>
        /// <remarks>Represents the Du</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> FirstDate
        {
            get
            {
                return this.GetValue(FirstDateProperty);
            }

            set
            {
                this.SetValue(FirstDateProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the LastDate of the current <see cref="ILastDate"/>.
        /// </summary>
        /// <remarks>Represents the Au</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> LastDate
        {
            get
            {
                return this.GetValue(LastDateProperty);
            }

            set
            {
                this.SetValue(LastDateProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the IsBatchSelected of the current <see cref="IIsBatchSelected"/>.
        /// </summary>
        /// <remarks>Represents the Sélectionner une bande</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsBatchSelected
        {
            get
            {
                return this.GetValue(IsBatchSelectedProperty);
            }

            set
            {
                this.SetValue(IsBatchSelectedProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the BatchIds of the current <see cref="IBatchIds"/>.
        /// </summary>
        /// <remarks>Represents the Sélectionner une bande</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> BatchIds
        {
            get
            {
                return this.GetValue(BatchIdsProperty);
            }

            set
            {
                this.SetValue(BatchIdsProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the SowsGroupIds of the current <see cref="IBodyConditionFilter"/>.
        /// </summary>
        /// <remarks>Represents the Groupes</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> SowsGroupIds
        {
            get
            {
                return this.GetValue(SowsGroupIdsProperty);
            }

            set
            {
                this.SetValue(SowsGroupIdsProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the BreedIds of the current <see cref="IBodyConditionFilter"/>.
        /// </summary>
        /// <remarks>Represents the Races</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> BreedIds
        {
            get
            {
                return this.GetValue(BreedIdsProperty);
            }

            set
            {
                this.SetValue(BreedIdsProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the ParityOperator of the current <see cref="IBodyConditionFilter"/>.
        /// </summary>
        /// <remarks>Represents the Parité</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<CompareOperator> ParityOperator
        {
            get
            {
                return this.GetValue(ParityOperatorProperty);
            }

            set
            {
                this.SetValue(ParityOperatorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Parity of the current <see cref="IBodyConditionFilter"/>.
        /// </summary>
        /// <remarks>Represents the Parité</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> Parity
        {
            get
            {
                return this.GetValue(ParityProperty);
            }

            set
            {
                this.SetValue(ParityProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the ParityMax of the current <see cref="IBodyConditionFilter"/>.
        /// </summary>
        /// <remarks>Represents the Et</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> ParityMax
        {
            get
            {
                return this.GetValue(ParityMaxProperty);
            }

            set
            {
                this.SetValue(ParityMaxProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the BirthThirdIds of the current <see cref="IBodyConditionFilter"/>.
        /// </summary>
        /// <remarks>Represents the Site de naissance</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> BirthThirdIds
        {
            get
            {
                return this.GetValue(BirthThirdIdsProperty);
            }

            set
            {
                this.SetValue(BirthThirdIdsProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the OriginThirdIds of the current <see cref="IBodyConditionFilter"/>.
        /// </summary>
        /// <remarks>Represents the Site d'origine</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> OriginThirdIds
        {
            get
            {
                return this.GetValue(OriginThirdIdsProperty);
            }

            set
            {
                this.SetValue(OriginThirdIdsProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the LocalizationIds of the current <see cref="IBodyConditionFilter"/>.
        /// </summary>
        /// <remarks>Represents the Salles</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> LocalizationIds
        {
            get
            {
                return this.GetValue(LocalizationIdsProperty);
            }

            set
            {
                this.SetValue(LocalizationIdsProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the ExcludedToOutput of the current <see cref="IBodyConditionFilter"/>.
        /// </summary>
        /// <remarks>Represents the Exclure les animaux marqués sortie</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> ExcludedToOutput
        {
            get
            {
                return this.GetValue(ExcludedToOutputProperty);
            }

            set
            {
                this.SetValue(ExcludedToOutputProperty, value);
            }
        }

        private void IsGroupSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BodyConditionFilter, BodyConditionFilterView, Nullable<bool>> e)
        {
            if (e.EntityView == this && e.CurrentValue.GetValueOrDefault(false) == true && this.ProductionUnitIds.Count == 1)
            {
                this.IsPeriodSelected = false;
                this.IsBatchSelected = false;
                this.FirstDate = null;
                this.LastDate = null;
                this.BatchIds.Clear();
                if (!this.GroupNumber.HasValue)
                {
                    var result = this.Module.InstanceFor<Lanlavik.Porc.Core.Breeding.Batches.BatchDataProvider>(Lanlavik.Porc.Core.Breeding.Batches.BatchDataProvider.Description).LoadBatchSchedule(UserContext.Current.Specification.Id, this.ProductionUnitIds[0]);

                    if (result.IsSuccess && result.Value != null)
                    {
                        this.GroupNumber = result.Value.GroupNumber == null ? (int?)null : (int?)result.Value.GroupNumber;
                    }

                    e.EntityView.CheckBusinessResult(result);
                }

                if (!this.GroupKind.HasValue)
                {
                    this.GroupKind = BodyConditionBatchKind.CurrentGroup;
                }
            }
        }

        private void IsBatchSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BodyConditionFilter, BodyConditionFilterView, Nullable<bool>> e)
        {
            if (e.EntityView == this && e.CurrentValue.GetValueOrDefault(false) == true && this.ProductionUnitIds.Count == 1)
            {
                this.IsPeriodSelected = false;
                this.IsGroupSelected = false;
                this.GroupNumber = null;
                this.GroupKind = null;
                this.FirstDate = null;
                this.LastDate = null;
            }
        }

        private void IsPeriodSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BodyConditionFilter, BodyConditionFilterView, Nullable<bool>> e)
        {
            if (e.EntityView == this && e.CurrentValue.GetValueOrDefault(false) == true)
            {
                this.IsGroupSelected = false;
                this.IsBatchSelected = false;
                this.GroupNumber = null;
                this.GroupKind = null;
                this.BatchIds.Clear();

                var result = ServiceProviderHelper<IBodyConditionService>.Instance.LoadLastInformation(UserContext.Current.Specification.Id, this.ProductionUnitIds.ToList(), DateTime.Today);
                if (result.IsSuccess && result.Value != null)
                {
                    this.FirstDate = result.Value.StartDate;
                    this.LastDate = result.Value.EndDate;
                }

                this.CheckBusinessResult(result);
            }
        }
        
        private void BodyConditionFilterViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<BodyConditionFilter, BodyConditionFilterView> e)
        {
            e.EntityView.CheckBusinessResult(Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionRule.CheckFilter(e.EntityView.UpdatingEntity));
        }

        private static void ProductionUnitIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ProductionUnitParams> e)
        {
            e.Params.Activity = ProductionUnitActivity.Growing;
            e.Params.OnlyActive = true;
            e.Params.OnlyInPortFolio = true;
            e.Params.OnlySiteNumber = true;            
        }

        private void BatchIdsLookup_Initialize1(object sender, InitializeLookupModuleEventArgs<BatchResultParams> e)
        {
            e.Params.ProductionUnitId = this.ProductionUnitIds[0];
            e.Params.Used = true;
            e.Params.Sort = true;
            e.Params.ShowCoveredSow = true;
            e.Params.ShowFarrowingSow = true;
            e.Params.ShowWeanedSow = true;
            e.Params.BatchesManagementMode = UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(this.ProductionUnitIds[0]).BatchesManagementMode;
        }

        private void SowsGroupIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            e.Params.IsActive = true;
            if (this.ProductionUnitIds.Count == 1)
            {
                e.Params.ProductionUnitId = this.ProductionUnitIds[0];
                return;
            }

            e.Params.ProductionUnitId = null;
        }

        private static void BodyConditionFilterView_Initialize(object sender, InitializeLookupModuleEventArgs<CompareOperatorParams> e)
        {
            e.Params.Values = new List<CompareOperator>() { CompareOperator.Equal, CompareOperator.Different, CompareOperator.Greater, CompareOperator.GreaterOrEqual, CompareOperator.Less, CompareOperator.LessOrEqual, CompareOperator.Between };
        }

        private static void OriginThirdIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            e.Params.FarmId = NavigationDataProvider.GlobalNavigationContext.FarmId.Value;
            e.Params.ThirdTypes.Add(ThirdType.Site);
            e.Params.OnlyVisible = true;
            e.Params.ThirdFunctions = new List<ThirdFunction>() { ThirdFunction.None };
        }

        private static void BirthThirdIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            e.Params.FarmId = NavigationDataProvider.GlobalNavigationContext.FarmId.Value;
            e.Params.ThirdTypes.Add(ThirdType.Site);
            e.Params.OnlyVisible = true;
            e.Params.ThirdFunctions = new List<ThirdFunction>() { ThirdFunction.None };
        }

        private void LocalizationIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            e.Params.ProductionUnitId = this.ProductionUnitIds[0];
            e.Params.SubStageTypes = new List<SubStageType> { SubStageType.Localization };
        }

        private static void ParityOperatorProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BodyConditionFilter, BodyConditionFilterView, Nullable<CompareOperator>> e)
        {
            e.EntityView.ParityMax = null;
            if (!e.CurrentValue.HasValue)
            {
                e.EntityView.Parity = null;
            }
        }
    }
}
