using System;
using System.CodeDom.Compiler;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.SowSheets;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
    /// <summary>
    /// The sow sheet piglet health treatment
    /// </summary>
    public class SowSheetPigletHealthTreatmentView : SowSheetHealthTreatmentView<SowSheetPigletHealthTreatment>
    {
        #region Properties

        #region Begin not managed properties

        /// <summary>
        /// Parity Property
        /// </summary>
        public static readonly ViewBase<SowSheetPigletHealthTreatment>.ViewValueProperty<SowSheetPigletHealthTreatmentView, int?> ParityProperty =
            new ViewBase<SowSheetPigletHealthTreatment>.ViewValueProperty<SowSheetPigletHealthTreatmentView, int?>(
                "Parity");

        /// <summary>
        /// BatchName Property
        /// </summary>
        public static readonly ViewBase<SowSheetPigletHealthTreatment>.ViewValueProperty<SowSheetPigletHealthTreatmentView, string> BatchNameProperty =
            new ViewBase<SowSheetPigletHealthTreatment>.ViewValueProperty<SowSheetPigletHealthTreatmentView, string>(
                "BatchName");

        /// <summary>
        /// LocalizationName Property
        /// </summary>
        public static readonly ViewBase<SowSheetPigletHealthTreatment>.ViewValueProperty<SowSheetPigletHealthTreatmentView, string> LocalizationNameProperty
            =
            new ViewBase<SowSheetPigletHealthTreatment>.ViewValueProperty<SowSheetPigletHealthTreatmentView, string>(
                "LocalizationName");
        #endregion
        #region Begin generated code

        /// <summary>
        /// SowSheetPigletHealthTreatmentViewInstance instance events
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<SowSheetPigletHealthTreatment, SowSheetPigletHealthTreatmentView> SowSheetPigletHealthTreatmentViewInstance = new EntityInstanceProperty<SowSheetPigletHealthTreatment, SowSheetPigletHealthTreatmentView>();

        /// <summary>
        /// BreedingEventId Property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetPigletHealthTreatment, SowSheetPigletHealthTreatmentView, System.Guid?> BreedingEventIdProperty = new EntityValueProperty<SowSheetPigletHealthTreatment, SowSheetPigletHealthTreatmentView, System.Guid?>("BreedingEventId");

        /// <summary>
        /// AllPiglets Property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetPigletHealthTreatment, SowSheetPigletHealthTreatmentView, bool?> AllPigletsProperty = new EntityValueProperty<SowSheetPigletHealthTreatment, SowSheetPigletHealthTreatmentView, bool?>("AllPiglets");

        /// <summary>
        /// PigletNumber Property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetPigletHealthTreatment, SowSheetPigletHealthTreatmentView, int?> PigletNumberProperty = new EntityValueProperty<SowSheetPigletHealthTreatment, SowSheetPigletHealthTreatmentView, int?>("PigletNumber");
        #endregion
        #endregion
        static SowSheetPigletHealthTreatmentView()
        {
            SowSheetPigletHealthTreatmentViewInstance.SetDefaultValues += SowSheetPigletHealthTreatmentViewInstance_SetDefaultValues;
            AllPigletsProperty.Changed += AllPigletsProperty_Changed;
        }

        static void AllPigletsProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetPigletHealthTreatment, SowSheetPigletHealthTreatmentView, bool?> e)
        {
            if (e.CurrentValue.GetValueOrDefault())
            {
                e.EntityView.PigletNumber = default(int?);
            }
        }

        static void SowSheetPigletHealthTreatmentViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<SowSheetPigletHealthTreatment, SowSheetPigletHealthTreatmentView> e)
        {
            e.NewEntity.Id = Guid.NewGuid();
            e.NewEntity.Kind = Health.TreatmentKind.Piglet;
            e.NewEntity.AllPiglets = true;
            e.NewEntity.ProductionUnitId = e.EntityView.Module.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value;
        }

        #region Public Properties

        /// <summary>
        /// Parity Property
        /// </summary>
        public int? Parity
        {
            get { return GetValue(ParityProperty); }
            set { SetValue(ParityProperty, value); }
        }

        /// <summary>
        /// BatchName Property
        /// </summary>
        public string BatchName
        {
            get { return GetValue(BatchNameProperty); }
            set { SetValue(BatchNameProperty, value); }
        }

        /// <summary>
        /// LocalizationName Property
        /// </summary>
        public string LocalizationName
        {
            get { return GetValue(LocalizationNameProperty); }
            set { SetValue(LocalizationNameProperty, value); }
        }

        #region Computed Properties

        /// <summary>
        /// Right for PigletNumber
        /// </summary>
        [DependOn("AllPiglets")]
        public RightType PigletNumberRightType
        {
            get
            {
                return (AllPiglets.GetValueOrDefault())
                           ? RightType.Gettable
                           : RightType.Required;
            }
        }

        #endregion Computed Properties
        #region Begin generated code

        /// <summary>
        /// BreedingEventId Primitive Property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid? BreedingEventId
        {
            get
            {
                return GetValue(BreedingEventIdProperty);
            }
            set
            {
                SetValue(BreedingEventIdProperty, value);
            }
        }

        /// <summary>
        /// AllPiglets Primitive Property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? AllPiglets
        {
            get
            {
                return GetValue(AllPigletsProperty);
            }
            set
            {
                SetValue(AllPigletsProperty, value);
            }
        }

        /// <summary>
        /// PigletNumber Primitive Property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? PigletNumber
        {
            get
            {
                return GetValue(PigletNumberProperty);
            }
            set
            {
                SetValue(PigletNumberProperty, value);
            }
        }

        #endregion
        #endregion
    }
}
