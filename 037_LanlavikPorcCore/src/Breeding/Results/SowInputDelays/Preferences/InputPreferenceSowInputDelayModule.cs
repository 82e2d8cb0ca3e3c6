/*
 * Loads and saves the default input-delay values for one production unit. Initialize records the
 * unit id and sets CurrentEntity to a blank DefaultValueSowInputDelay. It then asks the
 * breeding-result service for the stored defaults and copies five delay values into a new entity
 * when the call succeeds. The constructor subscribes to the manager's SaveExecuted event, so each
 * save sends CurrentEntity back to the service under the ProductionUnitId stored by Initialize.
 * Initialize therefore has to run before a save.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.SowInputDelays.Preferences
{
using System;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Results.BreedingResults;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using DefaultValueSowInputDelay = Lanlavik.Porc.Core.Breeding.Results.SowInputDelays.DefaultValueSowInputDelay;
/// <summary>
/// Module associé à la fenêtre des paramètres de saisie des délais
/// </summary>
public class InputPreferenceSowInputDelayModule : POInputItemModule<DefaultValueSowInputDelay, InputPreferenceSowInputDelay.DefaultValueSowInputDelayView>
 {
        /// <summary>
        /// Identifiant de l'exploitation
        /// </summary>
        public Guid ProductionUnitId { get; set; }
        
        /// <summary>
        /// Module de la fenêtre des paramètres de saisie des délais
        /// </summary>
        public InputPreferenceSowInputDelayModule()
        {
            // Subscribing here, rather than in Initialize, means the save handler is attached
            // exactly once per module instance, whichever unit id is loaded later.
            this.Manager.SaveExecuted += this.Manager_SaveExecuted;
        }

        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Saves under whatever ProductionUnitId holds at save time, which is Guid.Empty if
            // Initialize was never called; the service's result goes to CheckBusinessResult.
            this.CheckBusinessResult(ServiceProviderHelper<IBreedingResultService>.Instance.SaveSowInputDelayDefaultValue(this.ProductionUnitId, this.CurrentEntity));
        }
	
		/// <summary>
		/// Initialisateur par défaut
		/// </summary>
		/// <param name="productionUnitId">Identifiant de l'exploitation</param>
        public void Initialize(Guid productionUnitId)
        {
            this.ProductionUnitId = productionUnitId;
            // A blank entity is assigned before the load so CurrentEntity is never left unset when
            // the service call fails.
            this.CurrentEntity = new DefaultValueSowInputDelay();
            // The lookup is keyed on both the current user's specification id and the unit id, not
            // on the unit alone.
            var result = ServiceProviderHelper<IBreedingResultService>.Instance.LoadSowInputDelaysDefaultValues(UserContext.Current.Specification.Id, productionUnitId);
            if (result.IsSuccess)
            {
                // On success a second fresh entity replaces the blank one, and only the five delay
                // values below are copied across; any other member keeps its default.
                this.CurrentEntity = new DefaultValueSowInputDelay();
                this.CurrentEntity.CoveringWithoutFarrowing = result.Value.CoveringWithoutFarrowing;
                this.CurrentEntity.EntryWithoutCovering = result.Value.EntryWithoutCovering;
                this.CurrentEntity.FarrowingWithoutWeaning = result.Value.FarrowingWithoutWeaning;
                this.CurrentEntity.OutputFarrowingWithoutCovering = result.Value.OutputFarrowingWithoutCovering;
                this.CurrentEntity.WeaningWithoutCovering = result.Value.WeaningWithoutCovering;
            }
		}
	}
}
