/*
 * Backs an editable grid of piglet mortality rows whose checks depend on a breeding event
 * described by a PigletMortalityValuesParameter. Load must run first: it stores the parameter and
 * fills the rows, and the date, initialization and validation handlers all read that parameter.
 * Static handlers on the row view's property descriptions send each event to the module that owns
 * the row. On save, the rows' entities go to the parameter's SaveHandler, and its result decides
 * whether the save succeeds. A notifier copies the id of a newly added PigletMortality into the
 * current row.
 */
namespace Lanlavik.Porc.Core.Breeding.PigletMortalityValues
{
    using System;
    using System.Linq;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding.Lists;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    /// <summary>
    /// Module de la form.
    /// </summary>
    public partial class InputPigletMortalityValuesModule : POInputListModule<PigletMortalityValue, PigletMortalityValueView>
    {
        /// <summary>
        /// Module-scoped description; the form passes it to a context's InstanceFor to get the
        /// module instance already created for that context.
        /// </summary>
        public static readonly IObjectDescription<InputPigletMortalityValuesModule> Description = new ObjectDescription<InputPigletMortalityValuesModule>(ObjectScope.Module);

        /// <summary>
        /// Gets ou sets les <see cref="PigletMortalityValue">
        /// </summary>
        public ListView<PigletMortalityValueView> PigletMortalityValues { get; set; }
        
        /// <summary>
        /// Gets ou sets le paramètrage de l'input.
        /// </summary>
        public PigletMortalityValuesParameter PigletMortalityParameter { get; set; }

        /// <summary>
        /// Execute l'initialisation du module.
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();
            // When a PigletMortality is added, the notifier puts the current grid row into edit
            // and copies the new id onto it.
            this.InstanceFor(UINotifierDescriptions.PigletMortalityAddedUINotifierDescription).Notified += AddPigletMortality_Notified;
        }

        /// <summary>
        /// notification lorsqu'un ajout sur la BD de mortalité s'effectue 
        /// </summary>        
        private void AddPigletMortality_Notified(object sender, UINotifierAddedEventArgs<PigletMortality> e)
        {
            //Cette méthode permet de mettre le begin edit sur la grille nécéssaires pour les copier-collers et d'assigner l'id à la date modifiée
            CurrentItems.CurrentItem.BeginEdit();
            // Only the current row is updated, so the added mortality is tied to whichever row has
            // focus when the notification arrives.
            CurrentItems.CurrentItem.PigletMortalityId = e.Value.Id;
        }

        /// <summary>
        /// Crée une nouvelle instance de la classe <see cref="InputPigletMortalityValuesModule"/>.
        /// </summary>
        public InputPigletMortalityValuesModule()
        {            
            Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);
            // Declares a running total named TotalPigletMortalityValuesNumber that sums the Number
            // column of the rows.
            CurrentItems.DataTotal.AddSum("TotalPigletMortalityValuesNumber", PigletMortalityValueView.NumberProperty.Name);
            // Totals are initialised over CurrentItems only after the sum has been declared on it.
            CurrentItems.DataTotal.InitTotals(CurrentItems);

            //Alias pour simplifier
            PigletMortalityValues = CurrentItems;
        }

        /// <summary>
        /// These handlers are attached to static property descriptions, so they are set up once
        /// for the type, and each event goes to the module holding the row.
        /// </summary>
        static InputPigletMortalityValuesModule()
        {
            PigletMortalityValueView.DateProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<PigletMortalityValue, PigletMortalityValueView, Nullable<DateTime>>>(OnPigletMortalityDateProperty_Changing);
            PigletMortalityValueView.PigletMortalityValueViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<PigletMortalityValue, PigletMortalityValueView>>(OnPigletMortalityValueViewInstance_Initialized);
            PigletMortalityValueView.PigletMortalityValueViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<PigletMortalityValue, PigletMortalityValueView>>(OnPigletMortalityValueViewInstance_Validating);
        }

        /// <summary>
        /// Rows whose view belongs to another module type are skipped, so only this module's rows
        /// get the date interval check.
        /// </summary>
        private static void OnPigletMortalityDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PigletMortalityValue, PigletMortalityValueView, DateTime?> e)
        {
            var module = e.EntityView.Module as InputPigletMortalityValuesModule;
            if (module != null)
            {
                module.PigletMortalityDateProperty_Changing(sender, e);
            }
        }

        private static void OnPigletMortalityValueViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<PigletMortalityValue, PigletMortalityValueView> e)
        {
            var module = e.EntityView.Module as InputPigletMortalityValuesModule;
            if (module != null)
            {
                module.PigletMortalityValueViewInstance_Initialized(sender, e);
            }
        }

        private static void OnPigletMortalityValueViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<PigletMortalityValue, PigletMortalityValueView> e)
        {
            var module = e.EntityView.Module as InputPigletMortalityValuesModule;
            if (module != null)
            {
                module.PigletMortalityValueViewInstance_Validating(sender, e);
            }
        }

        /// <summary>
        /// Chooses the business rule from the parameter's event kind: Farrowing, or Weaning split
        /// on whether the nature is AdoptedWeaning. Any other kind runs no check.
        /// </summary>
        void PigletMortalityValueViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<PigletMortalityValue, PigletMortalityValueView> e)
        {
            // Before Load has set a parameter, validation adds nothing. The input mode comes from
            // the preferences of the parameter's production unit.
            if (this.PigletMortalityParameter != null)
            {
                //On récupère la préférence d'input 
                AdoptedRemovedDeadInputMode adoptedRemovedDeadInputMode = BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(this.PigletMortalityParameter.ProductionUnitId).AdoptedRemovedDeadInputMode;

                // Saisie du valeurs de mortalité déclarée lors d'une Mise-bas
                if (this.PigletMortalityParameter.HandlerEventKind == BreedingEventKind.Farrowing)
                {
                    // Each row is checked against the whole current list, since the rule gets
                    // every row's updating entity along with this row's id. A missing liveborn
                    // number counts as 0 and a missing farrowing date becomes default(DateTime).
                    e.EntityView.CheckBusinessResult(
                        PigletMortalityValueRule.CheckPigletMortalityValueAtFarrowing(
                            e.EntityView.UpdatingEntity.Id,
                            this.CurrentItems.Select(item => item.UpdatingEntity).ToList(),
                            BreedingPreferenceContext.DefaultContext.PreferenceLimit,
                            adoptedRemovedDeadInputMode,
                            this.PigletMortalityParameter.FarrowingDate.GetValueOrDefault(),
                            this.PigletMortalityParameter.LivebornNumber ?? 0,
                            this.PigletMortalityParameter.AdoptedNumber,
                            this.PigletMortalityParameter.RemovedNumber,
                            partialWeaningDate: null,
                            partialWeanedNumber: null,
                            checkFromPigletMortalityInput: true));
                }

                // Saisie du valeurs de mortalité déclarée lors du sevrage
                if (this.PigletMortalityParameter.HandlerEventKind == BreedingEventKind.Weaning)
                {
                    // A null WeaningEventNature falls through to the ordinary weaning check in the
                    // else branch.
                    if (this.PigletMortalityParameter.WeaningEventNature != null && this.PigletMortalityParameter.WeaningEventNature.Value == BreedingEventNature.AdoptedWeaning)
                    {
                        // For an adopted weaning the rule gets the previous event's date, kind and
                        // nature; each missing one becomes its type's default. A literal 0 goes in
                        // ahead of the adopted number.
                        e.EntityView.CheckBusinessResult(
                            PigletMortalityValueRule.CheckPigletMortalityValueAtAdoptedWeaning(
                                e.EntityView.UpdatingEntity.Id,
                                this.CurrentItems.Select(item => item.UpdatingEntity).ToList(),
                                BreedingPreferenceContext.DefaultContext.PreferenceLimit,
                                adoptedRemovedDeadInputMode,
                                0,
                                this.PigletMortalityParameter.AdoptedNumber,
                                this.PigletMortalityParameter.RemovedNumber,
                                this.PigletMortalityParameter.PreviousEventDate.GetValueOrDefault(),
                                this.PigletMortalityParameter.PreviousEventKind.GetValueOrDefault(),
                                this.PigletMortalityParameter.PreviousEventNature.GetValueOrDefault(),
                                this.PigletMortalityParameter.WeaningDate,
                                checkFromPigletMortalityInput: true));
                    }
                    else
                    {
                        // Ordinary and partial weaning also pass the partial weaning date and
                        // count and the weaning date, with the same null defaults as the farrowing
                        // check.
                        e.EntityView.CheckBusinessResult(
                        PigletMortalityValueRule.CheckPigletMortalityValueAtWeaning(
                            e.EntityView.UpdatingEntity.Id,
                            this.CurrentItems.Select(item => item.UpdatingEntity).ToList(),
                            BreedingPreferenceContext.DefaultContext.PreferenceLimit,
                            adoptedRemovedDeadInputMode,
                            this.PigletMortalityParameter.FarrowingDate.GetValueOrDefault(),
                            this.PigletMortalityParameter.LivebornNumber ?? 0,
                            this.PigletMortalityParameter.AdoptedNumber,
                            this.PigletMortalityParameter.RemovedNumber,
                            this.PigletMortalityParameter.PartialWeaningDate,
                            this.PigletMortalityParameter.PartialWeanedNumber,
                            this.PigletMortalityParameter.WeaningDate,
                            checkFromPigletMortalityInput: true));
                    }
                }
            }
        }

        /// <summary>
        /// Without a parameter or a SaveHandler, e.Success is left as the manager set it.
        /// </summary>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            if (this.PigletMortalityParameter != null && 
                this.PigletMortalityParameter.SaveHandler != null)
            {
                // The handler gets a new list of every row's updating entity, in grid order,
                // whatever each row's edit state.
                BusinessResult result = this.PigletMortalityParameter.SaveHandler(this.CurrentItems.Select(item => item.UpdatingEntity).ToList());
                // Errors in the result are shown on the module before success is reported.
                this.CheckBusinessResult(result);

                // A failed result marks the save as failed.
                e.Success = result.IsSuccess;
            }
        }

        /// <summary>
        /// Appelee pour charger le module.
        /// </summary>
        /// <param name="pigletMortalityValuesParameter">Paramètrage de l'input, dont les lignes déjà existantes utilisées pour charger les éléments de la liste.</param>
        public void Load(PigletMortalityValuesParameter pigletMortalityValuesParameter)
        {
            if (pigletMortalityValuesParameter == null)
            {
                // The form always passes a parameter, using an empty list of values when it has
                // none.
                throw new ArgumentNullException("pigletMortalityValuesParameter");
            }

            // Stored before the rows are loaded, since the row handlers read it.
            this.PigletMortalityParameter = pigletMortalityValuesParameter;

            // The parameter's existing values become the grid's entities.
            CurrentEntities.LoadFrom(pigletMortalityValuesParameter.PigletMortalityValues);
        }

        /// <summary>
        /// Appelée lorsque la propriété Date de PigletMortalityValueView est modifiée
        /// </summary>
        private void PigletMortalityDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PigletMortalityValue, PigletMortalityValueView, DateTime?> e)
        {
            // A cleared date is never checked. A missing IntervalDateMin or IntervalDateMax
            // becomes DateTime.MinValue or DateTime.MaxValue, so that side has no limit. With only
            // a maximum of 10 March, a proposed 12 March fails and 10 March passes, as long as
            // DateHelper compares whole dates.
            if (e.ProposedValue != null)
            {
                // Validation de l'interval de la date min et max du dernier événement 
                if (DateHelper.IsLessThan(e.ProposedValue.Value, this.PigletMortalityParameter.IntervalDateMin ?? DateTime.MinValue) ||
               DateHelper.IsGreaterThan(e.ProposedValue.Value, this.PigletMortalityParameter.IntervalDateMax ?? DateTime.MaxValue))
                {
                    // The error carries the parameter's own message, so the text fits the event
                    // that set the interval.
                    e.EntityView.CheckBusinessError(BusinessErrorKindsCore.PigletMortalityValue.DateInvalid, this.PigletMortalityParameter.IntervalDateErrorMessage);
                }
            }
        }

        /// <summary>
        /// Appelée lorsque l'objet PigletMortalityValueView est initialisée
        /// </summary>        
        private void PigletMortalityValueViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<PigletMortalityValue, PigletMortalityValueView> e)
        {
            // Each new row gets the default date taken from the parameter.
            e.EntityView.PigletMortalityValueDateInit = this.PigletMortalityParameter.PigletMortalityValueDateInit;
        }
    }
}
