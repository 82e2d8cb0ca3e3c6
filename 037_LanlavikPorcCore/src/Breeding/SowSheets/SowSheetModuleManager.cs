using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    /// <summary>
    /// Représente le gestionnaire de module pour la fiche truie.
    /// </summary>
    public class SowSheetModuleManager : UIItemModuleManager
    {
        #region Protected Methods

        /// <summary>
        /// Notifie le manager qu'il doit faire l'association entre les UIView du modules et les UIControls qui serviront à l'affichage.
        /// </summary>
        /// <param name="e"><see cref="Lanlavik.Data.GetAdapterTypesEventArgs"/> qui contient les données de cet event.</param>
        /// <exception cref="System.ArgumentNullException">Le paramètre <paramref name="e"/> ne peut pas être null.</exception>
        protected override void NeedAdapterTypes(GetAdapterTypesEventArgs e)
        {
            // Checked before the base call so a null argument fails here with the parameter name.
            if (e == null)
                throw new ArgumentNullException("e"); 

            // The base pairs and adapter types are registered first and the ones below are
            // appended to them.
            base.NeedAdapterTypes(e);
            //Matching des UIViews vs Controls pour le binding.
            e.AdaptedAdapterPairTypes.Add(typeof(List<SowSheetBreedingEvent>), typeof(HeterogeneousListView<Lanlavik.Windows.Data.Internal.IViewBase<SowSheetBreedingEvent>>));

            // Each breeding event view type must be listed here for its control to be resolved
            // when it is bound; a view left out of this list has no control to show it.
            e.AdapterTypes.Add(typeof(InputSowSheet.SowSheetBreedingAbortionView));
            e.AdapterTypes.Add(typeof(InputSowSheet.SowSheetBreedingAdoptiveWeaningView));
            e.AdapterTypes.Add(typeof(InputSowSheet.SowSheetBreedingCoveringView));
            e.AdapterTypes.Add(typeof(InputSowSheet.SowSheetBreedingFarrowingView));
            e.AdapterTypes.Add(typeof(InputSowSheet.SowSheetBreedingHeatView));
            e.AdapterTypes.Add(typeof(InputSowSheet.SowSheetBreedingUltrasonographyView));
            // This is the view whose module the weaning control reads on load to receive focus
            // requests.
            e.AdapterTypes.Add(typeof(InputSowSheet.UISowSheetBreedingWeaningView));
            e.AdapterTypes.Add(typeof(InputSowSheet.SowSheetBreedingEntryView));
            e.AdapterTypes.Add(typeof(InputSowSheet.SowSheetBreedingTransferEntryView));
            e.AdapterTypes.Add(typeof(InputSowSheet.SowSheetBreedingOutputView));
            e.AdapterTypes.Add(typeof(InputSowSheet.SowSheetBreedingTransferOutputView));
            // Registered so the mortality values shown in the weaning mortality tab get their own
            // control.
            e.AdapterTypes.Add(typeof(PigletMortalityValueView));

        }
        #endregion
    }
}
