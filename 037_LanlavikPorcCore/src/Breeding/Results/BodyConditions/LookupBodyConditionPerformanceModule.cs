namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    using System;
    using System.Collections.Generic;

    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Data;

    /// <summary>
    /// Permet de fournir des valeurs dans un Lookup pour la table des performances d'état corporel.
    /// </summary>
    public class LookupBodyConditionPerformanceModule : UICustomLookupModule<LookupBodyConditionPerformanceModule, BodyConditionPerformance, BodyConditionKey>
    {
        #region UICustomLookupModule
        /// <summary>
        /// Permet de retourner l'entité associée à partir de la clé.
        /// </summary>
        /// <param name="key">clé sur laquelle se baser</param>
        /// <returns>entité associée à la clé</returns>
        protected override BodyConditionPerformance KeyToEntity(BodyConditionKey key)
        {
            // The provider is resolved on every call, not cached; whatever the provider returns
            // for an unknown key is passed back unchanged.
            return this.InstanceFor<BodyConditionPerformanceDataProvider>(BodyConditionPerformanceDataProvider.Description).GetEntity(key);
        }

        /// <summary>
        /// Permet de charger toutes les entités qui seront utilisées par le lookup.
        /// </summary>
        /// <returns>une collection des entités</returns>
        protected override IEnumerable<BodyConditionPerformance> LoadEntities()
        {
            // Loads every stored body-condition result; no filtering is done here.
            return this.InstanceFor<BodyConditionPerformanceDataProvider>(BodyConditionPerformanceDataProvider.Description).LoadBodyConditionPerformances();
        }

        /// <summary>
        /// Retourne pour une vue fournie le texte à afficher dans le Lookup.
        /// </summary>
        /// <param name="view">vue associée à une entité</param>
        /// <returns>le texte à afficher pour le Lookup.</returns>
        protected override string ViewToText(EntityViewBase<BodyConditionPerformance> view)
        {
            // A null view or a view with no entity shows an empty string rather than throwing.
            if(view != null && view.Entity != null)
            {
                return view.Entity.Name;
            }

            return String.Empty;
        }
        #endregion
    }
}
