using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses
{
    /// <summary>
    /// Fournit les données des préférences d'analyse des retours.
    /// </summary>
    public class PreferenceReturnAnalysisDataProvider : BusinessDataProviderBase
    {
        /// <summary>
        /// Description pour le gestionnaire.
        /// </summary>
        public static readonly BusinessDataProviderDescription<PreferenceReturnAnalysisDataProvider> Description =
		new BusinessDataProviderDescription<PreferenceReturnAnalysisDataProvider>(ObjectScope.Singleton);

        #region Caches
        /// <summary>
        /// Singleton scope: every provider instance reads and replaces the same shared set of
        /// preferences.
        /// </summary>
        private static CacheDescription<ClassPreferenceReturnAnalysis, PreferenceReturnAnalysis> _preferenceReturnAnalysisCacheDescription =
        new CacheDescription<ClassPreferenceReturnAnalysis, PreferenceReturnAnalysis>(ObjectScope.Singleton);
        private Cache<ClassPreferenceReturnAnalysis, PreferenceReturnAnalysis> PreferenceReturnAnalysisCache
        {
            get
            {
                return InstanceFor(_preferenceReturnAnalysisCacheDescription);
            }
        }
        #endregion
        
        #region Méthodes publiques
        /// <summary>
        /// Met à jour le cache des préférences.
        /// </summary>
        /// <param name="preferenceReturnAnalysisList">Nouvelle liste de préférences.</param>
        public void UpdateCache(List<PreferenceReturnAnalysis> preferenceReturnAnalysisList)
        {
            // Checking before the cache is cleared means a null list leaves the stored preferences
            // as they were.
            if (preferenceReturnAnalysisList == null)
            {
                throw new ArgumentNullException("preferenceReturnAnalysisList");
            }

            // The whole set is replaced, so a category missing from the new list no longer has a
            // stored preference afterwards.
            PreferenceReturnAnalysisCache.Clear();
            foreach (PreferenceReturnAnalysis pref in preferenceReturnAnalysisList)
            {
                PreferenceReturnAnalysisCache.Add(pref.Class, pref);
            }
        }

        /// <summary>
		/// Méthode publique renvoyant la préférence sélectionnée.
		/// </summary>
        /// <param name="preferenceClass">Classe de la préférence recherchée.</param>
		public PreferenceReturnAnalysis LoadPreference(ClassPreferenceReturnAnalysis preferenceClass)
		{
            PreferenceReturnAnalysis pref = null;
            // When no preference is stored for this category, the caller gets nothing and must
            // handle a null result.
            PreferenceReturnAnalysisCache.TryGetByTechnicalKey(preferenceClass, out pref);
            return pref;
		}
		#endregion
	}
}
