using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Common.Localizations
{
    /// <summary>
    /// Représente le module de sélection d'une localisation (liste hiérarchique)
    /// </summary>
    public class LookupHierarchicalLocalizationModule : UICustomLookupModule<LookupHierarchicalLocalizationModule, Localization, LocalizationView, System.Guid, HierarchicalLocalizationParams>
    {
        #region Fields

        private HierarchicalLocalizationModule _treeViewModule;
        private Dictionary<System.Guid, LocalizationView> _localizationViewDico;
        private bool _intellisenseMode;

        #endregion

        #region Properties

        /// <summary>
        /// Module associé à l'arbre
        /// </summary>
        public HierarchicalLocalizationModule TreeViewModule
        {
            get
            {
                if (_treeViewModule == null)
                {
                    _treeViewModule = InstanceFor<HierarchicalLocalizationModule>();
                    // Created lazily, so the selection handler is attached only once per lookup
                    // module.
                    _treeViewModule.LocalizationSelectionChanged += TreeViewModule_LocalizationSelectionChanged;
                }
                return _treeViewModule;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Se produit lorsque l'état d'une localisation de l'arbre de localisation change
        /// </summary>
        /// <param name="sender">Expéditeur de l'évènement</param>
        /// <param name="e">LocalizationSelectionChangedEventArgs</param>
        private void TreeViewModule_LocalizationSelectionChanged(object sender, LocalizationSelectionChangedEventArgs e)
        {
            // Mirrors a tree selection change into the matching list view. It writes only when the
            // state actually differs.
            if (_localizationViewDico.ContainsKey(e.LocalizationId))
            {
                LocalizationView view = _localizationViewDico[e.LocalizationId];
                if (view != null)
                {
                    if (view.Selected != e.IsSelected)
                    {
                        view.IsSelected = e.IsSelected;
                        view.Selected = e.IsSelected;
                    }
                }
            }
        }

        /// <summary>
        /// Se produit lorsque la vue est créée
        /// </summary>
        /// <param name="sender">Expéditeur</param>
        /// <param name="e">ListPropertyEventArgs</param>
        private void ItemsProperty_Created(object sender, ListPropertyEventArgs<LocalizationView> e)
        {
            // On ne prend que les loges dans l'arbre pour le moment
            var entities = (from item in e.ListView
                            where item.BuildingLocationType == BuildingLocationType.Room
                            select item.Entity).ToList();

            // Only rooms are handed to the tree. Pens, places and cages remain in the flat list
            // only.
            TreeViewModule.LoadData(entities, SelectionMode, SelectedKeys);
            // Rebuilt each time the list view is created. ToDictionary throws if two items share
            // an Id.
            _localizationViewDico = Items.ToDictionary(item => item.Id, item => item);
            foreach (var id in SelectedKeys)
            {
                if (_localizationViewDico.ContainsKey(id))
                {
                    _localizationViewDico[id].Selected = true;
                }
            }
        }

        /// <summary>
        /// Appelée lorsqu'on valide la saisie.
        /// </summary>
        protected override void OnCommiting()
        {
            base.OnCommiting();

            // The reduction below applies only when more than one key is selected.
            if (SelectedKeys.Count() > 1)
            {
                // Ajout des éléments sélectionnés dans un dictionnaire
                Dictionary<System.Guid, LocalizationView> selectedDico = new Dictionary<System.Guid, LocalizationView>();
                foreach (LocalizationView localView in Items)
                {
                    if (localView.IsSelected)
                    {
                        // Every selected view is cleared first and then re-marked by the two
                        // passes below.
                        localView.IsSelected = false;
                        selectedDico.Add(localView.Id, localView);
                    }
                }

                // On vérifie si les sélections des locs ont un parent également sélectionné pour supprimer un niveau de sélection
                foreach (LocalizationView localView in selectedDico.Values)
                {
                    if (localView.BuildingLocationType == BuildingLocationType.Place || localView.BuildingLocationType == BuildingLocationType.Pen)
                    {
                        if (localView.ParentId.HasValue)
                        {
                            if (selectedDico.ContainsKey(localView.ParentId.Value))
                            {
                                // A pen or place whose parent is also selected is flagged here so the next pass
                                // leaves it cleared.
                                localView.IsSelected = true;
                            }
                        }
                    }
                }

                foreach (LocalizationView localView in selectedDico.Values)
                {
                    // Flagged views are cleared and every other selected view is marked again. After
                    // both passes, pens and places whose parent is selected are the only entries left cleared.
                    localView.IsSelected = !localView.IsSelected;
                }
            }
        }
        #endregion
        /// <summary>
        /// Charge les valeurs.
        /// </summary>
        /// <returns>Liste des entités.</returns>
        protected override IEnumerable<Localization> LoadEntities()
        {
            // Chargement de la liste
            List<Localization> localizations = new List<Localization>();

            // Chargement des loges uniquement pour l'instant car seules les loges sont affichées dans la liste hiérarchique.
            ItemsProperty.Created -= ItemsProperty_Created;
            // Detaching before attaching keeps a single handler on the items even when entities
            // are loaded several times.
            ItemsProperty.Created += ItemsProperty_Created;

            var localizationResult = InstanceFor<LocalizationDataProvider>().LoadHierarchicalLocalizations(Params.Entity.ProductionUnitId, Params.Entity.SubStageTypes, true);
            CheckBusinessResult(localizationResult);
            if (localizationResult.IsSuccess && !EnumerableHelper.IsNullOrEmpty(localizationResult.Value))
            {
                // Flattens the hierarchy to four levels: root, child, grandchild and its children.
                // Anything deeper is not added.
                foreach (var localization in localizationResult.Value)
                {
                    localizations.Add(localization);
                    if (!EnumerableHelper.IsNullOrEmpty(localization.Childs))
                    {
                        foreach (var childs in localization.Childs)
                        {
                            localizations.Add(childs);
                            if (!EnumerableHelper.IsNullOrEmpty(childs.Childs))
                            {
                                foreach (var cages in childs.Childs)
                                {
                                    localizations.Add(cages);
                                    if (!EnumerableHelper.IsNullOrEmpty(cages.Childs))
                                    {
                                        localizations.AddRange(cages.Childs);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return localizations;
        }

        /// <summary>
        /// Chargement d'une entité à partir d'une clé
        /// </summary>
        /// <param name="key">Clé</param>
        /// <returns>Entité</returns>
        protected override Localization KeyToEntity(System.Guid key)
        {
            var localizationResult = this.InstanceFor<LocalizationDataProvider>().LoadLocalization(key);
            CheckBusinessResult(localizationResult);
            if (!localizationResult.IsSuccess)
            {
                // A failed load returns null, and the error has already been shown by
                // CheckBusinessResult.
                return null;
            }
            else
            {
                return localizationResult.Value;
            }
        }

        /// <summary>
        /// Retourne la clé d'une entité.
        /// </summary>
        /// <param name="entity">Entité source.</param>
        /// <returns>Clef associée à l'entité.</returns>
        protected override System.Guid EntityToKey(Localization entity)
        {
            if (entity != null)
            {
                return entity.Id;
            }
            // A null entity maps to Guid.Empty.
            return System.Guid.Empty;
        }

        /// <summary>
        /// Retourne le texte à afficher dans le champ de saisie.
        /// </summary>
        /// <param name="view">Représentation simplifiée de l'entité.</param>
        /// <returns>Texte à afficher.</returns>
        protected override string ViewToText(LocalizationView view)
        {
            if (view == null)
            {
                return string.Empty;
            }

            // Définition du code de la cage
            if (!_intellisenseMode)
            {
                if (view.ParentId.HasValue)
                {
                    if (view.BuildingLocationType == BuildingLocationType.Place || view.BuildingLocationType == BuildingLocationType.Pen)
                    {
                        if (!EnumerableHelper.IsNullOrEmpty(Items))
                        {
                            LocalizationView parentView = null;

                            // On retire les loges et les places du lookup si le parent est présent dans les codes sélectionnés
                            if (_localizationViewDico.ContainsKey(view.ParentId.Value))
                            {
                                parentView = _localizationViewDico[view.ParentId.Value];
                            }

                            if (parentView != null && parentView.Selected.HasValue && parentView.Selected.Value ||
                                !EnumerableHelper.IsNullOrEmpty(Params.Entity.SelectedIds) && Params.Entity.SelectedIds.Contains(view.ParentId.Value))
                            {
                                return string.Empty;
                            }
                        }
                    }
                }
            }

            // Shows the full path code, falling back to LookupName when the provider fails.
            var result = this.InstanceFor<LocalizationDataProvider>().GetFullPathCode(view.Id);
            CheckBusinessResult(result);
            if (!result.IsSuccess)
            {
                return view.LookupName;
            }
            else
            {
                return result.Value;
            }
        }

        /// <summary>
        /// Retourne le texte à afficher dans la liste déroulante de la saisie assistée.
        /// </summary>
        /// <param name="view">Entité en cours de formatage.</param>
        /// <returns>Texte à afficher.</returns>
        protected override string ViewToLongText(LocalizationView view)
        {
            // The flag is raised only around the base call, so any ViewToText it triggers skips
            // the parent-based hiding.
            _intellisenseMode = true;
            string result = base.ViewToLongText(view);
            _intellisenseMode = false;
            return result;
        }
    }
}
