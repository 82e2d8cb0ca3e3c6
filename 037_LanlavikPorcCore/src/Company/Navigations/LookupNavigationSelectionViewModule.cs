using System.Collections.Generic;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Company.Navigations {
    /// <summary>
    /// Classe de gestion du module de lookup pour les vues de navigation.
    /// </summary>
    public class LookupNavigationSelectionViewModule : EnumLookupModule<LookupNavigationSelectionViewModule, NavigationSelectionView> {
        #region Properties
        /// <summary>
        /// Source.
        /// </summary>
        /// <returns>Liste des valeurs du lookup.</returns>
        protected override IEnumerable<NavigationSelectionView> LoadValues() {
            List<NavigationSelectionView> result = new List<NavigationSelectionView>();
            // The farm-group level is offered only when the user has no farm group of their own.
            // Users tied to a group start at the farm level.
            if (GuidHelper.IsNullOrEmpty(UserContext.Current.UserFarmGroupId))
                result.Add(NavigationSelectionView.FromFarmGroup);
            // The farm and production-unit levels are always offered, in this order after the
            // optional farm-group entry.
            result.Add(NavigationSelectionView.FromFarm);
            result.Add(NavigationSelectionView.FromProductionUnit);
            return result;
        }
        #endregion
    }
}
