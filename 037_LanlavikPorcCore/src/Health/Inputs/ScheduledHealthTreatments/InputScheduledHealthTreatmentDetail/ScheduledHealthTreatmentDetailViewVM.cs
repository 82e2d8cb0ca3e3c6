#region

using System;
using System.Collections.Generic;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Health.Inputs;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

#endregion


namespace Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments.InputScheduledHealthTreatmentDetail
{
    #region Entity property descriptors

    partial class ScheduledHealthTreatmentDetailView
    {
        #region Entity instance properties

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<ScheduledHealthTreatmentDetail, ScheduledHealthTreatmentDetailView> ScheduledHealthTreatmentDetailViewInstance = new EntityInstanceProperty<ScheduledHealthTreatmentDetail, ScheduledHealthTreatmentDetailView>();


        #endregion

        #region Entity value properties

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ScheduledHealthTreatmentDetail, ScheduledHealthTreatmentDetailView, System.Guid> BreederIdProperty =
                    new EntityValueProperty<ScheduledHealthTreatmentDetail, ScheduledHealthTreatmentDetailView, System.Guid>("BreederId");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ScheduledHealthTreatmentDetail, ScheduledHealthTreatmentDetailView, System.Nullable<int>> ParityProperty =
                    new EntityValueProperty<ScheduledHealthTreatmentDetail, ScheduledHealthTreatmentDetailView, System.Nullable<int>>("Parity");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ScheduledHealthTreatmentDetail, ScheduledHealthTreatmentDetailView, System.Nullable<System.Guid>> BatchIdProperty =
                    new EntityValueProperty<ScheduledHealthTreatmentDetail, ScheduledHealthTreatmentDetailView, System.Nullable<System.Guid>>("BatchId");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ScheduledHealthTreatmentDetail, ScheduledHealthTreatmentDetailView, System.Nullable<System.Guid>> LocalizationIdProperty =
                    new EntityValueProperty<ScheduledHealthTreatmentDetail, ScheduledHealthTreatmentDetailView, System.Nullable<System.Guid>>("LocalizationId");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ScheduledHealthTreatmentDetail, ScheduledHealthTreatmentDetailView, System.Nullable<BreedingEventKind>> LastEventKindProperty =
                    new EntityValueProperty<ScheduledHealthTreatmentDetail, ScheduledHealthTreatmentDetailView, System.Nullable<BreedingEventKind>>("LastEventKind");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ScheduledHealthTreatmentDetail, ScheduledHealthTreatmentDetailView, System.Nullable<BreedingEventNature>> LastEventNatureProperty =
                    new EntityValueProperty<ScheduledHealthTreatmentDetail, ScheduledHealthTreatmentDetailView, System.Nullable<BreedingEventNature>>("LastEventNature");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ScheduledHealthTreatmentDetail, ScheduledHealthTreatmentDetailView, System.Nullable<System.DateTime>> LastEventDateProperty =
                    new EntityValueProperty<ScheduledHealthTreatmentDetail, ScheduledHealthTreatmentDetailView, System.Nullable<System.DateTime>>("LastEventDate");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ScheduledHealthTreatmentDetail, ScheduledHealthTreatmentDetailView, System.Nullable<int>> PigletsNumberProperty =
                    new EntityValueProperty<ScheduledHealthTreatmentDetail, ScheduledHealthTreatmentDetailView, System.Nullable<int>>("PigletsNumber");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ScheduledHealthTreatmentDetail, ScheduledHealthTreatmentDetailView, System.Nullable<System.Boolean>> IsSelectProperty =
                    new EntityValueProperty<ScheduledHealthTreatmentDetail, ScheduledHealthTreatmentDetailView, System.Nullable<System.Boolean>>("IsSelect");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ScheduledHealthTreatmentDetail, ScheduledHealthTreatmentDetailView, System.Nullable<System.Boolean>> IsGiltProperty =
                    new EntityValueProperty<ScheduledHealthTreatmentDetail, ScheduledHealthTreatmentDetailView, System.Nullable<System.Boolean>>("IsGilt");

        #endregion

        #region Entity values

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid BreederId
        {
            get { return this.GetValue<System.Guid>(BreederIdProperty); }
            set { this.SetValue<System.Guid>(BreederIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> Parity
        {
            get { return this.GetValue<System.Nullable<int>>(ParityProperty); }
            set { this.SetValue<System.Nullable<int>>(ParityProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BatchId
        {
            get { return this.GetValue<System.Nullable<System.Guid>>(BatchIdProperty); }
            set { this.SetValue<System.Nullable<System.Guid>>(BatchIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> LocalizationId
        {
            get { return this.GetValue<System.Nullable<System.Guid>>(LocalizationIdProperty); }
            set { this.SetValue<System.Nullable<System.Guid>>(LocalizationIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<BreedingEventKind> LastEventKind
        {
            get { return this.GetValue<System.Nullable<BreedingEventKind>>(LastEventKindProperty); }
            set { this.SetValue<System.Nullable<BreedingEventKind>>(LastEventKindProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<BreedingEventNature> LastEventNature
        {
            get { return this.GetValue<System.Nullable<BreedingEventNature>>(LastEventNatureProperty); }
            set { this.SetValue<System.Nullable<BreedingEventNature>>(LastEventNatureProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> LastEventDate
        {
            get { return this.GetValue<System.Nullable<System.DateTime>>(LastEventDateProperty); }
            set { this.SetValue<System.Nullable<System.DateTime>>(LastEventDateProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> PigletsNumber
        {
            get { return this.GetValue<System.Nullable<int>>(PigletsNumberProperty); }
            set { this.SetValue<System.Nullable<int>>(PigletsNumberProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Boolean> IsSelect
        {
            get { return this.GetValue<System.Nullable<System.Boolean>>(IsSelectProperty); }
            set { this.SetValue<System.Nullable<System.Boolean>>(IsSelectProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Boolean> IsGilt
        {
            get { return this.GetValue<System.Nullable<System.Boolean>>(IsGiltProperty); }
            set { this.SetValue<System.Nullable<System.Boolean>>(IsGiltProperty, value); }
        }

        #endregion
    }

    #endregion

    #region Entity

    /// <summary>
    /// ScheduledHealthTreatmentDetailView
    /// </summary>
    public partial class ScheduledHealthTreatmentDetailView : EntityViewBase<ScheduledHealthTreatmentDetail>
    {
        #region Properties

        /// <summary>
        /// Current navigation context
        /// </summary>
        public NavigationContext CurrentNavigationContext
        {
            get { return this.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext; }
        }

        #region Breeder

        /// <summary>
        /// Breeder
        /// </summary>
        public HealthTreatmentBreeder Breeder
        {
            get { return this.Module.InstanceFor<HealthTreatmentBreederDataProvider>(HealthTreatmentBreederDataProvider.Description).LoadBreeder(this.BreederId); }
        }

        /// <summary>
        /// Register No
        /// </summary>
        public string RegisterNoForSort
        {
            get { return BreederRule.RegisterNoForSort(this.Breeder.RegisterNo); }
        }

        /// <summary>
        /// LastEvent Kind Display
        /// </summary>
        public string LastEventKindDisplay
        {
            get
            {
                if (this.Breeder.Sex == Lanlavik.Porc.Core.Breeding.Sex.Male)
                {
                    return string.Empty;
                }
                return BreederRule.GetLastEventKindLabel(this.Breeder.EntryDate, this.LastEventDate, this.LastEventKind, this.LastEventNature);
            }
        }

        #endregion

        #region Parity

        /// <summary>
        /// LastEvent Parity Displayed
        /// </summary>
        public string LastEventParityDisplayed
        {
            get
            {
                if (this.IsGilt.GetValueOrDefault())
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.Animal.Gilt");
                }
                else if (this.Parity.HasValue)
                {
                    return this.Parity.Value.ToString(System.Globalization.CultureInfo.CurrentCulture);
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        #endregion

        #region Breed

        /// <summary>
        /// Breed code
        /// </summary>
        public string BreedCode
        {
            get
            {
                string breedCode = string.Empty;
                if (this.Breeder != null && !GuidHelper.IsNullOrEmpty(this.Breeder.BreedId))
                {
                    BusinessResult<Breed> breedResult = this.Module.InstanceFor<BreedDataProvider>(BreedDataProvider.Description).LoadBreed(this.Breeder.BreedId.Value);
                    if (breedResult.IsSuccess && breedResult.Value != null)
                    {
                        breedCode = breedResult.Value.Code;
                    }
                }
                return breedCode;
            }
        }
        #endregion

        #region Batch

        /// <summary>
        /// Batch name
        /// </summary>
        public string BatchName
        {
            get
            {
                string batchName = string.Empty;
                if (!GuidHelper.IsNullOrEmpty(this.BatchId))
                {
                    BusinessResult<Batch> batch = this.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, this.CurrentNavigationContext.ProductionUnitId.Value, this.BatchId.Value);
                    if (batch.IsSuccess && batch.Value != null)
                    {
                        batchName = batch.Value.Name;
                    }
                }
                return batchName;
            }
        }
        #endregion

        #region Localization full path

        /// <summary>
        /// Localization full path code
        /// </summary>
        public string LocalizationFullPathCode
        {
            get 
            {
                string result = string.Empty;
                if (!GuidHelper.IsNullOrEmpty(this.LocalizationId))
                {
                    BusinessResult<string> fullPathResult = this.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(this.LocalizationId.Value);
                    this.CheckBusinessResult(fullPathResult);
                    result = fullPathResult.IsSuccess ? fullPathResult.Value : string.Empty;
                }
                return result;
            }
        }
        #endregion


        #endregion

        #region Constructors

        /// <summary>
        /// Contructor
        /// </summary>
        public ScheduledHealthTreatmentDetailView()
        {
            ScheduledHealthTreatmentDetailView.ScheduledHealthTreatmentDetailViewInstance.Initialized += ScheduledHealthTreatmentDetailViewInstance_Initialized;
        }
        
        #endregion

        #region EVENT

        /// <summary>
        /// Handles ScheduledHealthTreatmentDetailViewInstance Initialization event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void ScheduledHealthTreatmentDetailViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ScheduledHealthTreatmentDetail, ScheduledHealthTreatmentDetailView> e)
        {
            this.IsSelected = this.IsSelect.GetValueOrDefault(false);
        }
        #endregion
    }

    #endregion
}
