/*
 * Runs the read-only filter form over a SowFilterCollectivePeriodResult and hands the edited
 * entity to the caller's SaveHandler when the manager saves. Load must be called first: without a
 * stored parameter, a save does nothing. Static handlers registered once per type route breed
 * lookup and breed change events to the module found on the view. The module remembers the
 * repository of the first chosen breed, uses it to preselect the breed lookup's repository, and
 * exchanges it as a string under "LastRepositoryId" through the view values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Data;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResult;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Controls;
using VC = Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResult.SowFilterCollectivePeriodResultView;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    /// <summary>
    /// Module lié au UIForm SowFilterCollectivePeriodResultForm
    /// </summary>
    public class SowFilterCollectivePeriodResultModule : POItemModule<SowFilterCollectivePeriodResult, VC>
    {
        /// <summary>
        /// Initialise la description du <see cref="SowFilterCollectivePeriodResultModule"/>.
        /// </summary>
        public static readonly ObjectDescription<SowFilterCollectivePeriodResultModule> Description =
            new ObjectDescription<SowFilterCollectivePeriodResultModule>(ObjectScope.Context);

        //Paramètre du filtre
        private SowFilterCollectivePeriodResultParameter FilterParameter { get; set; }

        //Dernier depot sélectionné
        private Guid? _lastBreedRepositoryId;

        /// <summary>
        /// Attache une seule fois pour le type les gestionnaires du lookup des races et du changement
        /// des races ; ils s'exécutent sur le module de la vue concernée.
        /// </summary>
        static SowFilterCollectivePeriodResultModule()
        {
            // These handlers are static and attached once for the type, so each one must find its
            // module instance through the view.
            LookupCollectiveRepositoryBreedModule.LookupEvents[VC.RepositoryBreedIdsProperty].Initialize += OnSowFilterCollectivePeriodResultModule_Initialize;
            VC.RepositoryBreedIdsProperty.Changed += OnRepositoryBreedIdsProperty_Changed;
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe
        /// </summary>
        public SowFilterCollectivePeriodResultModule()
            : base(UIModuleBaseOptions.ReadOnly)
        {
            // Saving is how the filter's OK button is handled; with no parameter or no
            // SaveHandler, e.Success is left unset.
            Manager.SaveExecuted += Manager_SaveExecuted;
        }

        #region Gestion du bouton OK du filtre
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            if (FilterParameter != null && FilterParameter.SaveHandler != null)
            {
                // The caller receives the entity being edited in the form, including the values
                // chosen there.
                FilterParameter.SaveHandler(CurrentItem.UpdatingEntity);
                e.Success = true;
            }
        }
        #endregion Gestion du bouton OK du filtre

        /// <summary>
        /// Permet de charger les informations récupérés du filtre
        /// </summary>
        /// <param name="filterParameter">filtre contenant les informations initiales</param>
        public void Load(SowFilterCollectivePeriodResultParameter filterParameter)
        {
            if (filterParameter == null)
            {
                throw new ArgumentNullException("filterParameter");
            }

            FilterParameter = filterParameter;
            // Makes the filter form edit the entity supplied by the caller.
            Manager.MoveCurrentTo(filterParameter.SowFilterResult);
        }

        /// <summary>
        /// Traitements à l'initialization
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();

            // Lets the view manager read and restore the remembered repository id together with
            // the view state.
            ViewManager.GetViewValues = GetViewValues;
            ViewManager.SetViewValues = SetViewValues;
        }

        private static void OnRepositoryBreedIdsProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowFilterCollectivePeriodResult, VC, 
            List<RepositoryConceptEntityKey>> e)
        {
            // Views whose module is of another type are ignored.
            var module = e.EntityView.Module as SowFilterCollectivePeriodResultModule;
            if (module != null)
            {
                module.RepositoryBreedIdsProperty_Changed(sender, e);
            }
        }

        private static void OnSowFilterCollectivePeriodResultModule_Initialize(object sender, InitializeLookupModuleEventArgs<CollectiveRepositoryBreedsParams> e)
        {
            // The lookup is raised with the view it is bound to as sender.
            var view = sender as VC;
            // A sender that is not a VC, or whose module is of another type, leaves the lookup
            // parameters unchanged.
            var module = view == null ? null : view.Module as SowFilterCollectivePeriodResultModule;
            if (module != null)
            {
                module.SowFilterCollectivePeriodResultModule_Initialize(sender, e);
            }
        }

        private void RepositoryBreedIdsProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowFilterCollectivePeriodResult, VC, 
            List<RepositoryConceptEntityKey>> e)
        {
            // A null or empty list keeps the previous value. When there are keys, only the first
            // is used: keys from repositories A and B give A.
            if (!e.CurrentValue.IsNullOrEmpty())
            {
                _lastBreedRepositoryId = e.CurrentValue[0].RepositoryId;
            }
        }

        private void SowFilterCollectivePeriodResultModule_Initialize(object sender, InitializeLookupModuleEventArgs<CollectiveRepositoryBreedsParams> e)
        {
            // Only the lookup's construction sets the repository; other triggers keep the current
            // RepositoryId.
            if (e.CurrentTrigger == InitializeTrigger.Constructor)
            {
                //En création,
                if (CurrentItem.RepositoryBreedIds.IsNullOrEmpty())
                {
                // Si la ferme en cours ne possède pas de dépôt, alors le filtre prend le premier dépot de la liste
                    var result = InstanceFor<RepositoryDataProvider>().LoadRepositories(RepositoryKind.Breed);
                    // If loading fails, the IsSuccess test below also leaves RepositoryId unset.
                    CheckBusinessResult(result);

                    if (result.IsSuccess && !result.Value.IsNullOrEmpty())
                    {
                        // The remembered repository is used only if it is still in the loaded
                        // list: with last id X and list [Y, X] the result is X, and with list [Y,
                        // Z] it is Y.
                        if (_lastBreedRepositoryId.HasValue && result.Value.Any(repository => repository.Id.IsEqual(_lastBreedRepositoryId.Value)))
                        {
                            e.Params.RepositoryId = _lastBreedRepositoryId.Value;
                        }
                        else
                        {
                            e.Params.RepositoryId = result.Value[0].Id;
                        }
                    }
                }
                else
                {
                    // An existing selection takes priority, and the repository of its first breed
                    // is used.
                    e.Params.RepositoryId = CurrentItem.RepositoryBreedIds[0].RepositoryId;
                }
            }
        }

        private Dictionary<string, string> GetViewValues()
        {
            var viewValues = new Dictionary<string, string>();

            // The dictionary stays empty until a breed has been chosen or a value has been
            // restored.
            if (_lastBreedRepositoryId.HasValue)
            {
                // Guid.ToString uses the default format, which the Guid(string) constructor in
                // SetViewValues parses back.
                viewValues.Add("LastRepositoryId", _lastBreedRepositoryId.Value.ToString());
            }

            return viewValues;
        }

        private void SetViewValues(Dictionary<string, string> data)
        {
            // A missing key keeps the current value, and a value that is not a valid Guid string
            // makes the constructor throw FormatException.
            if (data.ContainsKey("LastRepositoryId"))
            {
                _lastBreedRepositoryId = new Guid(data["LastRepositoryId"]);
            }
        }
    }
}
