/*
 * Drives the farrowing entry view: it checks and cross-fills the litter counts as they are typed,
 * fills lookup parameters from the navigation context, works out read-only rights and derived
 * labels, and runs the full check before save. The static constructor in the other half of the
 * class wires static handlers once for the type. Each handler then acts on e.EntityView, or, for
 * lookup and mortality-row events, hands off to the farrowing view that owns them. Sow,
 * localization and preference data are fetched again through the module's providers on every read.
 * Validation merges several BusinessResults, may ask the user to confirm, and then writes the
 * checked entity back with SetValues.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;

#endregion Namespaces

namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputBreedingFarrowing
{
    /// <summary>
    /// Vue d'une mise bas
    /// </summary>
    public partial class BreedingFarrowingView : EntityViewBase<BreedingFarrowing>
    {
        #region Propriétés
        /// <summary>
        /// Assigned in the static constructor together with the Execute and CanExecute handlers and
        /// the F4 key gesture. A single descriptor serves every view, and each view's own command
        /// is read through GetValue.
        /// </summary>
        public static readonly ViewCommandProperty<BreedingFarrowingView> TattooingCommandProperty;
        /// <summary>
        /// Backing value for FarrowingDateInitFake. While it is null, that property falls back to
        /// the computed FarrowingDateInit.
        /// </summary>
        private DateTime? _farrowingDateInitFake = null;

        #endregion Propriétés

        #region Méthodes privées

        #region Commande tatouages

        /// <summary>
        /// The IsReadOnly read here is the override further down, so the command also follows the
        /// module state and the sow's presence and last event, not just the base flag.
        /// </summary>
        private static void TattooingCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<BreedingFarrowingView> e)
        {
            //Si l'utilisateur n'est pas en saisie (lecture seule), il a pas le droit de modifier
            e.CanExecute = !(e.EntityView).IsReadOnly;
        }

        /// <summary>
        /// Returns this view's command instance from the shared TattooingCommandProperty
        /// descriptor. Bindings use this property to reach Execute and CanExecute.
        /// </summary>
        public ViewCommand TattooingCommand
        {
            get
            {
                return GetValue<ViewCommand>(TattooingCommandProperty);
            }
        }

        /// <summary>
        /// Does nothing for a farrowing with an empty Id. The tattooing dialog is keyed on this Id,
        /// so the record has to exist before tattoos can be attached to it.
        /// </summary>
        private static void TattooingCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<BreedingFarrowingView> e)
        {
            if (!GuidHelper.IsNullOrEmpty(e.EntityView.Id))
            {
                // A null LivebornNumber compares as not greater than 0, so a farrowing with no
                // live piglets never gets here. Because && short-circuits, the save through the
                // parent module's manager is only attempted when there are live piglets, and a
                // failed save stops the command.
                if (e.EntityView.LivebornNumber > 0 && (e.EntityView.ParentView as InputBreedingFarrowingModule).Manager.SaveExecutedDefault(sender))
                {
                    // The wait status is shown before any other tattooing form is closed and
                    // before the data is loaded.
                    Wait.ShowWaitStatus();
                    //Retrouver les données des tatouages si il y'en a
                    if (UIFormProxy<InputTattooingFarrowingFormProxy>.Instance.HasInstance())
                    {
                        // An instance of the tattooing form may already be open from an earlier
                        // use. The next line closes it if it is still showing, so that only the
                        // dialog opened below is on screen.
                        InputTattooingFarrowingForm inputTattooingFarrowingForm = UIFormProxy<InputTattooingFarrowingFormProxy>.Instance.GetInstance() as InputTattooingFarrowingForm;
                        if (inputTattooingFarrowingForm != null && UIManager.Instance.IsShowing(inputTattooingFarrowingForm))
                        {
                            inputTattooingFarrowingForm.Close();
                        }
                    }
                    // The form receives the farrowing Id and the view's module as its object
                    // provider. Everything after this call reloads the tattoos the dialog may have
                    // changed.
                    UIFormProxy<InputTattooingFarrowingFormProxy>.Instance.ShowDialog(new InputTattooingFarrowingFormParameter() { BreedingEventId = e.EntityView.Id, ObjectProvider = e.EntityView.Module });

                    //Mettre à jour le nombre de mort-nés, mâles et femelles tatouées dans la mise bas
                    BreedingFarrowing farrowing = new BreedingFarrowing();
                    // The farm and production unit come from the navigation context through
                    // GetValueOrDefault. If either is missing, Guid.Empty is passed instead of
                    // throwing.
                    BusinessResult<TattooingFarrowing> result = ServiceProviderHelper<ITattooingService>.Instance.LoadTattooingFarrowing(UserContext.Current.Specification.Id, e.EntityView.CurrentNavigationContext.FarmId.GetValueOrDefault(), e.EntityView.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(), e.EntityView.Id);
                    // If the load fails or returns no value, the loop is skipped. The initial
                    // values of the holder entity are still written to the view afterwards.
                    if (result.IsSuccess && result.Value != null)
                    {
                        // Enumerable.Union joins the female and male lists and drops duplicates by
                        // equality. A tattoo that appears in both lists is therefore counted only
                        // once.
                        foreach (Tattooing tattoo in result.Value.FemalesTattooings.Union(result.Value.MalesTattooings))
                        {
                            // The order of the tests matters. A stillborn tattoo is counted as
                            // stillborn whatever its sex. Only live tattoos are split by sex, and
                            // any sex other than Male is counted as female.
                            if (tattoo.IsStillborn)
                            {
                                farrowing.StillbornsTattooingNumber++;
                            }
                            else if (tattoo.Sex == Sex.Male)
                            {
                                farrowing.MalesTattooingNumber++;
                            }
                            else
                            {
                                farrowing.FemalesTattooingNumber++;
                            }
                            // Keeps the earliest mortality date by day. The first dated tattoo is
                            // compared against DateTime.MaxValue, so it always becomes the
                            // minimum. Example: dates on the 12th and then the 10th give the 12th
                            // first and then the 10th.
                            if (tattoo.PigletMortalityDate.HasValue && tattoo.PigletMortalityDate.Value.IsLessThan(farrowing.TattooingsMortalityMinDate.GetValueOrDefault(DateTime.MaxValue), DateComparisonType.Day))
                            {
                                farrowing.TattooingsMortalityMinDate = tattoo.PigletMortalityDate.Value;
                            }
                            // One sold or renewal tattoo is enough to set the flag. The loop never
                            // sets it back to false.
                            if (tattoo.IsSold || tattoo.IsRenewal)
                            {
                                farrowing.ExistBreederTattooing = true;
                            }
                        }
                    }
                    // The results are stored with SetValueWithoutEdit rather than through the
                    // setters. Through DependOn they refresh TattooingNumber, its tooltip, and
                    // FarrowingDateRightType through ExistBreederTattooing.
                    e.EntityView.SetValueWithoutEdit(StillbornsTattooingNumberProperty, farrowing.StillbornsTattooingNumber);
                    e.EntityView.SetValueWithoutEdit(MalesTattooingNumberProperty, farrowing.MalesTattooingNumber);
                    e.EntityView.SetValueWithoutEdit(FemalesTattooingNumberProperty, farrowing.FemalesTattooingNumber);
                    e.EntityView.SetValueWithoutEdit(TattooingsMortalityMinDateProperty, farrowing.TattooingsMortalityMinDate);
                    e.EntityView.SetValueWithoutEdit(ExistBreederTattooingProperty, farrowing.ExistBreederTattooing);
                }
            }
        }

        #endregion

        #endregion Méthodes privées

        #region Propriétés Fusion Preference

        /// <summary>
        /// Snapshot of the count and weight fields that depend on input preferences, taken by
        /// InitializeValuesWithPreference. The Kept, Mummified, Male and Female Changed handlers
        /// test these to decide whether a cleared field goes back to 0.
        /// </summary>
        public Nullable<int> InitialKeptNumber { get; set; }
        public Nullable<int> InitialMummifiedNumber { get; set; }
        public Nullable<int> InitialMaleLivebornNumber { get; set; }
        public Nullable<int> InitialFemaleLivebornNumber { get; set; }
        public Nullable<decimal> InitialLivebornTotalWeight { get; set; }

        /// <summary>
        /// Mémoriser les valeurs initiales des champs liés aux préférences de saisie
        /// </summary>
        public void InitializeValuesWithPreference()
        {
            // Called from the Initialized handler, so the snapshot holds the values as loaded or
            // as set by the defaults. It is not the value the user last typed.
            InitialMaleLivebornNumber = MaleLivebornNumber;
            InitialFemaleLivebornNumber = FemaleLivebornNumber;
            InitialMummifiedNumber = MummifiedNumber;
            InitialKeptNumber = KeptNumber;
            InitialLivebornTotalWeight = LivebornTotalWeight;
        }
        #endregion Propriétés Fusion Preference

        #region Constructeur
        /// <summary>
        /// The lookup is raised with the farrowing view it is bound to as sender, and that view
        /// fills the lookup parameters from its navigation context and current values.
        /// </summary>
        private static void OnLookupThird_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            // A sender of any other type is ignored. The handler is attached once for the type,
            // and the event is only passed on when the lookup belongs to a farrowing view.
            var view = sender as BreedingFarrowingView;
            if (view != null)
                view.LookupThird_Initialize(sender, e);
        }

        /// <summary>
        /// Same dispatch as the operator lookup, for the batch lookup bound to BatchIdProperty.
        /// </summary>
        private static void OnLookupBatch_Initialize(object sender, InitializeLookupModuleEventArgs<BatchBreedingEventParams> e)
        {
            var view = sender as BreedingFarrowingView;
            if (view != null)
                view.LookupBatch_Initialize(sender, e);
        }

        /// <summary>
        /// Same dispatch again, for the localization lookup bound to LocalizationIdProperty.
        /// </summary>
        private static void OnInputLocalizationLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            var view = sender as BreedingFarrowingView;
            if (view != null)
                view.InputLocalizationLookup_Initialize(sender, e);
        }

        /// <summary>
        /// The mortality-row descriptors are shared by every row, so each row's event is handed to
        /// the farrowing view that holds the row's list, and checked against its date and counts.
        /// </summary>
        private static void OnPigletMortalityDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PigletMortalityValue, PigletMortalityValueView, DateTime?> e)
        {
            // A row's Owner is taken to be the list, and the list's Owner the farrowing view. A
            // row with no owner, or one held by another kind of view, gets no farrowing checks at
            // all.
            var view = e.EntityView.Owner == null ? null : e.EntityView.Owner.Owner as BreedingFarrowingView;
            if (view != null)
                view.PigletMortalityDateProperty_Changing(sender, e);
        }

        /// <summary>
        /// Same owner chain as the date handler, so that a new mortality row gets its initial date
        /// from its own farrowing.
        /// </summary>
        private static void OnPigletMortalityValueViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<PigletMortalityValue, PigletMortalityValueView> e)
        {
            var view = e.EntityView.Owner == null ? null : e.EntityView.Owner.Owner as BreedingFarrowingView;
            if (view != null)
                view.PigletMortalityValueViewInstance_Initialized(sender, e);
        }

        /// <summary>
        /// Same owner chain, so that row validation reads the counts and date of the farrowing that
        /// holds the row.
        /// </summary>
        private static void OnPigletMortalityValueViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<PigletMortalityValue, PigletMortalityValueView> e)
        {
            var view = e.EntityView.Owner == null ? null : e.EntityView.Owner.Owner as BreedingFarrowingView;
            if (view != null)
                view.PigletMortalityValueViewInstance_Validating(sender, e);
        }

        /// <summary>
        /// Runs only when both the farrowing date and the proposed row date are set. The proposed
        /// date is written into the row's UpdatingEntity first, so the rule checks the new date,
        /// not the old one, against the farrowing date and WeaningPigletsAgeMax.
        /// </summary>
        void PigletMortalityDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PigletMortalityValue, PigletMortalityValueView, DateTime?> e)
        {
            if (FarrowingDate.HasValue)
            {
                if (e.ProposedValue.HasValue)
                {
                    e.EntityView.UpdatingEntity.Date = e.ProposedValue;
                    e.EntityView.CheckBusinessResult(PigletMortalityValueRule.CheckPigletMortalityDateAtFarrowing(e.EntityView.UpdatingEntity, FarrowingDate.Value, PreferenceLimit.WeaningPigletsAgeMax));
                }
            }
        }

        /// <summary>
        /// Gives a new mortality row its starting date. It uses the entered farrowing date, or, if
        /// that is missing, the estimate from the fertilizing covering or today.
        /// </summary>
        private void PigletMortalityValueViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<PigletMortalityValue, PigletMortalityValueView> e)
        {
            e.EntityView.PigletMortalityValueDateInit = FarrowingDate.HasValue ? FarrowingDate.Value : FarrowingDateInit;
        }

        /// <summary>
        /// Without a farrowing date, rows are not checked against the farrowing at all. The rule
        /// gets every row of the updating entity plus the liveborn, adopted and removed counts,
        /// with missing counts taken as 0.
        /// </summary>
        private void PigletMortalityValueViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<PigletMortalityValue, PigletMortalityValueView> e)
        {
            //Vérif préférence mortalité/sevrage
            if (FarrowingDate != null)
            {
                // The sum control below runs only if this rule reports success, so a failing row
                // does not also push up DeadNumber.
                if (e.EntityView.CheckBusinessResult(PigletMortalityValueRule.CheckPigletMortalityValueAtFarrowing(e.EntityView.Id, UpdatingEntity.PigletMortalityValues, PreferenceLimit, PreferenceInputProductionUnit.AdoptedRemovedDeadInputMode, FarrowingDate.Value, LivebornNumber.GetValueOrDefault(), AdoptedNumber.GetValueOrDefault(), RemovedNumber.GetValueOrDefault(), null, null, true)))
                {
                    //Controle somme des mortalitées
                    var mortalityNumberTotal = PigletMortalityValues.Sum(item => item.Number);
                    // Enumerable.Sum over nullable numbers skips rows with no number. Example:
                    // rows of 3, null and 1 give 4.
                    if (mortalityNumberTotal.HasValue)
                    {
                        // A DeadNumber that was never entered stays empty. Only an entered value
                        // can be raised.
                        if (DeadNumber.HasValue)
                        {
                            var deadNumberTmp = mortalityNumberTotal;
                            // The dead count is raised to match the rows, never lowered. Example:
                            // DeadNumber 2 with rows totalling 4 becomes 4, while DeadNumber 5
                            // stays 5. The assignment goes through DeadNumberProperty_Changing and
                            // its limit check.
                            if (DeadNumber.GetValueOrDefault() < deadNumberTmp.GetValueOrDefault())
                            {
                                DeadNumber = mortalityNumberTotal;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The HasDataTotal guard stops a second sum from being added to the mortality list if the
        /// instance is initialized again. The snapshot of the preference fields is taken after
        /// that.
        /// </summary>
        private static void BreedingFarrowingViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<BreedingFarrowing, BreedingFarrowingView> e)
        {
            if (!e.EntityView.PigletMortalityValues.HasDataTotal)
            {
                e.EntityView.PigletMortalityValues.DataTotal.AddSum("TotalPigletMortalityValuesNumber", PigletMortalityValueView.NumberProperty.Name);
                e.EntityView.PigletMortalityValues.DataTotal.InitTotals(e.EntityView.PigletMortalityValues);
            }
            e.EntityView.InitializeValuesWithPreference();
        }
        #endregion

        #region Propriétés générées

        /// <summary>
        /// Contexte de navigation courant du module des entrées mises bas
        /// </summary>
        public NavigationContext CurrentNavigationContext
        {
            // The navigation provider is resolved on every read. Many members below read
            // ProductionUnitId.Value, and Nullable.Value throws when the context has no production
            // unit, so one must be selected.
            get
            {
                return Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
            }
        }
        #endregion Propriétés générées

        #region Initialise les code pour les lookups

        /// <summary>
        /// Charger les éléments dans le lookup opérateur
        /// </summary>
        /// <param name="sender">Objet qui lance l'évènement</param>
        /// <param name="e">paramètres de l'évènement</param>
        private void LookupThird_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            // FarmId.Value also requires a farm in the context. The lookup offers only visible
            // third parties of the operator and employee types.
            e.Params.FarmId = CurrentNavigationContext.FarmId.Value;
            e.Params.ThirdTypes.Add(ThirdType.Operator);
            e.Params.ThirdTypes.Add(ThirdType.Employee);
            e.Params.OnlyVisible = true;
        }
        /// <summary>
        /// Charger les éléments dans le lookup batch de l'action
        /// </summary>
        /// <param name="sender">Objet qui lance l'évènement</param>
        /// <param name="e">paramètres de l'évènement</param>
        private void LookupBatch_Initialize(object sender, InitializeLookupModuleEventArgs<BatchBreedingEventParams> e)
        {
            // Passes the farrowing's own Id, batch and date so the lookup can offer batches for
            // this event. The covering date starts as null and the previous batch is always left
            // null here.
            e.Params.Id = Id;
            e.Params.ProductionUnitId = CurrentNavigationContext.ProductionUnitId.GetValueOrDefault();
            e.Params.Kind = BreedingEventKind.Farrowing;
            e.Params.BatchId = BatchId;
            e.Params.CoveringDate = null;
            e.Params.FarrowingDate = FarrowingDate;
            e.Params.PreviousBatchId = null;
            // The covering date is filled in only when a sow is loaded and a fertilizing covering
            // is found for it. Each read of Sow goes back through the data provider.
            if (this.Sow != null)
            {
                BreedingEvent fertilizeCovering = BreedingFarrowingRule.GetFertilizeCovering(this.UpdatingEntity, Sow);
                if (fertilizeCovering != null)
                {
                    e.Params.CoveringDate = fertilizeCovering.EventDate;
                }
            }
        }

        /// <summary>
        /// Charger les éléments dans le lookup localisation de l'action
        /// </summary>
        /// <param name="sender">Objet qui lance l'évènement</param>
        /// <param name="e">paramètres de l'évènement</param>
        private void InputLocalizationLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            // Value requires a production unit in the context. Only localizations of the
            // farrowing-sow sub-stage type are offered.
            e.Params.ProductionUnitId = CurrentNavigationContext.ProductionUnitId.Value;
            e.Params.SubStageTypes = new List<SubStageType>() { SubStageType.FarrowingSow };
        }
        #endregion Initialise les code pour les lookups

        #region Fonctions statiques

        /// <summary>
        /// Initialisation des valeurs par défaut
        /// </summary>
        private static void BreedingFarrowingViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<BreedingFarrowing, BreedingFarrowingView> e)
        {
            // Each new farrowing gets a fresh Guid. The tattooing command relies on this Id not
            // being empty.
            e.NewEntity.Id = Guid.NewGuid();

            // The starting counts depend on the input preferences of the current production unit,
            // which means one must be present in the navigation context.
            BreedingFarrowingRule.InitializeFarrowingNumbers(e.NewEntity, e.EntityView.PreferenceInputProductionUnit);
        }

        #endregion Fonctions statiques

        #region Etat read-only

        /// <summary>
        /// Renvoie vrai si la vue doit être en read-only
        /// </summary>
        public override bool IsReadOnly
        {
            // A read-only base value always wins. Otherwise, with a module, the view can be edited
            // during pre-load and while it is being added or modified.
            get
            {
                bool isReadOnly = base.IsReadOnly;
                // With no module, the base value is returned unchanged.
                if (!isReadOnly && Module != null)
                {
                    // In any other state, the sow's data decides whether the view can be edited.
                    if ((Module.States.IsActive(InputBreedingFarrowingModule.PreLoadState)) ||
                        (IsAdding) || (IsAdded) || (IsModifying) || (IsModified))
                    {
                        isReadOnly = false;
                    }
                    else if (Sow != null)
                    {
                        //[MIA-1005] Tous les utilisateurs : Impossible de saisir une mise bas suite à un avortement
                        BreederRangePresence entryPresence = BreederRule.GetPresence(CurrentNavigationContext.ProductionUnitId.Value, Sow.Presences);
                        // Takes the sow's latest event by date. OrderByDescending is stable, so
                        // among events on the same date the one listed first wins.
                        BreedingEvent lastEvent = Sow.Events.OrderByDescending(item => item.EventDate).FirstOrDefault();
                        //[MIA-107] quand on saisit une mise bas sur un événement autre qu'une mise bas, la date est rendue en lecture seule
                        isReadOnly = entryPresence.OutputDate.HasValue || (lastEvent != null && !GuidHelper.IsEqual(lastEvent.Id, Id));
                        //[MIA-107] fin
                    }
                    else
                    {
                        // With no sow selected, nothing from the sow's history can lock the view,
                        // so it stays editable.
                        isReadOnly = false;
                    }
                }
                return isReadOnly;
            }
            set
            {
                // The setter only changes the base flag. The getter can still give true or false
                // depending on state and sow.
                base.IsReadOnly = value;
            }
        }

        #endregion Etat read-only

        #region DataTrigger pour droits read-only

        /// <summary>
        /// Renvoie le RightType pour Sow
        /// </summary>
        [DependOn("IsAdding")]
        [DependOn("IsAdded")]
        public RightType SowRightType
        {
            // The sow can be chosen only while a new farrowing is being added. For an existing
            // farrowing the sow field is always read-only.
            get
            {
                if (IsAdding || IsAdded)
                {
                    return RightType.Input;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
        }

        /// <summary>
        /// Renvoie le RightType pour batch
        /// </summary>
        [DependOn("FarrowingDate")]
        [DependOn("IsReadOnly")]
        public RightType BatchRightType
        {
            get
            {
                // The batch stays read-only until a farrowing date exists, since the batch lookup
                // and batch check both use that date.
                return RightTypeHelper.ReadOnlyToRightType(IsReadOnly || FarrowingDate == null);
            }
        }

        /// <summary>
        /// Renvoie le RightType pour FarrowingDate
        /// </summary>
        [DependOn("ExistChild")]
        [DependOn("ExistBreederTattooing")]
        [DependOn("IsReadOnly")]
        public RightType FarrowingDateRightType
        {
            get
            {
                // The date is locked when children or breeder tattooings exist. A null flag counts
                // as false, so a flag that was never loaded does not lock the date.
                return RightTypeHelper.ReadOnlyToRightType(IsReadOnly || ((ExistChild ?? false) || (ExistBreederTattooing ?? false)));
            }
        }

        #endregion DataTrigger pour droits read-only

        #region Référence sur l'entité liée

        /// <summary>
        /// Renvoyer l'entité Localization correspondant à l'identifiant LocalizationId
        /// </summary>
        [DependOn("LocalizationId")]
        public Localization Localization
        {
            get
            {
                // Returns null for an empty Id. A failed load also returns null without reporting
                // any error.
                if (GuidHelper.IsNullOrEmpty(LocalizationId))
                    return null;

                BusinessResult<Localization> result = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(LocalizationId.Value);

                if (result.IsSuccess)
                    return result.Value;
                else
                    return null;
            }
        }

        /// <summary>
        /// Retourne les données de la truie
        /// </summary>
        [DependOn("SowId")]
        public FarrowingSow Sow
        {
            get
            {
                // Returns null for an empty SowId. Otherwise the sow is loaded for the current
                // production unit on every read, so the data is fresh but loaded again for each
                // access.
                if (GuidHelper.IsNullOrEmpty(SowId))
                {
                    return null;
                }

                return Module.InstanceFor<FarrowingSowDataProvider>(FarrowingSowDataProvider.Description).LoadSow(CurrentNavigationContext.ProductionUnitId.Value, SowId);
            }
        }

        /// <summary>
        /// Retourne le libellé du dernier événement de la truie
        /// </summary>
        [DependOn("SowId")]
        public string LastEvent
        {
            get
            {
                // Stays empty when no sow is loaded.
                string result = string.Empty;
                if (Sow != null)
                {
                    // Looks at the last event of the sow's last parity, while the presence
                    // describes her entry into the current production unit.
                    BreedingEvent lastEvent = BreedingFarrowingRule.GetLastEventLastParity(Sow.Events);
                    BreederRangePresence entryPresence = BreederRule.GetPresence(CurrentNavigationContext.ProductionUnitId.Value, Sow.Presences);
                    // A sow counts as fast breeding when the relevant parity is above 1 or when
                    // she has any adoption event. The parity is that of the last event, or the
                    // entry parity when there is none. Example: entry parity 1 with no events and
                    // no adoption gives false.
                    bool isFastBreeding = (lastEvent == null ? entryPresence.EntryParity : lastEvent.Parity) > 1 || Sow.Events.Exists(item => item.Kind == BreedingEventKind.Adoption);
                    // Without a last event, the label is built from the presence alone, with the
                    // event arguments passed as null.
                    if (lastEvent != null)
                        result = SowRule.GetLastEventLabel(entryPresence.EntryParity, isFastBreeding, entryPresence.EntryDate, lastEvent.Kind, lastEvent.Nature, lastEvent.EventDate, lastEvent.Parity, entryPresence.OutputDate);
                    else
                        result = SowRule.GetLastEventLabel(entryPresence.EntryParity, isFastBreeding, entryPresence.EntryDate, null, null, null, null, entryPresence.OutputDate);
                }

                return result;
            }
        }

        /// <summary>
        /// Retourne le solde du nombre de nés vivants
        /// </summary>
        [DependOn("LivebornNumber")]
        [DependOn("AdoptedNumber")]
        [DependOn("RemovedNumber")]
        [DependOn("DeadNumber")]
        public int Balance
        {
            get
            {
                // Missing counts are passed as 0, and the final argument is always 0. Every
                // DependOn source refreshes Balance and, through it, BalanceLabel.
                return BreedingFarrowingRule.CalculateBalance(LivebornNumber.GetValueOrDefault(0), DeadNumber.GetValueOrDefault(0), AdoptedNumber.GetValueOrDefault(0), RemovedNumber.GetValueOrDefault(0), 0);
            }
        }
        /// <summary>
        /// Retourne un libellé pour le solde
        /// </summary>
        [DependOn("Balance")]
        public string BalanceLabel
        {
            get
            {
                // The resource string is formatted with the balance number.
                return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Farrowings.InputBreedingFarrowingForm.BalanceNumber", Balance);
            }
        }

        /// <summary>
        /// Accès à la valeur autorisée pour le balance
        /// </summary>
        [DependOn("IsReadOnly")]
        public RightType BalanceRightType
        {
            get
            {
                // Returns None for a read-only view and ReadOnly otherwise. The balance is never
                // given Input rights.
                return IsReadOnly ? RightType.None : RightType.ReadOnly;
            }
        }
        /// <summary>
        /// Retourne le poids moyen des nés vivants
        /// </summary>
        [DependOn("LivebornNumber")]
        [DependOn("LivebornTotalWeight")]
        public decimal? LivebornAverageWeight
        {
            get
            {
                // Both the count and the total weight must be present. Otherwise no average is
                // computed and the label below is empty.
                if (LivebornNumber.HasValue && LivebornTotalWeight.HasValue)
                {
                    return BreedingFarrowingRule.GetLivebornAverageWeight(LivebornNumber.Value, LivebornTotalWeight.Value);
                }
                return null;
            }
        }

        /// <summary>
        /// Retourne un libellé du poids moyen des nés vivants
        /// </summary>
        [DependOn("LivebornAverageWeight")]
        public String LivebornAverageWeightLabel
        {
            get
            {
                // With no average, the label is an empty string rather than a formatted zero.
                if (LivebornAverageWeight.HasValue)
                    return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Farrowings.InputBreedingFarrowingForm.LivebornAverageWeight", LivebornAverageWeight);
                return string.Empty;
            }
        }

        /// <summary>
        /// Lets a caller replace the initial farrowing date. Setting it back to null brings back
        /// the computed FarrowingDateInit.
        /// </summary>
        public DateTime? FarrowingDateInitFake
        {
            get
            {
                if (_farrowingDateInitFake == null)
                {
                    return FarrowingDateInit;
                }
                else
                {
                    return _farrowingDateInitFake;
                }
            }
            set
            {
                _farrowingDateInitFake = value;
            }
        }

        /// <summary>
        /// Retourne la date d'initialisation du champs de la date de mise bas si il n'y a pas de date de mise bas renseigné
        /// </summary>
        [DependOn("SowId")]
        public DateTime FarrowingDateInit
        {
            get
            {
                // Defaults to today when no sow is loaded or when no fertilizing covering is
                // found.
                DateTime result = DateTime.Today;
                if (Sow != null)
                {
                    //Retrouver la dernière saillie fécondante
                    BreedingEvent fertilizeCovering = BreedingFarrowingRule.GetFertilizeCovering(UpdatingEntity, Sow);
                    if (fertilizeCovering != null)
                    {
                        // The expected farrowing date comes from the covering date and the average
                        // covering-to-farrowing interval, with 0 used when the preference has no
                        // value. The cast requires the covering event to have a date.
                        result = SowRule.CalculateFarrowingDate((DateTime)fertilizeCovering.EventDate, PreferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(0));
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Retourne le numéro registre à trier
        /// </summary>
        [DependOn("SowId")]
        public string RegisterNoForSort
        {
            get
            {
                // Tests SowId, not Sow, and then reads Sow.RegisterNo from the freshly loaded sow.
                // Returns null when no sow is selected.
                if (!GuidHelper.IsNullOrEmpty(SowId))
                {
                    return BreederRule.RegisterNoForSort(Sow.RegisterNo);
                }
                return null;
            }
        }

        /// <summary>
        /// Retourne le nombre de tatouages saisis
        /// </summary>
        [DependOn("FemalesTattooingNumber")]
        [DependOn("MalesTattooingNumber")]
        [DependOn("StillbornsTattooingNumber")]
        public int TattooingNumber
        {
            get
            {
                // Missing counts add 0. Example: 3 female, 4 male and 1 stillborn tattoos give 8.
                return FemalesTattooingNumber.GetValueOrDefault(0) + MalesTattooingNumber.GetValueOrDefault(0) + StillbornsTattooingNumber.GetValueOrDefault(0);
            }
        }

        /// <summary>
        /// Retourne le message à afficher en info bulle du nombre de tatouages saisis
        /// </summary>
        [DependOn("FemalesTattooingNumber")]
        [DependOn("MalesTattooingNumber")]
        [DependOn("StillbornsTattooingNumber")]
        public string TattooingNumberToolTip
        {
            get
            {
                // The stillborn variant of the tooltip is used only when at least one stillborn
                // tattoo exists. Otherwise only the female and male counts are shown.
                if (StillbornsTattooingNumber.GetValueOrDefault() > 0)
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Farrowings.InputBreedingFarrowingForm.TattooingNumberLabelMN", FemalesTattooingNumber.GetValueOrDefault(), MalesTattooingNumber.GetValueOrDefault(), StillbornsTattooingNumber.GetValueOrDefault());
                }
                else
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Farrowings.InputBreedingFarrowingForm.TattooingNumberLabel", FemalesTattooingNumber.GetValueOrDefault(), MalesTattooingNumber.GetValueOrDefault());
                }
            }
        }

        /// <summary>
        /// Comes from the default breeding preference context and does not depend on the production
        /// unit, which is why the static handlers can read it directly.
        /// </summary>
        public static PreferenceLimit PreferenceLimit
        {
            get { return UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit; }
        }

        /// <summary>
        /// This and the two properties below are resolved again on every read for the current
        /// production unit, so a production unit must be selected.
        /// </summary>
        public PreferenceBatchesManagement PreferenceBatchesManagement
        {
            get { return UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(CurrentNavigationContext.ProductionUnitId.Value); }
        }

        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            get { return UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceInputProductionUnit(CurrentNavigationContext.ProductionUnitId.Value); }
        }

        public PreferenceAverageValue PreferenceAverageValue
        {
            get { return UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceAverageValue(CurrentNavigationContext.ProductionUnitId.Value); }
        }

        #endregion Référence sur l'entité liée

        #region Validating and Changing

        /// <summary>
        /// A cleared date is not checked. The date is first checked against today using the maximum
        /// and warning tolerances from the specification preference.
        /// </summary>
        private static void FarrowingDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingFarrowing, BreedingFarrowingView, DateTime?> e)
        {
            if (e.ProposedValue.HasValue)
            {
                // Contrôle de la date du jour avec valeurs de la préférence spécification
                BusinessResult mergedResult = new BusinessResult();
                BusinessResult<PreferenceSpecification> preferenceSpecification = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();
                mergedResult.Merge(preferenceSpecification);
                // If the preference could not be loaded, its failure stays in the merged result
                // and the tolerance check is skipped, because Value would not be usable.
                if (mergedResult.IsSuccess)
                {
                    mergedResult.Merge(CheckRule.CheckCurrentDate(e.ProposedValue.Value, preferenceSpecification.Value.FarrowingDateToleranceMax, preferenceSpecification.Value.FarrowingDateToleranceMaxWarning));
                }

                // The sow-related checks run only when the checks so far succeeded and a sow is
                // selected.
                if (mergedResult.IsSuccess && !GuidHelper.IsNullOrEmpty(e.EntityView.SowId))
                {
                    BreedingEvent fertilizeCovering = BreedingFarrowingRule.GetFertilizeCovering(e.EntityView.UpdatingEntity, e.EntityView.Sow);
                    BreedingEvent previousFarrowing = BreedingFarrowingRule.GetPreviousFarrowing(e.EntityView.UpdatingEntity, e.EntityView.Sow);

                    // Checks the date against the sow's birth date, her fertilizing covering and
                    // any previous farrowing date. The rule receives the negation of the
                    // recalculate-covering preference. Parity.Value requires a parity once a sow
                    // is selected.
                    mergedResult.Merge(BreedingFarrowingRule.CheckFarrowingDate(e.ProposedValue.Value, e.EntityView.Parity.Value, e.EntityView.Sow.BirthDate, fertilizeCovering, previousFarrowing == null ? null : previousFarrowing.EventDate, PreferenceLimit, !(e.EntityView.PreferenceInputProductionUnit.IsCoveringDateRecalculateFromFarrowingDate), e.EntityView.PreferenceInputProductionUnit.IsInputCoveringEvent));
                }

                // Reports everything merged so far in one call, so tolerance messages and sow
                // messages appear together.
                e.EntityView.CheckBusinessResult(mergedResult);
            }
        }

        /// <summary>
        /// After a date change, existing mortality rows get the same starting date that new rows
        /// would get.
        /// </summary>
        private static void FarrowingDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingFarrowing, BreedingFarrowingView, DateTime?> e)
        {
            if (!EnumerableHelper.IsNullOrEmpty<PigletMortalityValueView>(e.EntityView.PigletMortalityValues))
            {
                //Mettre à jour la date d'initialisation des mortalités porcelets
                foreach (PigletMortalityValueView pigletMortalityValue in e.EntityView.PigletMortalityValues)
                {
                    pigletMortalityValue.PigletMortalityValueDateInit = e.EntityView.FarrowingDate.HasValue ? e.EntityView.FarrowingDate.Value : e.EntityView.FarrowingDateInit;
                }
            }
        }

        /// <summary>
        /// Only a value that is entered is checked, and only when the preference sets a maximum.
        /// Example: with a maximum of 20, a proposed 21 raises the error with 20 as its parameter.
        /// </summary>
        private static void KeptNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingFarrowing, BreedingFarrowingView, Int32?> e)
        {
            if (e.ProposedValue.HasValue)
            {
                //Vérif du total et limite à 99
                if (PreferenceLimit.TotalBornAndMummifiedNumberMax != null && e.ProposedValue > PreferenceLimit.TotalBornAndMummifiedNumberMax)
                {
                    e.EntityView.CheckBusinessError(BusinessErrorKindsCore.Farrowing.KeptNumberTotalBornAndMummifiedMax, "Core.Breeding.Inputs.Farrowings.Errors.KeptNumberTotalBornAndMummifiedMax", PreferenceLimit.TotalBornAndMummifiedNumberMax.Value);
                }
            }
        }

        /// <summary>
        /// The dead count, like the liveborn, stillborn, adopted and removed counts below, is
        /// checked against the preference limits by the farrowing rule. A cleared value is not
        /// checked.
        /// </summary>
        private static void DeadNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingFarrowing, BreedingFarrowingView, Int32?> e)
        {
            if (e.ProposedValue.HasValue)
            {
                e.EntityView.CheckBusinessResult(BreedingFarrowingRule.CheckDeadNumber(e.ProposedValue.Value, PreferenceLimit));
            }
        }

        /// <summary>
        /// Same pattern for the liveborn count. The third argument is always true.
        /// </summary>
        private static void LivebornNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingFarrowing, BreedingFarrowingView, Int32?> e)
        {
            if (e.ProposedValue.HasValue)
            {
                e.EntityView.CheckBusinessResult(BreedingFarrowingRule.CheckLivebornNumber(e.ProposedValue.Value, PreferenceLimit, true));
            }
        }

        /// <summary>
        /// The stillborn check also receives the production unit's input preferences.
        /// </summary>
        private static void StillbornNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingFarrowing, BreedingFarrowingView, Int32?> e)
        {
            if (e.ProposedValue.HasValue)
            {
                e.EntityView.CheckBusinessResult(BreedingFarrowingRule.CheckStillbornNumber(e.ProposedValue.Value, e.EntityView.PreferenceInputProductionUnit, PreferenceLimit, true));
            }
        }

        /// <summary>
        /// Same pattern for the adopted count, which is checked against the limits only.
        /// </summary>
        private static void AdoptedNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingFarrowing, BreedingFarrowingView, Int32?> e)
        {
            if (e.ProposedValue.HasValue)
            {
                e.EntityView.CheckBusinessResult(BreedingFarrowingRule.CheckAdoptedNumber(e.ProposedValue.Value, PreferenceLimit));
            }
        }

        /// <summary>
        /// Same pattern for the removed count, which is checked against the limits only.
        /// </summary>
        private static void RemovedNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingFarrowing, BreedingFarrowingView, Int32?> e)
        {
            if (e.ProposedValue.HasValue)
            {
                e.EntityView.CheckBusinessResult(BreedingFarrowingRule.CheckRemovedNumber(e.ProposedValue.Value, PreferenceLimit));
            }
        }

        /// <summary>
        /// Loads the proposed sow for the current production unit before the value is accepted. An
        /// empty Id, or a sow the provider does not find, goes unchecked.
        /// </summary>
        private static void SowIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingFarrowing, BreedingFarrowingView, Guid> e)
        {
            if (!GuidHelper.IsNullOrEmpty(e.ProposedValue))
            {
                FarrowingSow farrowingSow = e.EntityView.Module.InstanceFor<FarrowingSowDataProvider>(FarrowingSowDataProvider.Description).LoadSow(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, e.ProposedValue);

                if (farrowingSow != null)
                {
                    e.EntityView.CheckBusinessResult(BreedingFarrowingRule.CheckSow(farrowingSow));
                }
            }
        }

        /// <summary>
        /// The whole check is skipped while the module is in its pre-load state.
        /// </summary>
        private static void BreedingFarrowingViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<BreedingFarrowing, BreedingFarrowingView> e)
        {
            if (!e.EntityView.Module.States.IsActive(InputBreedingFarrowingModule.PreLoadState))
            {
                BusinessResult mergedResult = new BusinessResult();
                // UpdatingEntity is checked and may be changed below, for example
                // ForceCoveringCreation. It is copied back onto the view at the end.
                BreedingFarrowing farrowing = e.EntityView.UpdatingEntity;

                //Retrouver les données de la truie
                FarrowingSow farrowingSow = CloneableManager.DeepCopy(e.EntityView.Sow);

                #region Ctrl GC de sorties vérifier si leur planification doit être modifiée
                //Passer toutes les batchs pour vérifier si il faut modifier leur planification de sortie

                #region Retrouver les données des GCs concerné par l'action
                Dictionary<Guid, BatchSchedule> dicBatchScheduleIds = new Dictionary<Guid, BatchSchedule>();

                // The schedule keys are every production unit in which the sow has events, plus
                // the current one. Distinct and the Contains test keep keys unique, which
                // Dictionary.Add requires. With no sow, the dictionary stays empty.
                List<Guid> prodUnitIds = null;
                if (farrowingSow != null)
                {
                    prodUnitIds = farrowingSow.Events.Select(item => item.ProductionUnitId).Distinct().ToList();
                    if (!prodUnitIds.Contains(e.EntityView.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault()))
                    {
                        prodUnitIds.Add(e.EntityView.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault());
                    }
                    foreach (Guid prodUinitId in prodUnitIds)
                    {
                        //J'ai pris ce test pour pas mettre des GC null dans le dico batchs dans le cas où l'operation engendrave une erreur de GC peut être ce test est dangereux mais je sais pas a quel genre d'erreurs je m'expose
                        BusinessResult<BatchSchedule> batchResult = e.EntityView.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatchSchedule(UserContext.Current.Specification.Id, prodUinitId);
                        // A failed schedule load is merged into the result, but only successful,
                        // non-null schedules are added to the dictionary.
                        mergedResult.Merge(batchResult);
                        if (batchResult.IsSuccess && batchResult.Value != null)
                        {
                            //Ajouter le GC
                            dicBatchScheduleIds.Add(prodUinitId, batchResult.Value);
                        }
                    }
                }
                #endregion Retrouver les données des GCs concerné par l'action

                //Controle les données entrées
                mergedResult.Merge(BreedingFarrowingRule.Check(farrowing, farrowingSow, e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, e.EntityView.PreferenceInputProductionUnit, PreferenceLimit, e.EntityView.PreferenceAverageValue, dicBatchScheduleIds, true));

                //Suite a la modification de date de mise bas il faut recréé la saillie si on la supprime
                if (mergedResult.HasViolations(BusinessErrorKindsCore.Farrowing.CannotCreateCoveringWithoutForced))
                {
                    // Reached when the rule refuses to create a covering unless forced. A covering
                    // date is worked back from the farrowing date and the average interval, which
                    // requires the farrowing date to be set.
                    DateTime newCoveringDate = SowRule.CalculateCoveringDate(farrowing.FarrowingDate.Value, e.EntityView.PreferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(0));
                    BreedingEvent previousCovering = BreedingFarrowingRule.GetPreviousEvent(farrowing, farrowingSow);
                    BreederRangePresence entryPresence = BreederRule.GetPresence(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, farrowingSow.Presences);

                    // The confirmation shows the new covering date, the days since the previous
                    // covering or, failing that, since entry, and a label for that earlier event.
                    if (DialogBox.Confirm("Core.Breeding.Inputs.Farrowings.InputBreedingFarrowingForm.AskCreateCovering",
                        newCoveringDate,
                        newCoveringDate.Subtract(previousCovering != null ? previousCovering.EventDate.Value : entryPresence.EntryDate).Days,
                        BreederRule.GetLastEventKindLabel(entryPresence.EntryDate, previousCovering != null ? previousCovering.EventDate : null, previousCovering != null ? (BreedingEventKind?)previousCovering.Kind : null, previousCovering != null ? (BreedingEventNature?)previousCovering.Nature : null, entryPresence.OutputDate)) == System.Windows.MessageBoxResult.OK)
                    {
                        // On confirmation, the flag forces the covering to be created. The check
                        // then runs again and replaces the merged result, so only the second run's
                        // outcome is carried forward. Cancelling leaves the violation in place.
                        farrowing.ForceCoveringCreation = true;

                        //On relance le controle avec la mise a jour de la saillie
                        //Controle les données entrées
                        mergedResult = BreedingFarrowingRule.Check(farrowing, farrowingSow, e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, e.EntityView.PreferenceInputProductionUnit, PreferenceLimit, e.EntityView.PreferenceAverageValue, dicBatchScheduleIds, true);
                    }
                }

                //Si pas de violations controle si la saillie fécondante concerne des groupes internes où la date de saillie est modifiée pour les saillies successives il faut modifier leur planification 
                if (mergedResult.IsSuccess)
                {
                    // Runs only when the checks so far succeeded. It asks the batch provider to
                    // check this farrowing, with the covering date and previous batch taken from
                    // the fertilizing covering when one exists.
                    BreedingEvent fertilizeCovering = BreedingFarrowingRule.GetFertilizeCovering(farrowing, farrowingSow);
                    BatchBreedingEventParams batchCoveringParams = null;
                    // With no fertilizing covering, the covering date and the previous batch are
                    // both sent as null.
                    if (fertilizeCovering == null)
                    {
                        //Envoyer un code batch à vide
                        batchCoveringParams = new BatchBreedingEventParams()
                        {
                            Id = farrowing.Id,
                            Kind = BreedingEventKind.Farrowing,
                            Nature = BreedingEventNature.Observed,
                            BatchId = farrowing.BatchId,
                            CoveringDate = null,
                            FarrowingDate = farrowing.FarrowingDate,
                            WeaningDate = null,
                            PreviousBatchId = null
                        };
                    }
                    else
                    {
                        batchCoveringParams = new BatchBreedingEventParams()
                        {
                            Id = farrowing.Id,
                            Kind = BreedingEventKind.Farrowing,
                            Nature = BreedingEventNature.Observed,
                            BatchId = farrowing.BatchId,
                            CoveringDate = fertilizeCovering.EventDate,
                            FarrowingDate = farrowing.FarrowingDate,
                            WeaningDate = null,
                            PreviousBatchId = fertilizeCovering.BatchId
                        };
                    }
                    List<BatchBreedingEventParams> paramBatches = new List<BatchBreedingEventParams>() { batchCoveringParams };
                    BusinessResult<List<Guid>> resultBatches = e.EntityView.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).CheckBatches(UserContext.Current.Specification.Id, e.EntityView.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(), paramBatches);
                    // Batch violations are attached to BatchId, so they show up on the batch
                    // field.
                    mergedResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => farrowing.BatchId, resultBatches));
                }

                #endregion

                // Collects the totals for the liveborn, mummified and stillborn categories, but
                // only for counts that were entered. The piglet remarks are then checked against
                // these totals.
                Dictionary<RemarksCategoryControlField, decimal> dicRemarkCategoryAndTotal = new Dictionary<RemarksCategoryControlField, decimal>();

                if (e.EntityView.LivebornNumber != null)
                {
                    dicRemarkCategoryAndTotal.Add(RemarksCategoryControlField.LivebornNumber, e.EntityView.LivebornNumber.Value);
                }

                if (e.EntityView.MummifiedNumber != null)
                {
                    dicRemarkCategoryAndTotal.Add(RemarksCategoryControlField.MummifiedNumber, e.EntityView.MummifiedNumber.Value);
                }

                if (e.EntityView.StillbornNumber != null)
                {
                    dicRemarkCategoryAndTotal.Add(RemarksCategoryControlField.StillbornNumber, e.EntityView.StillbornNumber.Value);
                }

                mergedResult.Merge(e.EntityView.PigletsRemarkValues.CheckCategoryTotals(dicRemarkCategoryAndTotal));

                //Vérif traitement porcelets à supprimer si présence d'un traitement à une date < date de mise bas
                if (mergedResult.IsSuccess)
                {
                    // When a piglet treatment falls before the farrowing day, the user is asked
                    // whether it may be removed. Refusing adds an error on the farrowing date.
                    if (e.EntityView.Entity.MinPigletHealthTreatmentDate.IsLessThan(e.EntityView.FarrowingDate, DateComparisonType.Day) &&
                        DialogBox.Confirm("Core.Breeding.Inputs.Farrowings.InputBreedingFarrowingForm.PigletTreatmentDeleteConfirmMessage") != System.Windows.MessageBoxResult.OK)
                    {
                        mergedResult.AddError(() => e.EntityView.FarrowingDate, BusinessErrorKindsCore.Farrowing.FarrowingDateInvalid, "Core.Breeding.Inputs.Farrowings.Errors.PigletTreatmentMinDate", e.EntityView.Entity.MinPigletHealthTreatmentDate);
                    }
                }
                //Vérif traitement avec effectif supérieur au solde
                if (mergedResult.IsSuccess)
                {
                    FarrowingPigletHealthTreatment farrowingPigletHealthTreatmentError = null;
                    // Only treatments on or after the farrowing day are compared with the number
                    // of piglets left at their date. That number is worked out from liveborn,
                    // adopted and mortality rows, with no weaning.
                    foreach (FarrowingPigletHealthTreatment farrowingPigletHealthTreatment in e.EntityView.Entity.PigletHealthTreatments.Where(item => item.TreatmentDate.IsGreaterThanOrEqualTo(e.EntityView.FarrowingDate, DateComparisonType.Day)))
                    {
                        DateTime treatmentDate = farrowingPigletHealthTreatment.TreatmentDate;
                        List<PigletMortalityValue> mortalitiesList = e.EntityView.UpdatingEntity.PigletMortalityValues;
                        int? pigletNumberOrigin = e.EntityView.LivebornNumber;
                        int pigletAdoptedNumber = e.EntityView.AdoptedNumber.GetValueOrDefault();
                        DateTime? weaningDate = null;
                        int? pigletWeanedNumber = null;
                        int nbBalance = HealthRule.GetPigletBalanceAtTreatmentDate(treatmentDate, mortalitiesList, pigletNumberOrigin, pigletAdoptedNumber, weaningDate, pigletWeanedNumber);
                        // The user is asked only about the first treatment that is over the
                        // balance. Refusing records that treatment, and no further questions are
                        // asked after that.
                        if (farrowingPigletHealthTreatment.PigletNumber > nbBalance && farrowingPigletHealthTreatmentError == null)
                        {
                            if (DialogBox.Confirm("Core.Breeding.Inputs.Farrowings.InputBreedingFarrowingForm.PigletTreatmentNumberAdjustConfirmMessage", nbBalance) != System.Windows.MessageBoxResult.OK)
                            {
                                //On memorise le traitement pour generer le bloquant
                                farrowingPigletHealthTreatmentError = farrowingPigletHealthTreatment;
                            }
                        }
                        else if (farrowingPigletHealthTreatmentError != null)
                        {
                            //Si on a déjà une erreur trouvé on test si le traitement courant n'est pas protimier
                            if (farrowingPigletHealthTreatment.PigletNumber > farrowingPigletHealthTreatmentError.PigletNumber ||
                                (farrowingPigletHealthTreatment.PigletNumber == farrowingPigletHealthTreatmentError.PigletNumber && farrowingPigletHealthTreatment.TreatmentDate.IsGreaterThan(farrowingPigletHealthTreatmentError.TreatmentDate, DateComparisonType.Day)))
                            {
                                //on met a jour l'erreur
                                farrowingPigletHealthTreatmentError = farrowingPigletHealthTreatment;
                            }
                        }
                    }
                    if (farrowingPigletHealthTreatmentError != null)
                    {
                        // The error is placed on LivebornNumber and gives the number and date of
                        // the treatment that was kept.
                        mergedResult.AddError(() => e.EntityView.LivebornNumber, BusinessErrorKindsCore.Farrowing.LivebornNumberInvalid, "Core.Breeding.Inputs.Farrowings.Errors.PigletTreatmentRemainingNumber", farrowingPigletHealthTreatmentError.PigletNumber, farrowingPigletHealthTreatmentError.TreatmentDate);
                    }
                }

                // Everything is reported before the entity is written back, so the view shows the
                // violations together with the values that were checked.
                e.EntityView.CheckBusinessResult(mergedResult);

                //Réaffecter à la vue les valeurs de la mise bas contrôlée
                e.EntityView.SetValues(farrowing, true);
            }
        }

        /// <summary>
        /// Runs for every trigger, not just user input. It fills in the other sex and the stillborn
        /// or total from the new liveborn count, and does nothing when the count is cleared.
        /// </summary>
        private static void LivebornNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingFarrowing, BreedingFarrowingView, Int32?> e)
        {
            Int32? currentValue = e.CurrentValue;
            if (currentValue.HasValue)
            {
                // When neither sex is typed in, females follow the male count. Example: 14
                // liveborn with 6 males gives 8 females.
                if (e.EntityView.PreferenceInputProductionUnit.IsInputMaleLiveborn == false && e.EntityView.PreferenceInputProductionUnit.IsInputFemaleLiveborn == false && e.EntityView.MaleLivebornNumber.HasValue)
                {
                    //Mettre à jour les femelles nées vivantes si préférences d'saisie inférée
                    e.EntityView.FemaleLivebornNumber = e.CurrentValue.Value - e.EntityView.MaleLivebornNumber.Value;
                }
                else if (e.EntityView.PreferenceInputProductionUnit.IsInputMaleLiveborn && e.EntityView.MaleLivebornNumber.HasValue)
                {
                    //Mettre à jour les femelles nées vivantes si saisi des mâles manuellement
                    e.EntityView.FemaleLivebornNumber = e.CurrentValue.Value - e.EntityView.MaleLivebornNumber.Value;
                }
                else if (e.EntityView.PreferenceInputProductionUnit.IsInputFemaleLiveborn && e.EntityView.FemaleLivebornNumber.HasValue)
                {
                    //Mettre à jour les mâles nées vivantes si saisi des femelles vivants manuellement
                    e.EntityView.MaleLivebornNumber = e.CurrentValue.Value - e.EntityView.FemaleLivebornNumber.Value;
                }

                // When the total born is an input, it takes priority and the stillborn count is
                // derived. Example: a total of 15 with 14 liveborn gives 1 stillborn. Otherwise an
                // entered stillborn count sets the total.
                if (e.EntityView.PreferenceInputProductionUnit.IsInputTotalBorn && e.EntityView.TotalBornNumber.HasValue)
                {
                    //m a j du mort né si nb de nés vifs Préf Nés Totaux inférés
                    e.EntityView.StillbornNumber = e.EntityView.TotalBornNumber - e.CurrentValue;
                }
                else if (e.EntityView.PreferenceInputProductionUnit.IsInputStillborn && e.EntityView.StillbornNumber.HasValue)
                {
                    //Mettre à jour les nés totaux si préférences d'saisie inférée
                    e.EntityView.TotalBornNumber = e.EntityView.StillbornNumber + e.CurrentValue;
                }
            }
        }

        /// <summary>
        /// Acts only on user actions. A cleared female count goes back to 0 only when females are
        /// an input and a value was there at load.
        /// </summary>
        private static void FemaleLivebornNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingFarrowing, BreedingFarrowingView, Int32?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UserAction)
            {
                if (e.EntityView.PreferenceInputProductionUnit.IsInputFemaleLiveborn && e.EntityView.InitialFemaleLivebornNumber != null)
                {
                    if (e.CurrentValue == null)
                    {
                        //Si valeur previous >0 est devient null -> mettre à 0
                        e.EntityView.FemaleLivebornNumber = 0;
                    }
                }
                // Males are always derived from liveborn minus females. Example: 12 liveborn with
                // 5 females gives 7 males. If either value is missing, males are cleared.
                if (e.EntityView.FemaleLivebornNumber != null && e.EntityView.LivebornNumber != null)
                {
                    //Mettre à jour les Mâles nés vivants si préférences d'saisie inférée
                    e.EntityView.MaleLivebornNumber = e.EntityView.LivebornNumber.Value - e.EntityView.FemaleLivebornNumber.Value;
                }
                else
                {
                    e.EntityView.MaleLivebornNumber = null;
                }
            }
        }

        /// <summary>
        /// Mirrors the female handler, but tests the nullable preference value, where null counts
        /// as not an input.
        /// </summary>
        private static void MaleLivebornNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingFarrowing, BreedingFarrowingView, Int32?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UserAction)
            {
                if (e.EntityView.PreferenceInputProductionUnit.IsInputMaleLivebornValue.GetValueOrDefault() && e.EntityView.InitialMaleLivebornNumber != null)
                {
                    if (e.CurrentValue == null)
                    {
                        //Si valeur previous >0 est devient null -> mettre à 0
                        e.EntityView.MaleLivebornNumber = 0;
                    }
                }
                // Example: 12 liveborn with 7 males gives 5 females. If either value is missing,
                // females are cleared.
                if (e.EntityView.MaleLivebornNumber != null && e.EntityView.LivebornNumber != null)
                {
                    //Mettre à jour les femelles nées vivantes si préférences d'saisie inférée
                    e.EntityView.FemaleLivebornNumber = e.EntityView.LivebornNumber.Value - e.EntityView.MaleLivebornNumber.Value;
                }
                else
                {
                    e.EntityView.FemaleLivebornNumber = null;
                }
            }
        }

        /// <summary>
        /// Acts only on user actions. It derives the stillborn count as total minus liveborn, for
        /// example 13 minus 11 gives 2. A cleared total, or no liveborn count, sets stillborn to 0.
        /// </summary>
        private static void TotalBornNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingFarrowing, BreedingFarrowingView, Int32?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UserAction)
            {
                if (e.CurrentValue == null)
                {
                    e.EntityView.StillbornNumber = 0;
                }
                else
                {
                    if (e.EntityView.LivebornNumber == null)
                    {
                        e.EntityView.StillbornNumber = 0;
                    }
                    else
                    {
                        e.EntityView.StillbornNumber = e.CurrentValue.Value - e.EntityView.LivebornNumber.Value;
                    }
                }
            }
        }

        /// <summary>
        /// The reverse of the total handler. The total is stillborn plus liveborn, for example 2
        /// plus 11 gives 13. A cleared stillborn count, or no liveborn count, sets the total to 0.
        /// </summary>
        private static void StillbornNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingFarrowing, BreedingFarrowingView, Int32?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UserAction)
            {
                if (e.CurrentValue == null)
                {
                    e.EntityView.TotalBornNumber = 0;
                }
                else
                {
                    if (e.EntityView.LivebornNumber == null)
                    {
                        e.EntityView.TotalBornNumber = 0;
                    }
                    else
                    {
                        e.EntityView.TotalBornNumber = e.CurrentValue.Value + e.EntityView.LivebornNumber.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Runs for every trigger. A cleared kept count goes back to 0 only when the kept count is
        /// an input and a value was there at load. Otherwise it may stay empty.
        /// </summary>
        private static void KeptNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingFarrowing, BreedingFarrowingView, Int32?> e)
        {
            if (e.EntityView.PreferenceInputProductionUnit.IsInputKept)
            {
                if (e.EntityView.InitialKeptNumber.HasValue)
                {
                    if (e.CurrentValue == null)
                    {
                        //[MIA-552] si Nombre doit forcément etre remplit
                        //Si valeur previous >0 est devient null -> mettre à 0
                        e.EntityView.KeptNumber = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Same rule as the kept count, applied to the mummified count and its input preference.
        /// </summary>
        private static void MummifiedNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingFarrowing, BreedingFarrowingView, Int32?> e)
        {
            if (e.EntityView.PreferenceInputProductionUnit.IsInputMummified)
            {
                if (e.EntityView.InitialMummifiedNumber.HasValue)
                {
                    if (e.CurrentValue == null)
                    {
                        //[MIA-552] si Nombre doit forcément etre remplit
                        //Si valeur previous >0 est devient null -> mettre à 0
                        e.EntityView.MummifiedNumber = 0;
                    }
                }
            }
        }
        #endregion Validating and Changing
    }
}
