/*
 * Holds the client's health preferences per production unit, as a context built from the
 * preference service and replaced as a whole through TryChange. InitDefaultContext fills a fresh
 * instance from the farm's loaded preferences. Editors clone the default, change one unit and
 * install the clone, and Assign takes a DeepCopy of the source's dictionary.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Progiciel.Windows;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Porc.Core.Health.Preferences
{
    /// <summary>
    /// Contexte des préférences santé.
    /// </summary>
    public class PreferenceHealthContext : UIContext<PreferenceHealthContext>
    {
        #region Propriété(s)
        /// <summary>
        /// Keyed by production unit id, so a unit holds at most one preference entry.
        /// </summary>
        private Dictionary<Guid, PreferenceHealthProductionUnit> _preferenceProductionUnits = new Dictionary<Guid, PreferenceHealthProductionUnit>();
        public List<PreferenceHealthProductionUnit> PreferenceProductionUnits
        {
            // Builds a new list on each read; adding to that list does not change the context.
            get { return _preferenceProductionUnits.Values.ToList(); }
        }
        #endregion

        #region Methode(s) public(s)
        /// <summary>
        /// Retourne les préférences santé d'une unité de production.
        /// </summary>
        /// <param name="productionUnitId">L'unité de production.</param>
        /// <returns>Les préférences santé.</returns>
        public PreferenceHealthProductionUnit GetPreferenceHealthProductionUnit(Guid productionUnitId)
        {
            if (_preferenceProductionUnits.ContainsKey(productionUnitId))
                return _preferenceProductionUnits[productionUnitId];

            // An unknown unit yields null, not an exception.
            return null;
        }

        /// <summary>
        /// Défini les préférences santé pour une unité de production.
        /// </summary>
        /// <param name="productionUnitId">L'unité production.</param>
        /// <param name="preference">Les préférences santé à associer.</param>
        public void SetPreferenceHealthProductionUnit(Guid productionUnitId, PreferenceHealthProductionUnit preference)
        {
            // Replaces an existing entry or adds a new one, so repeated calls for one unit never
            // fail on a duplicate key.
            if (_preferenceProductionUnits.ContainsKey(productionUnitId))
                _preferenceProductionUnits[productionUnitId] = preference;
            else
                _preferenceProductionUnits.Add(productionUnitId, preference);
        }

        /// <summary>
        /// Initialise le contexte par défaut en fonction des préférences santé d'une exploitation.
        /// </summary>
        /// <param name="specificationId">Le plan de l'utilisateur courant.</param>
        /// <param name="farmId">L'exploitation courante.</param>
        public static void InitDefaultContext(Int32 specificationId, Guid farmId)
        {
            BusinessResult result = new BusinessResult();
            PreferenceHealthContext context = new PreferenceHealthContext();

            BusinessResult<PreferenceHealth> healthResult = ServiceModel.ServiceProviderHelper<IPreferenceService>.Instance.LoadPreferenceHealth(specificationId, farmId);

            result.Merge(healthResult);

            // A successful load with a null value still installs an empty context below.
            if (result.IsSuccess && healthResult.Value != null)
            {
                foreach (Guid productionUnitId in healthResult.Value.PreferenceProductionUnits.Keys)
                    context.SetPreferenceHealthProductionUnit(productionUnitId, healthResult.Value.PreferenceProductionUnits[productionUnitId]);
            }

            // On failure the current default context is kept as it was, and nothing is reported to
            // the caller.
            if (result.IsSuccess)
                PreferenceHealthContext.TryChange(context);
        }
        #endregion

        #region Methode(s) protected(s)
        protected override void Assign(PreferenceHealthContext source)
        {
            // A null source throws ArgumentNullException before anything is copied.
            if (source == null)
                throw new ArgumentNullException("source");

            // The dictionary is set from the DeepCopy of the source's before the base assignment
            // runs.
            _preferenceProductionUnits = source._preferenceProductionUnits.DeepCopy();
            base.Assign(source);
        }
        #endregion
    }
}
