namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    public class FilterBatchesFollowUpView : Lanlavik.Windows.Data.EntityViewBase<FilterBatchesFollowUp>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView> FilterBatchesFollowUpViewInstance;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, System.Guid> ProductionUnitIdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, System.Nullable<System.DateTime>> LastCoveringDateProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, System.Nullable<int>> CoveringGroupNumberProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, System.Nullable<bool>> IsLastBatchSelectedProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, System.Nullable<int>> BatchesNumberProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, System.Nullable<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.BatchesFollowUpEvent>> BatchesEventProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, System.Nullable<bool>> IsBatchSelectedProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, System.Guid> BatchIdsProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, System.Nullable<bool>> IsWeanedSelectedProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, System.Nullable<System.DateTime>> FirstDateProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, System.Nullable<System.DateTime>> LastDateProperty;
        static FilterBatchesFollowUpView()
        {
            Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.FilterBatchesFollowUpViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView>();
            Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.ProductionUnitIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, System.Guid>("ProductionUnitId");
            Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.LastCoveringDateProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, System.Nullable<System.DateTime>>("LastCoveringDate");
            Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.CoveringGroupNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, System.Nullable<int>>("CoveringGroupNumber");
            Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.IsLastBatchSelectedProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, System.Nullable<bool>>("IsLastBatchSelected");
            Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.BatchesNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, System.Nullable<int>>("BatchesNumber");
            Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.BatchesEventProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, System.Nullable<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.BatchesFollowUpEvent>>("BatchesEvent");
            Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.IsBatchSelectedProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, System.Nullable<bool>>("IsBatchSelected");
            Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.BatchIdsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, System.Guid>("BatchIds");
            Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.IsWeanedSelectedProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, System.Nullable<bool>>("IsWeanedSelected");
            Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.FirstDateProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, System.Nullable<System.DateTime>>("FirstDate");
            Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.LastDateProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, System.Nullable<System.DateTime>>("LastDate");
            POValuePropertyDescriptorHelper.SetInputProperty<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, int?>(Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.CoveringGroupNumberProperty, Lanlavik.Porc.Core.Common.POPropertyType.PositiveThreeDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, int?>(Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.BatchesNumberProperty, Lanlavik.Porc.Core.Common.POPropertyType.PositiveThreeDigitsIntegerValue);
        }
        public FilterBatchesFollowUpView()
        {
            Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.ProductionUnitIdProperty.Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, System.Guid>>(this.ProductionUnitIdProperty_Changed);
            Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.IsLastBatchSelectedProperty.Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, bool?>>(this.IsLastBatchSelectedProperty_Changed);
            Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.IsBatchSelectedProperty.Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, bool?>>(this.IsBatchSelectedProperty_Changed);
            Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.IsWeanedSelectedProperty.Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, bool?>>(this.IsWeanedSelectedProperty_Changed);
            Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<Lanlavik.Porc.Core.Breeding.Batches.LookupBatchResultModule, Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.LookupBatchResultBlue.BatchView, System.Guid, Lanlavik.Porc.Core.Breeding.Batches.BatchResultParams, Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Breeding.Batches.BatchResultParams>>.LookupEvents[Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.BatchIdsProperty].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.Batches.BatchResultParams>>(this.FilterBatchesFollowUpView_Initialize);
        }
        private void FilterBatchesFollowUpView_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.Batches.BatchResultParams> e)
        {
            e.Params.ProductionUnitId = new System.Nullable<System.Guid>(this.ProductionUnitId);
            e.Params.Used = true;
            e.Params.Sort = true;
            e.Params.ShowCoveredSow = true;
            e.Params.ShowFarrowingSow = true;
            e.Params.ShowWeanedSow = true;
            e.Params.BatchesManagementMode = Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(this.ProductionUnitId).BatchesManagementMode;
        }
        private void ProductionUnitIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, System.Guid> e)
        {
            this.BatchIds.Clear();
        }
        private void IsLastBatchSelectedProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, bool?> e)
        {
            if (e.CurrentValue.GetValueOrDefault())
            {
                this.IsBatchSelected = false;
                this.BatchIds.Clear();
                this.IsWeanedSelected = false;
                this.FirstDate = null;
                this.LastDate = null;
            }
        }
        private void IsBatchSelectedProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, bool?> e)
        {
            if (e.CurrentValue.GetValueOrDefault())
            {
                this.IsLastBatchSelected = false;
                this.BatchesNumber = null;
                this.IsWeanedSelected = false;
                this.FirstDate = null;
                this.LastDate = null;
            }
        }
        private void IsWeanedSelectedProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp, Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView, bool?> e)
        {
            if (e.CurrentValue.GetValueOrDefault())
            {
                this.IsLastBatchSelected = false;
                this.BatchesNumber = null;
                this.IsBatchSelected = false;
                this.BatchIds.Clear();
            }
        }
        [Lanlavik.Data.DependOn("LastCoveringDate")]
        public string LastCoveringDay
        {
            get
            {
                if (!this.LastCoveringDate.HasValue)
                {
                    return string.Empty;
                }
                else
                {
                    return this.LastCoveringDate.Value.ToString("dddd", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat);
                }
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid ProductionUnitId
        {
            get
            {
                return this.GetValue<System.Guid>(Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.ProductionUnitIdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.ProductionUnitIdProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> LastCoveringDate
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.LastCoveringDateProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.LastCoveringDateProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> CoveringGroupNumber
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.CoveringGroupNumberProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.CoveringGroupNumberProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsLastBatchSelected
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.IsLastBatchSelectedProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.IsLastBatchSelectedProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> BatchesNumber
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.BatchesNumberProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.BatchesNumberProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.BatchesFollowUpEvent> BatchesEvent
        {
            get
            {
                return this.GetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.BatchesFollowUpEvent>>(Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.BatchesEventProperty);
            }
            set
            {
                this.SetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.BatchesFollowUpEvent>>(Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.BatchesEventProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsBatchSelected
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.IsBatchSelectedProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.IsBatchSelectedProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> BatchIds
        {
            get
            {
                return this.GetValue<System.Collections.Generic.IList<System.Guid>>(Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.BatchIdsProperty);
            }
            set
            {
                this.SetValue<System.Collections.Generic.IList<System.Guid>>(Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.BatchIdsProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsWeanedSelected
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.IsWeanedSelectedProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.IsWeanedSelectedProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> FirstDate
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.FirstDateProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.FirstDateProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> LastDate
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.LastDateProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView.LastDateProperty, value);
            }
        }
    }
}
