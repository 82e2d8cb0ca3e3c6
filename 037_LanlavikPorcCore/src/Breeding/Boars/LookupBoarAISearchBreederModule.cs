using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Porc.Core.Breeding.Boars

{
	/// <summary>
	/// Le module de recherche des éleveurs de verrats de centre de monte.
	/// </summary>
    public class LookupBoarAISearchBreederModule : Lanlavik.Windows.Lookups.UICustomLookupModule<LookupBoarAISearchBreederModule, BoarSearch, InputBoarAI.BoarSearchView, Guid, BoarAISearchBreederParams>
    {
        #region Implementation of UICustomLookupModule

        /// <summary>
        /// Clé vers l'entité.
        /// </summary>
        /// <param name="key">La clé.</param>
        /// <returns>L'entité associée.</returns>
        protected override BoarSearch KeyToEntity(Guid key)
        {
            // Searches only the breeders held by the entity being edited. An unknown key returns
            // null.
            return this.Params.UpdatingEntity.SearchBreeders.FirstOrDefault(breeder => GuidHelper.IsEqual(breeder.Id, key));
        }

        /// <summary>
        /// Récupère la liste des entités dans l'ordre de création de la liste.
        /// </summary>
        /// <returns>La liste d'entités.</returns>
        protected override IEnumerable<BoarSearch> LoadEntities()
        {
            // The list comes from the entity being edited rather than from a data provider, so
            // entries not yet saved are included.
            return this.Params.UpdatingEntity.SearchBreeders;
        }
        #endregion //Implementation of UICustomLookupModule
    }
}
