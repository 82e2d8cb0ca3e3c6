/*
 * Defines the grid row view used to type in an animal's initial career: its identity, birth and
 * entry dates, sex, breed, and the latest covering, farrowing and weaning events with their
 * counts. Each column is a static EntityValueProperty descriptor created in the static constructor
 * and read or written through GetValue and SetValue by the CLR properties at the end. Changing
 * handlers send each proposed value to AnimalCareerInitRule or BreedingFarrowingRule checks
 * through CheckBusinessResult, and Changed handlers fill in related columns, such as the entry
 * date from the birth date. Preferences and the navigation context are fetched on every read,
 * keyed by the production unit of the current navigation context. The RightType properties,
 * refreshed through their DependOn names, decide which cells are read-only or visible.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;
using Lanlavik.Porc.Core.Breeding.Inputs.Farrowings;

namespace Lanlavik.Porc.Core.Breeding.Inputs.CareerInit.InputCareerInit
{
	/// <summary>
	/// Vue de saisie des carrières - Carrière initiale
	/// </summary>
    public class AnimalCareerInitView : EntityViewBase<AnimalCareerInit>
	{
		/// <summary>
		/// Instance de la vue
		/// </summary>
		public static readonly EntityInstanceProperty<AnimalCareerInit, AnimalCareerInitView> AnimalCareerInitViewInstance; //IMPORTANT: declare all the EntityInstanceProperty before EntityValueProperty on which there are some dependances

		/// <summary>
		/// PropertyDescription : BreederId
		/// </summary>
		public static readonly EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, Guid> BreederIdProperty;

		/// <summary>
		/// PropertyDescription : ProductionUnitId
		/// </summary>
		public static readonly EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, Guid> ProductionUnitIdProperty;

		/// <summary>
		/// PropertyDescription : RegisterNo
		/// </summary>
		public static readonly EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, string> RegisterNoProperty;

		/// <summary>
		/// PropertyDescription : BirthDate
		/// </summary>
		public static readonly EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, DateTime?> BirthDateProperty;

		/// <summary>
		/// PropertyDescription : BirthThirdId
		/// </summary>
		public static readonly EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, Guid?> BirthThirdIdProperty;
		/// <summary>
		/// PropertyDescription : AdditionalNo
		/// </summary>
		public static readonly EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, string> AdditionalNoProperty;
		
		/// <summary>
		/// PropertyDescription : EntryDate
		/// </summary>
		public static readonly EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, DateTime?> EntryDateProperty;

		/// <summary>
		/// PropertyDescription : Sex
		/// </summary>
		public static readonly EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, Sex> SexProperty;

		/// <summary>
		/// PropertyDescription : BreedId
		/// </summary>
		public static readonly EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, Guid?> BreedIdProperty;

		#region Evènements d'insémination

		/// <summary>
		/// PropertyDescription : CoveringDate
		/// </summary>
		public static readonly EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, DateTime?> CoveringDateProperty;

		/// <summary>
		/// PropertyDescription : CoveringTypeId
		/// </summary>
		public static readonly EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, Guid?> CoveringTypeIdProperty;

		/// <summary>
		/// PropertyDescription : BoarId
		/// </summary>
		public static readonly EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, Guid?> BoarIdProperty;

		#endregion
		#region Evènements de mise-bas

		/// <summary>
		/// PropertyDescription : FarrowingDate
		/// </summary>
		public static readonly EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, DateTime?> FarrowingDateProperty;

		/// <summary>
		/// PropertyDescription : LivebornNumber
		/// </summary>
		public static readonly EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, int?> LivebornNumberProperty;

		/// <summary>
		/// PropertyDescription : StillbornNumber
		/// </summary>
		public static readonly EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, int?> StillbornNumberProperty;

		/// <summary>
		/// PropertyDescription : AdoptedNumber
		/// </summary>
		public static readonly EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, int?> AdoptedNumberProperty;

		/// <summary>
		/// PropertyDescription : RemovedNumber
		/// </summary>
		public static readonly EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, int?> RemovedNumberProperty;

		#endregion
		#region Evènements de sevrage

		/// <summary>
		/// PropertyDescription : WeaningDate
		/// </summary>
		public static readonly EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, DateTime?> WeaningDateProperty;

		/// <summary>
		/// PropertyDescription : WeanedNumber
		/// </summary>
		public static readonly EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, int?> WeanedNumberProperty;

		/// <summary>
		/// PropertyDescription : DeadNumber
		/// </summary>
		public static readonly EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, int?> DeadNumberProperty;

		#endregion
		#region Carrière

		/// <summary>
		/// PropertyDescription : LastParity
		/// </summary>
		public static readonly EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, int?> LastParityProperty;

		/// <summary>
		/// PropertyDescription : EntryParity
		/// </summary>
		public static readonly EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, int?> EntryParityProperty;

		#endregion

        /// <summary>
        /// Gets the current navigation context.
        /// </summary>
        /// <value>The current navigation context.</value>
        public NavigationContext CurrentNavigationContext
        {
            // Looks up the NavigationDataProvider through the view's Module on every read, so the
            // result follows whatever context the navigation provider holds at that moment rather
            // than a value captured when the row was built.
            get { return Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext; }
        }

        /// <summary>
        /// Gets the PreferenceAverageValue
        /// </summary>
        public PreferenceAverageValue PreferenceAverageValue
        {
            // Uses ProductionUnitId.Value from the navigation context, not this row's
            // ProductionUnitId column, so reading this property throws InvalidOperationException
            // when the context has no production unit selected.
            get { return BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(CurrentNavigationContext.ProductionUnitId.Value); }
        }

        /// <summary>
        /// Gets the PreferenceTargetAlert
        /// </summary>
        public PreferenceTargetAlert PreferenceTargetAlert
        {
            // Fetched fresh on each read with the same navigation-context production unit as
            // PreferenceAverageValue; only LastParityProperty_Changing reads it.
            get { return BreedingPreferenceContext.DefaultContext.GetPreferenceTargetAlert(CurrentNavigationContext.ProductionUnitId.Value); }
        }
		
		/// <summary>
        /// Gets the PreferenceInputProductionUnit
        /// </summary>
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            // Read by AdditionalNoProperty_Changed for the birth-farm import switch and for the
            // register number creation mode and length.
            get { return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(CurrentNavigationContext.ProductionUnitId.Value); }
        }

		/// <summary>
        /// Gets the PreferenceLimit
        /// </summary>
        public static PreferenceLimit PreferenceLimit
        {
            // Static because the static Changing handlers use it directly without a view; it comes
            // from the default preference context and does not depend on any production unit.
            get { return BreedingPreferenceContext.DefaultContext.PreferenceLimit; }
        }

		/// <summary>
		/// Construit un nouvel objet de type <see cref="AnimalCareerInitView" />.
		/// </summary>
        public AnimalCareerInitView()
		{
        }

		/// <summary>
		/// Static setup runs once per type, so every handler wired here is shared by all views. The
		/// views are reached only through e.EntityView or a lookup's sender, never through instance state.
		/// </summary>
		static AnimalCareerInitView()
		{
			#region Initialisations des propriétés

			// The static fields have no initializers, so these assignments are the only place they
			// get values. Each name string matches the CLR property that wraps the descriptor, and
			// the DependOn attributes below refer to the same strings.
			AnimalCareerInitViewInstance = new EntityInstanceProperty<AnimalCareerInit, AnimalCareerInitView>();
			BreederIdProperty = new EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, Guid>("BreederId");
			ProductionUnitIdProperty = new EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, Guid>("ProductionUnitId");
			RegisterNoProperty = new EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, string>("RegisterNo");
			BirthDateProperty = new EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, DateTime?>("BirthDate");
			BirthThirdIdProperty = new EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, Guid?>("BirthThirdId");
			AdditionalNoProperty = new EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, string>("AdditionalNo");
			EntryDateProperty = new EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, DateTime?>("EntryDate");
			SexProperty = new EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, Sex>("Sex");
			BreedIdProperty = new EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, Guid?>("BreedId");
			CoveringDateProperty = new EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, DateTime?>("CoveringDate");
			CoveringTypeIdProperty = new EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, Guid?>("CoveringTypeId");
			BoarIdProperty = new EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, Guid?>("BoarId");
			FarrowingDateProperty = new EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, DateTime?>("FarrowingDate");
			LivebornNumberProperty = new EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, int?>("LivebornNumber");
			StillbornNumberProperty = new EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, int?>("StillbornNumber");
			AdoptedNumberProperty = new EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, int?>("AdoptedNumber");
			RemovedNumberProperty = new EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, int?>("RemovedNumber");
			WeaningDateProperty = new EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, DateTime?>("WeaningDate");
			WeanedNumberProperty = new EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, int?>("WeanedNumber");
			DeadNumberProperty = new EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, int?>("DeadNumber");
			LastParityProperty = new EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, int?>("LastParity");
			EntryParityProperty = new EntityValueProperty<AnimalCareerInit, AnimalCareerInitView, int?>("EntryParity");

			#endregion

			#region Evènements

			// Wires the covering type lookup before the property handlers; the handler only
			// restricts the offered covering types to visible ones.
			LookupCoveringTypeModule.LookupEvents[CoveringTypeIdProperty].Initialize += CoveringtypeIdLookup_Initialize;

			// Properties
			BirthDateProperty.Changing += BirthDateProperty_Changing;
			// The Changing handlers run on the proposed value before it is stored, and each one
			// passes the outcome of a rule check to CheckBusinessResult on the row view.
			EntryDateProperty.Changing += EntryDateProperty_Changing;
			CoveringDateProperty.Changing += CoveringDateProperty_Changing;
			FarrowingDateProperty.Changing += FarrowingDateProperty_Changing;
			AdoptedNumberProperty.Changing += AdoptedNumberProperty_Changing;
			RemovedNumberProperty.Changing += RemovedNumberProperty_Changing;
			WeanedNumberProperty.Changing += WeanedNumberProperty_Changing;
			DeadNumberProperty.Changing += DeadNumberProperty_Changing;
			LastParityProperty.Changing += LastParityProperty_Changing;


			// The Changed handlers run after a value is stored and may write other columns of the
			// same row, so their writes go through the same SetValue path as user input.
			BirthDateProperty.Changed += BirthDateProperty_Changed;
			EntryDateProperty.Changed += EntryDateProperty_Changed;
			SexProperty.Changed += SexProperty_Changed;
			AdditionalNoProperty.Changed += AdditionalNoProperty_Changed;

			// DataUse
			RegisterNoProperty.SetInputProperty(POPropertyType.RegisterNo);
			// Register and additional numbers get their dedicated input formats, while the counts
			// below all share the positive two-digit integer format.
			AdditionalNoProperty.SetInputProperty(POPropertyType.AdditionalNo);

			// Every count column and LastParity uses this two-digit format; EntryParity is left
			// without an input type.
			LivebornNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
			StillbornNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
			AdoptedNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
			RemovedNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
			WeanedNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
			DeadNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
			LastParityProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);

			// Lookups
			LookupBreedModule.LookupEvents[BreedIdProperty].Initialize += BreedLookup_Initialize;
			LookupCoveringTypeModule.LookupEvents[CoveringTypeIdProperty].Initialize += CoveringTypeLookup_Initialize;
			// BoarLookup_Initialize filters the boars offered by the CoveringTypeId and CoveringDate
			// of the row view the lookup is raised for.
			LookupBoarModule.LookupEvents[BoarIdProperty].Initialize += BoarLookup_Initialize;
			#endregion
		}

        #region CallBacks : Edition

        /// <summary>
        /// CoveringTypeLookup_Initialize
        /// </summary>
        private static void CoveringTypeLookup_Initialize(object sender, InitializeLookupModuleEventArgs<CoveringTypeParam> e)
        {
            // Restricts the covering type choices to entries flagged visible.
            e.Params.OnlyVisible = true;
        }

        private static void BreedLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BreedParam> e)
        {
            // Breeds are filtered both on visibility and on validity at the current day.
            e.Params.OnlyVisible = true;
            // DateTime.Today is evaluated each time the lookup opens, so a grid left open past
            // midnight filters on the new day.
            e.Params.DateOfUse = DateTime.Today;
        }

        /// <summary>
        /// CoveringtypeIdLookup_Initialize
        /// </summary>
        private static void CoveringtypeIdLookup_Initialize(object sender, InitializeLookupModuleEventArgs<CoveringTypeParam> e)
        {
            e.Params.OnlyVisible = true;
        }
        #endregion

        /// <summary>
        /// BoarLookup_Initialize
        /// </summary>
        private static void BoarLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BoarLookupParams> e)
        {
            // The lookup is raised with the row view it is bound to as sender.
            var view = sender as AnimalCareerInitView;
            // If the sender is not a row view, the lookup parameters are left as the lookup module
            // initialized them, with no production unit, origin or date filter.
            if (view == null)
                return;
            // Stays null unless a covering type is selected and loads successfully, in which case
            // it carries that type's boar origin.
            CoveringTypeBoarOrigin? _coveringTypeBoarOrigin = null;

            if (view.CoveringTypeId.HasValue)
            {
                // The covering type is loaded through the row view's module on every lookup
                // opening; nothing is cached between openings.
                var _coveringType = view.Module.InstanceFor<CoveringTypeDataProvider>(CoveringTypeDataProvider.Description).LoadCoveringType(view.CoveringTypeId.Value);
                // A failed load or a missing covering type both leave the origin null instead of
                // raising an error on the row.
                if (_coveringType.IsSuccess && _coveringType.Value != null)
                {
                    _coveringTypeBoarOrigin = _coveringType.Value.BoarOrigin;
                }
            }

            // The production unit comes from the navigation context, and CoveringDate may be null
            // when no covering date has been typed yet.
            LookupBoarModule.InitializeFilterParam(view.CurrentNavigationContext.ProductionUnitId.Value, e.Params, _coveringTypeBoarOrigin, view.CoveringDate);
        }

		#region Properties CallBacks

		#region Default Fonctions

		/// <summary>
		/// BreederEntryAgeMin falls back to 0 when the preference is not set, and the check is made
		/// against today's date.
		/// </summary>
		private static void BirthDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<AnimalCareerInit, AnimalCareerInitView, DateTime?> e)
		{
			//Attention !!! si on passe aucun résultat est valide
			e.EntityView.CheckBusinessResult(AnimalCareerInitRule.CheckBirthDate(e.ProposedValue, PreferenceLimit.BreederEntryAgeMin.GetValueOrDefault(0), DateTime.Today));

		}

        private static void BirthDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<AnimalCareerInit, AnimalCareerInitView, DateTime?> e)
        {
            // Si la date de naissance n'est pas vide
            if (e.CurrentValue != null)
            {
                // Si la date de naissance existe, en se basant sur l'âge moyen d'entrée des truies, proposer la date d'entrée manquante
                if (!e.EntityView.EntryDate.HasValue)
                {
                    // Receives the BirthDate just stored. If this assignment raises
                    // EntryDateProperty_Changed, that handler finds a birth date already present
                    // and does not write it back, so the two handlers do not feed each other.
                    e.EntityView.EntryDate = AnimalCareerInitRule.GetEntryDate(e.EntityView.BirthDate, e.EntityView.PreferenceAverageValue, DateTime.Today);
                }
            }
        }

		/// <summary>
		/// Only the proposed entry date and today are checked; the rule is not given the birth
		/// date.
		/// </summary>
		private static void EntryDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<AnimalCareerInit, AnimalCareerInitView, DateTime?> e)
		{
			//Attention !!! si on passe aucun résultat est valide
			e.EntityView.CheckBusinessResult(AnimalCareerInitRule.CheckEntryDateLowerThanToday(e.ProposedValue, DateTime.Today));
		}

        /// <summary>
        /// Reverse of BirthDateProperty_Changed: an entry date typed first lets GetBirthDate derive
        /// the birth date from the average preference values.
        /// </summary>
        private static void EntryDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<AnimalCareerInit, AnimalCareerInitView, DateTime?> e)
        {
            // Si la date d'entrée existe et que la date de naissance n'existe pas, on la propose.
            if (!e.EntityView.BirthDate.HasValue)
            {
                // BirthDate is known to be null at this point and is passed as such. CurrentValue
                // is not checked for null, so clearing the entry date also calls GetBirthDate,
                // with both dates null.
                e.EntityView.BirthDate = AnimalCareerInitRule.GetBirthDate(e.EntityView.BirthDate, e.CurrentValue, e.EntityView.PreferenceAverageValue);
            }
        }

		/// <summary>
		/// The proposed covering date is checked against the BirthDate and EntryDate already on the
		/// row, so typing the dates first gives the check something to compare with. A null
		/// proposed value still goes to the rule.
		/// </summary>
		private static void CoveringDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<AnimalCareerInit, AnimalCareerInitView, DateTime?> e)
		{
			//Attention !!! si on passe aucun résultat est valide
			e.EntityView.CheckBusinessResult(AnimalCareerInitRule.CheckCoveringDate(e.EntityView.BirthDate, e.EntityView.EntryDate, e.ProposedValue, PreferenceLimit, DateTime.Today));
		}

		private static void FarrowingDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<AnimalCareerInit, AnimalCareerInitView, DateTime?> e)
		{
			// A null farrowing date skips the check entirely, so clearing the field is always
			// accepted.
			if (e.ProposedValue.HasValue)
			{
				//Attention !!! si on passe aucun résultat est valide
				e.EntityView.CheckBusinessResult(AnimalCareerInitRule.CheckFarrowingDate(e.ProposedValue, e.EntityView.LastParity, e.EntityView.EntryDate, e.EntityView.BirthDate, e.EntityView.CoveringDate, PreferenceLimit, DateTime.Today));
			}
		}

		/// <summary>
		/// As with AdoptedNumber and RemovedNumber, a null count is accepted without any check.
		/// </summary>
		private static void DeadNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<AnimalCareerInit, AnimalCareerInitView, int?> e)
		{
			if (e.ProposedValue.HasValue)
			{
				// The dead count is checked by the career-init rule against the limit preferences
				// alone, without the weaned or born counts.
				e.EntityView.CheckBusinessResult(AnimalCareerInitRule.CheckDeadNumber(e.ProposedValue.Value, PreferenceLimit));
			}
		}

		private static void AdoptedNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<AnimalCareerInit, AnimalCareerInitView, int?> e)
		{
			if (e.ProposedValue.HasValue)
			{
				// Adopted and removed counts are checked by BreedingFarrowingRule against the
				// limit preferences.
				e.EntityView.CheckBusinessResult(BreedingFarrowingRule.CheckAdoptedNumber(e.ProposedValue.Value, PreferenceLimit));
			}
		}

		private static void RemovedNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<AnimalCareerInit, AnimalCareerInitView, int?> e)
		{
			if (e.ProposedValue.HasValue)
			{
				e.EntityView.CheckBusinessResult(BreedingFarrowingRule.CheckRemovedNumber(e.ProposedValue.Value, PreferenceLimit));
			}
		}

		/// <summary>
		/// Unlike the count handlers, a null proposed value is not filtered out here and goes to
		/// CheckLastParity along with the dates, the average values, the limits and the target
		/// alerts.
		/// </summary>
		private static void LastParityProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<AnimalCareerInit, AnimalCareerInitView, int?> e)
		{
			// Pas de contrôle si c'est un porcelet
			if (e.EntityView.Sex == Sex.Piglet)
				return;

			//Attention !!! si on passe aucun résultat est valide
			e.EntityView.CheckBusinessResult(AnimalCareerInitRule.CheckLastParity(e.ProposedValue, e.EntityView.BirthDate, e.EntityView.EntryDate, e.EntityView.CoveringDate, e.EntityView.PreferenceAverageValue, PreferenceLimit, e.EntityView.PreferenceTargetAlert));
		}

		/// <summary>
		/// Only decodes when the farm preference identifies animals by code and the typed value has
		/// exactly Constants.FrenchAdditionalNoLength characters; any other length, or null, leaves
		/// the row unchanged.
		/// </summary>
		private static void AdditionalNoProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<AnimalCareerInit, AnimalCareerInitView, string> e)
		{
			#region Importer l'ascendance à partir du L.I.I

			// Si taillé au format du L.I.I
			if (BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IdentificationKind == IdentificationKind.Code &&
			    e.CurrentValue != null &&
			    e.CurrentValue.Length == Constants.FrenchAdditionalNoLength)
			{
				// The three parts filled by DecodeFrenchIdentificationAdditionalNo: the stock farm
				// number, used below to find the birth third party, a farm number and an animal
				// number, which this handler does not read.
				string _picStockFarmNo, _animalNo;
				int _farmNo;
				BreederRule.DecodeFrenchIdentificationAdditionalNo(e.CurrentValue, out _picStockFarmNo, out _farmNo, out _animalNo);

				// On importe la naissance enntie si elle n'existe pas
				if (GuidHelper.IsNullOrEmpty(e.EntityView.BirthThirdId) && e.EntityView.PreferenceInputProductionUnit.IsInputStockFarmOfBirth)
				{
					// The third party is searched within the navigation context's farm, using the
					// decoded stock farm number as its key.
					var _thirdResult = e.EntityView.Module.InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).LoadThird(e.EntityView.CurrentNavigationContext.FarmId.Value, _picStockFarmNo);
					// CheckBusinessResult reports a failed load on the row and returns false, so
					// the birth third party is set only when the load succeeds and finds a third
					// party.
					if (e.EntityView.CheckBusinessResult(_thirdResult) && _thirdResult.Value != null)
					{
						// Only runs when no birth third party was set before and the production
						// unit preference enables stock-farm-of-birth input, so an existing value
						// is never overwritten.
						e.EntityView.BirthThirdId = _thirdResult.Value.Id;
					}
				}

				// On recrée le RegisterNo uniquement s'il n'existe pas
				if (string.IsNullOrEmpty(e.EntityView.RegisterNo))
				{
					// Built from the full additional number with the production unit's creation
					// mode and length. Filling RegisterNo here also changes every RightType that
					// depends on RegisterNo, which unlocks the career cells.
					e.EntityView.RegisterNo = BreederRule.CreateRegisterNo(e.CurrentValue, e.EntityView.PreferenceInputProductionUnit.RegisterNoCreationMode, e.EntityView.PreferenceInputProductionUnit.RegisterNoLength);
				}
            }

			#endregion
        }

		/// <summary>
		/// Unlike the other count handlers there is no HasValue guard, so null proposed values are
		/// passed to CheckWeanedByNumber as well.
		/// </summary>
		private static void WeanedNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<AnimalCareerInit, AnimalCareerInitView, int?> e)
		{
			e.EntityView.CheckBusinessResult(AnimalCareerInitRule.CheckWeanedByNumber(e.ProposedValue, PreferenceLimit));
		}

        /// <summary>
        /// Changing the sex to Piglet wipes all covering, farrowing, weaning and parity columns;
        /// switching to another sex restores nothing.
        /// </summary>
        private static void SexProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<AnimalCareerInit, AnimalCareerInitView, Sex> e)
        {
            // Si c'est un porcelet on remet à blanc les paramètres
            if (e.EntityView.Sex == Sex.Piglet)
            {
                // Each of these assignments goes through SetValue. If that raises the Changing
                // handlers, the FarrowingDate, AdoptedNumber, RemovedNumber and DeadNumber ones
                // return at once on null, and LastParity's returns because Sex is already Piglet.
                e.EntityView.CoveringDate = null;
                e.EntityView.CoveringTypeId = null;
                e.EntityView.BoarId = null;
                e.EntityView.FarrowingDate = null;
            	e.EntityView.LivebornNumber = null;
                e.EntityView.StillbornNumber = null;
                e.EntityView.AdoptedNumber = null;
                e.EntityView.RemovedNumber = null;
                e.EntityView.WeaningDate = null;
                e.EntityView.WeanedNumber = null;
                e.EntityView.DeadNumber = null;
                // BreedId, the dates of birth and entry, the identifiers and EntryParity are kept
                // for a piglet.
                e.EntityView.LastParity = null;
            }
        }
		#endregion 

		#region Cellules lecture seule

		/// <summary>
        /// Gets IsInputRegisterNoRightType
        /// </summary>
        [DependOn("RegisterNo")]
        public RightType IsInputRegisterNoRightType
        {
            // Read-only while RegisterNo is null or empty; once a register number exists the cell
            // becomes read-only-false, which is the only state in which it can be edited.
            get { return RightTypeHelper.ReadOnlyToRightType(string.IsNullOrEmpty(RegisterNo)); }
        }

		/// <summary>
        /// Gets IsInputCareerEventsRightType
        /// </summary>
        [DependOn("RegisterNo")]
        [DependOn("Sex")]
        public RightType IsInputCareerEventsRightType
        {
            // The career event cells stay read-only until a register number exists, and remain
            // read-only for piglets even after that.
            get { return RightTypeHelper.ReadOnlyToRightType(string.IsNullOrEmpty(RegisterNo) || Sex == Sex.Piglet); }
        }

		/// <summary>
        /// Gets LivebornNumberReadOnlyRightType
        /// </summary>
        [DependOn("FarrowingDate")]
        public RightType LivebornNumberReadOnlyRightType
        {
            // Read-only when there is no farrowing date or it lies after today. For example, a
            // farrowing date of tomorrow keeps the liveborn count locked until that day.
            get { return RightTypeHelper.ReadOnlyToRightType(!FarrowingDate.HasValue || DateHelper.IsGreaterThan(FarrowingDate.Value, DateTime.Today)); }
        }

		/// <summary>
        /// Gets StillbornNumberReadOnlyRighType
        /// </summary>
        [DependOn("FarrowingDate")]
        public RightType StillbornNumberReadOnlyRighType
        {
            // Same condition as LivebornNumberReadOnlyRightType, so both counts unlock together.
            get { return RightTypeHelper.ReadOnlyToRightType(!FarrowingDate.HasValue || DateHelper.IsGreaterThan(FarrowingDate.Value, DateTime.Today)); }
        }

		/// <summary>
        /// Gets CareerVisibleRightType.
        /// </summary>
        [DependOn("Sex")]
        public RightType CareerVisibleRightType
        {
            // Unlike the other RightType properties this one drives visibility: the career columns
            // are shown only when Sex is Female and hidden for any other value.
            get { return RightTypeHelper.VisibilityToRightType(Sex == Sex.Female); }
        }

		/// <summary>
        /// Gets BirthEventsReadOnlyRightType
        /// </summary>
        [DependOn("FarrowingDate")]
        public RightType BirthEventsReadOnlyRightType
        {
            // Same rule as the liveborn cell, but compared through the nullable overload of
            // DateHelper.IsGreaterThan.
            get { return RightTypeHelper.ReadOnlyToRightType(!FarrowingDate.HasValue || DateHelper.IsGreaterThan(FarrowingDate, DateTime.Today)); }
        }

		/// <summary>
        /// Gets LastParityReadOnlyRightType
        /// </summary>
        [DependOn("BirthDate")]
		[DependOn("EntryDate")]
        public RightType LastParityReadOnlyRightType
        {
			// Parity can be typed only once both birth and entry dates are present, which are the
			// dates CheckLastParity uses.
			get { return RightTypeHelper.ReadOnlyToRightType(!BirthDate.HasValue || !EntryDate.HasValue); }
        }
		#endregion
		
		#region Cellules de saisie

		/// <summary>
        /// Gets IsInputCoveringEventsRightType
        /// </summary>
        [DependOn("CoveringDate")]
        [DependOn("RegisterNo")]
        public RightType IsInputCoveringEventsRightType
        {
            // Covering detail cells stay read-only until a covering date is typed and a register
            // number exists.
            get { return RightTypeHelper.ReadOnlyToRightType(!CoveringDate.HasValue || string.IsNullOrEmpty(RegisterNo)); }
        }

		/// <summary>
        /// Gets IsInputFarrowingEventsRightType
        /// </summary>
        [DependOn("FarrowingDate")]
        [DependOn("RegisterNo")]
        public RightType IsInputFarrowingEventsRightType
        {
            // Farrowing detail cells follow the same pattern, keyed on FarrowingDate.
            get { return RightTypeHelper.ReadOnlyToRightType(!FarrowingDate.HasValue || string.IsNullOrEmpty(RegisterNo)); }
        }

		/// <summary>
        /// Gets IsInputWeaningDateRightType
        /// </summary>
        [DependOn("WeaningDate")]
		public RightType IsInputWeaningDateRightType
        {
            // Only the weaning date's own presence matters here; sex and register number are not
            // considered.
            get { return RightTypeHelper.ReadOnlyToRightType(!WeaningDate.HasValue); }
        }

		/// <summary>
        /// Gets IsInputWeanedNumberRightType.
        /// </summary>
        [DependOn("WeaningDate")]
        [DependOn("FarrowingDate")]
        [DependOn("RegisterNo")]
        [DependOn("Sex")]
        public RightType IsInputWeanedNumberRightType
        {
            // Editable only when a weaning date exists, is not after today, a register number is
            // present and the animal is not a piglet; failing any one of the four makes the cell
            // read-only.
            get { return RightTypeHelper.ReadOnlyToRightType(!WeaningDate.HasValue || DateHelper.IsGreaterThan(WeaningDate, DateTime.Today) || string.IsNullOrEmpty(RegisterNo) || Sex == Sex.Piglet); }
        }

		/// <summary>
        /// Gets IsInputStillbornNumbersCellRightType
        /// </summary>
        [DependOn("FarrowingDate")]
		[DependOn("RegisterNo")]
		[DependOn("Sex")]
        public RightType IsInputStillbornNumbersCellRightType
        {
			// Same four-part condition as the weaned count, keyed on the farrowing date instead of
			// the weaning date.
			get { return RightTypeHelper.ReadOnlyToRightType(!FarrowingDate.HasValue || DateHelper.IsGreaterThan(FarrowingDate, DateTime.Today) || string.IsNullOrEmpty(RegisterNo) || Sex == Sex.Piglet); }
        }

		/// <summary>
        /// Gets IsInputAdoptedRemovedNumbersCellRightType
        /// </summary>
        [DependOn("FarrowingDate")]
		[DependOn("RegisterNo")]
		[DependOn("Sex")]
        public RightType IsInputAdoptedRemovedNumbersCellRightType
        {
			// Identical condition to IsInputStillbornNumbersCellRightType, so adopted, removed and
			// stillborn cells lock and unlock together.
			get { return RightTypeHelper.ReadOnlyToRightType(!FarrowingDate.HasValue || DateHelper.IsGreaterThan(FarrowingDate, DateTime.Today) || string.IsNullOrEmpty(RegisterNo) || Sex == Sex.Piglet); }
        }

		/// <summary>
        /// Gets IsInputDeadNumberInTheWeaningCellRightType
        /// </summary>
        [DependOn("WeaningDate")]
        [DependOn("RegisterNo")]
		[DependOn("Sex")]
        public RightType IsInputDeadNumberInTheWeaningCellRightType
        {
			// Mirrors the weaned count cell: a weaning date not later than today, a register
			// number, and a sex other than Piglet.
			get { return RightTypeHelper.ReadOnlyToRightType(!WeaningDate.HasValue || DateHelper.IsGreaterThan(WeaningDate, DateTime.Today) || string.IsNullOrEmpty(RegisterNo) || Sex == Sex.Piglet); }
        }
		#endregion

        /// <summary>
        /// RegisterNo brut pour ordonnancement en grille
        /// </summary>
        [DependOn("RegisterNo")]
        public string RegisterNoForSort
        {
            // Returns null for rows whose BreederId is Guid.Empty, so those rows get no sort key;
            // otherwise the key comes from BreederRule.RegisterNoForSort applied to the register
            // number.
            get { return GuidHelper.IsNullOrEmpty(BreederId) ? null : BreederRule.RegisterNoForSort(RegisterNo); }
        }

		#endregion

		#region Propriétés

		/// <summary>
		/// BreederId
		/// </summary>
		public Guid BreederId
		{
			// Every property below stores its value through the matching static descriptor, so a
			// set passes through the Changing and Changed handlers wired to that descriptor in the
			// static constructor.
			get { return GetValue<Guid>(BreederIdProperty); }
			set { SetValue<Guid>(BreederIdProperty, value); }
		}

		/// <summary>
		/// ProductionUnitId
		/// </summary>
		public Guid ProductionUnitId
		{
			get { return GetValue<Guid>(ProductionUnitIdProperty); }
			set { SetValue<Guid>(ProductionUnitIdProperty, value); }
		}

		/// <summary>
		/// RegisterNo
		/// </summary>
		public string RegisterNo
		{
			// Setting RegisterNo refreshes every RightType property that declares DependOn on
			// "RegisterNo".
			get { return GetValue<string>(RegisterNoProperty); }
			set { SetValue<string>(RegisterNoProperty, value); }
		}

		/// <summary>
		/// BirthDate
		/// </summary>
		public DateTime? BirthDate
		{
			get { return GetValue<DateTime?>(BirthDateProperty); }
			set { SetValue<DateTime?>(BirthDateProperty, value); }
		}

		/// <summary>
		/// BirthThirdId
		/// </summary>
		public Guid? BirthThirdId
		{
			get { return GetValue<Guid?>(BirthThirdIdProperty); }
			set { SetValue<Guid?>(BirthThirdIdProperty, value); }
		}

		/// <summary>
		/// AdditionalNo
		/// </summary>
		public string AdditionalNo
		{
			get { return GetValue<string>(AdditionalNoProperty); }
			set { SetValue<string>(AdditionalNoProperty, value); }
		}

		/// <summary>
		/// EntryDate
		/// </summary>
		public DateTime? EntryDate
		{
			get { return GetValue<DateTime?>(EntryDateProperty); }
			set { SetValue<DateTime?>(EntryDateProperty, value); }
		}

		/// <summary>
		/// Sex
		/// </summary>
		public Sex Sex
		{
			// Setting Sex raises SexProperty_Changed and refreshes the RightType properties that
			// depend on "Sex", including the visibility of the career columns.
			get { return GetValue<Sex>(SexProperty); }
			set { SetValue<Sex>(SexProperty, value); }
		}

		/// <summary>
		/// BreedId
		/// </summary>
		public Guid? BreedId
		{
			get { return GetValue<Guid?>(BreedIdProperty); }
			set { SetValue<Guid?>(BreedIdProperty, value); }
		}

		/// <summary>
		/// CoveringDate
		/// </summary>
		public DateTime? CoveringDate
		{
			get { return GetValue<DateTime?>(CoveringDateProperty); }
			set { SetValue<DateTime?>(CoveringDateProperty, value); }
		}

		/// <summary>
		/// CoveringTypeId
		/// </summary>
		public Guid? CoveringTypeId
		{
			get { return GetValue<Guid?>(CoveringTypeIdProperty); }
			set { SetValue<Guid?>(CoveringTypeIdProperty, value); }
		}

		/// <summary>
		/// BoarId
		/// </summary>
		public Guid? BoarId
		{
			get { return GetValue<Guid?>(BoarIdProperty); }
			set { SetValue<Guid?>(BoarIdProperty, value); }
		}

		/// <summary>
		/// FarrowingDate
		/// </summary>
		public DateTime? FarrowingDate
		{
			get { return GetValue<DateTime?>(FarrowingDateProperty); }
			set { SetValue<DateTime?>(FarrowingDateProperty, value); }
		}

		/// <summary>
		/// LivebornNumber
		/// </summary>
		public int? LivebornNumber
		{
			get { return GetValue<int?>(LivebornNumberProperty); }
			set { SetValue<int?>(LivebornNumberProperty, value); }
		}

		/// <summary>
		/// StillbornNumber
		/// </summary>
		public int? StillbornNumber
		{
			get { return GetValue<int?>(StillbornNumberProperty); }
			set { SetValue<int?>(StillbornNumberProperty, value); }
		}

		/// <summary>
		/// AdoptedNumber
		/// </summary>
		public int? AdoptedNumber
		{
			get { return GetValue<int?>(AdoptedNumberProperty); }
			set { SetValue<int?>(AdoptedNumberProperty, value); }
		}

		/// <summary>
		/// RemovedNumber
		/// </summary>
		public int? RemovedNumber
		{
			get { return GetValue<int?>(RemovedNumberProperty); }
			set { SetValue<int?>(RemovedNumberProperty, value); }
		}

		/// <summary>
		/// WeaningDate
		/// </summary>
		public DateTime? WeaningDate
		{
			get { return GetValue<DateTime?>(WeaningDateProperty); }
			set { SetValue<DateTime?>(WeaningDateProperty, value); }
		}

		/// <summary>
		/// WeanedNumber
		/// </summary>
		public int? WeanedNumber
		{
			get { return GetValue<int?>(WeanedNumberProperty); }
			set { SetValue<int?>(WeanedNumberProperty, value); }
		}

		/// <summary>
		/// DeadNumber
		/// </summary>
		public int? DeadNumber
		{
			get { return GetValue<int?>(DeadNumberProperty); }
			set { SetValue<int?>(DeadNumberProperty, value); }
		}

		/// <summary>
		/// LastParity
		/// </summary>
		public int? LastParity
		{
			get { return GetValue<int?>(LastParityProperty); }
			set { SetValue<int?>(LastParityProperty, value); }
		}

		/// <summary>
		/// EntryParity
		/// </summary>
		public int? EntryParity
		{
			// EntryParity has no handler, no input format and no RightType depending on it; it is
			// only read and written through its descriptor.
			get { return GetValue<int?>(EntryParityProperty); }
			set { SetValue<int?>(EntryParityProperty, value); }
		}

		#endregion
	}
}
