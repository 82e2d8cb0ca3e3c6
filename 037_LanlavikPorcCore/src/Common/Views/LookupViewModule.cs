using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using System;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Common.Views
{
    /// <summary>
    /// Represente la classe du module du lookup des vues.
    /// </summary>
    public class LookupViewModule : POCustomLookupModule<LookupViewModule, View, Guid, ViewParams>
    {
        #region Methods

        /// <summary>
        /// Converti la cle en une instance d'entite.
        /// </summary>
        /// <param name="key">Cle a convertir.</param>
        /// <returns>Retourne l'entite correspondant a la cle.</returns>
        protected override View KeyToEntity(Guid key)
        {
            // Returns whatever the provider gives for an id it does not know, possibly null.
            return InstanceFor<ViewDataProvider>(ViewDataProvider.Description).LoadView(key);
        }

        /// <summary>
        /// Charge les instances d'entites.
        /// </summary>
        /// <returns>Retourne les instances d'entites chargees.</returns>
        protected override IEnumerable<View> LoadEntities()
        {
            // Lists only the views for the form and version given in the lookup parameters.
            return InstanceFor<ViewDataProvider>(ViewDataProvider.Description).LoadViews(Params.Entity.FormId, Params.Entity.FormVersion);
        }

        /// <summary>Converti le representant d'une entite en chaine de caracteres.</summary>
        /// <param name="view">Représentant a convertir.</param>
        /// <returns>Retourne la chaine de caracteres correspondant au representant de l'entite.</returns>
        protected override string ViewToText(EntityViewBase<View> view)
        {
            // A null representative shows as an empty string.
            return view != null ? view.Entity.Name : String.Empty;
        }

        #endregion Methods
    }// LookupViewModule
}
