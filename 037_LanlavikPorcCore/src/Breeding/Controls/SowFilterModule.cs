/*
 * Specializes the generic filter module base for the SowFilter and SowFilterView types, adding
 * only a static description and an empty constructor.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Windows;
namespace Lanlavik.Porc.Core.Breeding.Controls
{
    public class SowFilterModule : POFilterModule<SowFilter, SowFilterView>
    {
        /// <summary>
        /// Static, so one description is shared by every module instance, built with
        /// ObjectScope.Instance.
        /// </summary>
        public static readonly ObjectDescription<SowFilterModule> ModuleDescription = new ObjectDescription<SowFilterModule>(ObjectScope.Instance);


        public SowFilterModule()
        {
        }
    }
}
