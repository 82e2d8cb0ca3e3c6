using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Boars.InputBoarAI;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Boars
{
    /// <summary>
    /// Module of the AI boars input (the centre boars of the farm), loaded through the filter of <see cref="FilterBoarAIModule"/>.
    /// Opened from a boar lookup, it adds one boar (single add mode) whose name is the text typed in the lookup, and
    /// tells the screens listening for added AI boars.
    /// </summary>
    public class InputBoarAIModule : POInputListModule<BoarAI, BoarAIView>
    {
        private string _defaultName;

        /// <summary>
        /// Represents the description of the <see cref="InputBoarAIModule"/> module (as the lookups create it).
        /// </summary>
        public static readonly ModuleDescription<InputBoarAIModule> InputBoarAIModuleDescription = new ModuleDescription<InputBoarAIModule>(ObjectScope.Instance, POModuleOptions.SingleAddMode);

        /// <summary>
        /// Initializes a new instance of the <see cref="InputBoarAIModule"/> class.
        /// </summary>
        public InputBoarAIModule()
            : this(UIListModuleOptions.ItemSaveMode)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputBoarAIModule"/> class.
        /// </summary>
        /// <param name="moduleOptions">Module options.</param>
        public InputBoarAIModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
            BoarAIView.BoarAIViewInstance.SetDefaultValues += BoarAIViewInstance_SetDefaultValues;
            FilterModule.ApplyFilters += FilterModule_ApplyFilters;
        }

        /// <summary>
        /// Gets or sets the property of the lookup that asked for the new boar.
        /// </summary>
        public Lanlavik.Data.PropertyDescription.IInputPropertyDescriptor AddPropertyCaller { get; set; }

        /// <summary>
        /// Gets or sets the source (row) of the lookup that asked for the new boar.
        /// </summary>
        public object AddSourceCaller { get; set; }

        /// <summary>
        /// Gets the filter module of the AI boars.
        /// </summary>
        public FilterBoarAIModule FilterModule
        {
            get { return InstanceFor<FilterBoarAIModule>(FilterBoarAIModule.Description); }
        }

        /// <summary>
        /// Gives the name of the boar to add (the text typed in the lookup).
        /// </summary>
        public void InitializeDefaultValue(string name)
        {
            _defaultName = name;
            if (CurrentItems != null && CurrentItems.CurrentItem != null && string.IsNullOrEmpty(CurrentItems.CurrentItem.Name))
            {
                CurrentItems.CurrentItem.Name = name;
            }
        }

        private void BoarAIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<BoarAI, BoarAIView> e)
        {
            if (e.EntityView.Module == this && _defaultName != null)
            {
                e.NewEntity.Name = _defaultName;
            }
        }

        private void FilterModule_ApplyFilters(object sender, EventArgs e)
        {
            // Pending edits are saved first; a refused save keeps the rows.
            if (Manager.SaveExecutedDefault(this))
            {
                Manager.LoadExecutedDefault(this);
            }
        }

        /// <summary>
        /// Loads the AI boars of the farm that pass the filter (the service keeps the filter as the user's default).
        /// </summary>
        protected override BusinessResult<IList<BoarAI>> Load()
        {
            BusinessResult<IList<BoarAI>> result = new BusinessResult<IList<BoarAI>>();
            BusinessResult<List<BoarAI>> br = ServiceProviderHelper<IBoarService>.Instance.LoadBoarsAI(UserContext.Current.Id, CurrentNavigationContext.FarmId.Value, FilterModule.CurrentEntity, DateTime.Today);
            result.Merge(br);
            result.Value = br.Value;
            return result;
        }

        /// <summary>
        /// Adds the boar; in single add mode the screen that asked for it is told.
        /// </summary>
        protected override BusinessResult Add(BoarAI entity)
        {
            BusinessResult result = ServiceProviderHelper<IBoarService>.Instance.AddBoarAI(UserContext.Current.Specification.Id, CurrentNavigationContext.FarmId.Value, entity, DateTime.Today);
            if (result.IsSuccess && IsSingleAddMode)
            {
                this.InstanceFor<UINotifier<UINotifierAddedEventArgs<BoarAI>>>(UINotifierDescriptions.BoarAIAddedUINotifierDescription).Notify(new UINotifierAddedEventArgs<BoarAI>() { Value = entity, PropertyCaller = AddPropertyCaller, SourceCaller = AddSourceCaller });
            }
            return result;
        }

        /// <summary>
        /// Updates the boar.
        /// </summary>
        protected override BusinessResult Update(BoarAI entity)
        {
            return ServiceProviderHelper<IBoarService>.Instance.UpdateBoarAI(UserContext.Current.Specification.Id, CurrentNavigationContext.FarmId.Value, entity, DateTime.Today);
        }

        /// <summary>
        /// Deletes the boars; the ones the service did not delete stay in the list.
        /// </summary>
        protected override BusinessResult<IList<BoarAI>> Delete(IList<BoarAI> entities)
        {
            BusinessResult<IList<BoarAI>> result = new BusinessResult<IList<BoarAI>>();
            BusinessResult<List<Guid>> brDelete = ServiceProviderHelper<IBoarService>.Instance.DeleteBoarsAI(CurrentNavigationContext.FarmId.Value, entities.Select(entity => entity.Id).ToList());
            result.Merge(brDelete);
            if (result.IsSuccess && brDelete.Value != null)
            {
                result.Value = entities.Where(entity => brDelete.Value.Contains(entity.Id)).ToList();
            }
            return result;
        }

        /// <summary>
        /// Returns the text of the list entry.
        /// </summary>
        protected override string EntityToText(BoarAI entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }
            return entity.Name;
        }
    }
}
