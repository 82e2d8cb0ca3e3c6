/*
 * Lets the user edit the localizations of the navigation context's production unit as a list. Load
 * asks the localization data provider for the hierarchy, filtered by the filter module's current
 * sub-stage types and visibility. Add and Update send one localization at a time to the same save
 * call, and Delete sends each localization with the ids of the two levels below it. Every data
 * call goes through a provider obtained with InstanceFor, and each call's messages are merged into
 * the result handed back.
 */
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Common.Localizations
{
    /// <summary>
    /// Module de saisie des localisations de l'unité de production courante (arborescence filtrée par sous-stades).
    /// </summary>
    public class InputLocalizationModule : POInputListModule<Localization, LocalizationView, LocalizationNavigationManager>
    {
        public InputLocalizationModule()
            : base(UIListModuleOptions.ItemSaveMode, POModuleOptions.EnableNavigation)
        {
        }

        /// <summary>
        /// Module du filtre des localisations (sous-stades, visibles seulement).
        /// </summary>
        public FilterLocalizationModule FilterModule
        {
            get { return InstanceFor(FilterLocalizationModule.Description); }
        }

        /// <summary>
        /// Charge l'arborescence des localisations de l'unité de production courante, selon le filtre.
        /// </summary>
        protected override BusinessResult<IList<Localization>> Load()
        {
            var result = new BusinessResult<IList<Localization>>();
            // With no current filter item a new default filter is used, so the first load still
            // runs; otherwise the values being edited in the filter module (its UpdatingEntity)
            // are taken.
            UILocalizationFilter filter = FilterModule.CurrentItem != null ? FilterModule.CurrentItem.UpdatingEntity : new UILocalizationFilter();
            // With no production unit in the navigation context, GetValueOrDefault passes the
            // default value of its type rather than throwing.
            var localizations = InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadHierarchicalLocalizations(CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(), filter.SubStageTypes, filter.Visible);
            result.Merge(localizations);
            // The list is handed on only when the merged result is a success; otherwise Value
            // stays unset and only the messages go back.
            if (result.IsSuccess)
            {
                result.Value = localizations.Value;
            }
            return result;
        }

        protected override BusinessResult Add(Localization entity)
        {
            // Add and Update take the same path: a one-item list sent to SaveLocalizations.
            return InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).SaveLocalizations(new List<Localization> { entity });
        }

        protected override BusinessResult Update(Localization entity)
        {
            return InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).SaveLocalizations(new List<Localization> { entity });
        }

        /// <summary>
        /// Supprime chaque localisation avec ses enfants et petits-enfants; rend celles que le service a supprimées.
        /// </summary>
        protected override BusinessResult<IList<Localization>> Delete(IList<Localization> entities)
        {
            var result = new BusinessResult<IList<Localization>>();
            var deleted = new List<Localization>();
            foreach (Localization entity in entities)
            {
                var childIds = new List<System.Guid>();
                var grandChildIds = new Dictionary<System.Guid, System.Guid>();
                if (entity.Childs != null)
                {
                    foreach (Localization child in entity.Childs)
                    {
                        childIds.Add(child.Id);
                        if (child.Childs != null)
                        {
                            foreach (Localization grandChild in child.Childs)
                            {
                                // Each grandchild is mapped to its parent's id. The indexer keeps
                                // the last parent if an id comes twice, and levels below the
                                // grandchildren are not sent.
                                grandChildIds[grandChild.Id] = child.Id;
                            }
                        }
                    }
                }

                var deleteResult = InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).DeleteLocalization(entity.Id, childIds, grandChildIds);
                result.Merge(deleteResult);
                // A failure for one localization does not stop the loop. An entity counts as
                // deleted only if the ids sent back include its own; for example, if three are
                // sent and the service returns two ids, Value holds those two.
                if (deleteResult.IsSuccess && deleteResult.Value != null && deleteResult.Value.Contains(entity.Id))
                {
                    deleted.Add(entity);
                }
            }
            result.Value = deleted;
            return result;
        }

        protected override string EntityToText(Localization entity)
        {
            // A null entity gives an empty text rather than an exception.
            return entity == null ? string.Empty : entity.Code;
        }
    }
}
