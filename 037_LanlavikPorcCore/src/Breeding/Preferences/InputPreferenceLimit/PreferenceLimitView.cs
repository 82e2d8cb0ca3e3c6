/*
 * Holds a set of nullable breeding limits, covering intervals, counts, ages and weights, as typed
 * property descriptors over a PreferenceLimit entity, with one CLR property wrapping each
 * descriptor through GetValue and SetValue. The static constructor wires two kinds of checks once
 * for the whole type. A Changing handler on ten maximum descriptors tests the stored minimum
 * against the proposed maximum while it is being set. A Validating handler on the instance
 * descriptor re-tests the same ten pairs on stored values. Every handler is static and reaches the
 * edited view through its event arguments, and minimum descriptors carry no handler, so a minimum
 * edited after its maximum is only re-tested by the instance-level validation.
 */
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
namespace Lanlavik.Porc.Core.Breeding.Preferences.InputPreferenceLimit
{
    /// <summary>
    /// Vue de l'entité PreferenceLimit
    /// </summary>
    public class PreferenceLimitView : EntityViewBase<PreferenceLimit>
    {
        /// <summary>
        /// Descriptor for the view as a whole rather than for one value; its Validating event,
        /// subscribed in the static constructor, is where all ten min-max pairs are checked
        /// together on the values already stored.
        /// </summary>
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityInstanceProperty<PreferenceLimit, PreferenceLimitView> PreferenceLimitViewInstance = new EntityInstanceProperty<PreferenceLimit, PreferenceLimitView>();

        /// <summary>
        /// Lower bound of the CoveringUltrasonInterval pair. Its string argument equals the name of
        /// the CoveringUltrasonIntervalMin property below, a pairing that every descriptor in this
        /// class keeps, so rename the string and the property together.
        /// </summary>
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> CoveringUltrasonIntervalMinProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("CoveringUltrasonIntervalMin");

        /// <summary>
        /// Upper bound of the CoveringUltrasonInterval pair; a proposed new value is tested against
        /// CoveringUltrasonIntervalMin by CoveringUltrasonIntervalMaxProperty_Changing. Example:
        /// with the minimum at 20 and a proposed maximum of 15, the pair handed to
        /// CheckRule.IsGreater is (20, 15), the case the constructor's comments describe as a
        /// minimum larger than the new maximum.
        /// </summary>
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> CoveringUltrasonIntervalMaxProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("CoveringUltrasonIntervalMax");

        //limitation sur le delai a ne pas dépasser pour qu'une femelle reviennes en chaleur apres une saillie non fécondante
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> CoveringAbortionNewParityIntervalMinProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("CoveringAbortionNewParityIntervalMin");
        /// <summary>
        /// Single minimum with no maximum partner; unlike the interval pairs it has no Changing
        /// handler and does not appear in the Validating handler.
        /// </summary>
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> CoveringAbortionForAdoptionIntervalMinProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("CoveringAbortionForAdoptionIntervalMin");

        //limitation des événements si un delais n'est pas respecté = SAILLIE 
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> CoveringFarrowingIntervalMinProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("CoveringFarrowingIntervalMin");
        /// <summary>
        /// Paired with CoveringFarrowingIntervalMin. The Changing handler compares that minimum
        /// with the proposed value, and the Validating handler compares it with the value already
        /// held by the view.
        /// </summary>
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> CoveringFarrowingIntervalMaxProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("CoveringFarrowingIntervalMax");
        /// <summary>
        /// Warning bound declared apart from the CoveringFarrowingIntervalMin and
        /// CoveringFarrowingIntervalMax pair. No check in this class ties it to either of them or
        /// to the maximum warning, so an inconsistent ordering among these four values passes here.
        /// </summary>
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> CoveringFarrowingIntervalMinWarningProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("CoveringFarrowingIntervalMinWarning");
        /// <summary>
        /// Like the minimum warning above, this value has no Changing handler and is absent from
        /// the Validating handler.
        /// </summary>
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> CoveringFarrowingIntervalMaxWarningProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("CoveringFarrowingIntervalMaxWarning");
        /// <summary>
        /// Warning counterpart of BetweenTwoCoveringsIntervalMax, declared ahead of the pair it
        /// relates to. It is not compared with either bound of that pair anywhere in this class.
        /// </summary>
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> BetweenTwoCoveringsIntervalMaxWarningProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("BetweenTwoCoveringsIntervalMaxWarning");
        /// <summary>
        /// Single maximum with no minimum partner; nothing in this class constrains it beyond the
        /// range of a nullable int.
        /// </summary>
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> EventCoveringIntervalMaxProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("EventCoveringIntervalMax");

        /// <summary>
        /// Lower bound read by BetweenTwoCoveringsIntervalMaxProperty_Changing and by the
        /// Validating handler. Assigning it raises no check of its own, so an overlarge minimum is
        /// first caught at whole-view validation.
        /// </summary>
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> BetweenTwoCoveringsIntervalMinProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("BetweenTwoCoveringsIntervalMin");
        /// <summary>
        /// Upper bound of the BetweenTwoCoveringsInterval pair; assignments go through
        /// BetweenTwoCoveringsIntervalMaxProperty_Changing before the new value is accepted.
        /// </summary>
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> BetweenTwoCoveringsIntervalMaxProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("BetweenTwoCoveringsIntervalMax");

        //limitation des événements si un delais n'est pas respecté = MISE BAS
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> BetweenTwoFarrowingsIntervalMinProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("BetweenTwoFarrowingsIntervalMin");
        /// <summary>
        /// Warning maximum with no hard maximum declared beside it; it is not compared with
        /// BetweenTwoFarrowingsIntervalMin anywhere in this class.
        /// </summary>
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> BetweenTwoFarrowingsIntervalMaxWarningProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("BetweenTwoFarrowingsIntervalMaxWarning");

        //Avortement 
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> CoveringAbortionIntervalMaxProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("CoveringAbortionIntervalMax");

        //Periode de gestation minimum
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> NumberOfDaysToSowConsideredPregnantMinProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("NumberOfDaysToSowConsideredPregnantMin");

        //Durée de la lactation max
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> LactationDurationMaxProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("LactationDurationMax");

        /// <summary>
        /// Declared apart from CoveringAbortionIntervalMax higher up. The two are not checked
        /// against each other, so either ordering of the values is accepted by this class.
        /// </summary>
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> CoveringAbortionIntervalMinProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("CoveringAbortionIntervalMin");

        /// <summary>
        /// Count limit with no minimum. Like the other count limits from here to
        /// CoveringsByParityMaxNumber, it has no handler in this class.
        /// </summary>
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> CyclesMaxNumberProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("CyclesMaxNumber");

        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> TotalBornAndMummifiedNumberMaxProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("TotalBornAndMummifiedNumberMax");
        /// <summary>
        /// Warning limit standing on its own; its relation to TotalBornAndMummifiedNumberMax is not
        /// checked here.
        /// </summary>
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> LivebornNumberMaxWarningProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("LivebornNumberMaxWarning");
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> StillbornNumberMaxWarningProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("StillbornNumberMaxWarning");

        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> AdoptedOrRemovedNumberMaxProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("AdoptedOrRemovedNumberMax");
        /// <summary>
        /// WeanedByMaxNumber and WeanedByMaxNumberWarning below form a limit and warning pair that
        /// this class never compares.
        /// </summary>
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> WeanedByMaxNumberProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("WeanedByMaxNumber");
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> WeanedByMaxNumberWarningProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("WeanedByMaxNumberWarning");

        /// <summary>
        /// Per-parity count limit; like the other counts it is stored as given, with no check
        /// attached.
        /// </summary>
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> CoveringsByParityMaxNumberProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("CoveringsByParityMaxNumber");

        //Nombre de mamelles
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> TattooingTeatsNumberMinProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("TattooingTeatsNumberMin");
        /// <summary>
        /// Paired by name with TattooingTeatsNumberMin, but neither descriptor has a Changing
        /// handler or a line in the Validating handler, so a minimum above the maximum passes every
        /// check in this class.
        /// </summary>
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> TattooingTeatsNumberMaxProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("TattooingTeatsNumberMax");

        //Limites d'âge
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> BreederEntryAgeMinProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("BreederEntryAgeMin");
        /// <summary>
        /// Upper bound tested against BreederEntryAgeMin. Its handler is named
        /// BreedAnimalEntryAgeMaxProperty_Changing, which does not follow the property name, so
        /// find it through the subscription in the static constructor.
        /// </summary>
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> BreederEntryAgeMaxProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("BreederEntryAgeMax");
        /// <summary>
        /// Single minimum; nothing in this class relates it to the entry ages or to
        /// BoarFirstCoveringAgeMin.
        /// </summary>
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> GiltFirstCoveringAgeMinProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("GiltFirstCoveringAgeMin");
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> BoarFirstCoveringAgeMinProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("BoarFirstCoveringAgeMin");
        /// <summary>
        /// Lower bound of the FirstFarrowingAge pair; only assignments to the maximum side trigger
        /// a check while the value changes.
        /// </summary>
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> FirstFarrowingAgeMinProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("FirstFarrowingAgeMin");
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> FirstFarrowingAgeMaxProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("FirstFarrowingAgeMax");
        /// <summary>
        /// Has no minimum on this view. Both checks compare it with
        /// BreederRule.WeaningPigletsAgeMin, a static value held outside the entity, so its lower
        /// bound cannot be set through this view.
        /// </summary>
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> WeaningPigletsAgeMaxProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("WeaningPigletsAgeMax");
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> DeliveryAgeMinProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("DeliveryAgeMin");
        /// <summary>
        /// DeliveryAgeMin and DeliveryAgeMax form a pair by name only; neither carries a check in
        /// this class.
        /// </summary>
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> DeliveryAgeMaxProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("DeliveryAgeMax");

        /// <summary>
        /// The int weight limits from here to CullBoarWeightMax come in min-max pairs, each with a
        /// Changing handler on its maximum and a line in the Validating handler.
        /// </summary>
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> GiltEntryWeightMinProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("GiltEntryWeightMin");
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> GiltEntryWeightMaxProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("GiltEntryWeightMax");
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> BoarEntryWeightMinProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("BoarEntryWeightMin");
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> BoarEntryWeightMaxProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("BoarEntryWeightMax");
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> CullSowWeightMinProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("CullSowWeightMin");
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> CullSowWeightMaxProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("CullSowWeightMax");
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> CullBoarWeightMinProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("CullBoarWeightMin");
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?> CullBoarWeightMaxProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, int?>("CullBoarWeightMax");
        /// <summary>
        /// From here on the weight limits are decimal?, so the descriptor's value type and the type
        /// arguments of GetValue and SetValue in the matching property all name decimal? and must
        /// stay in step. None of these six decimal limits takes part in any check in this class.
        /// </summary>
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, decimal?> LivebornWeightMaxProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, decimal?>("LivebornWeightMax");
        /// <summary>
        /// Warning minimum beside LivebornWeightMax; nothing here orders it against
        /// LivebornWeightMaxWarning or against the hard maximum.
        /// </summary>
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, decimal?> LivebornWeightMinWarningProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, decimal?>("LivebornWeightMinWarning");
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, decimal?> LivebornWeightMaxWarningProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, decimal?>("LivebornWeightMaxWarning");
        /// <summary>
        /// Same shape as the liveborn weights: one hard maximum and two warning bounds, none of
        /// them compared with the others.
        /// </summary>
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, decimal?> WeanedWeightMaxProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, decimal?>("WeanedWeightMax");
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, decimal?> WeanedWeightMinWarningProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, decimal?>("WeanedWeightMinWarning");
        [EntityViewPropertyCodeDomGenerator]
        public static readonly EntityValueProperty<PreferenceLimit, PreferenceLimitView, decimal?> WeanedWeightMaxWarningProperty = new EntityValueProperty<PreferenceLimit, PreferenceLimitView, decimal?>("WeanedWeightMaxWarning");

        /// <summary>
        /// Runs once, before the first use of the type, so each handler is subscribed exactly once
        /// and serves every PreferenceLimitView. Each registration casts a descriptor to
        /// UpdatablePropertyDescriptor to reach its Changing event, so each of those casts must
        /// hold for the type to initialize.
        /// </summary>
        static PreferenceLimitView()
        {
            // BreedingLimitViewInstance_Validating re-tests all ten pairs on stored values, which
            // also covers a minimum changed after its maximum, since minimum descriptors have no
            // Changing handler.
            PreferenceLimitViewInstance.Validating += BreedingLimitViewInstance_Validating;

            //Lorsque la borne maxi d'un intervalle change, on vérifie que la borne mini de l'intervalle n'est pas plus grande que la nouvelle borne maxi
            // Vérificatioon sur CoveringUltrasonInterval
            ((UpdatablePropertyDescriptor<PreferenceLimit, PreferenceLimitView, int?>)CoveringUltrasonIntervalMaxProperty).Changing += CoveringUltrasonIntervalMaxProperty_Changing;
            //Lorsque la borne maxi d'un intervalle change, on vérifie que la borne mini de l'intervalle n'est pas plus grande que la nouvelle borne maxi
            // Vérificatioon sur CoveringFarrowingInterval 
            ((UpdatablePropertyDescriptor<PreferenceLimit, PreferenceLimitView, int?>)CoveringFarrowingIntervalMaxProperty).Changing += CoveringFarrowingIntervalMaxProperty_Changing;
            //Lorsque la borne maxi d'un intervalle change, on vérifie que la borne mini de l'intervalle n'est pas plus grande que la nouvelle borne maxi
            // Vérificatioon sur BetweenTwoCoveringsInterval
            ((UpdatablePropertyDescriptor<PreferenceLimit, PreferenceLimitView, int?>)BetweenTwoCoveringsIntervalMaxProperty).Changing += BetweenTwoCoveringsIntervalMaxProperty_Changing;

            //Lorsque la borne maxi d'un intervalle change, on vérifie que la borne mini de l'intervalle n'est pas plus grande que la nouvelle borne maxi
            // Vérificatioon sur BreederEntryAgeMax
            ((UpdatablePropertyDescriptor<PreferenceLimit, PreferenceLimitView, int?>)BreederEntryAgeMaxProperty).Changing += BreedAnimalEntryAgeMaxProperty_Changing;

            //Lorsque la borne maxi d'un intervalle change, on vérifie que la borne mini de l'intervalle n'est pas plus grande que la nouvelle borne maxi
            // Vérificatioon sur FirstFarrowingAgeMax
            ((UpdatablePropertyDescriptor<PreferenceLimit, PreferenceLimitView, int?>)FirstFarrowingAgeMaxProperty).Changing += FirstFarrowingAgeMaxProperty_Changing;

            ((UpdatablePropertyDescriptor<PreferenceLimit, PreferenceLimitView, int?>)WeaningPigletsAgeMaxProperty).Changing += WeaningPigletsAgeMaxProperty_Changing;
            ((UpdatablePropertyDescriptor<PreferenceLimit, PreferenceLimitView, int?>)GiltEntryWeightMaxProperty).Changing += GiltEntryWeightMaxProperty_Changing;
            ((UpdatablePropertyDescriptor<PreferenceLimit, PreferenceLimitView, int?>)BoarEntryWeightMaxProperty).Changing += BoarEntryWeightMaxProperty_Changing;

            ((UpdatablePropertyDescriptor<PreferenceLimit, PreferenceLimitView, int?>)CullSowWeightMaxProperty).Changing += CullSowWeightMaxProperty_Changing;
            ((UpdatablePropertyDescriptor<PreferenceLimit, PreferenceLimitView, int?>)CullBoarWeightMaxProperty).Changing += CullBoarWeightMaxProperty_Changing;

        }

        #region Validation
        /// <summary>
        /// Runs while CoveringFarrowingIntervalMax is changing. It reads the current minimum from
        /// the view in the event arguments and the incoming maximum from ProposedValue.
        /// </summary>
        private static void CoveringFarrowingIntervalMaxProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceLimit, PreferenceLimitView, int?> e)
        {
            // Comparing with e.ProposedValue rather than with the view's
            // CoveringFarrowingIntervalMax makes the test apply to the value about to be set.
            // Example: minimum 280, current maximum 300, proposed 250 tests (280, 250), not (280,
            // 300).
            e.EntityView.CheckBusinessResult(CheckRule.IsGreater(e.EntityView.CoveringFarrowingIntervalMin, e.ProposedValue));
        }

        /// <summary>
        /// Same pattern for the BetweenTwoCoveringsInterval pair: stored minimum first, proposed
        /// maximum second, the argument order kept by every call to CheckRule.IsGreater in this
        /// class.
        /// </summary>
        private static void BetweenTwoCoveringsIntervalMaxProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceLimit, PreferenceLimitView, int?> e)
        {
            e.EntityView.CheckBusinessResult(CheckRule.IsGreater(e.EntityView.BetweenTwoCoveringsIntervalMin, e.ProposedValue));
        }

        /// <summary>
        /// Guards BreederEntryAgeMax. Because the handler is static and shared, the view checked is
        /// the one carried in the event arguments, not any stored instance.
        /// </summary>
        private static void BreedAnimalEntryAgeMaxProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceLimit, PreferenceLimitView, int?> e)
        {
            e.EntityView.CheckBusinessResult(CheckRule.IsGreater(e.EntityView.BreederEntryAgeMin, e.ProposedValue));
        }

        /// <summary>
        /// Guards FirstFarrowingAgeMax against the FirstFarrowingAgeMin already held by the edited
        /// view.
        /// </summary>
        private static void FirstFarrowingAgeMaxProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceLimit, PreferenceLimitView, int?> e)
        {
            e.EntityView.CheckBusinessResult(CheckRule.IsGreater(e.EntityView.FirstFarrowingAgeMin, e.ProposedValue));
        }

        /// <summary>
        /// The only Changing handler whose lower bound is not a property of the view. It takes
        /// BreederRule.WeaningPigletsAgeMin, so the only value from this view in the test is the
        /// proposed maximum.
        /// </summary>
        private static void WeaningPigletsAgeMaxProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceLimit, PreferenceLimitView, int?> e)
        {
            e.EntityView.CheckBusinessResult(CheckRule.IsGreater(BreederRule.WeaningPigletsAgeMin, e.ProposedValue));
        }
        /// <summary>
        /// Guards GiltEntryWeightMax against the view's GiltEntryWeightMin, with the same argument
        /// order as the other handlers.
        /// </summary>
        private static void GiltEntryWeightMaxProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceLimit, PreferenceLimitView, int?> e)
        {
            e.EntityView.CheckBusinessResult(CheckRule.IsGreater(e.EntityView.GiltEntryWeightMin, e.ProposedValue));
        }
        /// <summary>
        /// Guards BoarEntryWeightMax against the view's BoarEntryWeightMin.
        /// </summary>
        private static void BoarEntryWeightMaxProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceLimit, PreferenceLimitView, int?> e)
        {
            e.EntityView.CheckBusinessResult(CheckRule.IsGreater(e.EntityView.BoarEntryWeightMin, e.ProposedValue));
        }

        /// <summary>
        /// Guards CullSowWeightMax against the view's CullSowWeightMin.
        /// </summary>
        private static void CullSowWeightMaxProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceLimit, PreferenceLimitView, int?> e)
        {
            e.EntityView.CheckBusinessResult(CheckRule.IsGreater(e.EntityView.CullSowWeightMin, e.ProposedValue));
        }
        /// <summary>
        /// Guards CullBoarWeightMax against the view's CullBoarWeightMin; this is the last of the
        /// weight pairs that has a check.
        /// </summary>
        private static void CullBoarWeightMaxProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceLimit, PreferenceLimitView, int?> e)
        {
            e.EntityView.CheckBusinessResult(CheckRule.IsGreater(e.EntityView.CullBoarWeightMin, e.ProposedValue));
        }

        /// <summary>
        /// Guards the CoveringUltrasonInterval pair. A null proposed value or a null minimum is
        /// passed to CheckRule.IsGreater unchanged, so how an unset bound is treated is decided
        /// there and not in this handler.
        /// </summary>
        private static void CoveringUltrasonIntervalMaxProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceLimit, PreferenceLimitView, int?> e)
        {
            e.EntityView.CheckBusinessResult(CheckRule.IsGreater(e.EntityView.CoveringUltrasonIntervalMin, e.ProposedValue));
        }

        /// <summary>
        /// Whole-view validation raised on the instance descriptor. It runs the ten min-max
        /// comparisons on stored values, in the same order as the Changing registrations in the
        /// static constructor, and reports each pair through its own CheckBusinessResult call.
        /// </summary>
        private static void BreedingLimitViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<PreferenceLimit, PreferenceLimitView> e)
        {
            // Each pair gets its own call, so whether a failing pair stops the lines after it
            // depends on what CheckBusinessResult does with a failed result.
            e.EntityView.CheckBusinessResult(CheckRule.IsGreater(e.EntityView.CoveringUltrasonIntervalMin, e.EntityView.CoveringUltrasonIntervalMax));
            e.EntityView.CheckBusinessResult(CheckRule.IsGreater(e.EntityView.CoveringFarrowingIntervalMin, e.EntityView.CoveringFarrowingIntervalMax));
            e.EntityView.CheckBusinessResult(CheckRule.IsGreater(e.EntityView.BetweenTwoCoveringsIntervalMin, e.EntityView.BetweenTwoCoveringsIntervalMax));
            e.EntityView.CheckBusinessResult(CheckRule.IsGreater(e.EntityView.BreederEntryAgeMin, e.EntityView.BreederEntryAgeMax));
            e.EntityView.CheckBusinessResult(CheckRule.IsGreater(e.EntityView.FirstFarrowingAgeMin, e.EntityView.FirstFarrowingAgeMax));
            // The lower bound again comes from BreederRule rather than from the view, matching
            // WeaningPigletsAgeMaxProperty_Changing so that both checks use the same bound.
            e.EntityView.CheckBusinessResult(CheckRule.IsGreater(BreederRule.WeaningPigletsAgeMin, e.EntityView.WeaningPigletsAgeMax));
            e.EntityView.CheckBusinessResult(CheckRule.IsGreater(e.EntityView.GiltEntryWeightMin, e.EntityView.GiltEntryWeightMax));
            e.EntityView.CheckBusinessResult(CheckRule.IsGreater(e.EntityView.BoarEntryWeightMin, e.EntityView.BoarEntryWeightMax));
            e.EntityView.CheckBusinessResult(CheckRule.IsGreater(e.EntityView.CullSowWeightMin, e.EntityView.CullSowWeightMax));
            // A new min-max pair needs a line here and a Changing handler on its maximum, so that
            // both the check made while editing and the whole-view check cover it.
            e.EntityView.CheckBusinessResult(CheckRule.IsGreater(e.EntityView.CullBoarWeightMin, e.EntityView.CullBoarWeightMax));
        }
        #endregion

        #region Propriétés
        /// <summary>
        /// Each property below is a thin wrapper: the getter reads and the setter writes through
        /// the descriptor field of the same name, so assignments to a maximum go through the
        /// descriptor that carries its Changing handler.
        /// </summary>
        public int? CoveringUltrasonIntervalMin
        {
            get { return GetValue<int?>(CoveringUltrasonIntervalMinProperty); }
            set { SetValue<int?>(CoveringUltrasonIntervalMinProperty, value); }
        }

        /// <summary>
        /// Setting this passes through CoveringUltrasonIntervalMaxProperty, the descriptor on which
        /// CoveringUltrasonIntervalMaxProperty_Changing is subscribed.
        /// </summary>
        public int? CoveringUltrasonIntervalMax
        {
            get { return GetValue<int?>(CoveringUltrasonIntervalMaxProperty); }
            set { SetValue<int?>(CoveringUltrasonIntervalMaxProperty, value); }
        }

        public int? CoveringAbortionNewParityIntervalMin
        {
            get { return GetValue<int?>(CoveringAbortionNewParityIntervalMinProperty); }
            set { SetValue<int?>(CoveringAbortionNewParityIntervalMinProperty, value); }
        }

        public int? CoveringAbortionForAdoptionIntervalMin
        {
            get { return GetValue<int?>(CoveringAbortionForAdoptionIntervalMinProperty); }
            set { SetValue<int?>(CoveringAbortionForAdoptionIntervalMinProperty, value); }
        }

        /// <summary>
        /// Read by both CoveringFarrowingIntervalMaxProperty_Changing and the Validating handler as
        /// the left-hand value of their comparisons.
        /// </summary>
        public int? CoveringFarrowingIntervalMin
        {
            get { return GetValue<int?>(CoveringFarrowingIntervalMinProperty); }
            set { SetValue<int?>(CoveringFarrowingIntervalMinProperty, value); }
        }

        /// <summary>
        /// Assigning this raises CoveringFarrowingIntervalMaxProperty_Changing through its
        /// descriptor, which tests the proposed value against CoveringFarrowingIntervalMin.
        /// </summary>
        public int? CoveringFarrowingIntervalMax
        {
            get { return GetValue<int?>(CoveringFarrowingIntervalMaxProperty); }
            set { SetValue<int?>(CoveringFarrowingIntervalMaxProperty, value); }
        }

        public int? CoveringFarrowingIntervalMinWarning
        {
            get { return GetValue<int?>(CoveringFarrowingIntervalMinWarningProperty); }
            set { SetValue<int?>(CoveringFarrowingIntervalMinWarningProperty, value); }
        }

        public int? CoveringFarrowingIntervalMaxWarning
        {
            get { return GetValue<int?>(CoveringFarrowingIntervalMaxWarningProperty); }
            set { SetValue<int?>(CoveringFarrowingIntervalMaxWarningProperty, value); }
        }

        public int? BetweenTwoCoveringsIntervalMaxWarning
        {
            get { return GetValue<int?>(BetweenTwoCoveringsIntervalMaxWarningProperty); }
            set { SetValue<int?>(BetweenTwoCoveringsIntervalMaxWarningProperty, value); }
        }

        public int? EventCoveringIntervalMax
        {
            get { return GetValue<int?>(EventCoveringIntervalMaxProperty); }
            set { SetValue<int?>(EventCoveringIntervalMaxProperty, value); }
        }

        /// <summary>
        /// Lower bound of the BetweenTwoCoveringsInterval pair; assigning it raises no check, so
        /// only the Validating handler tests it against the maximum.
        /// </summary>
        public int? BetweenTwoCoveringsIntervalMin
        {
            get { return GetValue<int?>(BetweenTwoCoveringsIntervalMinProperty); }
            set { SetValue<int?>(BetweenTwoCoveringsIntervalMinProperty, value); }
        }

        public int? BetweenTwoCoveringsIntervalMax
        {
            get { return GetValue<int?>(BetweenTwoCoveringsIntervalMaxProperty); }
            set { SetValue<int?>(BetweenTwoCoveringsIntervalMaxProperty, value); }
        }

        public int? BetweenTwoFarrowingsIntervalMin
        {
            get { return GetValue<int?>(BetweenTwoFarrowingsIntervalMinProperty); }
            set { SetValue<int?>(BetweenTwoFarrowingsIntervalMinProperty, value); }
        }

        public int? BetweenTwoFarrowingsIntervalMaxWarning
        {
            get { return GetValue<int?>(BetweenTwoFarrowingsIntervalMaxWarningProperty); }
            set { SetValue<int?>(BetweenTwoFarrowingsIntervalMaxWarningProperty, value); }
        }

        public int? CoveringAbortionIntervalMax
        {
            get { return GetValue<int?>(CoveringAbortionIntervalMaxProperty); }
            set { SetValue<int?>(CoveringAbortionIntervalMaxProperty, value); }
        }

        /// <summary>
        /// Single minimum with no maximum partner and no check in this class.
        /// </summary>
        public int? NumberOfDaysToSowConsideredPregnantMin
        {
            get { return GetValue<int?>(NumberOfDaysToSowConsideredPregnantMinProperty); }
            set { SetValue<int?>(NumberOfDaysToSowConsideredPregnantMinProperty, value); }
        }

        public int? LactationDurationMax
        {
            get { return GetValue<int?>(LactationDurationMaxProperty); }
            set { SetValue<int?>(LactationDurationMaxProperty, value); }
        }

        public int? CoveringAbortionIntervalMin
        {
            get { return GetValue<int?>(CoveringAbortionIntervalMinProperty); }
            set { SetValue<int?>(CoveringAbortionIntervalMinProperty, value); }
        }

        public int? CyclesMaxNumber
        {
            get { return GetValue<int?>(CyclesMaxNumberProperty); }
            set { SetValue<int?>(CyclesMaxNumberProperty, value); }
        }

        public int? TotalBornAndMummifiedNumberMax
        {
            get { return GetValue<int?>(TotalBornAndMummifiedNumberMaxProperty); }
            set { SetValue<int?>(TotalBornAndMummifiedNumberMaxProperty, value); }
        }

        public int? LivebornNumberMaxWarning
        {
            get { return GetValue<int?>(LivebornNumberMaxWarningProperty); }
            set { SetValue<int?>(LivebornNumberMaxWarningProperty, value); }
        }

        public int? StillbornNumberMaxWarning
        {
            get { return GetValue<int?>(StillbornNumberMaxWarningProperty); }
            set { SetValue<int?>(StillbornNumberMaxWarningProperty, value); }
        }

        public int? AdoptedOrRemovedNumberMax
        {
            get { return GetValue<int?>(AdoptedOrRemovedNumberMaxProperty); }
            set { SetValue<int?>(AdoptedOrRemovedNumberMaxProperty, value); }
        }

        public int? WeanedByMaxNumber
        {
            get { return GetValue<int?>(WeanedByMaxNumberProperty); }
            set { SetValue<int?>(WeanedByMaxNumberProperty, value); }
        }

        public int? WeanedByMaxNumberWarning
        {
            get { return GetValue<int?>(WeanedByMaxNumberWarningProperty); }
            set { SetValue<int?>(WeanedByMaxNumberWarningProperty, value); }
        }

        public int? CoveringsByParityMaxNumber
        {
            get { return GetValue<int?>(CoveringsByParityMaxNumberProperty); }
            set { SetValue<int?>(CoveringsByParityMaxNumberProperty, value); }
        }

        public int? TattooingTeatsNumberMin
        {
            get { return GetValue<int?>(TattooingTeatsNumberMinProperty); }
            set { SetValue<int?>(TattooingTeatsNumberMinProperty, value); }
        }

        public int? TattooingTeatsNumberMax
        {
            get { return GetValue<int?>(TattooingTeatsNumberMaxProperty); }
            set { SetValue<int?>(TattooingTeatsNumberMaxProperty, value); }
        }

        /// <summary>
        /// Lower bound of the BreederEntryAge pair, read by BreedAnimalEntryAgeMaxProperty_Changing
        /// and by the Validating handler.
        /// </summary>
        public int? BreederEntryAgeMin
        {
            get { return GetValue<int?>(BreederEntryAgeMinProperty); }
            set { SetValue<int?>(BreederEntryAgeMinProperty, value); }
        }

        /// <summary>
        /// Assigning this raises BreedAnimalEntryAgeMaxProperty_Changing, which tests the proposed
        /// value against BreederEntryAgeMin.
        /// </summary>
        public int? BreederEntryAgeMax
        {
            get { return GetValue<int?>(BreederEntryAgeMaxProperty); }
            set { SetValue<int?>(BreederEntryAgeMaxProperty, value); }
        }

        public int? GiltFirstCoveringAgeMin
        {
            get { return GetValue<int?>(GiltFirstCoveringAgeMinProperty); }
            set { SetValue<int?>(GiltFirstCoveringAgeMinProperty, value); }
        }

        public int? BoarFirstCoveringAgeMin
        {
            get { return GetValue<int?>(BoarFirstCoveringAgeMinProperty); }
            set { SetValue<int?>(BoarFirstCoveringAgeMinProperty, value); }
        }

        public int? FirstFarrowingAgeMin
        {
            get { return GetValue<int?>(FirstFarrowingAgeMinProperty); }
            set { SetValue<int?>(FirstFarrowingAgeMinProperty, value); }
        }

        public int? FirstFarrowingAgeMax
        {
            get { return GetValue<int?>(FirstFarrowingAgeMaxProperty); }
            set { SetValue<int?>(FirstFarrowingAgeMaxProperty, value); }
        }

        /// <summary>
        /// The only checked maximum whose minimum is not a property of this class; both its checks
        /// take the bound from BreederRule.WeaningPigletsAgeMin.
        /// </summary>
        public int? WeaningPigletsAgeMax
        {
            get { return GetValue<int?>(WeaningPigletsAgeMaxProperty); }
            set { SetValue<int?>(WeaningPigletsAgeMaxProperty, value); }
        }

        public int? DeliveryAgeMin
        {
            get { return GetValue<int?>(DeliveryAgeMinProperty); }
            set { SetValue<int?>(DeliveryAgeMinProperty, value); }
        }

        public int? DeliveryAgeMax
        {
            get { return GetValue<int?>(DeliveryAgeMaxProperty); }
            set { SetValue<int?>(DeliveryAgeMaxProperty, value); }
        }

        /// <summary>
        /// Lower bound of the GiltEntryWeight pair; like every other minimum here, assigning it
        /// triggers no Changing check.
        /// </summary>
        public int? GiltEntryWeightMin
        {
            get { return GetValue<int?>(GiltEntryWeightMinProperty); }
            set { SetValue<int?>(GiltEntryWeightMinProperty, value); }
        }

        public int? GiltEntryWeightMax
        {
            get { return GetValue<int?>(GiltEntryWeightMaxProperty); }
            set { SetValue<int?>(GiltEntryWeightMaxProperty, value); }
        }

        public int? BoarEntryWeightMin
        {
            get { return GetValue<int?>(BoarEntryWeightMinProperty); }
            set { SetValue<int?>(BoarEntryWeightMinProperty, value); }
        }

        public int? BoarEntryWeightMax
        {
            get { return GetValue<int?>(BoarEntryWeightMaxProperty); }
            set { SetValue<int?>(BoarEntryWeightMaxProperty, value); }
        }

        public int? CullSowWeightMin
        {
            get { return GetValue<int?>(CullSowWeightMinProperty); }
            set { SetValue<int?>(CullSowWeightMinProperty, value); }
        }

        /// <summary>
        /// Assigning this raises CullSowWeightMaxProperty_Changing, which tests the proposed value
        /// against CullSowWeightMin.
        /// </summary>
        public int? CullSowWeightMax
        {
            get { return GetValue<int?>(CullSowWeightMaxProperty); }
            set { SetValue<int?>(CullSowWeightMaxProperty, value); }
        }

        public int? CullBoarWeightMin
        {
            get { return GetValue<int?>(CullBoarWeightMinProperty); }
            set { SetValue<int?>(CullBoarWeightMinProperty, value); }
        }

        /// <summary>
        /// Last of the int limits; assigning it raises CullBoarWeightMaxProperty_Changing, which
        /// tests the proposed value against CullBoarWeightMin.
        /// </summary>
        public int? CullBoarWeightMax
        {
            get { return GetValue<int?>(CullBoarWeightMaxProperty); }
            set { SetValue<int?>(CullBoarWeightMaxProperty, value); }
        }

        /// <summary>
        /// The decimal? type argument here must match the one declared on
        /// LivebornWeightMaxProperty; a mismatch between the wrapper and its descriptor would not
        /// be caught by the checks in this class.
        /// </summary>
        public decimal? LivebornWeightMax
        {
            get { return GetValue<decimal?>(LivebornWeightMaxProperty); }
            set { SetValue<decimal?>(LivebornWeightMaxProperty, value); }
        }

        public decimal? LivebornWeightMinWarning
        {
            get { return GetValue<decimal?>(LivebornWeightMinWarningProperty); }
            set { SetValue<decimal?>(LivebornWeightMinWarningProperty, value); }
        }

        public decimal? LivebornWeightMaxWarning
        {
            get { return GetValue<decimal?>(LivebornWeightMaxWarningProperty); }
            set { SetValue<decimal?>(LivebornWeightMaxWarningProperty, value); }
        }

        public decimal? WeanedWeightMax
        {
            get { return GetValue<decimal?>(WeanedWeightMaxProperty); }
            set { SetValue<decimal?>(WeanedWeightMaxProperty, value); }
        }

        public decimal? WeanedWeightMinWarning
        {
            get { return GetValue<decimal?>(WeanedWeightMinWarningProperty); }
            set { SetValue<decimal?>(WeanedWeightMinWarningProperty, value); }
        }

        /// <summary>
        /// The last decimal wrapper; like the other five, it has no validation attached in this
        /// class.
        /// </summary>
        public decimal? WeanedWeightMaxWarning
        {
            get { return GetValue<decimal?>(WeanedWeightMaxWarningProperty); }
            set { SetValue<decimal?>(WeanedWeightMaxWarningProperty, value); }
        }
        #endregion
    }
}
