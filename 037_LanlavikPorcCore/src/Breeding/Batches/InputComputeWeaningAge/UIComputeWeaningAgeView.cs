namespace Lanlavik.Porc.Core.Breeding.Batches.InputComputeWeaningAge
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Lanlavik.ComponentModel;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Data;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    /// <summary>
    /// Class for vue
    /// </summary>	
    public class UIComputeWeaningAgeView : EntityViewBase<UIComputeWeaningAge>
    {
        /// <summary>
        /// Input property of the view instance.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<UIComputeWeaningAge, UIComputeWeaningAgeView> UIComputeWeaningAgeViewInstance = new EntityInstanceProperty<UIComputeWeaningAge, UIComputeWeaningAgeView>();

        /// <summary>
        /// Input property of BatchId.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIComputeWeaningAge, UIComputeWeaningAgeView, Guid> BatchIdProperty = new EntityValueProperty<UIComputeWeaningAge, UIComputeWeaningAgeView, Guid>("BatchId");

        /// <summary>
        /// Input property of RegularBatch.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIComputeWeaningAge, UIComputeWeaningAgeView, bool?> RegularBatchProperty = new EntityValueProperty<UIComputeWeaningAge, UIComputeWeaningAgeView, bool?>("RegularBatch");

        /// <summary>
        /// Input property of WeaningDate.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIComputeWeaningAge, UIComputeWeaningAgeView, DateTime?> WeaningDateProperty = new EntityValueProperty<UIComputeWeaningAge, UIComputeWeaningAgeView, DateTime?>("WeaningDate");

        /// <summary>
        /// Input property of LastCoveringDate.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIComputeWeaningAge, UIComputeWeaningAgeView, DateTime?> LastCoveringDateProperty = new EntityValueProperty<UIComputeWeaningAge, UIComputeWeaningAgeView, DateTime?>("LastCoveringDate");

        /// <summary>
        /// Input property of WeaningAge.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIComputeWeaningAge, UIComputeWeaningAgeView, byte?> WeaningAgeProperty = new EntityValueProperty<UIComputeWeaningAge, UIComputeWeaningAgeView, byte?>("WeaningAge");

        /// <summary>
        /// Date Day for LastCoveringDate
        /// </summary>
        [DependOn("LastCoveringDate")]
        public string LastCoveringDateDay
        {
            get
            {
                if (this.LastCoveringDate.HasValue)
                {
                    return this.LastCoveringDate.Value.ToString("dddd", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Date Day for WeaningDate
        /// </summary>
        [DependOn("WeaningDate")]
        public string WeaningDateDay
        {
            get
            {
                if (this.WeaningDate.HasValue)
                {
                    return this.WeaningDate.Value.ToString("dddd", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Variable Fake of LastCoveringDate
        /// </summary>
        private DateTime? _lastCoveringDateInitFake = null;

        /// <summary>
        /// Propriété temporaire pour test 
        /// </summary>
        public DateTime? LastCoveringDateInitFake
        {
            get
            {
                if (this._lastCoveringDateInitFake == null)
                {
                    return LastCoveringDateInit;
                }

                return this._lastCoveringDateInitFake;
            }

            set
            {
                this._lastCoveringDateInitFake = value;
            }
        }

        /// <summary> Date du dernier saillie
        /// Calcule de la date du dernier saillie en fonction de l'age au sevrage et date de sevrage
        /// </summary>
        /// !!!!! si LastCoveringDateInit est modifier modifier aussi La GetBatchDefaultWeaningDate de UIComputeWeaningAgeViewCodeProvider
        [DependOn("WeaningDate")]
        public DateTime? LastCoveringDateInit
        {
            get
            {
                DateTime? tempDate = null;
                if (this.WeaningDate != null)
                {
                    if (this.WeaningDate != DateTime.MinValue)
                    {
                        NavigationContext navigation = ((IObjectProvider)this.Module).InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
                        PreferenceAverageValue preference = BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue((Guid)navigation.ProductionUnitId);
                        int coveringFarrowingAverageValue = preference.CoveringFarrowingAverageValue ?? 0;
                        int averageAgeInTheWeaning = (preference.AverageAgeInTheWeaning != null) ? (int)preference.AverageAgeInTheWeaning : 0;
                        tempDate = this.WeaningDate.GetValueOrDefault().AddDays(-coveringFarrowingAverageValue - averageAgeInTheWeaning);
                    }
                }

                return tempDate;
            }
        }

        /// <summary> Accés à Date du dernier saillie</summary>
        [DependOn("WeaningDate")]
        public bool IsLastCoveringDateAccess
        {
            get
            {
                return (WeaningDate != null);
            }
        }

        /// <summary>
        /// Gets or sets the batch id.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid BatchId
        {
            get
            {
                return this.GetValue<Guid>(BatchIdProperty);
            }

            set
            {
                this.SetValue<Guid>(BatchIdProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets whether the batch is regular.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? RegularBatch
        {
            get
            {
                return this.GetValue<bool?>(RegularBatchProperty);
            }

            set
            {
                this.SetValue<bool?>(RegularBatchProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the weaning date.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? WeaningDate
        {
            get
            {
                return this.GetValue<DateTime?>(WeaningDateProperty);
            }

            set
            {
                this.SetValue<DateTime?>(WeaningDateProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the last covering date.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? LastCoveringDate
        {
            get
            {
                return this.GetValue<DateTime?>(LastCoveringDateProperty);
            }

            set
            {
                this.SetValue<DateTime?>(LastCoveringDateProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the weaning age.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public byte? WeaningAge
        {
            get
            {
                return this.GetValue<byte?>(WeaningAgeProperty);
            }

            set
            {
                this.SetValue<byte?>(WeaningAgeProperty, value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the UIComputeWeaningAgeView class.
        /// </summary>
        public UIComputeWeaningAgeView()
        {
            UIComputeWeaningAgeViewInstance.Validating -= UIComputeWeaningAgeViewInstance_Validating;
            UIComputeWeaningAgeViewInstance.Validating += UIComputeWeaningAgeViewInstance_Validating;
        }

        /// <summary>
        /// Validating.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The EntityInstancePropertyValidatingEventArgs instance containing the event data.</param>
        private static void UIComputeWeaningAgeViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<UIComputeWeaningAge, UIComputeWeaningAgeView> e)
        {
            // Verify that the batch Id is not empty
            if (GuidHelper.IsNullOrEmpty(e.EntityView.BatchId))
            {
                e.EntityView.CheckBusinessError(() => e.EntityView.BatchId, BusinessErrorKindsCore.BatchWeaningDateForCompute, "Core.Breeding.Batches.InputComputeWeaningAgeForm.BatchWeaningDateForCompute");
            }

            // Verify that the last covering date is not empty
            if (e.EntityView.LastCoveringDate == null)
            {
                e.EntityView.CheckBusinessError(() => e.EntityView.LastCoveringDate, BusinessErrorKindsCore.BatchLastCoveringDateForCompute, "Core.Breeding.Batches.InputComputeWeaningAgeForm.BatchLastCoveringDateForCompute");
            }
        }
    }
}
