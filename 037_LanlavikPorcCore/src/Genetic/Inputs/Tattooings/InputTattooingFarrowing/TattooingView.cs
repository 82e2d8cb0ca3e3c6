using System;
using System.CodeDom.Compiler;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Genetic.Lists;
using Lanlavik.Rights;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing {
    public class TattooingView : EntityViewBase<Tattooing> {
        public static readonly ViewBase<Tattooing>.ViewValueProperty<TattooingView, string> InputTattooingNoProperty =
            new ViewBase<Tattooing>.ViewValueProperty<TattooingView, string>("InputTattooingNo",
                                                                              ViewPropertyOptions.IsInterDependent);

        #region PropertiesDescription

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<Tattooing, TattooingView>TattooingViewInstance =
            new EntityInstanceProperty<Tattooing, TattooingView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Tattooing, TattooingView, Guid> IdProperty =
            new EntityValueProperty<Tattooing, TattooingView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Tattooing, TattooingView, Guid> BreedingEventIdProperty =
            new EntityValueProperty<Tattooing, TattooingView, Guid>("BreedingEventId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Tattooing, TattooingView, string> TattooingNoProperty =
            new EntityValueProperty<Tattooing, TattooingView, string>("TattooingNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Tattooing, TattooingView, string> EarTagNoProperty =
            new EntityValueProperty<Tattooing, TattooingView, string>("EarTagNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Tattooing, TattooingView, string> SpecificNoProperty =
            new EntityValueProperty<Tattooing, TattooingView, string>("SpecificNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Tattooing, TattooingView, string> RegisterNoProperty =
            new EntityValueProperty<Tattooing, TattooingView, string>("RegisterNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Tattooing, TattooingView, Sex> SexProperty =
            new EntityValueProperty<Tattooing, TattooingView, Sex>("Sex");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Tattooing, TattooingView, bool?> IsStillbornProperty =
            new EntityValueProperty<Tattooing, TattooingView, bool?>("IsStillborn");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Tattooing, TattooingView, bool?> IsCastratedProperty =
            new EntityValueProperty<Tattooing, TattooingView, bool?>("IsCastrated");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Tattooing, TattooingView, bool?> IsDeadProperty =
            new EntityValueProperty<Tattooing, TattooingView, bool?>("IsDead");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Tattooing, TattooingView, bool?> IsRenewalProperty =
            new EntityValueProperty<Tattooing, TattooingView, bool?>("IsRenewal");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Tattooing, TattooingView, bool?> IsSoldProperty =
            new EntityValueProperty<Tattooing, TattooingView, bool?>("IsSold");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Tattooing, TattooingView, Guid?> PigletMortalityIdProperty =
            new EntityValueProperty<Tattooing, TattooingView, Guid?>("PigletMortalityId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Tattooing, TattooingView, DateTime?> PigletMortalityDateProperty =
            new EntityValueProperty<Tattooing, TattooingView, DateTime?>("PigletMortalityDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Tattooing, TattooingView, int?> GoodTeatsNumberProperty =
            new EntityValueProperty<Tattooing, TattooingView, int?>("GoodTeatsNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Tattooing, TattooingView, int?> BadTeatsNumberProperty =
            new EntityValueProperty<Tattooing, TattooingView, int?>("BadTeatsNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Tattooing, TattooingView, int?> GoodRightTeatsNumberProperty =
            new EntityValueProperty<Tattooing, TattooingView, int?>("GoodRightTeatsNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Tattooing, TattooingView, int?> GoodLeftTeatsNumberProperty =
            new EntityValueProperty<Tattooing, TattooingView, int?>("GoodLeftTeatsNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Tattooing, TattooingView, int?> BadRightTeatsNumberProperty =
            new EntityValueProperty<Tattooing, TattooingView, int?>("BadRightTeatsNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Tattooing, TattooingView, int?> BadLeftTeatsNumberProperty =
            new EntityValueProperty<Tattooing, TattooingView, int?>("BadLeftTeatsNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Tattooing, TattooingView, Guid?> DeliveryIdProperty =
            new EntityValueProperty<Tattooing, TattooingView, Guid?>("DeliveryId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<Tattooing, TattooingView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, RemarkValuesView> RemarkValuesProperty =
            new EntityReferenceProperty<Tattooing, TattooingView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, RemarkValuesView>("RemarkValues");

        public static readonly EntityValueProperty<Tattooing, TattooingView, int> TattooingTypeProperty =
            new EntityValueProperty<Tattooing, TattooingView, int>("TattooingType");

        public static readonly EntityValueProperty<Tattooing, TattooingView, Guid?> BoarIdProperty =
            new EntityValueProperty<Tattooing, TattooingView, Guid?>("BoarId");

        public static readonly EntityValueProperty<Tattooing, TattooingView, Guid?> BreedIdProperty =
            new EntityValueProperty<Tattooing, TattooingView, Guid?>("BreedId");

        #endregion PropertiesDescription

        public RightType InputRightType {
            get {
                return RightTypeHelper.ReadOnlyToRightType((IsSold.GetValueOrDefault(false) && !GuidHelper.IsNullOrEmpty(DeliveryId)) || IsRenewal.GetValueOrDefault(false));
            }
        }

        public RightType SpecificNoRightType {
            get {
                return RightTypeHelper.VisibilityToRightType(BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IsInputSpecificNo);
            }
        }

        [DependOn("IsStillborn")]
        [DependOn("IsDead")]
        public RightType PigletMortalityRightType {
            get {
                return RightTypeHelper.ReadOnlyToRightType((IsSold.GetValueOrDefault(false) && !GuidHelper.IsNullOrEmpty(DeliveryId)) || IsRenewal.GetValueOrDefault() || !(IsDead.GetValueOrDefault() || IsStillborn.GetValueOrDefault(false)));
            }
        }

        [DependOn("IsStillborn")]
        public RightType IsDeadRightType {
            get {
                return RightTypeHelper.ReadOnlyToRightType((IsSold.GetValueOrDefault(false) && !GuidHelper.IsNullOrEmpty(DeliveryId)) || IsRenewal.GetValueOrDefault() || IsStillborn.GetValueOrDefault());
            }
        }

        public String InputTattooingNo {
            get {
                return GetValue(InputTattooingNoProperty);
            }
            set {
                SetValue(InputTattooingNoProperty, value);
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public TattooingView() {
            TattooingViewInstance.Initialized += TattooingViewInstance_Initialized;
            TattooingViewInstance.PreviewDelete += TattooingViewInstance_PreviewDelete;
            TattooingViewInstance.SetDefaultValues +=TattooingViewInstance_SetDefaultValues;
            
            if(BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IdentificationKind == IdentificationKind.French) {
                InputTattooingNoProperty.MaxLength = Constants.FrenchAdditionalNoOrderNoLength;
            } else {
                InputTattooingNoProperty.MaxLength = Constants.FreeAdditionalNoMaxLength;
            }

            IsStillbornProperty.Changed += IsStillbornProperty_Changed;
            SpecificNoProperty.Changing += SpecificNoProperty_Changing;
            IsDeadProperty.Changed += IsDeadProperty_Changed;
        }

        static TattooingView() {
            SpecificNoProperty.SetInputProperty(POPropertyType.SpecificNo);
            EarTagNoProperty.SetInputProperty(POPropertyType.EarTagNo);
            GoodTeatsNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
            GoodRightTeatsNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
            GoodLeftTeatsNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
            BadTeatsNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
            BadRightTeatsNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
            BadLeftTeatsNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);

            InputTattooingNoProperty.FilterChar = Constants.AdditionalNoAuthorizedFilterChar;
            InputTattooingNoProperty.FilterCharMode = FilterCharMode.AuthorizedChars;
            InputTattooingNoProperty.CharacterCasing = System.Windows.Controls.CharacterCasing.Upper;
        }

        private void TattooingViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Tattooing, TattooingView> e) {
            SetDefaultValues(e.NewEntity, Module);
        }

        private void TattooingViewInstance_PreviewDelete(object sender, EntityInstancePropertyBaseEventArgs<Tattooing, TattooingView> e) {
            e.Handled = e.EntityView.IsSold.GetValueOrDefault() && !GuidHelper.IsNullOrEmpty(e.EntityView.DeliveryId)
                        || e.EntityView.IsRenewal.GetValueOrDefault();
        }

        public static BusinessResult SetDefaultValues(Tattooing tattooing, IObjectProvider provider) {
            if (tattooing == null) {
                throw new ArgumentNullException("tattooing");
            }

            tattooing.Id = Guid.NewGuid();

            return InitializeRemarkValues(tattooing, provider);
        }

        private static BusinessResult InitializeRemarkValues(Tattooing entity, IObjectProvider provider) {
            BusinessResult result = new BusinessResult();

            RemarkConceptKind conceptKind = RemarkConceptKind.Sow;
            RemarkSubConceptKind subConceptKind = RemarkSubConceptKind.None;
            if (entity.Sex == Sex.Male) {
                subConceptKind = RemarkSubConceptKind.Male;
            }
            else {
                subConceptKind = RemarkSubConceptKind.Female;
            }

            entity.RemarkValues = new Lanlavik.Porc.Core.Common.Remarks.RemarkValues { ConceptKind = conceptKind, SubConceptKind = subConceptKind };

            if (provider != null) {
                BusinessResult<System.Collections.Generic.List<PreviewedRemarkValue>> preview =
                    provider.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(conceptKind, subConceptKind);

                result.Merge(preview);

                if (result.IsSuccess) {
                    RemarkValuesView.CompleteRemarkValues(entity.RemarkValues, preview.Value);
                }
            }

            return result;
        }

        private void TattooingViewInstance_Initialized(
            object sender, EntityInstancePropertyInitializedEventArgs<Tattooing, TattooingView> e) {
            if (!e.EntityView.TattooingNo.IsNullOrEmpty()) {
                if (BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IdentificationKind == IdentificationKind.French &&
                    e.EntityView.TattooingNo.Length == Constants.FrenchAdditionalNoLength) {
                    InputTattooingNo = e.EntityView.TattooingNo.Substring(11, 5);
                }
                else {
                    InputTattooingNo = e.EntityView.TattooingNo;
                }
                RemarkValues.OtherRemarksCellOverrideRightType = ((e.EntityView.IsRenewal.GetValueOrDefault()) || (e.EntityView.IsSold.GetValueOrDefault() && !GuidHelper.IsNullOrEmpty(e.EntityView.DeliveryId))) ? RightType.ReadOnly : RightType.ReadWrite;
                foreach (RemarkValueView remarkValue in RemarkValues.Values)
                {
                    remarkValue.PreviewedValueRightType = RemarkValues.OtherRemarksCellOverrideRightType;
                }
            }


        }

        /// <summary>
        /// Quand on modifie la valeur de survivant, on change aussi mort.
        /// </summary>
        private void IsStillbornProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Tattooing, TattooingView, bool?> e) {
            e.EntityView.IsDead = e.CurrentValue.GetValueOrDefault();
            e.EntityView.PigletMortalityDate = null;
            e.EntityView.PigletMortalityId = null;
        }

        /// <summary>
        /// Contrôle au changement de la valeur tatouage.
        /// </summary>
        private void SpecificNoProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Tattooing, TattooingView, string> e) {
            if (!e.ProposedValue.IsNullOrEmpty()) {
                e.EntityView.CheckBusinessResult(CrossBreedRule.TattooNumberControl(e.ProposedValue, BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IdentificationKind, false, ""));
            }
        }

        private void IsDeadProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Tattooing, TattooingView, bool?> e) {
            if (!e.CurrentValue.GetValueOrDefault()) {
                e.EntityView.PigletMortalityDate = null;
                e.EntityView.PigletMortalityId = null;
            }
        }

        public void MoveViolationOnViewProperties(BusinessResult br) {
            if(br == null) {
                throw new ArgumentNullException("br");
            }

            Tattooing tattooing = UpdatingEntity;
            br.MoveFirstLevelViolations(() => tattooing.TattooingNo, () => InputTattooingNo);
        }

        #region Properties

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id {
            get {
                return GetValue(IdProperty);
            }
            set {
                SetValue(IdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid BreedingEventId {
            get {
                return GetValue(BreedingEventIdProperty);
            }
            set {
                SetValue(BreedingEventIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string TattooingNo {
            get {
                return GetValue(TattooingNoProperty);
            }
            set {
                SetValue(TattooingNoProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string EarTagNo {
            get {
                return GetValue(EarTagNoProperty);
            }
            set {
                SetValue(EarTagNoProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string SpecificNo {
            get {
                return GetValue(SpecificNoProperty);
            }
            set {
                SetValue(SpecificNoProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RegisterNo {
            get {
                return GetValue(RegisterNoProperty);
            }
            set {
                SetValue(RegisterNoProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Sex Sex {
            get {
                return GetValue(SexProperty);
            }
            set {
                SetValue(SexProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsStillborn {
            get {
                return GetValue(IsStillbornProperty);
            }
            set {
                SetValue(IsStillbornProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsCastrated {
            get {
                return GetValue(IsCastratedProperty);
            }
            set {
                SetValue(IsCastratedProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsDead {
            get {
                return GetValue(IsDeadProperty);
            }
            set {
                SetValue(IsDeadProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsRenewal {
            get {
                return GetValue(IsRenewalProperty);
            }
            set {
                SetValue(IsRenewalProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsSold {
            get {
                return GetValue(IsSoldProperty);
            }
            set {
                SetValue(IsSoldProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? PigletMortalityId {
            get {
                return GetValue(PigletMortalityIdProperty);
            }
            set {
                SetValue(PigletMortalityIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? PigletMortalityDate {
            get {
                return GetValue(PigletMortalityDateProperty);
            }
            set {
                SetValue(PigletMortalityDateProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? GoodTeatsNumber {
            get {
                return GetValue(GoodTeatsNumberProperty);
            }
            set {
                SetValue(GoodTeatsNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? BadTeatsNumber {
            get {
                return GetValue(BadTeatsNumberProperty);
            }
            set {
                SetValue(BadTeatsNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? GoodRightTeatsNumber {
            get {
                return GetValue(GoodRightTeatsNumberProperty);
            }
            set {
                SetValue(GoodRightTeatsNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? GoodLeftTeatsNumber {
            get {
                return GetValue(GoodLeftTeatsNumberProperty);
            }
            set {
                SetValue(GoodLeftTeatsNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? BadRightTeatsNumber {
            get {
                return GetValue(BadRightTeatsNumberProperty);
            }
            set {
                SetValue(BadRightTeatsNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? BadLeftTeatsNumber {
            get {
                return GetValue(BadLeftTeatsNumberProperty);
            }
            set {
                SetValue(BadLeftTeatsNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? DeliveryId {
            get {
                return GetValue(DeliveryIdProperty);
            }
            set {
                SetValue(DeliveryIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RemarkValuesView RemarkValues {
            get {
                return GetValue(RemarkValuesProperty);
            }
        }

        /// <summary>
        /// The boar slot the male tattooing is kept for (a TattooingType value), 0 for
        /// any other tattooing.
        /// </summary>
        public int TattooingType {
            get {
                return GetValue(TattooingTypeProperty);
            }
            set {
                SetValue(TattooingTypeProperty, value);
            }
        }

        public Guid? BoarId {
            get {
                return GetValue(BoarIdProperty);
            }
            set {
                SetValue(BoarIdProperty, value);
            }
        }

        public Guid? BreedId {
            get {
                return GetValue(BreedIdProperty);
            }
            set {
                SetValue(BreedIdProperty, value);
            }
        }

        #endregion Properties
	}
}
