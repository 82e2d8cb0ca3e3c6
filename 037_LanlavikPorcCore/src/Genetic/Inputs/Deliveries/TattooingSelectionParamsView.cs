using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Company.Navigations;
using Rights = Lanlavik.Rights;

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries
{
    /// <summary>
    /// Vue des paramètres de sélection des tatouages
    /// </summary>
    public class TattooingSelectionParamsView : Lanlavik.Windows.Data.EntityViewBase<TattooingSelectionParams>
    {
        #region Descripteurs de propriétés
        public static readonly ViewValueProperty<TattooingSelectionParamsView, Boolean> FromToAgeProperty;
        public static readonly ViewValueProperty<TattooingSelectionParamsView, Boolean> FromToBirthDateProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<TattooingSelectionParams, TattooingSelectionParamsView> TattooingSelectionParamsViewInstance;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TattooingSelectionParams, TattooingSelectionParamsView, DateTime?> DeliveryDateProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<TattooingSelectionParams, TattooingSelectionParamsView, Guid> DeliveryTattooingIdsProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TattooingSelectionParams, TattooingSelectionParamsView, Sex?> SexProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<TattooingSelectionParams, TattooingSelectionParamsView, Guid> BreedIdsProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TattooingSelectionParams, TattooingSelectionParamsView, DateTime?> BirthDateMinProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TattooingSelectionParams, TattooingSelectionParamsView, DateTime?> BirthDateMaxProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TattooingSelectionParams, TattooingSelectionParamsView, Int32?> AgeMinProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TattooingSelectionParams, TattooingSelectionParamsView, Int32?> AgeMaxProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TattooingSelectionParams, TattooingSelectionParamsView, String> MotherAdditionalNoProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<TattooingSelectionParams, TattooingSelectionParamsView, Guid> BatchIdsProperty;
        #endregion


        #region Constructeurs
        /// <summary>
        /// Initialise les descripteurs de propriétés de la vue
        /// </summary>
        static TattooingSelectionParamsView()
        {
            FromToAgeProperty = new ViewValueProperty<TattooingSelectionParamsView, Boolean>("FromToAge", true, Lanlavik.Windows.Data.PropertyDescription.ViewPropertyOptions.None);
            FromToBirthDateProperty = new ViewValueProperty<TattooingSelectionParamsView, Boolean>("FromToBirthDate", false, Lanlavik.Windows.Data.PropertyDescription.ViewPropertyOptions.None);
            TattooingSelectionParamsViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<TattooingSelectionParams, TattooingSelectionParamsView>();
            DeliveryDateProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TattooingSelectionParams, TattooingSelectionParamsView, DateTime?>("DeliveryDate");
            DeliveryTattooingIdsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<TattooingSelectionParams, TattooingSelectionParamsView, Guid>("DeliveryTattooingIds");
            SexProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TattooingSelectionParams, TattooingSelectionParamsView, Sex?>("Sex");
            BreedIdsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<TattooingSelectionParams, TattooingSelectionParamsView, Guid>("BreedIds");
            BirthDateMinProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TattooingSelectionParams, TattooingSelectionParamsView, DateTime?>("BirthDateMin");
            BirthDateMaxProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TattooingSelectionParams, TattooingSelectionParamsView, DateTime?>("BirthDateMax");
            AgeMinProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TattooingSelectionParams, TattooingSelectionParamsView, Int32?>("AgeMin");
            AgeMaxProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TattooingSelectionParams, TattooingSelectionParamsView, Int32?>("AgeMax");
            MotherAdditionalNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TattooingSelectionParams, TattooingSelectionParamsView, String>("MotherAdditionalNo");
            BatchIdsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<TattooingSelectionParams, TattooingSelectionParamsView, Guid>("BatchIds");

            AgeMinProperty.Changing += AgeMinProperty_Changing;
            AgeMaxProperty.Changing += AgeMaxProperty_Changing;
            BirthDateMinProperty.Changing += BirthDateMinProperty_Changing;
            BirthDateMaxProperty.Changing += BirthDateMaxProperty_Changing;
            TattooingSelectionParamsViewInstance.Validating += TattooingSelectionParamsViewInstance_Validating;
            FromToAgeProperty.Changed += FromToAgeProperty_Changed;
            FromToBirthDateProperty.Changed += FromToBirthDateProperty_Changed;
        }

        /// <summary>
        /// Initialise la vue des paramètres de sélection des tatouages
        /// </summary>
        public TattooingSelectionParamsView()
        {
            LookupBreedModule.LookupEvents[BreedIdsProperty].Initialize += this.TattooingBreedLookup_Initialize;
            LookupDeliveryMotherSelectionModule.LookupEvents[MotherAdditionalNoProperty].Initialize += this.MotherAdditionalNoLookup_Initialize;
            LookupBatchModule.LookupEvents[BatchIdsProperty].Initialize += this.BatchLookup_Initialize;
        }
        #endregion


        #region Propriétés

        /// <summary>
        /// Type de droit sur la vue 'batches'
        /// </summary>
        public Rights.RightType BatchRightType
        {
            get
            {
                Guid productionUnitId = this.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value;
                return Windows.Rights.RightTypeHelper.VisibilityToRightType(BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(productionUnitId).BatchesManagementMode != BatchesManagementMode.None);
            }
        }
        /// <summary>
        /// Indique si on filtre sur une fourchette d'âge (sinon, sur une fourchette de date de naissance)
        /// </summary>
        public Boolean FromToAge
        {
            get { return this.GetValue(FromToAgeProperty); }
            set { this.SetValue(FromToAgeProperty, value); }
        }
        /// <summary>
        /// Indique si on filtre sur une fourchette de date de naissance (sinon, sur une fourchette d'âge)
        /// </summary>
        public Boolean FromToBirthDate
        {
            get { return this.GetValue(FromToBirthDateProperty); }
            set { this.SetValue(FromToBirthDateProperty, value); }
        }
        #endregion


        #region Evènements

        #region FromToBirthDateProperty_Changed
        private static void FromToBirthDateProperty_Changed(Object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<TattooingSelectionParams, TattooingSelectionParamsView, Boolean> e)
        {
            e.EntityView.BeginEdit();
            if (!e.CurrentValue)
            {
                e.EntityView.BirthDateMin = null;
                e.EntityView.BirthDateMax = null;
            }
        }
        #endregion

        #region FromToAgeProperty_Changed
        private static void FromToAgeProperty_Changed(Object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<TattooingSelectionParams, TattooingSelectionParamsView, Boolean> e)
        {
            e.EntityView.BeginEdit();
            if (!e.CurrentValue)
            {
                e.EntityView.AgeMin = null;
                e.EntityView.AgeMax = null;
            }
            else if (e.EntityView.AgeMin == null || e.EntityView.AgeMax == null)
            {
                e.EntityView.AgeMin = BreedingPreferenceContext.DefaultContext.PreferenceLimit.DeliveryAgeMin;
                e.EntityView.AgeMax = BreedingPreferenceContext.DefaultContext.PreferenceLimit.DeliveryAgeMax;
            }
        }
        #endregion

        #region TattooingSelectionParamsViewInstance_Validating
        private static void TattooingSelectionParamsViewInstance_Validating(Object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<TattooingSelectionParams, TattooingSelectionParamsView> e)
        {
            // Si FromToAge (fourchette d'âge)
            if (e.EntityView.FromToAge)
            {
                if (e.EntityView.AgeMin == null && e.EntityView.AgeMax == null)
                {
                    e.BusinessResult.AddError(() => e.EntityView.AgeMin, BusinessErrorKindsCore.InputDelivery.AgeError, "Core.Genetic.Inputs.Deliveries.Errors.FilterAgeMinAndMaxMandatory", new Object[0]);
                    e.BusinessResult.AddError(() => e.EntityView.AgeMax, BusinessErrorKindsCore.InputDelivery.AgeError, "Core.Genetic.Inputs.Deliveries.Errors.FilterAgeMinAndMaxMandatory", new Object[0]);
                }
                else if (e.EntityView.AgeMin == null)
                {
                    e.BusinessResult.AddError(() => e.EntityView.AgeMin, BusinessErrorKindsCore.InputDelivery.AgeError, "Core.Genetic.Inputs.Deliveries.Errors.FilterAgeMinMandatory", new Object[0]);
                }
                else if (e.EntityView.AgeMax == null)
                {
                    e.BusinessResult.AddError(() => e.EntityView.AgeMax, BusinessErrorKindsCore.InputDelivery.AgeError, "Core.Genetic.Inputs.Deliveries.Errors.FilterAgeMaxMandatory", new Object[0]);
                }
                else if (e.EntityView.AgeMin > e.EntityView.AgeMax)
                {
                    e.BusinessResult.AddError(() => e.EntityView.AgeMin, BusinessErrorKindsCore.InputDelivery.AgeError, "Core.Genetic.Inputs.Deliveries.Errors.FilterAgeMinHigherThanFilterAgeMax", new Object[0]);
                }
            }
            // Sinon, pour une fourchette de date de naissance
            else if (e.EntityView.FromToBirthDate)
            {
                if (e.EntityView.BirthDateMin == null && e.EntityView.BirthDateMax == null)
                {
                    e.BusinessResult.AddError(() => e.EntityView.BirthDateMin, BusinessErrorKindsCore.InputDelivery.AgeError, "Core.Genetic.Inputs.Deliveries.Errors.FilterBirthDateMinAndMaxMandatory", new Object[0]);
                    e.BusinessResult.AddError(() => e.EntityView.BirthDateMax, BusinessErrorKindsCore.InputDelivery.AgeError, "Core.Genetic.Inputs.Deliveries.Errors.FilterBirthDateMinAndMaxMandatory", new Object[0]);
                }
                else if (e.EntityView.BirthDateMin == null)
                {
                    e.BusinessResult.AddError(() => e.EntityView.BirthDateMin, BusinessErrorKindsCore.InputDelivery.AgeError, "Core.Genetic.Inputs.Deliveries.Errors.FilterBirthDateMinMandatory", new Object[0]);
                }
                else if (e.EntityView.BirthDateMax == null)
                {
                    e.BusinessResult.AddError(() => e.EntityView.BirthDateMax, BusinessErrorKindsCore.InputDelivery.AgeError, "Core.Genetic.Inputs.Deliveries.Errors.FilterBirthDateMaxMandatory", new Object[0]);
                }
                else if (e.EntityView.BirthDateMin.IsGreaterThan(e.EntityView.BirthDateMax))
                {
                    e.BusinessResult.AddError(() => e.EntityView.BirthDateMin, BusinessErrorKindsCore.InputDelivery.AgeError, "Core.Genetic.Inputs.Deliveries.Errors.FilterBirthDateMinHigherThanFilterBirthDateMax", new Object[0]);
                }
            }
        }
        #endregion

        #region BirthDateMinAndMaxProperty_Changing
        private static void BirthDateMinProperty_Changing(Object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<TattooingSelectionParams, TattooingSelectionParamsView, DateTime?> e)
        {
            if (e.ProposedValue != null)
            {
                DateTime deliveryAgeMinDate = e.EntityView.DeliveryDate.GetValueOrDefault().AddDays(-1 * BreedingPreferenceContext.DefaultContext.PreferenceLimit.DeliveryAgeMax);
                DateTime deliveryAgeMaxDate = e.EntityView.DeliveryDate.GetValueOrDefault().AddDays(-1 * BreedingPreferenceContext.DefaultContext.PreferenceLimit.DeliveryAgeMin);
                if (e.ProposedValue.IsLessThan(deliveryAgeMinDate) || e.ProposedValue.IsGreaterThan(deliveryAgeMaxDate))
                {
                    e.BusinessResult.AddError(BusinessErrorKindsCore.InputDelivery.AgeError, "Core.Genetic.Inputs.Deliveries.Errors.FilterBirthDateOutOfRange", new Object[] { deliveryAgeMinDate, deliveryAgeMaxDate });
                }
            }
        }
        #endregion

        #region BirthDateMaxProperty_Changing
        private static void BirthDateMaxProperty_Changing(Object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<TattooingSelectionParams, TattooingSelectionParamsView, DateTime?> e)
        {
            if (e.ProposedValue != null)
            {
                DateTime deliveryAgeMinDate = e.EntityView.DeliveryDate.GetValueOrDefault().AddDays(-1 * BreedingPreferenceContext.DefaultContext.PreferenceLimit.DeliveryAgeMax);
                DateTime deliveryAgeMaxDate = e.EntityView.DeliveryDate.GetValueOrDefault().AddDays(-1 * BreedingPreferenceContext.DefaultContext.PreferenceLimit.DeliveryAgeMin);
                if (e.ProposedValue.IsLessThan(deliveryAgeMinDate) || e.ProposedValue.IsGreaterThan(deliveryAgeMaxDate))
                {
                    e.BusinessResult.AddError(BusinessErrorKindsCore.InputDelivery.AgeError, "Core.Genetic.Inputs.Deliveries.Errors.FilterBirthDateOutOfRange", new Object[] { deliveryAgeMinDate, deliveryAgeMaxDate });
                }
            }
        }
        #endregion

        #region AgeMinAndMaxProperty_Changing
        private static void AgeMinProperty_Changing(Object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<TattooingSelectionParams, TattooingSelectionParamsView, Int32?> e)
        {
            if (e.ProposedValue != null)
            {
                if (e.ProposedValue.Value < BreedingPreferenceContext.DefaultContext.PreferenceLimit.DeliveryAgeMin || e.ProposedValue.Value > BreedingPreferenceContext.DefaultContext.PreferenceLimit.DeliveryAgeMax)
                {
                    e.BusinessResult.AddError(BusinessErrorKindsCore.InputDelivery.AgeError, "Core.Genetic.Inputs.Deliveries.Errors.FilterAgeOutOfRange", new Object[] { BreedingPreferenceContext.DefaultContext.PreferenceLimit.DeliveryAgeMin, BreedingPreferenceContext.DefaultContext.PreferenceLimit.DeliveryAgeMax });
                }
            }
        }
        #endregion

        #region AgeMaxProperty_Changing
        private static void AgeMaxProperty_Changing(Object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<TattooingSelectionParams, TattooingSelectionParamsView, Int32?> e)
        {
            if (e.ProposedValue != null)
            {
                if (e.ProposedValue.Value < BreedingPreferenceContext.DefaultContext.PreferenceLimit.DeliveryAgeMin || e.ProposedValue.Value > BreedingPreferenceContext.DefaultContext.PreferenceLimit.DeliveryAgeMax)
                {
                    e.BusinessResult.AddError(BusinessErrorKindsCore.InputDelivery.AgeError, "Core.Genetic.Inputs.Deliveries.Errors.FilterAgeOutOfRange", new Object[] { BreedingPreferenceContext.DefaultContext.PreferenceLimit.DeliveryAgeMin, BreedingPreferenceContext.DefaultContext.PreferenceLimit.DeliveryAgeMax });
                }
            }
        }
        #endregion

        private void BatchLookup_Initialize(Object sender, Windows.Lookups.InitializeLookupModuleEventArgs<BatchParams> e)
        {
            Guid productionUnitId = this.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId ?? Guid.Empty;
            e.Params.Batches = new List<Batch>();
            // si aucun filtre n'est défini (critères par défaut) on ne garde aucun lot de naissance
            List<DeliveryTattooing> deliveryTattooingSelection = this.Module.InstanceFor<DeliveryTattooingSelectionDataProvider>(DeliveryTattooingSelectionDataProvider.Description).LoadTattooingSelection(UserContext.Current.Specification.Id, productionUnitId, this.UpdatingEntity.DeliveryDate, this.UpdatingEntity.DeliveryTattooingIds);
            if (!deliveryTattooingSelection.IsNullOrEmpty())
            {
                List<Guid> batchIds = deliveryTattooingSelection.Where(tattooing => tattooing.BatchId != null).Select(tattooing => tattooing.BatchId.Value).Distinct().ToList();
                if (!batchIds.IsNullOrEmpty())
                {
                    Data.BusinessResult<List<Batch>> batchResult = this.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatches(UserContext.Current.Specification.Id, productionUnitId);
                    if (this.CheckBusinessResult(batchResult) && !batchResult.Value.IsNullOrEmpty())
                    {
                        e.Params.Batches = batchResult.Value.Where(batch => batchIds.Contains(batch.Id)).ToList();
                    }
                }
            }
        }
        private void MotherAdditionalNoLookup_Initialize(Object sender, Windows.Lookups.InitializeLookupModuleEventArgs<DeliveryMotherSelectionParams> e)
        {
            e.Params.Filter = new TattooingSelectionParams() { DeliveryDate = UpdatingEntity.DeliveryDate, DeliveryTattooingIds = UpdatingEntity.DeliveryTattooingIds, };
        }
        private void TattooingBreedLookup_Initialize(Object sender, Windows.Lookups.InitializeLookupModuleEventArgs<BreedParam> e)
        {
            Guid productionUnitId = this.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId ?? Guid.Empty;
            e.Params.OnlyBreedIds = new List<Guid>();
            List<DeliveryTattooing> deliveryTattooingSelection = this.Module.InstanceFor<DeliveryTattooingSelectionDataProvider>(DeliveryTattooingSelectionDataProvider.Description).LoadTattooingSelection(UserContext.Current.Specification.Id, productionUnitId, this.UpdatingEntity.DeliveryDate, this.UpdatingEntity.DeliveryTattooingIds);
            if (!deliveryTattooingSelection.IsNullOrEmpty())
            {
                e.Params.OnlyBreedIds = deliveryTattooingSelection.Select(tattooing => tattooing.BreedId).Distinct().ToList();
            }
        }

        #endregion


        #region Propriétés de l'entité

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? DeliveryDate
        {
            get { return this.GetValue(DeliveryDateProperty); }
            set { this.SetValue(DeliveryDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> DeliveryTattooingIds
        {
            get { return this.GetValue<IList<Guid>>(DeliveryTattooingIdsProperty); }
            set { this.SetValue<IList<Guid>>(DeliveryTattooingIdsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Sex? Sex
        {
            get { return this.GetValue(SexProperty); }
            set { this.SetValue(SexProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> BreedIds
        {
            get { return this.GetValue<IList<Guid>>(BreedIdsProperty); }
            set { this.SetValue<IList<Guid>>(BreedIdsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? BirthDateMin
        {
            get { return this.GetValue(BirthDateMinProperty); }
            set { this.SetValue(BirthDateMinProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? BirthDateMax
        {
            get { return this.GetValue(BirthDateMaxProperty); }
            set { this.SetValue(BirthDateMaxProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? AgeMin
        {
            get { return this.GetValue(AgeMinProperty); }
            set { this.SetValue(AgeMinProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? AgeMax
        {
            get { return this.GetValue(AgeMaxProperty); }
            set { this.SetValue(AgeMaxProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String MotherAdditionalNo
        {
            get { return this.GetValue(MotherAdditionalNoProperty); }
            set { this.SetValue(MotherAdditionalNoProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> BatchIds
        {
            get { return this.GetValue<IList<Guid>>(BatchIdsProperty); }
            set { this.SetValue<IList<Guid>>(BatchIdsProperty, value); }
        }

        #endregion
    }
}
