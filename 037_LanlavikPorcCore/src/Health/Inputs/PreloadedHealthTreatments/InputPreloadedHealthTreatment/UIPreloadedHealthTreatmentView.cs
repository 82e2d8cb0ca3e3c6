/*
 * Drives a grouped entry form for preloaded health treatments: a header view holds the kind, date,
 * reason, operator, prescriber, breeder and protocol, and a child list of
 * PreloadedHealthTreatmentView lines holds one treatment per veterinary product. Choosing a
 * protocol fetches it and appends one line per protocol product, seeded from the header, while
 * changing the kind pushes the new kind down to every line. Lookup initializers narrow the
 * breeder, reason and third-party pickers. Header validation checks the list and either the
 * breeder or the date and products, then copies the header's shared ids onto each line; line
 * validation loads reference lists and runs the treatment rules unless a protocol is being loaded,
 * which the shared _StateInitProtocole flag signals.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace Lanlavik.Porc.Core.Health.Inputs.PreloadedHealthTreatments.InputPreloadedHealthTreatment
{
	using System; 
	using System.Linq.Expressions;
	using Lanlavik;   
	using Lanlavik.Data;     
	using Lanlavik.Porc;
	using Lanlavik.Porc.Core;
	using Lanlavik.Porc.Core.Health;
	using Lanlavik.Porc.Core.Health.Inputs;
	using Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments;
	using Lanlavik.Porc.Core.Health.Lists;
	using Lanlavik.Porc.Core.Thirds;
	using Lanlavik.Security;

	using Lanlavik.ComponentModel;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows.Lookups;

	/// <summary>
	/// Vue de l'entité [UIPreloadedHealthTreatment]
	/// </summary>
	public class UIPreloadedHealthTreatmentView : EntityViewBase<UIPreloadedHealthTreatment>
	{

		/// <summary>
		/// Description d'accès à la propriété associée.
		/// </summary> 
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<UIPreloadedHealthTreatment, UIPreloadedHealthTreatmentView> UIPreloadedHealthTreatmentViewInstance = new EntityInstanceProperty<UIPreloadedHealthTreatment, UIPreloadedHealthTreatmentView>();
		/// <summary>
		/// Description d'accès à la propriété [IsBreederTreatment] et au champ sous-jacent. 
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIPreloadedHealthTreatment, UIPreloadedHealthTreatmentView, global::System.Nullable<bool>> IsBreederTreatmentProperty = new EntityValueProperty<UIPreloadedHealthTreatment, UIPreloadedHealthTreatmentView, global::System.Nullable<bool>>("IsBreederTreatment");
		/// <summary>
		/// Description d'accès à la propriété [IsBreederRequired] et au champ sous-jacent. 
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIPreloadedHealthTreatment, UIPreloadedHealthTreatmentView, global::System.Nullable<bool>> IsBreederRequiredProperty = new EntityValueProperty<UIPreloadedHealthTreatment, UIPreloadedHealthTreatmentView, global::System.Nullable<bool>>("IsBreederRequired");
		/// <summary>
		/// Description d'accès à la propriété [BreederId] et au champ sous-jacent. 
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIPreloadedHealthTreatment, UIPreloadedHealthTreatmentView, global::System.Nullable<global::System.Guid>> BreederIdProperty = new EntityValueProperty<UIPreloadedHealthTreatment, UIPreloadedHealthTreatmentView, global::System.Nullable<global::System.Guid>>("BreederId");
		/// <summary>
		/// Description d'accès à la propriété [Kind] et au champ sous-jacent. 
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIPreloadedHealthTreatment, UIPreloadedHealthTreatmentView, global::Lanlavik.Porc.Core.Health.TreatmentKind> KindProperty = new EntityValueProperty<UIPreloadedHealthTreatment, UIPreloadedHealthTreatmentView, global::Lanlavik.Porc.Core.Health.TreatmentKind>("Kind");
		/// <summary>
		/// Description d'accès à la propriété [TreatmentDate] et au champ sous-jacent. 
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIPreloadedHealthTreatment, UIPreloadedHealthTreatmentView, global::System.Nullable<global::System.DateTime>> TreatmentDateProperty = new EntityValueProperty<UIPreloadedHealthTreatment, UIPreloadedHealthTreatmentView, global::System.Nullable<global::System.DateTime>>("TreatmentDate");
		/// <summary>
		/// Description d'accès à la propriété [HealthReasonId] et au champ sous-jacent. 
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIPreloadedHealthTreatment, UIPreloadedHealthTreatmentView, global::System.Nullable<global::System.Guid>> HealthReasonIdProperty = new EntityValueProperty<UIPreloadedHealthTreatment, UIPreloadedHealthTreatmentView, global::System.Nullable<global::System.Guid>>("HealthReasonId");
		/// <summary>
		/// Description d'accès à la propriété [OperatorThirdId] et au champ sous-jacent. 
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIPreloadedHealthTreatment, UIPreloadedHealthTreatmentView, global::System.Nullable<global::System.Guid>> OperatorThirdIdProperty = new EntityValueProperty<UIPreloadedHealthTreatment, UIPreloadedHealthTreatmentView, global::System.Nullable<global::System.Guid>>("OperatorThirdId");
		/// <summary>
		/// Description d'accès à la propriété [PrescriberThirdId] et au champ sous-jacent. 
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIPreloadedHealthTreatment, UIPreloadedHealthTreatmentView, global::System.Nullable<global::System.Guid>> PrescriberThirdIdProperty = new EntityValueProperty<UIPreloadedHealthTreatment, UIPreloadedHealthTreatmentView, global::System.Nullable<global::System.Guid>>("PrescriberThirdId");
		/// <summary>
		/// Description d'accès à la propriété [ProtocolId] et au champ sous-jacent. 
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIPreloadedHealthTreatment, UIPreloadedHealthTreatmentView, global::System.Nullable<global::System.Guid>> ProtocolIdProperty = new EntityValueProperty<UIPreloadedHealthTreatment, UIPreloadedHealthTreatmentView, global::System.Nullable<global::System.Guid>>("ProtocolId");

		/// <summary>
		/// Description d'accès à la propriété [PreloadedHealthTreatments] et au champ sous-jacent. 
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<UIPreloadedHealthTreatment, UIPreloadedHealthTreatmentView, PreloadedHealthTreatment, PreloadedHealthTreatmentView> PreloadedHealthTreatmentsProperty = new EntityListProperty<UIPreloadedHealthTreatment, UIPreloadedHealthTreatmentView, PreloadedHealthTreatment, PreloadedHealthTreatmentView>("PreloadedHealthTreatments");

		/// <summary>
		/// Current navigation context, resolved on every read from the module's
		/// NavigationDataProvider instance. The lookups and protocol fetches below read its FarmId
		/// or ProductionUnitId through .Value, so those ids must be set or the read throws
		/// InvalidOperationException.
		/// </summary>
		public Lanlavik.Porc.Core.Company.Navigations.NavigationContext CurrentNavigationContext
		{
			get
			{
				// Nothing is cached here, so each access goes back to the provider and reflects
				// whatever context is current at that moment.
				return this.Module.InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>(Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext;
			}
		}
		/// <summary>
		/// Controle de sécurité de date de traitement sanitaire group
		/// </summary>
		/// <value>Date du jour</value>
		public DateTime TreatmentDateInit
		{
			get
			{
				// DateTime.Today is the local date with the time part at midnight, so two reads on
				// the same day compare equal.
				return DateTime.Today;
			}
		}
		/// <summary>
		/// Override for TreatmentDateInitFake; while it is null the property falls back to today's
		/// date.
		/// </summary>
		private DateTime? _treatmentDateInitFake;
		/// <summary>
		/// Returns the override when one is set and today's date otherwise, so the getter never
		/// yields null. Assigning null clears the override and goes back to today.
		/// </summary>
		public DateTime? TreatmentDateInitFake
		{
			get
			{
				// An unset override means the real current date is used.
				if (_treatmentDateInitFake.HasValue == false)
				{
					return TreatmentDateInit;
				}
				return _treatmentDateInitFake;
			}
			set
			{
				_treatmentDateInitFake = value;
			}
		}
		/// <summary>
		/// True only while ProtocolIdProperty_Changed is building lines from a protocol.
		/// HealthTreatmentViewInstance_Validating reads it and skips the per-line rule checks
		/// during that window.
		/// </summary>
		private bool _StateInitProtocole { get; set; }
		/// <summary>
		/// Constructeur statique.
		/// </summary>
		static UIPreloadedHealthTreatmentView()
		{
			// Accès aux événements d'initialisation des values blocks de consultation
			Lanlavik.Porc.Core.Health.Lists.LookupHealthReasonModule.LookupEvents[HealthReasonIdProperty].Initialize += HealthReasonLookupInitialize;
		}

		/// <summary>
		/// Constructeur.
		/// </summary>
		public UIPreloadedHealthTreatmentView()
		{
			// Accès aux événements d'initialisation des values blocks de consultation
			Lanlavik.Porc.Core.Health.Inputs.LookupHealthTreatmentBreederModule.LookupEvents[BreederIdProperty].Initialize += HealthTreatmentBreederLookupInitialize;

			// Registered per instance, unlike the reason lookup, because these initializers read
			// this view's CurrentNavigationContext to restrict thirds to the current farm.
			Lanlavik.Porc.Core.Thirds.LookupThirdModule.LookupEvents[OperatorThirdIdProperty].Initialize += OperatorLookupInitialize;
			// The prescriber lookup gets its own handler because it narrows the list further than
			// the operator lookup, down to veterinarians.
			Lanlavik.Porc.Core.Thirds.LookupThirdModule.LookupEvents[PrescriberThirdIdProperty].Initialize += PrescriberLookupInitialize;

			// Soyez averti de tout changement de la description associée à la vue.
			KindProperty.Changed += KindProperty_Changed;
			// Ajoutez un écouteur pour l'événement Changing.
			TreatmentDateProperty.Changing += TreatmentDateProperty_Changing;
			// Soyez averti de tout changement de la description associée à la vue.
			ProtocolIdProperty.Changed += ProtocolIdProperty_Changed;
			// Soyez avertir de tout changement de la description associée à la vue.
			Lanlavik.Porc.Core.Health.Inputs.HealthTreatmentView<PreloadedHealthTreatment>.TreatmentDateProperty.Changed += TreatmentDateProperty_Changed;

			// Soyez averti de la définition des valeurs par défaut de la vue
			Lanlavik.Porc.Core.Health.Inputs.HealthTreatmentView<PreloadedHealthTreatment>.HealthTreatmentViewInstance.SetDefaultValues += HealthTreatmentViewInstance_SetDefaultValues;
			// Subscriber to the validating event
			Lanlavik.Porc.Core.Health.Inputs.HealthTreatmentView<PreloadedHealthTreatment>.HealthTreatmentViewInstance.Validating += HealthTreatmentViewInstance_Validating;
			// Subscriber to the validating event 
			UIPreloadedHealthTreatmentViewInstance.Validating += UIPreloadedHealthTreatmentViewInstance_Validating;
		}

		/// <summary>
		/// Runs after ProtocolId changes. For a non-empty id it fetches the protocol for the
		/// current production unit, copies its prescriber and reason onto the header, and appends
		/// one PreloadedHealthTreatment per protocol product. Lines already in the list are kept,
		/// so picking a second protocol adds to them.
		/// </summary>
		private void ProtocolIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UIPreloadedHealthTreatment, UIPreloadedHealthTreatmentView, global::System.Nullable<global::System.Guid>> e)
		{
			// Raised before any line is added, so validation triggered while the protocol lines
			// are built skips the rule checks in HealthTreatmentViewInstance_Validating.
			_StateInitProtocole = true;
			// A cleared protocol, for example the null set by KindProperty_Changed, adds nothing
			// and only toggles the flag.
			if (e.CurrentValue.IsNullOrEmpty() == false)
			{
				// Starts from an empty protocol so the code below still has an object to read when
				// the fetch fails or returns no value.
				Lanlavik.Porc.Core.Health.Lists.HealthProtocol healthprotocol = new Lanlavik.Porc.Core.Health.Lists.HealthProtocol();
				// ProductionUnitId.Value throws if the navigation context has no production unit.
				BusinessResult<Lanlavik.Porc.Core.Health.Lists.HealthProtocol> businessResult = Module.InstanceFor<Lanlavik.Porc.Core.Health.Lists.HealthProtocolDataProvider>(Lanlavik.Porc.Core.Health.Lists.HealthProtocolDataProvider.Description).GetHealthProtocol(CurrentNavigationContext.ProductionUnitId.Value, e.CurrentValue.Value);
				if (businessResult.IsSuccess && businessResult.Value != null)
				{
					healthprotocol = businessResult.Value;
				}
				// Passes the fetch result to the view's own result check, whether it succeeded or
				// not, so a failure is reported there.
				e.EntityView.CheckBusinessResult(businessResult);

				// Header values are set before the lines are built, and each line reads them back
				// from the header, so new lines carry the protocol's prescriber and reason rather
				// than the earlier header values.
				e.EntityView.PrescriberThirdId = healthprotocol.PrescriberThirdId;
				e.EntityView.HealthReasonId = healthprotocol.HealthReasonId;

				// No lines are added when the protocol has no veterinary products.
				if (healthprotocol != null && healthprotocol.ProtocolVeterinaryProducts.IsNotNullOrEmpty())
				{
					var HealthTreatment = (PreloadedHealthTreatment)null;
					foreach (var produit in healthprotocol.ProtocolVeterinaryProducts)
					{
						// Each line gets a fresh Guid. Date, kind, breeder, reason, operator and
						// prescriber come from the header; dose, units, duration, interval, route
						// and withdrawal periods come from the protocol product; the prescription
						// number comes from the protocol. With three products, three lines are
						// appended that share every header field.
						HealthTreatment = new PreloadedHealthTreatment()
						{
							Id = Guid.NewGuid(),
							TreatmentDate = e.EntityView.TreatmentDate,
							Kind = e.EntityView.Kind,
							BreederId = e.EntityView.BreederId,
							VeterinaryProductId = produit.VeterinaryProductId,
							DoseLevel = produit.DoseLevel,
							HealthUnitId = produit.HealthUnitId,
							UnitFactorId = produit.UnitFactorId,
							Duration = produit.Duration,
							MedicationInterval = produit.MedicationInterval,
							AdministrationRouteId = produit.AdministrationRouteId,
							WithdrawalPeriod = produit.WithdrawalPeriod,
							ChineWithdrawalPeriod = produit.ChineWithdrawalPeriod,
							HealthReasonId = e.EntityView.HealthReasonId,
							OperatorThirdId = e.EntityView.OperatorThirdId,
							PrescriberThirdId = e.EntityView.PrescriberThirdId,
							PrescriptionNo = healthprotocol.PrescriptionNo,
						};
						e.EntityView.PreloadedHealthTreatments.AddEntity(HealthTreatment);
					}
				}
			}
			// Lowered again so that later line validation runs the full rules.
			_StateInitProtocole = false;

		}
		/// <summary>
		/// Passes the header's treatment date, possibly null, to the breeder lookup's parameters
		/// before the lookup opens.
		/// </summary>
		private void HealthTreatmentBreederLookupInitialize(object sender, InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Health.Inputs.HealthTreatmentBreederParams> e)
		{
			e.Params.TreatmentDate = this.TreatmentDate;
		}
		/// <summary>
		/// Evénement déclenché lors de l'initialisation d'un values block de consultation.
		/// </summary>
		private static void HealthReasonLookupInitialize(object sender, InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Health.Lists.HealthReasonParams> e)
		{
			// Static handler, registered once in the static constructor, that limits the reason
			// lookup to visible reasons for every view instance.
			e.Params.OnlyVisible = true;
		}
		/// <summary>
		/// Operator picker: only visible thirds of the current farm whose type is Breeder or
		/// Individual, shown with first names and without site numbers.
		/// </summary>
		private void OperatorLookupInitialize(object sender, InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Thirds.ThirdParam> e)
		{
			// Throws if the navigation context has no current farm.
			e.Params.FarmId = CurrentNavigationContext.FarmId.Value;
			e.Params.ShowSiteNumber = false;
			e.Params.ShowFirstName = true;
			e.Params.OnlyVisible = true;
			e.Params.ThirdTypes = new List<ThirdType> { ThirdType.Breeder, ThirdType.Individual };
		}
		/// <summary>
		/// Prescriber picker: only visible individual thirds of the current farm that have the
		/// Veterinary function.
		/// </summary>
		private void PrescriberLookupInitialize(object sender, InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Thirds.ThirdParam> e)
		{
			e.Params.FarmId = CurrentNavigationContext.FarmId.Value;
			e.Params.ShowSiteNumber = false;
			e.Params.ShowFirstName = true;
			e.Params.OnlyVisible = true;
			e.Params.ThirdTypes = new List<ThirdType> { ThirdType.Individual };
			e.Params.ThirdFunctions = new List<ThirdFunction> { ThirdFunction.Veterinary };
		}

		/// <summary>
		/// Méthode déclenchée lors de la modification de la propriété Kind.
		/// </summary>
		/// <param name="sender">Object traitant l'évènement</param>
		/// <param name="e">Evénement de modification de la propriété Kind</param> 
		private void KindProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UIPreloadedHealthTreatment, UIPreloadedHealthTreatmentView, global::Lanlavik.Porc.Core.Health.TreatmentKind> e)
		{
			// When a protocol is selected, it is reloaded so its vaccine flag can be compared with
			// the new kind; without a protocol only the per-line update below runs.
			if (e.EntityView.ProtocolId.IsNullOrEmpty() == false)
			{
				Lanlavik.Porc.Core.Health.Lists.HealthProtocol healthprotocol = new Lanlavik.Porc.Core.Health.Lists.HealthProtocol();
				BusinessResult<Lanlavik.Porc.Core.Health.Lists.HealthProtocol> businessResult = Module.InstanceFor<Lanlavik.Porc.Core.Health.Lists.HealthProtocolDataProvider>(Lanlavik.Porc.Core.Health.Lists.HealthProtocolDataProvider.Description).GetHealthProtocol(CurrentNavigationContext.ProductionUnitId.Value, e.EntityView.ProtocolId.Value);
				if (businessResult.IsSuccess && businessResult.Value != null)
				{
					healthprotocol = businessResult.Value;
				}
				// As in ProtocolIdProperty_Changed, the result is passed to the view's check even
				// when it failed; the comparison below then uses the empty protocol created above.
				e.EntityView.CheckBusinessResult(businessResult);
				// A vaccine protocol no longer matches a non-vaccine kind. The protocol is dropped
				// and every line loses its prescription number, while the lines themselves are
				// kept.
				if (healthprotocol.IsVaccine && e.CurrentValue != TreatmentKind.Vaccine)
				{
					e.EntityView.ProtocolId = null;
					foreach (var item in e.EntityView.PreloadedHealthTreatments)
					{
						// BeginEdit is called on each line before its field is changed, the same
						// pattern the other loops that write to lines follow.
						item.BeginEdit();
						item.PrescriptionNo = null;
					}
				}
				else if (healthprotocol.IsVaccine == false && e.CurrentValue == TreatmentKind.Vaccine)
				{
					// The mirror case: a non-vaccine protocol with the kind switched to Vaccine is
					// dropped the same way.
					e.EntityView.ProtocolId = null;
					foreach (var item in e.EntityView.PreloadedHealthTreatments)
					{
						item.BeginEdit();
						item.PrescriptionNo = null;
					}
				}
			}
			// Every line takes the header's new kind whether or not a protocol is set.
			foreach (PreloadedHealthTreatmentView healthtreatment in this.PreloadedHealthTreatments)
			{
				healthtreatment.BeginEdit();
				healthtreatment.Kind = e.CurrentValue;
				// True when exactly one of the old and new kinds is Vaccine. Vaccine to a
				// non-vaccine kind, or the reverse, clears each line's product; a change between
				// two non-vaccine kinds keeps the product.
				if ((e.OldValue == TreatmentKind.Vaccine && e.CurrentValue != TreatmentKind.Vaccine) || (e.OldValue != TreatmentKind.Vaccine && e.CurrentValue == TreatmentKind.Vaccine))
				{
					healthtreatment.VeterinaryProductId = null;
				}
			}
		}
		/// <summary>
		/// Max date toleration in the past and future from day
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TreatmentDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<UIPreloadedHealthTreatment, UIPreloadedHealthTreatmentView, global::System.Nullable<global::System.DateTime>> e)
		{
			// Checks a proposed header date against tolerances held in preferences. A null date
			// skips the check, so it can always be cleared here; the emptiness rule sits in header
			// validation.
			if (e.ProposedValue != null)
			{
				var PreferencesSpecification = Module.InstanceFor<Lanlavik.Porc.Core.Common.PreferenceDataProvider>(Lanlavik.Porc.Core.Common.PreferenceDataProvider.Description).LoadPreferenceSpecification();
				// The preference load result is merged first, so a failure to load preferences
				// shows up in the Changing result and the date check is skipped.
				e.BusinessResult.Merge(PreferencesSpecification);

				if (PreferencesSpecification.IsSuccess)
				{
					DateTime date = e.ProposedValue.Value;
					// Both day counts come from preferences: HealthTreatmentDateToleranceMax is
					// passed as the past limit and HealthTreatmentDateToleranceMaxWarning as the
					// future limit.
					int maxPast = PreferencesSpecification.Value.HealthTreatmentDateToleranceMax;
					int maxFuture = PreferencesSpecification.Value.HealthTreatmentDateToleranceMaxWarning;
					// No previous date is passed to CheckCurrentDate.
					DateTime? oldDate = null;

					var businessResult = Lanlavik.Porc.Core.Common.CheckRule.CheckCurrentDate(date, maxPast, maxFuture, oldDate);
					// Whatever CheckCurrentDate reports is added to the Changing event's result
					// for the proposed value.
					e.BusinessResult.Merge(businessResult);
				}
			}
		}

		/// <summary>
		/// Subscribed on the generic HealthTreatmentView&lt;PreloadedHealthTreatment&gt; date
		/// descriptor, so it runs when a line's date changes. A line date fills the header only
		/// while the header date is empty: header null and a line set to a date gives the header
		/// that date, while a header that already has a date stays unchanged.
		/// </summary>
		private void TreatmentDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreloadedHealthTreatment, Lanlavik.Porc.Core.Health.Inputs.HealthTreatmentView<PreloadedHealthTreatment>, global::System.Nullable<global::System.DateTime>> e)
		{
			if (e.CurrentValue.HasValue)
			{
				if (this.TreatmentDate.HasValue == false)
				{
					this.TreatmentDate = e.CurrentValue;
				}
			}
		}
		/// <summary>
		/// Méthode déclenchée lors de l'initialisation d'un ajout.
		/// </summary>
		/// <param name="sender">Object traitant l'évènement</param>
		/// <param name="e">Evenement de définition des valeurs par défaut de la vue</param>
		private void HealthTreatmentViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<PreloadedHealthTreatment, HealthTreatmentView<PreloadedHealthTreatment>> e)
		{
			// New lines start with the header's current kind and treatment date, which keeps them
			// in step with the header the same way protocol-built lines are.
			e.NewEntity.Kind = this.Kind;
			e.NewEntity.TreatmentDate = this.TreatmentDate;
		}
		/// <summary>
		/// Evénement déclenché lors de la validation de l'instance de vue passée
		/// en paramètre.
		/// </summary>
		/// <param name="sender">Objet traitant l'évènement</param>
		/// <param name="e">Evénement de validation de l'entité [UIPreloadedHealthTreatment]</param>
		private void UIPreloadedHealthTreatmentViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<UIPreloadedHealthTreatment, UIPreloadedHealthTreatmentView> e)
		{

			// An empty or null line list is rejected outright, and none of the checks or copies
			// below run.
			if (this.PreloadedHealthTreatments.IsNullOrEmpty())
			{
				e.BusinessResult.AddError(BusinessErrorKindsCore.Health.PreloadedBreederHealthTreatmentsEmpty, "Core.Health.Inputs.PreloadedHealthTreatments.InputPreloadedHealthTreatmentForm.HealthTreatmentsEmpty");
			}
			else
			{
				// A null IsBreederRequired counts as false. When a breeder is required only the
				// breeder is checked here, and the date and per-line product checks in the other
				// branch are not run.
				if (IsBreederRequired ?? false)
				{
					if (BreederId.HasValue)
					{
						// The breeder id must resolve through the breeder data provider; a null
						// load is reported on BreederId.
						if (this.Module.InstanceFor<Lanlavik.Porc.Core.Health.Inputs.HealthTreatmentBreederDataProvider>(Lanlavik.Porc.Core.Health.Inputs.HealthTreatmentBreederDataProvider.Description).LoadBreeder(BreederId.Value) == null)
						{
							e.BusinessResult.AddError(() => BreederId, BusinessErrorKindsCore.Health.BreederHealthTreatmentBreederNotFound, "Core.Health.Inputs.Errors.BreederHealthTreatmentBreederNotFound");
						}
					}
					else
					{
						e.BusinessResult.AddError(() => BreederId, BusinessErrorKindsCore.Health.BreederHealthTreatmentBreederEmpty, "Core.Health.Inputs.Errors.BreederHealthTreatmentBreederEmpty");
					}
				}
				else
				{
					// Without a breeder requirement the header date must be set and every line
					// must name a veterinary product, with one error per line that lacks one.
					if (TreatmentDate.HasValue == false)
					{
						e.BusinessResult.AddError(() => TreatmentDate, BusinessErrorKindsCore.Health.HealthTreatmentDateEmpty, "Core.Health.Inputs.Errors.HealthTreatmentDateEmpty");
					}
					foreach (PreloadedHealthTreatmentView preloadedHealthTreatmentView in this.PreloadedHealthTreatments)
					{
						if (preloadedHealthTreatmentView.VeterinaryProductId.IsNullOrEmpty())
						{
							e.BusinessResult.AddError(() => preloadedHealthTreatmentView.VeterinaryProductId, BusinessErrorKindsCore.Health.HealthTreatmentVeterinaryProductEmpty, "Core.Health.Inputs.Errors.HealthTreatmentVeterinaryProductEmpty");
						}
					}
				}
				// IsSuccess covers every error already in the result, including any added by
				// earlier handlers, so the ids are copied only when validation is clean.
				if (e.BusinessResult.IsSuccess)
				{
					// Pushes the header's breeder, reason, operator and prescriber onto every
					// line, so the saved lines match the header as it stands when validated.
					foreach (PreloadedHealthTreatmentView preloadedHealthTreatmentView in this.PreloadedHealthTreatments)
					{
						preloadedHealthTreatmentView.BeginEdit();
						preloadedHealthTreatmentView.BreederId = this.BreederId;
						preloadedHealthTreatmentView.HealthReasonId = this.HealthReasonId;
						preloadedHealthTreatmentView.OperatorThirdId = this.OperatorThirdId;
						preloadedHealthTreatmentView.PrescriberThirdId = this.PrescriberThirdId;
					}
				}
			}
		}
		/// <summary>
		/// Méthode déclenchée lors de la validation de l'instance de vue passée
		/// en paramètre.
		/// </summary>
		/// <param name="sender">Objet traitant l'évènement</param>
		/// <param name="e">Evénement de validation de l'entité [HealthTreatment]</param>
		private void HealthTreatmentViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<PreloadedHealthTreatment, Lanlavik.Porc.Core.Health.Inputs.HealthTreatmentView<PreloadedHealthTreatment>> e)
		{
			// Traitements avant validation par le fournisseur 
			var businnessVeterinaryProducts = this.Module.InstanceFor<Lanlavik.Porc.Core.Health.Lists.VeterinaryProductDataProvider>(Lanlavik.Porc.Core.Health.Lists.VeterinaryProductDataProvider.Description).LoadVeterinaryProducts();
			// Each reference load is merged into the line's result, so any single failure blocks
			// the rule checks below.
			e.BusinessResult.Merge(businnessVeterinaryProducts);

			var businessTherapeuticClasses = this.Module.InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).GetTherapeuticClasses();
			e.BusinessResult.Merge(businessTherapeuticClasses);

			var businessHealthReasons = this.Module.InstanceFor<HealthReasonDataProvider>(HealthReasonDataProvider.Description).LoadHealthReasons();
			e.BusinessResult.Merge(businessHealthReasons);

			BusinessResult businessThirds;
			// This call returns the thirds of the current farm and reports its outcome through the
			// out parameter instead of a wrapped result.
			var healthThirds = this.Module.InstanceFor<Lanlavik.Porc.Core.Thirds.ThirdDataProvider>(Lanlavik.Porc.Core.Thirds.ThirdDataProvider.Description).GetEntities(new Lanlavik.Porc.Core.Thirds.ThirdParam
			{
				FarmId = CurrentNavigationContext.FarmId.Value
			}, out businessThirds);
			e.BusinessResult.Merge(businessThirds);

			var businessHealthUnits = this.Module.InstanceFor<Lanlavik.Porc.Core.Health.Lists.HealthUnitDataProvider>(Lanlavik.Porc.Core.Health.Lists.HealthUnitDataProvider.Description).GetHealthUnits();
			e.BusinessResult.Merge(businessHealthUnits);

			// The reference lists are read through .Value below, so the rule checks run only when
			// every load and every earlier check succeeded.
			if (e.BusinessResult.IsSuccess)
			{
				// Mise a jour de l'entité 
				e.EntityView.UpdatingEntity.BreederId = this.BreederId;
				// The entity being updated takes the header ids before the rules run, so the rules
				// see the same breeder, reason, operator and prescriber as the header.
				e.EntityView.UpdatingEntity.HealthReasonId = this.HealthReasonId;
				e.EntityView.UpdatingEntity.OperatorThirdId = this.OperatorThirdId;
				e.EntityView.UpdatingEntity.PrescriberThirdId = this.PrescriberThirdId;

				// While a protocol is being turned into lines, the rule checks are skipped; the
				// header id copies above still happen.
				if (_StateInitProtocole == false)
				{
					// Picks the rule set. When a breeder is required and found, the preloaded
					// breeder rule also gets the breeder's presence range. When no breeder id is
					// set or none is loaded, the generic treatment rule runs instead, as it does
					// when no breeder is required.
					if (IsBreederRequired ?? false)
					{
						var breeder = (Lanlavik.Porc.Core.Health.Inputs.HealthTreatmentBreeder)null;

						if (BreederId.HasValue)
						{
							// Only loaded when an id is present; otherwise breeder stays null and
							// the generic rule runs.
							breeder = this.Module.InstanceFor<Lanlavik.Porc.Core.Health.Inputs.HealthTreatmentBreederDataProvider>(Lanlavik.Porc.Core.Health.Inputs.HealthTreatmentBreederDataProvider.Description).LoadBreeder(BreederId.Value);
						}

						if (breeder != null)
						{
							// Règle de validité de l'entité passée à travers la vue
							var businessResultHealthTreatment = Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments.BreederHealthTreatmentRule.CheckPreloadedHealthTreatment(
								e.EntityView.UpdatingEntity,
								breeder.BreederRangePresence,
								businnessVeterinaryProducts.Value.ToList(),
								businessTherapeuticClasses.Value.ToList(),
								businessHealthReasons.Value.ToList(),
								healthThirds.ToList(),
								businessHealthUnits.Value.ToList());
							// Breeder-specific rule result merged into the line's validation
							// result.
							e.BusinessResult.Merge(businessResultHealthTreatment);

						}
						else
						{
							// Règle de validité de l'entité passée à travers la vue
							var businessResultHealthTreatment = Lanlavik.Porc.Core.Health.Inputs.HealthTreatmentRule.CheckHealthTreatment(
								e.EntityView.UpdatingEntity,
								businnessVeterinaryProducts.Value.ToList(),
								businessTherapeuticClasses.Value.ToList(),
								businessHealthReasons.Value.ToList(),
								healthThirds.ToList(),
								businessHealthUnits.Value.ToList());
							// A missing breeder falls back to the generic rule here; the header
							// validation reports the missing breeder separately.
							e.BusinessResult.Merge(businessResultHealthTreatment);
						}
					}
					else
					{
						// Règle de validité de l'entité passée à travers la vue
						var businessResultHealthTreatment = Lanlavik.Porc.Core.Health.Inputs.HealthTreatmentRule.CheckHealthTreatment(
							e.EntityView.UpdatingEntity,
							businnessVeterinaryProducts.Value.ToList(),
							businessTherapeuticClasses.Value.ToList(),
							businessHealthReasons.Value.ToList(),
							healthThirds.ToList(),
							businessHealthUnits.Value.ToList());
						// Non-breeder path: the generic treatment rule, fed the same reference
						// lists.
						e.BusinessResult.Merge(businessResultHealthTreatment);
					}
				}
			}
		}

		/// <summary>
		/// Obtient ou définit la valeur de la propriété [IsBreederTreatment].
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<bool> IsBreederTreatment
		{
			get
			{
				// Read and write go through the base class with the static
				// IsBreederTreatmentProperty descriptor rather than a field on this class.
				return base.GetValue<global::System.Nullable<bool>>(IsBreederTreatmentProperty);
			}
			set
			{
				base.SetValue<global::System.Nullable<bool>>(IsBreederTreatmentProperty, value);
			}
		}
		/// <summary>
		/// Obtient ou définit la valeur de la propriété [IsBreederRequired].
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<bool> IsBreederRequired
		{
			get
			{
				// Checked with ?? false in both validators, so a null value behaves as not
				// required.
				return base.GetValue<global::System.Nullable<bool>>(IsBreederRequiredProperty);
			}
			set
			{
				base.SetValue<global::System.Nullable<bool>>(IsBreederRequiredProperty, value);
			}
		}
		/// <summary>
		/// Obtient ou définit la valeur de la propriété [BreederId].
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Guid> BreederId
		{
			get
			{
				// Feeds the breeder lookup, breeder validation, protocol lines and the copy onto
				// every line.
				return base.GetValue<global::System.Nullable<global::System.Guid>>(BreederIdProperty);
			}
			set
			{
				base.SetValue<global::System.Nullable<global::System.Guid>>(BreederIdProperty, value);
			}
		}
		/// <summary>
		/// Obtient ou définit la valeur de la propriété [Kind].
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::Lanlavik.Porc.Core.Health.TreatmentKind Kind
		{
			get
			{
				// Non-nullable; the handler on KindProperty pushes changes of this value to every
				// line and can clear the protocol.
				return base.GetValue<global::Lanlavik.Porc.Core.Health.TreatmentKind>(KindProperty);
			}
			set
			{
				base.SetValue<global::Lanlavik.Porc.Core.Health.TreatmentKind>(KindProperty, value);
			}
		}
		/// <summary>
		/// Obtient ou définit la valeur de la propriété [TreatmentDate].
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.DateTime> TreatmentDate
		{
			get
			{
				// Changes go through TreatmentDateProperty, whose Changing handler checks them
				// against the preference tolerances; a line's date can also fill this value while
				// it is empty.
				return base.GetValue<global::System.Nullable<global::System.DateTime>>(TreatmentDateProperty);
			}
			set
			{
				base.SetValue<global::System.Nullable<global::System.DateTime>>(TreatmentDateProperty, value);
			}
		}
		/// <summary>
		/// Obtient ou définit la valeur de la propriété [HealthReasonId].
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Guid> HealthReasonId
		{
			get
			{
				// Overwritten by the protocol's reason when a protocol is chosen, and copied onto
				// each line on validation.
				return base.GetValue<global::System.Nullable<global::System.Guid>>(HealthReasonIdProperty);
			}
			set
			{
				base.SetValue<global::System.Nullable<global::System.Guid>>(HealthReasonIdProperty, value);
			}
		}
		/// <summary>
		/// Obtient ou définit la valeur de la propriété [OperatorThirdId].
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Guid> OperatorThirdId
		{
			get
			{
				// Restricted by OperatorLookupInitialize; copied onto lines at creation from a
				// protocol and again on validation.
				return base.GetValue<global::System.Nullable<global::System.Guid>>(OperatorThirdIdProperty);
			}
			set
			{
				base.SetValue<global::System.Nullable<global::System.Guid>>(OperatorThirdIdProperty, value);
			}
		}
		/// <summary>
		/// Obtient ou définit la valeur de la propriété [PrescriberThirdId].
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Guid> PrescriberThirdId
		{
			get
			{
				// Overwritten by the protocol's prescriber when a protocol is chosen; the lookup
				// limits choices to veterinarians.
				return base.GetValue<global::System.Nullable<global::System.Guid>>(PrescriberThirdIdProperty);
			}
			set
			{
				base.SetValue<global::System.Nullable<global::System.Guid>>(PrescriberThirdIdProperty, value);
			}
		}
		/// <summary>
		/// Obtient ou définit la valeur de la propriété [ProtocolId].
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Guid> ProtocolId
		{
			get
			{
				// Setting a non-empty id triggers line creation through
				// ProtocolIdProperty_Changed; KindProperty_Changed may set it back to null.
				return base.GetValue<global::System.Nullable<global::System.Guid>>(ProtocolIdProperty);
			}
			set
			{
				base.SetValue<global::System.Nullable<global::System.Guid>>(ProtocolIdProperty, value);
			}
		}
		/// <summary>
		/// Obtient la liste de la propriété [PreloadedHealthTreatments].
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<PreloadedHealthTreatmentView> PreloadedHealthTreatments
		{
			get
			{
				// Get-only: the list is changed in place, for example through AddEntity when
				// protocol lines are built.
				return base.GetValue<ListView<PreloadedHealthTreatmentView>>(PreloadedHealthTreatmentsProperty);
			}
		}
	}
}
