using System;
using Lanlavik.ComponentModel;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Rights;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Breeding.Preferences;

namespace Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings
{
	/// <summary>
	/// Représente le module des saisies de période de filtre.
	/// </summary>
    public class FilterPeriodArtificialWeaningModule : POFilterModule<FilterPeriodArtificialWeaning, FilterPeriodArtificialWeaningView>
	{
		/// <summary>
		/// Description du module.
		/// </summary>
        public static readonly ObjectDescription<FilterPeriodArtificialWeaningModule> Description = new ObjectDescription<FilterPeriodArtificialWeaningModule>(ObjectScope.Instance);
        #region Constructor
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public FilterPeriodArtificialWeaningModule()
            : base()
        {
        }
        #endregion

        /// <summary>
        /// Type de droit sur le lot.
        /// </summary>
        public RightType BatchRightType
        {
            // The value is computed on each read from the current preference, so it follows
            // changes to the batch management mode.
            get
            {
                var preferenceContext = BreedingPreferenceContext.DefaultContext;
                // Any batch management mode other than zero makes batches visible; mode zero hides
                // them. The current production unit must be set, since Value is read without a
                // check.
                return RightTypeHelper.VisibilityToRightType(preferenceContext.GetPreferenceBatchesManagement(this.InstanceFor(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode != 0);
            }
        }
	}
}
