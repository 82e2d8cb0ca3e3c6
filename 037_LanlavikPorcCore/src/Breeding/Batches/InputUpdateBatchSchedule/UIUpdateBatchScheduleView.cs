using System;
using System.CodeDom.Compiler;
using System.Text;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;

namespace Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule
{
    public class UIUpdateBatchScheduleView : EntityViewBase<UIUpdateBatchSchedule>
    {
        #region Properties

        #region Generated Code Properties

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView> UIUpdateBatchScheduleViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, Lanlavik.Porc.Core.Breeding.Batches.BatchFormatField> BatchFormat1Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, Lanlavik.Porc.Core.Breeding.Batches.BatchFormatField>("BatchFormat1");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, Lanlavik.Porc.Core.Breeding.Batches.BatchFormatSeparator> BatchFormat2Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, Lanlavik.Porc.Core.Breeding.Batches.BatchFormatSeparator>("BatchFormat2");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, Lanlavik.Porc.Core.Breeding.Batches.BatchFormatField> BatchFormat3Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, Lanlavik.Porc.Core.Breeding.Batches.BatchFormatField>("BatchFormat3");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, Lanlavik.Porc.Core.Breeding.Batches.BatchFormatSeparator> BatchFormat4Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, Lanlavik.Porc.Core.Breeding.Batches.BatchFormatSeparator>("BatchFormat4");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, Lanlavik.Porc.Core.Breeding.Batches.BatchFormatField> BatchFormat5Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, Lanlavik.Porc.Core.Breeding.Batches.BatchFormatField>("BatchFormat5");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, System.Nullable<System.DateTime>> EventDateProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, System.Nullable<System.DateTime>>("EventDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, System.Nullable<byte>> GroupNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, System.Nullable<byte>>("GroupNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, System.Nullable<short>> NumberOfCoveringProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, System.Nullable<short>>("NumberOfCovering");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, System.Nullable<short>> NumberOfFarrowingProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, System.Nullable<short>>("NumberOfFarrowing");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, System.Nullable<short>> NumberOfWeaningProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, System.Nullable<short>>("NumberOfWeaning");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, System.Nullable<byte>> Figure99Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, System.Nullable<byte>>("Figure99");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, System.Nullable<short>> Figure999Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, System.Nullable<short>>("Figure999");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, string> LetterProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, string>("Letter");

        #endregion

        public string EventDateLabel
        {
            get
            {
                BatchesManagementMode batchesManagementMode = BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(((Lanlavik.ComponentModel.IObjectProvider)Module).InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>(Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode;

                string label = string.Empty;
                switch (batchesManagementMode)
                {
                    case BatchesManagementMode.EndOfWeaning:
                        label = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Batches.InputUpdateBatchScheduleForm.LastWeaningDate");
                        break;
                    case BatchesManagementMode.EndOfCovering:
                        label = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Batches.InputUpdateBatchScheduleForm.LastCoveringDate");
                        break;
                    case BatchesManagementMode.EndOfFarrowing:
                        label = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Batches.InputUpdateBatchScheduleForm.LastFarrowingDate");
                        break;
                }
                return label;

            }
        }

        [DependOn("EventDate")]
        public string EventDateDay
        {
            get
            {
                if (EventDate.HasValue)
                {
                    return EventDate.Value.ToString("dddd", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat);
                }
                return string.Empty;
            }

        }

        [DependOn("BatchFormat1")]
        [DependOn("BatchFormat2")]
        [DependOn("BatchFormat3")]
        [DependOn("BatchFormat4")]
        [DependOn("BatchFormat5")]
        public string ExempleBatch
        {
            get
            {
                return BatchRule.GetExempleBatchFormatField(BatchFormat1) + BatchRule.GetExempleBatchFormatSeparator(BatchFormat2) + BatchRule.GetExempleBatchFormatField(BatchFormat3) + BatchRule.GetExempleBatchFormatSeparator(BatchFormat4) + BatchRule.GetExempleBatchFormatField(BatchFormat5);
            }
        }

        [DependOn("BatchFormat1")]
        public string BatchFormat1ToolTip
        {
            get
            {
                return EnumHelper.GetResourceString<BatchFormatField>(BatchFormat1);
            }
        }
        [DependOn("BatchFormat3")]
        public string BatchFormat3ToolTip
        {
            get
            {
                return EnumHelper.GetResourceString<BatchFormatField>(BatchFormat3);
            }
        }
        [DependOn("BatchFormat5")]
        public string BatchFormat5ToolTip
        {
            get
            {
                return EnumHelper.GetResourceString<BatchFormatField>(BatchFormat5);
            }
        }

        [DependOn("BatchFormat1")]
        public bool BatchFormat2Access
        {
            get
            {
                return BatchFormat1 != BatchFormatField.Empty && BatchFormat1 != BatchFormatField.Radium;
            }
        }

        [DependOn("BatchFormat2")]
        public bool BatchFormat3Access
        {
            get
            {
                return BatchFormat2 != BatchFormatSeparator.Empty;
            }
        }

        [DependOn("BatchFormat3")]
        public bool BatchFormat4Access
        {
            get
            {
                return BatchFormat3 != BatchFormatField.Empty;
            }
        }

        [DependOn("BatchFormat4")]
        public bool BatchFormat5Access
        {
            get
            {
                return BatchFormat4 != BatchFormatSeparator.Empty;
            }
        }

        #endregion

        #region Constructors

        static UIUpdateBatchScheduleView()
        {
            GroupNoProperty.Changing += GroupNoProperty_Changing;
            NumberOfCoveringProperty.Changing += NumberOfCoveringProperty_Changing;
            NumberOfFarrowingProperty.Changing += NumberOfFarrowingProperty_Changing;
            NumberOfWeaningProperty.Changing += NumberOfWeaningProperty_Changing;
            Figure99Property.Changing += Figure99Property_Changing;
            Figure999Property.Changing += Figure999Property_Changing;
            LetterProperty.Changing += LetterProperty_Changing;

            GroupNoProperty.FilterChar = "0123456789";
            GroupNoProperty.FilterCharMode = default(FilterCharMode);
            GroupNoProperty.FormatText = "00";
            GroupNoProperty.InputFormatText = "00";
            GroupNoProperty.FixedInteger = true;

            NumberOfCoveringProperty.MaxLength = 2;
            NumberOfCoveringProperty.FilterChar = "0123456789";
            NumberOfCoveringProperty.FilterCharMode = default(FilterCharMode);

            NumberOfFarrowingProperty.MaxLength = 2;
            NumberOfFarrowingProperty.FilterChar = "0123456789";
            NumberOfFarrowingProperty.FilterCharMode = default(FilterCharMode);

            NumberOfWeaningProperty.MaxLength = 2;
            NumberOfWeaningProperty.FilterChar = "0123456789";
            NumberOfWeaningProperty.FilterCharMode = default(FilterCharMode);

            Figure99Property.MaxLength = 2;
            Figure99Property.FilterChar = "0123456789";
            Figure99Property.FilterCharMode = default(FilterCharMode);

            Figure999Property.MaxLength = 3;
            Figure999Property.FilterChar = "0123456789";
            Figure999Property.FilterCharMode = default(FilterCharMode);

            LetterProperty.MaxLength = 1;
            LetterProperty.CharacterCasing = System.Windows.Controls.CharacterCasing.Upper;
            LetterProperty.FilterChar = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            LetterProperty.FilterCharMode = default(FilterCharMode);
        }

        public UIUpdateBatchScheduleView()
        {

            LookupBatchFormatFieldModule.LookupEvents[BatchFormat1Property].Initialize += BatchFormatField1Lookup_Initialize;
            LookupBatchFormatFieldModule.LookupEvents[BatchFormat3Property].Initialize += BatchFormatField3Lookup_Initialize;
            LookupBatchFormatFieldModule.LookupEvents[BatchFormat5Property].Initialize += BatchFormatField5Lookup_Initialize;

        }

        #endregion

        #region Domain logic

        #region Events

        #region Generated Code Events

        #region GroupNo

        private static void GroupNoProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, System.Nullable<byte>> e)
        {
                if (e.ProposedValue == null || e.ProposedValue == 0)
                {
                    e.EntityView.CheckBusinessError(Lanlavik.Porc.Core.BusinessErrorKindsCore.BatchGroupNoMandatory, "Core.Breeding.Batches.InputUpdateBatchScheduleForm.BatchGroupNoMandatory");
                }
            
        }

        #endregion

        #region NumberOfCovering

        private static void NumberOfCoveringProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, System.Nullable<short>> e)
        {
                if (e.ProposedValue == null || e.ProposedValue == 0)
                {
                    e.EntityView.CheckBusinessError(Lanlavik.Porc.Core.BusinessErrorKindsCore.BatchNumberOfCoveringMandatory, "Core.Breeding.Batches.InputUpdateBatchScheduleForm.BatchNumberOfCoveringMandatory");
                }
            
        }

        #endregion

        #region NumberOfFarrowing

        private static void NumberOfFarrowingProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, System.Nullable<short>> e)
        {
                if (e.ProposedValue == null || e.ProposedValue == 0)
                {
                    e.EntityView.CheckBusinessError(Lanlavik.Porc.Core.BusinessErrorKindsCore.BatchNumberOfFarrrowingMandatory, "Core.Breeding.Batches.InputUpdateBatchScheduleForm.BatchNumberOfFarrrowingMandatory");
                }
            
        }

        #endregion

        #region NumberOfWeaning

        private static void NumberOfWeaningProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, System.Nullable<short>> e)
        {
                if (e.ProposedValue == null || e.ProposedValue == 0)
                {
                    e.EntityView.CheckBusinessError(Lanlavik.Porc.Core.BusinessErrorKindsCore.BatchNumberOfWeaningMandatory, "Core.Breeding.Batches.InputUpdateBatchScheduleForm.BatchNumberOfWeaningMandatory");
                }
            
        }

        #endregion

        #region Figure99

        private static void Figure99Property_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, System.Nullable<byte>> e)
        {
                if (e.ProposedValue == null)
                {
                    e.EntityView.CheckBusinessError(Lanlavik.Porc.Core.BusinessErrorKindsCore.BatchFigure99Mandatory, "Core.Breeding.Batches.InputUpdateBatchScheduleForm.BatchFigure99Mandatory");
                }
            
        }

        #endregion

        #region Figure999

        private static void Figure999Property_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, System.Nullable<short>> e)
        {
                if (e.ProposedValue == null)
                {
                    e.EntityView.CheckBusinessError(Lanlavik.Porc.Core.BusinessErrorKindsCore.BatchFigure999Mandatory, "Core.Breeding.Batches.InputUpdateBatchScheduleForm.BatchFigure999Mandatory");
                }
            
        }

        #endregion

        #region Letter

        private static void LetterProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchSchedule, Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule.UIUpdateBatchScheduleView, string> e)
        {
                if (string.IsNullOrEmpty(e.ProposedValue))
                {
                    e.EntityView.CheckBusinessError(Lanlavik.Porc.Core.BusinessErrorKindsCore.BatchLetterMandatory, "Core.Breeding.Batches.InputUpdateBatchScheduleForm.BatchLetterMandatory");
                }
            
        }

        #endregion


        #endregion

        #endregion

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BatchFormatField BatchFormat1
        {
            get 
            {
                return this.GetValue(BatchFormat1Property);
            }
            set 
            {
                this.SetValue(BatchFormat1Property, value);
            }
           
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BatchFormatSeparator BatchFormat2
        {
            get 
            {
                return this.GetValue(BatchFormat2Property);
            }
            set 
            {
                this.SetValue(BatchFormat2Property, value);
            }
           
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BatchFormatField BatchFormat3
        {
            get 
            {
                return this.GetValue(BatchFormat3Property);
            }
            set 
            {
                this.SetValue(BatchFormat3Property, value);
            }
           
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BatchFormatSeparator BatchFormat4
        {
            get 
            {
                return this.GetValue(BatchFormat4Property);
            }
            set 
            {
                this.SetValue(BatchFormat4Property, value);
            }
           
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BatchFormatField BatchFormat5
        {
            get 
            {
                return this.GetValue(BatchFormat5Property);
            }
            set 
            {
                this.SetValue(BatchFormat5Property, value);
            }
           
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> EventDate
        {
            get 
            {
                return this.GetValue(EventDateProperty);
            }
            set 
            {
                this.SetValue(EventDateProperty, value);
            }
           
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<byte> GroupNo
        {
            get 
            {
                return this.GetValue(GroupNoProperty);
            }
            set 
            {
                this.SetValue(GroupNoProperty, value);
            }
           
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<short> NumberOfCovering
        {
            get 
            {
                return this.GetValue(NumberOfCoveringProperty);
            }
            set 
            {
                this.SetValue(NumberOfCoveringProperty, value);
            }
           
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<short> NumberOfFarrowing
        {
            get 
            {
                return this.GetValue(NumberOfFarrowingProperty);
            }
            set 
            {
                this.SetValue(NumberOfFarrowingProperty, value);
            }
           
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<short> NumberOfWeaning
        {
            get 
            {
                return this.GetValue(NumberOfWeaningProperty);
            }
            set 
            {
                this.SetValue(NumberOfWeaningProperty, value);
            }
           
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<byte> Figure99
        {
            get 
            {
                return this.GetValue(Figure99Property);
            }
            set 
            {
                this.SetValue(Figure99Property, value);
            }
           
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<short> Figure999
        {
            get 
            {
                return this.GetValue(Figure999Property);
            }
            set 
            {
                this.SetValue(Figure999Property, value);
            }
           
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Letter
        {
            get 
            {
                return this.GetValue(LetterProperty);
            }
            set 
            {
                this.SetValue(LetterProperty, value);
            }
           
        }

        #endregion

        #region Lookups

        void BatchFormatField1Lookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<BatchFormatFieldParams> e)
        {
            e.Params.AlreadyUsed.Clear();

            if (BatchFormat3 != BatchFormatField.Empty)
                e.Params.AlreadyUsed.Add(BatchFormat3);

            if(BatchFormat5 != BatchFormatField.Empty)
                e.Params.AlreadyUsed.Add(BatchFormat5);
        }

        void BatchFormatField3Lookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<BatchFormatFieldParams> e)
        {
            e.Params.AlreadyUsed.Clear();
            e.Params.AlreadyUsed.Add(BatchFormatField.Radium);

            if (BatchFormat1 != BatchFormatField.Empty)
                e.Params.AlreadyUsed.Add(BatchFormat1);

            if (BatchFormat5 != BatchFormatField.Empty)
                e.Params.AlreadyUsed.Add(BatchFormat5);
        }

        void BatchFormatField5Lookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<BatchFormatFieldParams> e)
        {
            e.Params.AlreadyUsed.Clear();
            e.Params.AlreadyUsed.Add(BatchFormatField.Radium);

            if (BatchFormat1 != BatchFormatField.Empty)
                e.Params.AlreadyUsed.Add(BatchFormat1);

            if (BatchFormat3 != BatchFormatField.Empty)
                e.Params.AlreadyUsed.Add(BatchFormat3);
        }
        #endregion

    }
}
