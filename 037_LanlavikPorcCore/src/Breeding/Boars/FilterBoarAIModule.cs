/*
 * Sets up the filter for boar AI input. It narrows the lookup behind the CenterAIThirdIds filter
 * field and reports whether breed input is enabled. The constructor subscribes a handler to that
 * lookup's Initialize event. Each time the lookup initializes, the handler fills its parameters
 * from the current navigation context.
 */
using System.Collections.Generic;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Lookups;

using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Common.Modules;

namespace Lanlavik.Porc.Core.Breeding.Boars
{
    public class FilterBoarAIModule : POFilterBreedingModule<BoarAIFilter, InputBoarAI.BoarAIFilterView>
    {
        public FilterBoarAIModule() 
        {
            // The event is keyed by the filter view's CenterAIThirdIds property, so only that
            // lookup gets these parameters.
            LookupThirdModule.LookupEvents[InputBoarAI.BoarAIFilterView.CenterAIThirdIdsProperty].Initialize += LookupCenterAIThird_Initialize;

        }

        private void LookupCenterAIThird_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            NavigationContext current = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
            // This assumes the current navigation context has a farm, because it reads
            // FarmId.Value directly.
            e.Params.FarmId = current.FarmId.Value;
            e.Params.OnlyVisible = true;
            // Any types already in ThirdTypes are kept, but ThirdFunctions is replaced by a list
            // holding only AI.
            e.Params.ThirdTypes.Add(ThirdType.BreedingUnit);
            e.Params.ThirdFunctions = new List<ThirdFunction> { ThirdFunction.AI };
                       
        }

        public static readonly ObjectDescription<FilterBoarAIModule> Description = new ObjectDescription<FilterBoarAIModule>(ObjectScope.UserControl);


        /// <summary>
        /// This is re-evaluated when BreedingPreferenceContextChanged is raised. It is true if at
        /// least one preferred input production unit has IsInputBreed set, and false when there are
        /// none.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public bool IsInputBreed
        {
            get { return this.BreedingPreferenceContext.PreferenceInputProductionUnits.Exists(item => item.IsInputBreed); }
        }


    }
}
