/*
 * Binds RepositoryCrossBreedParams to a view whose static descriptors back typed properties.
 * Picking a repository resets the utilization and the three breed lists, then records that
 * repository as the last one used for the production unit. The child, father and mother breed
 * lookups are limited to the selected repository. The repository lookup is narrowed to
 * repositories of the current production unit that have at least one cross-breed entry. All of
 * this is wired in the constructor, so it is in place for each constructed view.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Common.Repositories;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Lists.InputBreed;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Genetic.Lists.InputCrossBreed
{
    /// <summary>Entity view definition for the RepositoryCrossBreedParams entity.</summary>
    public class RepositoryCrossBreedParamsView : EntityViewBase<RepositoryCrossBreedParams>
    {
        /// <summary>Entity view instance property.</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<RepositoryCrossBreedParams, RepositoryCrossBreedParamsView> RepositoryCrossBreedParamsViewInstance = new EntityInstanceProperty<RepositoryCrossBreedParams, RepositoryCrossBreedParamsView>();

        /// <summary>Property descriptor for property: RepositoryId.</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCrossBreedParams, RepositoryCrossBreedParamsView, Guid> RepositoryIdProperty = new EntityValueProperty<RepositoryCrossBreedParams, RepositoryCrossBreedParamsView, Guid>("RepositoryId");

        /// <summary>Property descriptor for property: FarmId.</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCrossBreedParams, RepositoryCrossBreedParamsView, Nullable<Guid>> FarmIdProperty = new EntityValueProperty<RepositoryCrossBreedParams, RepositoryCrossBreedParamsView, Nullable<Guid>>("FarmId");

        /// <summary>Property descriptor for property: ChildRepositoryBreedIds.</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCrossBreedParams, RepositoryCrossBreedParamsView, List<RepositoryConceptEntityKey>> ChildRepositoryBreedIdsProperty = new EntityValueProperty<RepositoryCrossBreedParams, RepositoryCrossBreedParamsView, List<RepositoryConceptEntityKey>>("ChildRepositoryBreedIds");

        /// <summary>Property descriptor for property: FatherRepositoryBreedIds.</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCrossBreedParams, RepositoryCrossBreedParamsView, List<RepositoryConceptEntityKey>> FatherRepositoryBreedIdsProperty = new EntityValueProperty<RepositoryCrossBreedParams, RepositoryCrossBreedParamsView, List<RepositoryConceptEntityKey>>("FatherRepositoryBreedIds");

        /// <summary>Property descriptor for property: MotherRepositoryBreedIds.</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCrossBreedParams, RepositoryCrossBreedParamsView, List<RepositoryConceptEntityKey>> MotherRepositoryBreedIdsProperty = new EntityValueProperty<RepositoryCrossBreedParams, RepositoryCrossBreedParamsView, List<RepositoryConceptEntityKey>>("MotherRepositoryBreedIds");

        /// <summary>Property descriptor for property: Utilization.</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCrossBreedParams, RepositoryCrossBreedParamsView, Utilization> UtilizationProperty = new EntityValueProperty<RepositoryCrossBreedParams, RepositoryCrossBreedParamsView, Utilization>("Utilization");

        /// <summary>Property descriptor for property: ElementsToHide.</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCrossBreedParams, RepositoryCrossBreedParamsView, List<RepositoryConceptEntityKey>> ElementsToHideProperty = new EntityValueProperty<RepositoryCrossBreedParams, RepositoryCrossBreedParamsView, List<RepositoryConceptEntityKey>>("ElementsToHide");

        /// <summary>Property descriptor for property: ElementsToShow.</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCrossBreedParams, RepositoryCrossBreedParamsView, List<RepositoryConceptEntityKey>> ElementsToShowProperty = new EntityValueProperty<RepositoryCrossBreedParams, RepositoryCrossBreedParamsView, List<RepositoryConceptEntityKey>>("ElementsToShow");

        /// <summary>
        /// Subscribes handlers by casting the value descriptors to the input or updatable
        /// descriptor types that key the lookup event tables and carry the Changed event.
        /// </summary>
        public RepositoryCrossBreedParamsView()
        {

            // The same handler serves all three breed lookups, because each one needs only the
            // current repository as its scope.
            LookupRepositoryBreedInCrossBreedModule.LookupEvents[(InputPropertyDescriptor)ChildRepositoryBreedIdsProperty].Initialize += RepositoryCrossBreedParamsView_Initialize;
            LookupRepositoryBreedInCrossBreedModule.LookupEvents[(InputPropertyDescriptor)FatherRepositoryBreedIdsProperty].Initialize += RepositoryCrossBreedParamsView_Initialize;
            LookupRepositoryBreedInCrossBreedModule.LookupEvents[(InputPropertyDescriptor)MotherRepositoryBreedIdsProperty].Initialize += RepositoryCrossBreedParamsView_Initialize;

            // The repository picker is filtered separately, by production unit and by whether
            // cross-breed data exists.
            LookupRepositoryModule.LookupEvents[(InputPropertyDescriptor)RepositoryIdProperty].Initialize += LookupRepositoryModule_Initialize;

            ((UpdatablePropertyDescriptor<RepositoryCrossBreedParams, RepositoryCrossBreedParamsView, Guid>)RepositoryIdProperty).Changed += RepositoryIdProperty_Changed;

        
        }

        /// <summary>Property: RepositoryId.</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid RepositoryId
        {
            // Values are stored through the descriptor rather than a backing field. Reads and
            // writes therefore pass through the view's GetValue/SetValue machinery, where the
            // descriptor's events live.
            get { return GetValue<Guid>(RepositoryIdProperty); }
            set { SetValue<Guid>(RepositoryIdProperty, value); }
        }

        /// <summary>Property: FarmId.</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Guid> FarmId
        {
            get { return GetValue<Nullable<Guid>>(FarmIdProperty); }
            set { SetValue<Nullable<Guid>>(FarmIdProperty, value); }
        }

        /// <summary>Property: ChildRepositoryBreedIds.</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public List<RepositoryConceptEntityKey> ChildRepositoryBreedIds
        {
            get { return GetValue<List<RepositoryConceptEntityKey>>(ChildRepositoryBreedIdsProperty); }
            set { SetValue<List<RepositoryConceptEntityKey>>(ChildRepositoryBreedIdsProperty, value); }
        }

        /// <summary>Property: FatherRepositoryBreedIds.</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public List<RepositoryConceptEntityKey> FatherRepositoryBreedIds
        {
            get { return GetValue<List<RepositoryConceptEntityKey>>(FatherRepositoryBreedIdsProperty); }
            set { SetValue<List<RepositoryConceptEntityKey>>(FatherRepositoryBreedIdsProperty, value); }
        }

        /// <summary>Property: MotherRepositoryBreedIds.</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public List<RepositoryConceptEntityKey> MotherRepositoryBreedIds
        {
            get { return GetValue<List<RepositoryConceptEntityKey>>(MotherRepositoryBreedIdsProperty); }
            set { SetValue<List<RepositoryConceptEntityKey>>(MotherRepositoryBreedIdsProperty, value); }
        }

        /// <summary>Property: Utilization.</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Utilization Utilization
        {
            get { return GetValue<Utilization>(UtilizationProperty); }
            set { SetValue<Utilization>(UtilizationProperty, value); }
        }

        /// <summary>Property: ElementsToHide.</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public List<RepositoryConceptEntityKey> ElementsToHide
        {
            get { return GetValue<List<RepositoryConceptEntityKey>>(ElementsToHideProperty); }
            set { SetValue<List<RepositoryConceptEntityKey>>(ElementsToHideProperty, value); }
        }

        /// <summary>Property: ElementsToShow.</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public List<RepositoryConceptEntityKey> ElementsToShow
        {
            get { return GetValue<List<RepositoryConceptEntityKey>>(ElementsToShowProperty); }
            set { SetValue<List<RepositoryConceptEntityKey>>(ElementsToShowProperty, value); }
        }

        /// <summary>
        /// Runs when RepositoryId changes. Breed keys from the previous repository no longer belong
        /// to the new one, so they are discarded here.
        /// </summary>
        private void RepositoryIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RepositoryCrossBreedParams, RepositoryCrossBreedParamsView, Guid> e)
        {
            // Utilization goes back to MaleParent on every repository change, whatever the user
            // had chosen before.
            Utilization = Utilization.MaleParent;

            // Each list is replaced with a new empty one rather than cleared, so the setter is
            // invoked for all three breed properties.
            this.MotherRepositoryBreedIds = new List<RepositoryConceptEntityKey>();
            this.FatherRepositoryBreedIds = new List<RepositoryConceptEntityKey>();
            this.ChildRepositoryBreedIds = new List<RepositoryConceptEntityKey>();

            // GetValueOrDefault avoids throwing when no production unit is set, unlike the Value
            // calls elsewhere in this class.
            Guid productionUnitId = this.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.GetValueOrDefault();

            // Saves the newly selected repository (e.CurrentValue) as the last one for this
            // production unit. A failed result is passed to CheckBusinessResult instead of being
            // ignored.
            this.CheckBusinessResult(ServiceModel.ServiceProviderHelper<ICrossBreedService>.Instance.SaveLastRepository(productionUnitId, e.CurrentValue));
        }

        /// <summary>
        /// Prepares the parameters for any of the three breed lookups before it loads.
        /// </summary>
        private void RepositoryCrossBreedParamsView_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryBreedsParams> e)
        {
            e.Params.RepositoryId = this.RepositoryId;
            // Utilization is always sent as Unspecified, so the view's own Utilization value does
            // not narrow the breed list.
            e.Params.Utilization = Utilization.Unspecified;
        }

        private void LookupRepositoryModule_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryParams> e)
        {
            // The navigation context is read once and reused for the kind, the production unit and
            // the repository load below.
            NavigationContext _context = Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;

            e.Params.Kind = RepositoryKind.Vignotage;
            e.Params.ProductionUnitId = _context.ProductionUnitId;

            // Starts from an empty list. Only repositories that pass the checks below are added.
            // If the load fails or returns nothing, the list stays empty.
            e.Params.RepositoryIds = new List<Guid>();

            // FarmGroupId, FarmId and ProductionUnitId are read with .Value, so all three must be
            // set in the navigation context or this call throws.
            BusinessResult<List<Repository>> repositories = this.Module.InstanceFor<RepositoryProductionUnitDataProvider>(RepositoryProductionUnitDataProvider.Description).LoadRepositories(_context.FarmGroupId.Value, _context.FarmId.Value, e.Params.ProductionUnitId.Value, RepositoryKind.Vignotage);

            // IsNotNullOrEmpty guards the loop against a null or empty repository list on a
            // successful result.
            if (repositories.IsSuccess && repositories.Value.IsNotNullOrEmpty())
            {
                // One params object and one result are reused for every repository, and only
                // RepositoryId changes per iteration. The initial BusinessResult is replaced by
                // the out argument on each call.
                RepositoryCrossBreedParams repositoryCrossBreedParams = new RepositoryCrossBreedParams();
                BusinessResult businessResult = new BusinessResult();

                foreach (Repository _repository in repositories.Value)
                {
                    // Pointing the shared params at this repository makes the query below return
                    // only its cross-breed entries.
                    repositoryCrossBreedParams.RepositoryId = _repository.Id;

                    // Runs one query per repository, so the cost grows with the number of
                    // repositories in the production unit.
                    IEnumerable<RepositoryCrossBreed> repositoryCrossBreed = this.Module.InstanceFor<RepositoryCrossBreedDataProvider>(RepositoryCrossBreedDataProvider.Description).GetEntities(repositoryCrossBreedParams, out businessResult);

                    // A repository is kept only if its query succeeded and returned at least one
                    // entity. For example, if three repositories load and only the second has no
                    // cross-breed entries, RepositoryIds ends up holding the first and third ids.
                    // A failed query skips that repository without stopping the loop.
                    if (businessResult.IsSuccess && repositoryCrossBreed.IsNotNullOrEmpty())
                        e.Params.RepositoryIds.Add(_repository.Id);
                }
            }
        }
    }
}
