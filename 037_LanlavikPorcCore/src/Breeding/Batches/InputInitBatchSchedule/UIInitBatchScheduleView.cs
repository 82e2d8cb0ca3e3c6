using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.ComponentModel;
using System.Globalization;
using Lanlavik.Windows.Controls;


namespace Lanlavik.Porc.Core.Breeding.Batches.InputInitBatchSchedule
{
    /// <summary>
    /// View of the initial batch schedule input.
    /// </summary>
    public class UIInitBatchScheduleView : EntityViewBase<UIInitBatchSchedule>
    {
        #region Properties

        /// <summary>
        /// Gets or sets View instance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<UIInitBatchSchedule, UIInitBatchScheduleView> UIInitBatchScheduleViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<UIInitBatchSchedule, UIInitBatchScheduleView>();
        /// <summary>
        /// Gets or sets FirstDate.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<System.DateTime>> FirstDateProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<System.DateTime>>("FirstDate");
        /// <summary>
        /// Gets or sets GroupNo.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<byte>> GroupNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<byte>>("GroupNo");
        /// <summary>
        /// Gets or sets NumberOfCovering.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<short>> NumberOfCoveringProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<short>>("NumberOfCovering");
        /// <summary>
        /// Gets or sets NumberOfFarrowing.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<short>> NumberOfFarrowingProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<short>>("NumberOfFarrowing");
        /// <summary>
        /// Gets or sets NumberOfWeaning.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<short>> NumberOfWeaningProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<short>>("NumberOfWeaning");
        /// <summary>
        /// Gets or sets Figure99.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<byte>> Figure99Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<byte>>("Figure99");
        /// <summary>
        /// Gets or sets Figure999.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<short>> Figure999Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<short>>("Figure999");
        /// <summary>
        /// Gets or sets Letter.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UIInitBatchSchedule, UIInitBatchScheduleView, System.String> LetterProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UIInitBatchSchedule, UIInitBatchScheduleView, System.String>("Letter");

        /// <summary>
        /// Gets the specific label for the first date ('first weaning date', 'first covering date' or 'first farrowing date').
        /// </summary>
        /// <value>The first date label.</value>
        public string FirstDateLabel
        {
            get
            {
                // Gets the batches management mode in effect
                BatchesManagementMode batchesManagementMode = UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode;

                string firstDateLabel = string.Empty;
                switch (batchesManagementMode)
                {
                    case BatchesManagementMode.ByWeaning:
                        firstDateLabel = ApplicationResources.Instance.GetString("Core.Breeding.Batches.InputInitBatchScheduleForm.FirstWeaningDate");
                        break;

                    case BatchesManagementMode.ByCovering:
                        firstDateLabel = ApplicationResources.Instance.GetString("Core.Breeding.Batches.InputInitBatchScheduleForm.FirstCoveringDate");
                        break;

                    case BatchesManagementMode.ByFarrowing:
                        firstDateLabel = ApplicationResources.Instance.GetString("Core.Breeding.Batches.InputInitBatchScheduleForm.FirstFarrowingDate");
                        break;
                }

                return firstDateLabel;
            }
        }

        /// <summary>
        /// Gets the day name of the first date.
        /// </summary>
        /// <value>The first date day.</value>
        [DependOn("FirstDate")]
        public string FirstDateDay
        {
            get
            {
                if (FirstDate.HasValue)
                    return FirstDate.Value.ToString("dddd", CultureInfo.CurrentCulture.DateTimeFormat);
                else
                    return string.Empty;
            }
        }
        #endregion Properties

        #region Constructors

        #endregion Constructors


        #region PropertyDescription

        static UIInitBatchScheduleView()
        {
            GroupNoProperty.Changing += GroupNoProperty_Changing;

            NumberOfCoveringProperty.Changing += NumberOfCoveringProperty_Changing;

            NumberOfFarrowingProperty.Changing += NumberOfFarrowingProperty_Changing;

            NumberOfWeaningProperty.Changing += NumberOfWeaningProperty_Changing;

            Figure99Property.Changing += Figure99Property_Changing;

            Figure999Property.Changing += Figure999Property_Changing;

            LetterProperty.Changing += LetterProperty_Changing;

            ((ValuePropertyDescriptor<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<byte>>)GroupNoProperty).FilterChar = "0123456789";

            ((ValuePropertyDescriptor<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<byte>>)GroupNoProperty).FilterCharMode = FilterCharMode.OnlyAuthorizedChar;

            ((ValuePropertyDescriptor<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<byte>>)GroupNoProperty).FormatText = "00";

            ((ValuePropertyDescriptor<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<byte>>)GroupNoProperty).InputFormatText = "00";

            ((ValuePropertyDescriptor<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<byte>>)GroupNoProperty).FixedInteger = true;

            ((ValuePropertyDescriptor<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<short>>)NumberOfCoveringProperty).MaxLength = 2;

            ((ValuePropertyDescriptor<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<short>>)NumberOfCoveringProperty).FilterChar = "0123456789";

            ((ValuePropertyDescriptor<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<short>>)NumberOfCoveringProperty).FilterCharMode = FilterCharMode.OnlyAuthorizedChar;

            ((ValuePropertyDescriptor<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<short>>)NumberOfFarrowingProperty).MaxLength = 2;

            ((ValuePropertyDescriptor<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<short>>)NumberOfFarrowingProperty).FilterChar = "0123456789";

            ((ValuePropertyDescriptor<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<short>>)NumberOfFarrowingProperty).FilterCharMode = FilterCharMode.OnlyAuthorizedChar;

            ((ValuePropertyDescriptor<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<short>>)NumberOfWeaningProperty).MaxLength = 2;

            ((ValuePropertyDescriptor<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<short>>)NumberOfWeaningProperty).FilterChar = "0123456789";

            ((ValuePropertyDescriptor<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<short>>)NumberOfWeaningProperty).FilterCharMode = FilterCharMode.OnlyAuthorizedChar;

            ((ValuePropertyDescriptor<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<byte>>)Figure99Property).MaxLength = 2;

            ((ValuePropertyDescriptor<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<byte>>)Figure99Property).FilterChar = "0123456789";

            ((ValuePropertyDescriptor<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<byte>>)Figure99Property).FilterCharMode = FilterCharMode.OnlyAuthorizedChar;

            ((ValuePropertyDescriptor<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<short>>)Figure999Property).MaxLength = 3;

            ((ValuePropertyDescriptor<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<short>>)Figure999Property).FilterChar = "0123456789";

            ((ValuePropertyDescriptor<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<short>>)Figure999Property).FilterCharMode = FilterCharMode.OnlyAuthorizedChar;

            ((ValuePropertyDescriptor<UIInitBatchSchedule, UIInitBatchScheduleView, System.String>)LetterProperty).MaxLength = 1;

            ((ValuePropertyDescriptor<UIInitBatchSchedule, UIInitBatchScheduleView, System.String>)LetterProperty).CharacterCasing = System.Windows.Controls.CharacterCasing.Upper;

            ((ValuePropertyDescriptor<UIInitBatchSchedule, UIInitBatchScheduleView, System.String>)LetterProperty).FilterChar = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

            ((ValuePropertyDescriptor<UIInitBatchSchedule, UIInitBatchScheduleView, System.String>)LetterProperty).FilterCharMode = FilterCharMode.OnlyAuthorizedChar;
        }

        /// <summary>
        /// Event Handler for added code in the GroupNo property changing event.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments, contains the property descriptor, the proposed value, the entity view and the entity view model.</param>
        private static void GroupNoProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<byte>> e)
        {
            if ((e.ProposedValue == null) || (e.ProposedValue == 0))
                e.EntityView.CheckBusinessError(BusinessErrorKindsCore.BatchGroupNoMandatory, "Core.Breeding.Batches.InputInitBatchScheduleForm.BatchGroupNoMandatory");
        }

        /// <summary>
        /// Event Handler for added code in the NumberOfCovering property changing event.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments, contains the property descriptor, the proposed value, the entity view and the entity view model.</param>
        private static void NumberOfCoveringProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<short>> e)
        {
            if ((e.ProposedValue == null) || (e.ProposedValue == 0))
                e.EntityView.CheckBusinessError(BusinessErrorKindsCore.BatchNumberOfCoveringMandatory, "Core.Breeding.Batches.InputInitBatchScheduleForm.BatchNumberOfCoveringMandatory");
        }

        /// <summary>
        /// Event Handler for added code in the NumberOfFarrowing property changing event.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments, contains the property descriptor, the proposed value, the entity view and the entity view model.</param>
        private static void NumberOfFarrowingProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<short>> e)
        {
            if ((e.ProposedValue == null) || (e.ProposedValue == 0))
                e.EntityView.CheckBusinessError(BusinessErrorKindsCore.BatchNumberOfFarrrowingMandatory, "Core.Breeding.Batches.InputInitBatchScheduleForm.BatchNumberOfFarrrowingMandatory");
        }

        /// <summary>
        /// Event Handler for added code in the NumberOfWeaning property changing event.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments, contains the property descriptor, the proposed value, the entity view and the entity view model.</param>
        private static void NumberOfWeaningProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<short>> e)
        {
            if ((e.ProposedValue == null) || (e.ProposedValue == 0))
                e.EntityView.CheckBusinessError(BusinessErrorKindsCore.BatchNumberOfWeaningMandatory, "Core.Breeding.Batches.InputInitBatchScheduleForm.BatchNumberOfWeaningMandatory");
        }

        /// <summary>
        /// Event Handler for added code in the Figure99 property changing event.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments, contains the property descriptor, the proposed value, the entity view and the entity view model.</param>
        private static void Figure99Property_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<byte>> e)
        {
            if (e.ProposedValue == null)
                e.EntityView.CheckBusinessError(BusinessErrorKindsCore.BatchFigure99Mandatory, "Core.Breeding.Batches.InputInitBatchScheduleForm.BatchFigure99Mandatory");
        }

        /// <summary>
        /// Event Handler for added code in the Figure999 property changing event.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments, contains the property descriptor, the proposed value, the entity view and the entity view model.</param>
        private static void Figure999Property_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<UIInitBatchSchedule, UIInitBatchScheduleView, System.Nullable<short>> e)
        {
            if (e.ProposedValue == null)
                e.EntityView.CheckBusinessError(BusinessErrorKindsCore.BatchFigure999Mandatory, "Core.Breeding.Batches.InputInitBatchScheduleForm.BatchFigure999Mandatory");
        }

        /// <summary>
        /// Event Handler for added code in the Letter property changing event.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments, contains the property descriptor, the proposed value, the entity view and the entity view model.</param>
        private static void LetterProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<UIInitBatchSchedule, UIInitBatchScheduleView, System.String> e)
        {
            if (string.IsNullOrEmpty(e.ProposedValue))
                e.EntityView.CheckBusinessError(BusinessErrorKindsCore.BatchLetterMandatory, "Core.Breeding.Batches.InputInitBatchScheduleForm.BatchLetterMandatory");
        }

        #endregion PropertyDescription

        #region Accessors

        /// <summary>
        /// Gets or sets FirstDate.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> FirstDate
        {
            get
            {
                return GetValue(FirstDateProperty);
            }
            set
            {
                SetValue(FirstDateProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets GroupNo.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<byte> GroupNo
        {
            get
            {
                return GetValue(GroupNoProperty);
            }
            set
            {
                SetValue(GroupNoProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets NumberOfCovering.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<short> NumberOfCovering
        {
            get
            {
                return GetValue(NumberOfCoveringProperty);
            }
            set
            {
                SetValue(NumberOfCoveringProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets NumberOfFarrowing.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<short> NumberOfFarrowing
        {
            get
            {
                return GetValue(NumberOfFarrowingProperty);
            }
            set
            {
                SetValue(NumberOfFarrowingProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets NumberOfWeaning.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<short> NumberOfWeaning
        {
            get
            {
                return GetValue(NumberOfWeaningProperty);
            }
            set
            {
                SetValue(NumberOfWeaningProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets Figure99.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<byte> Figure99
        {
            get
            {
                return GetValue(Figure99Property);
            }
            set
            {
                SetValue(Figure99Property, value);
            }
        }
        /// <summary>
        /// Gets or sets Figure999.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<short> Figure999
        {
            get
            {
                return GetValue(Figure999Property);
            }
            set
            {
                SetValue(Figure999Property, value);
            }
        }
        /// <summary>
        /// Gets or sets Letter.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String Letter
        {
            get
            {
                return GetValue(LetterProperty);
            }
            set
            {
                SetValue(LetterProperty, value);
            }
        }
        #endregion Accessors
    }
}
