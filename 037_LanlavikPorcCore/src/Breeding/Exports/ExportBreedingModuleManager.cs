using System;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Ce module gère le parc d'export de données d'élévage
    /// </summary>
    public class ExportBreedingModuleManager : UIItemModuleManager
    {
        /// <summary>
        /// Respond to the <see cref="Lanlavik.Data.ItemModuleManager.NeedAdapterTypes"/> event to signal the runtime
        /// that this module needs a few types.
        /// </summary>
        /// <param name="e">An <see cref="Lanlavik.Data.GetAdapterTypesEventArgs"/> that contains the event data.</param>
        /// <exception cref="System.ArgumentNullException"><c>e</c> is a null reference.</exception>
        protected override void NeedAdapterTypes(GetAdapterTypesEventArgs e)
        {
            // A null argument fails at once rather than surfacing as a null reference on
            // AdapterTypes.
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // The base call runs before the additions so the types it registers stay in the list
            // alongside the export views added here.
            base.NeedAdapterTypes(e);

            //Exports des données d'élévage au format VSI
            e.AdapterTypes.Add(typeof(ExportBreedingVsiIfipTargetView));
            // VSI for Topigs International registers only a filter view; it has no target view of
            // its own.
            e.AdapterTypes.Add(typeof(ExportBreedingVsiIfipFilterView));

            //Exports des données d'élévage au format VSI pour le dispostif Topigs International
            e.AdapterTypes.Add(typeof(ExportBreedingVsiTopigsInternationalFilterView));

            //Exports des données d'élévage au format IRTA
            e.AdapterTypes.Add(typeof(ExportBreedingIrtaTargetView));
            // IRTA needs both a target view and a filter view.
            e.AdapterTypes.Add(typeof(ExportBreedingIrtaFilterView));
        }
    }
}
