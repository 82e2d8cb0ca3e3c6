using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    /// <summary>
    /// UILookupModule for PeriodSelect
    /// </summary>
    public class LookupCollectivePeriodResultSelectModule
        : POCustomLookupModule<LookupCollectivePeriodResultSelectModule, CollectivePeriodResultSelect, String, CollectivePeriodResultSelectParams>
    {
        /// <summary>
        /// Charge l'entité à partir de la clé
        /// </summary>
        /// <param name="key">Clé de l'entité (Id)</param>
        protected override CollectivePeriodResultSelect KeyToEntity(string key)
        {
            //Récupération de l'entité correspondant à la clé dans la liste des périodes téléchargées
            CollectivePeriodResultSelect period = null;
            // Returns null when there are no params or no downloaded periods, so an unknown key
            // and a missing list look the same to the caller.
            if (Params != null && Params.Entity.Periods != null)
            {
                // Ids are compared with the string equality operator, so the match is exact and
                // case-sensitive; with duplicate ids the first period wins.
                period = Params.Entity.Periods.FirstOrDefault(item => item.Id == key);
            }
            return period;
        }

        /// <summary>
        /// Récupère les entités pour la liste de sélection
        /// </summary>
        /// <returns></returns>
        protected override IEnumerable<CollectivePeriodResultSelect> LoadEntities()
        {
            // Unlike KeyToEntity, this does not check Params for null, so it relies on Params
            // being set before the list is loaded.
            return Params.Entity.Periods;
        }

        /// <summary>
        /// Transforme l'entité en texte
        /// </summary>
        /// <param name="view">Entité</param>
        /// <returns></returns>
        protected override string ViewToText(EntityViewBase<CollectivePeriodResultSelect> view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            // Only the period's Name is shown, so two periods with the same name cannot be told
            // apart in the text.
            return view.Entity.Name;
        }
    }
}
