using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Lookups;
using Lanlavik.Data;
using Lanlavik.ComponentModel;

namespace Lanlavik.Porc.Core.Common.Repositories
{
    /// <summary>
    /// Module de lookup des éditeurs de reporting à personnaliser.
    /// </summary>
    public class LookupRepositoryEditorModule : UICustomLookupModule<LookupRepositoryEditorModule, RepositoryEditor, RepositoryEditorView, int, RepositoryEditorParams>
    {
        #region Methods

        /// <summary>
        /// Charger l'entité correspondant à la clé.
        /// </summary>
        /// <param name="key">Clé de chargement.</param>
        /// <returns>Entité chargée.</returns>
        protected override RepositoryEditor KeyToEntity(int key)
        {
            // The key is the editor id; a failed load is reported through CheckBusinessResult and
            // gives null.
            BusinessResult<RepositoryEditor> result = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositoryEditor(key);
            if (CheckBusinessResult(result))
            {
                return result.Value;
            }
            return null;
        }

        /// <summary>
        /// Charger les entités, restreintes aux identifiants des paramètres s'il y en a.
        /// </summary>
        /// <returns>Liste des entités chargées.</returns>
        protected override IEnumerable<RepositoryEditor> LoadEntities()
        {
            // All editors are loaded first, then narrowed in memory.
            BusinessResult<List<RepositoryEditor>> result = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositoryEditors();
            if (CheckBusinessResult(result))
            {
                // A null or empty id list means no restriction, so every editor is listed.
                if (EnumerableHelper.IsNullOrEmpty(Params.Entity.RepositoryEditorIds))
                {
                    return result.Value;
                }
                // Where is deferred, so the id list is read when the result is enumerated, not
                // when this method returns.
                return result.Value.Where(item => Params.Entity.RepositoryEditorIds.Contains(item.Id));
            }

            // On failure an empty list is returned instead of null, so callers can always
            // enumerate.
            return new List<RepositoryEditor>();
        }

        /// <summary>
        /// Convertit la Vue en contexte humainement lisible.
        /// </summary>
        /// <param name="view">La vue de l'entité à transformer en texte.</param>
        /// <returns>Le contexte humainement lisible.</returns>
        protected override string ViewToText(RepositoryEditorView view)
        {
            // A null view is rejected rather than shown as empty text.
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }
            return view.Label;
        }

        #endregion
    }

}
