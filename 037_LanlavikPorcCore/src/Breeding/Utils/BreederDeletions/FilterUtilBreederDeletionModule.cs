using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Common.Modules;

namespace Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions
{
    /// <summary>
    /// Module du filtre de la suppression des reproducteurs (sexe, état et ancienneté de sortie, utilisation).
    /// </summary>
    public class FilterUtilBreederDeletionModule : POFilterBreedingModule<FilterBreederDeletion, ResultUtilBreederDeletion.FilterBreederDeletionView>
    {
        /// <summary>
        /// Descriptif du FilterUtilBreederDeletionModule
        /// </summary>
        public static readonly ObjectDescription<FilterUtilBreederDeletionModule> Description = new ObjectDescription<FilterUtilBreederDeletionModule>(ObjectScope.View);

        /// <summary>
        /// Notifie l'écran que toutes les valeurs du filtre ont changé (filtre posé ou vidé par le code).
        /// </summary>
        public void UpdatePropertyChanged()
        {
            RaisePropertiesChanged();
            if (CurrentItem != null)
            {
                CurrentItem.RaisePropertiesChanged();
            }
        }
    }
}
