namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    using System.Collections.Generic;
    using System.Linq;

    using Lanlavik.ComponentModel;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Data;
    using Lanlavik.Porc.Core.Common.Remarks;

    /// <summary>
    /// Module des kits pour la sélection d'un evenement avec précision d'une remarque
    /// </summary>
    public class LookupPreferenceBodyConditionRemarkSelectionModule : UICustomLookupModule<LookupPreferenceBodyConditionRemarkSelectionModule, PreferenceBodyConditionRemarkSelection, BodyConditionKey, PreferenceBodyConditionRemarkSelectionParams>
    {
        #region UICustomLookupModule
        /// <summary>
        /// Permet de retourner l'entité associée à partir de la clé.
        /// </summary>
        /// <param name="key">clé sur laquelle se baser</param>
        /// <returns>entité associée à la clé</returns>
        protected override PreferenceBodyConditionRemarkSelection KeyToEntity(BodyConditionKey key)
        {
            // Starts from an empty selection so a key with no event still yields a non-null
            // entity, with no key, code or name set.
            var item = new PreferenceBodyConditionRemarkSelection();
            // A selection is only built when the key carries an event, because the header lookup
            // needs a concrete event value.
            if (key.BodyConditionEvent.HasValue)
            {
                // Code and Name come from the same header call, differing only in the last flag
                // (true for Code, false for Name). Params and its Entity are not null-checked
                // here, unlike in LoadEntities.
                item = new PreferenceBodyConditionRemarkSelection
                {
                    BodyConditionKey = key,
                    
                    Code = BodyConditionRule.GetBodyConditionHeader(Params.Entity.PreferenceBodyConditionRemarks, Params.Entity.Remarks, key.BodyConditionKind, key.BodyConditionEvent.Value, true),
                    Name = BodyConditionRule.GetBodyConditionHeader(Params.Entity.PreferenceBodyConditionRemarks, Params.Entity.Remarks, key.BodyConditionKind, key.BodyConditionEvent.Value, false)
                };
            }

            return item;
        }

        /// <summary>
        /// Crée une nouvelles entité à partir d'une chaine de caractères inconnue.
        /// </summary>
        /// <param name="text">Texte inconnu.</param>
        /// <returns>Nouvelle Entité.</returns>
        protected override PreferenceBodyConditionRemarkSelection UnknownValueToNewEntity(string text)
        {
            // Keeps the base behaviour for text typed into the field that matches no entry.
            return base.UnknownValueToNewEntity(text);
        }

        /// <summary>
        /// Permet de charger toutes les entités qui seront utilisées par le lookup.
        /// </summary>
        /// <returns>une collection des entités</returns>
        protected override IEnumerable<PreferenceBodyConditionRemarkSelection> LoadEntities()
        {
            // Without parameters or preferences the lookup gets an empty list, never null.
            List<PreferenceBodyConditionRemarkSelection> resultat = new List<PreferenceBodyConditionRemarkSelection>();
            // Params is checked for null, but Params.Entity is used directly, so a null Entity
            // throws here.
            if (this.Params != null && this.Params.Entity.PreferenceBodyConditionRemarks.Any())
            {
                foreach (var preferences in this.Params.Entity.PreferenceBodyConditionRemarks)
                {
                    // One entry per stored preference, keyed by its kind and event, so the entry's
                    // key matches what KeyToEntity receives for the same row.
                    var item = new PreferenceBodyConditionRemarkSelection
                        {
                            BodyConditionKey = new BodyConditionKey()
                                {
                                    BodyConditionKind = preferences.BodyConditionKind,
                                    BodyConditionEvent = preferences.BodyConditionEvent
                                },
                            Code = BodyConditionRule.GetBodyConditionHeader(Params.Entity.PreferenceBodyConditionRemarks, Params.Entity.Remarks, preferences.BodyConditionKind, preferences.BodyConditionEvent, true),
                            Name = BodyConditionRule.GetBodyConditionHeader(Params.Entity.PreferenceBodyConditionRemarks, Params.Entity.Remarks, preferences.BodyConditionKind, preferences.BodyConditionEvent, false)
                        };
                    resultat.Add(item);
                }
            }

            return resultat;
        }

        /// <summary>
        /// Retourne pour une vue fournie le texte à afficher dans le Lookup.
        /// </summary>
        /// <param name="view">vue associée à une entité</param>
        /// <returns>le texte à afficher pour le Lookup.</returns>
        protected override string ViewToText(EntityViewBase<PreferenceBodyConditionRemarkSelection> view)
        {
            // Same fallback as the other lookups: no view or no entity gives an empty text.
            if(view != null && view.Entity != null)
            {
                return view.Entity.Name;
            }

            return string.Empty;
        }
        #endregion
    }
}
