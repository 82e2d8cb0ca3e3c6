/*
 * Edits a farm group's piglet mortality preference. The constructor hooks the module manager's
 * save event, so that each save sends the current entity to the piglet mortality service.
 * InitializedViewProperty turns the entity's up to nine age bounds (MaxAgeGroup1 to 9) into the
 * view item's group count and its ten per-group last ages.
 */
using System;

using Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis;

using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses
{
    public class InputPreferencePigletMortalityAnalysisModule : POInputItemModule<PreferencePigletMortality, PreferencePigletMortalityView>
    {
       
        /// <summary>
        /// Subscribes once per module instance, so every save run by the manager also triggers
        /// Manager_SaveExecuted.
        /// </summary>
        public InputPreferencePigletMortalityAnalysisModule()
        {
            ((UIModuleManager)this.Manager).SaveExecuted += new EventHandler<ExecutedEventArgs>(this.Manager_SaveExecuted);         
        }

        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // FarmGroupId is nullable and .Value throws InvalidOperationException when the
            // navigation context has no farm group. The service's business result goes to
            // CheckBusinessResult.
            base.CheckBusinessResult(ServiceProviderHelper<IPigletMortalityAnalysisService>.Instance.SavePreferencePigletMortality(base.CurrentNavigationContext.FarmGroupId.Value, base.CurrentEntity));
        }

        /// <summary>
        /// Initialise la vue pour qu'on puisse modifier que les tranches 
        /// d'âge utilisées.
        /// </summary>
        internal void InitializedViewProperty()
        {
            // Opens an edit on the view item before its properties are overwritten below.
            base.CurrentItem.BeginEdit();
            // The group count is one more than the index of the highest bound that has a value,
            // and the first match wins. For example, if MaxAgeGroup3 is set and MaxAgeGroup4 to 9
            // are null, the count is 4, whatever the lower bounds hold.
            if (base.CurrentEntity.MaxAgeGroup9.HasValue)
            {
                base.CurrentItem.PigletMortalityAgeGroupNumber = 10;
            }
            else if (base.CurrentEntity.MaxAgeGroup8.HasValue)
            {
                base.CurrentItem.PigletMortalityAgeGroupNumber = 9;
            }
            else if (base.CurrentEntity.MaxAgeGroup7.HasValue)
            {
                base.CurrentItem.PigletMortalityAgeGroupNumber = 8;
            }
            else if (base.CurrentEntity.MaxAgeGroup6.HasValue)
            {
                base.CurrentItem.PigletMortalityAgeGroupNumber = 7;
            }
            else if (base.CurrentEntity.MaxAgeGroup5.HasValue)
            {
                base.CurrentItem.PigletMortalityAgeGroupNumber = 6;
            }
            else if (base.CurrentEntity.MaxAgeGroup4.HasValue)
            {
                base.CurrentItem.PigletMortalityAgeGroupNumber = 5;
            }
            else if (base.CurrentEntity.MaxAgeGroup3.HasValue)
            {
                base.CurrentItem.PigletMortalityAgeGroupNumber = 4;
            }
            else if (base.CurrentEntity.MaxAgeGroup2.HasValue)
            {
                base.CurrentItem.PigletMortalityAgeGroupNumber = 3;
            }
            else
            {
                // With no bound from 2 to 9 set, the count falls back to the minimum of two
                // groups, whether or not MaxAgeGroup1 has a value.
                base.CurrentItem.PigletMortalityAgeGroupNumber = 2;
            }

            // Each block gives group K bound K and provisionally gives group K+1 the same bound;
            // the next block overwrites it. For a count of 4: groups 1, 2 and 3 get bounds 1, 2
            // and 3, and group 4 repeats bound 3. Groups 5 to 9 keep their earlier values. Since
            // the count is at least 2, this first block always runs.
            if (base.CurrentItem.PigletMortalityAgeGroupNumber >= 2)
            {
                base.CurrentItem.PigletMortalityAgeGroup1Last = base.CurrentEntity.MaxAgeGroup1;
                base.CurrentItem.PigletMortalityAgeGroup2Last = base.CurrentEntity.MaxAgeGroup1;
            }
            if (base.CurrentItem.PigletMortalityAgeGroupNumber >= 3)
            {
                base.CurrentItem.PigletMortalityAgeGroup2Last = base.CurrentEntity.MaxAgeGroup2;
                base.CurrentItem.PigletMortalityAgeGroup3Last = base.CurrentEntity.MaxAgeGroup2;
            }
            if (base.CurrentItem.PigletMortalityAgeGroupNumber >= 4)
            {
                base.CurrentItem.PigletMortalityAgeGroup3Last = base.CurrentEntity.MaxAgeGroup3;
                base.CurrentItem.PigletMortalityAgeGroup4Last = base.CurrentEntity.MaxAgeGroup3;
            }
            if (base.CurrentItem.PigletMortalityAgeGroupNumber >= 5)
            {
                base.CurrentItem.PigletMortalityAgeGroup4Last = base.CurrentEntity.MaxAgeGroup4;
                base.CurrentItem.PigletMortalityAgeGroup5Last = base.CurrentEntity.MaxAgeGroup4;
            }
            if (base.CurrentItem.PigletMortalityAgeGroupNumber >= 6)
            {
                base.CurrentItem.PigletMortalityAgeGroup5Last = base.CurrentEntity.MaxAgeGroup5;
                base.CurrentItem.PigletMortalityAgeGroup6Last = base.CurrentEntity.MaxAgeGroup5;
            }
            if (base.CurrentItem.PigletMortalityAgeGroupNumber >= 7)
            {
                base.CurrentItem.PigletMortalityAgeGroup6Last = base.CurrentEntity.MaxAgeGroup6;
                base.CurrentItem.PigletMortalityAgeGroup7Last = base.CurrentEntity.MaxAgeGroup6;
            }
            if (base.CurrentItem.PigletMortalityAgeGroupNumber >= 8)
            {
                base.CurrentItem.PigletMortalityAgeGroup7Last = base.CurrentEntity.MaxAgeGroup7;
                base.CurrentItem.PigletMortalityAgeGroup8Last = base.CurrentEntity.MaxAgeGroup7;
            }
            if (base.CurrentItem.PigletMortalityAgeGroupNumber >= 9)
            {
                base.CurrentItem.PigletMortalityAgeGroup8Last = base.CurrentEntity.MaxAgeGroup8;
                base.CurrentItem.PigletMortalityAgeGroup9Last = base.CurrentEntity.MaxAgeGroup8;
            }
            if (base.CurrentItem.PigletMortalityAgeGroupNumber >= 10)
            {
                base.CurrentItem.PigletMortalityAgeGroup9Last = base.CurrentEntity.MaxAgeGroup9;
            }
            // Outside every condition, so group 10 always takes MaxAgeGroup9. By the count rule
            // above, that value is null unless the count is 10.
            base.CurrentItem.PigletMortalityAgeGroup10Last = base.CurrentEntity.MaxAgeGroup9;
        }             
    }
}
