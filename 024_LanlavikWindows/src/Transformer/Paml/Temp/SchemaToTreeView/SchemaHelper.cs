using Lanlavik.Windows.Input;
using Lanlavik.Windows.Input.Primitives;
using System;
using System.Collections;
using System.Collections.Generic;
using Action = Lanlavik.Windows.Input.Action;

namespace Lanlavik.Windows.Transformer.Paml.Temp.SchemaToTreeView
{
    /// <summary>
    /// Classe utilitaire pour les MenuActions.
    /// </summary>
    public static class SchemaHelper
    {
        /// <summary>
        /// Recherche un niveau parent annotée par le nom donné.
        /// </summary>
        /// <param name="transformer">le transformeur</param>
        /// <param name="nodeBaseName">le nom du niveau parent recherché</param>
        /// <param name="action">L'action a ajouter</param>
        public static void AddTo(this SchemaToActionTransformer transformer, string nodeBaseName, Action action)
        {
            // The search covers the whole tree, so a group with this name at any depth receives
            // the action. A new group is created only at the top level, and only when no match
            // exists anywhere.
            Action act = Find(transformer.Result.Items, nodeBaseName); ;
            if (act == null)                                
            {
                act = new Action();
                act.Header = nodeBaseName;
                transformer.Result.Items.Add(act);
            }
            act.Items.Add(action);
        }

        /// <summary>
        /// Trouve une actions par son nom.
        /// </summary>
        /// <param name="rootActions">La liste des actions où trouver l'action.</param>
        /// <param name="nodeBaseName">Le nom de l'action, c'est à dire sa propriété Header</param>
        /// <returns>L'action trouvée ou null si aucun action ne correspond</returns>
        public static Action Find(IList rootActions, string nodeBaseName)
        {
            // Every item must be an Action with a non-null Header, because each item is cast and
            // its header is compared by its ToString text.
            foreach (Action act in rootActions)
            {
                if (act.Header.ToString() == nodeBaseName)
                {
                    return act;
                }
                // The search is depth-first, so a match inside an earlier branch wins over a later
                // top-level action with the same header.
                var tmp = Find(act.Items, nodeBaseName);
                if (tmp != null)
                {
                    return tmp;
                }
            }
            return null;
        }        
    }
}
