/*
 * Shows a tree of localization views built from a list of Localization entities and lets the user
 * pick one node (single mode) or tick many nodes with tri-state parents (extended mode). LoadData
 * fills the entity list, refreshes the view, indexes every node by Id and applies the initial
 * selection. While it does so, the change handlers are detached so no selection events fire; it
 * attaches them again at the end. Later, a change to SelectedLocalization or to a node's Selected
 * raises LocalizationSelectionChanged, and in extended mode the change spreads down to children
 * and up to parents. A SearchCode prefix search and two commands that set IsExpanded on the first
 * four tree levels work on the same tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Microsoft.Windows.Controls;

namespace Lanlavik.Porc.Core.Common.Localizations
{
    /// <summary>
    /// Module des localisations hierarchique
    /// </summary>
    public class HierarchicalLocalizationModule : POCustomModule<UILocalization>
    {
        #region Property

        /// <summary>
        /// Représente la description d'un <see cref="HierarchicalLocalizationModule"/>
        /// </summary>
        public static readonly ObjectDescription<HierarchicalLocalizationModule> Description = new ObjectDescription<HierarchicalLocalizationModule>(ObjectScope.Module);

        /// <summary>
        /// Liste des localisation dans une arborescence
        /// </summary>
        public readonly static EntityListProperty<UILocalization, HierarchicalLocalizationModule, Localization, LocalizationView> LocalizationTreeProperty = new EntityListProperty<UILocalization, HierarchicalLocalizationModule, Localization, LocalizationView>("LocalizationTree");

        /// <summary>
        /// Permet de récuper la liste des séléction des localisations
        /// </summary>
        public ListView<LocalizationView> LocalizationTree
        {
            get
            {
                return GetValue(LocalizationTreeProperty);
            }
        }

        /// <summary>
        /// Séléction extendu ( liste de localisation sélectionnable )
        /// </summary>
        public bool IsSelectionModeExtended { get; private set; }
        
        /// <summary>
        /// Propriété de la commande de réduction de l'arborescence
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<UILocalization>.ViewCommandProperty<HierarchicalLocalizationModule> ReduceTreeViewCommandProperty = new Lanlavik.Windows.Data.Internal.ViewBase<UILocalization>.ViewCommandProperty<HierarchicalLocalizationModule>("ReduceTreeViewCommand", ReduceTreeViewCommandProperty_Execute);

        /// <summary>
        /// Commande de réduction de l'arborescence
        /// </summary>
        public ViewCommand ReduceTreeViewCommand
        {
            get { return GetValue(ReduceTreeViewCommandProperty); }
        }

        /// <summary>
        /// Permet de reduire tous les élément de l'arbres
        /// </summary>
        /// <param name="sender">Objet a l'origine de l'éxécution</param>
        /// <param name="e">event arg <see cref="ViewCommandExecutedEventArgs{HierarchicalLocalizationModule}"/></param>
        private static void ReduceTreeViewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<HierarchicalLocalizationModule> e)
        {
            // A null or empty tree does nothing. DeferRefresh batches the IsExpanded changes into
            // one view refresh when the using block ends.
            if (!(e.EntityView.LocalizationTree).IsNullOrEmpty())
            {
                using (e.EntityView.LocalizationTree.DeferRefresh())
                {
                    foreach (LocalizationView hm in e.EntityView.LocalizationTree)
                    {
                        // Root nodes stay expanded, and only levels two to four are collapsed.
                        // Nodes deeper than four levels keep their current state.
                        hm.IsExpanded = true;

                        foreach (LocalizationView hb in hm.Childs)
                        {
                            hb.IsExpanded = false;

                            foreach (LocalizationView ha in hb.Childs)
                            {
                                ha.IsExpanded = false;

                                foreach (LocalizationView h1 in ha.Childs)
                                {
                                    h1.IsExpanded = false;
                                }
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Propriété de la commande d'expantion de l'arborescence
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<UILocalization>.ViewCommandProperty<HierarchicalLocalizationModule> ExpandTreeViewCommandProperty = new Lanlavik.Windows.Data.Internal.ViewBase<UILocalization>.ViewCommandProperty<HierarchicalLocalizationModule>("ExpandTreeViewCommand", ExpandTreeViewCommandProperty_Execute);

        /// <summary>
        /// Commande d'expantion de l'arborescence
        /// </summary>
        public ViewCommand ExpandTreeViewCommand
        {
            get { return GetValue(ExpandTreeViewCommandProperty); }
        }

        /// <summary>
        /// Permet d'étendre tous les élément de l'arbres
        /// </summary>
        /// <param name="sender">Objet a l'origine de l'éxécution</param>
        /// <param name="e">event arg <see cref="ViewCommandExecutedEventArgs{HierarchicalLocalizationModule}"/></param>
        private static void ExpandTreeViewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<HierarchicalLocalizationModule> e)
        {
            if (!(e.EntityView.LocalizationTree).IsNullOrEmpty())
            {
                using (e.EntityView.LocalizationTree.DeferRefresh())
                {
                    // Same four-level walk as the reduce handler, but every visited node is
                    // expanded. Nodes below the fourth level are not touched.
                    foreach (LocalizationView hm in e.EntityView.LocalizationTree)
                    {
                        hm.IsExpanded = true;

                        foreach (LocalizationView hb in hm.Childs)
                        {
                            hb.IsExpanded = true;

                            foreach (LocalizationView ha in hb.Childs)
                            {
                                ha.IsExpanded = true;

                                foreach (LocalizationView h1 in ha.Childs)
                                {
                                    h1.IsExpanded = true;
                                }
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Charge les données des localisations hierarchiques
        /// </summary>
        /// <param name="hierarchicalLocalizations">Liste des localisations</param>
        /// <param name="selectionMode">Permet de savoir si nous avons une séléction simple ou une extendu</param>
        /// <param name="selectedKeys">Liste des identifiants des localisations à sélectionner</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Utilisation de la méthode d'extension des outils IsNullOrEmpty()")]
        public void LoadData(List<Localization> hierarchicalLocalizations, DataGridSelectionMode selectionMode, IEnumerable<Guid> selectedKeys)
        {
            // Stored for SelectedLocalizationProperty_Changing, which only rejects Agency nodes
            // when this flag is false.
            IsSelectionModeExtended = selectionMode == DataGridSelectionMode.Extended;

            // The entity list is replaced as a whole. The refresh below makes LocalizationTree
            // expose views for the new entities before InitDico walks them.
            Entity.LocalizationTree.Clear();
            Entity.LocalizationTree.AddRange(hierarchicalLocalizations);

            if (this.LocalizationTree != null)
            {
                this.LocalizationTree.Refresh();
            }

            // Clearing the search with its handler detached keeps the old search from running
            // against the new tree. Because the handler is removed first, re-adding it leaves
            // exactly one subscription however many times LoadData is called.
            SearchCodeProperty.Changed -= SearchCodeProperty_Changed;
            this.SearchCode = null;
            SearchCodeProperty.Changed += SearchCodeProperty_Changed;

            // Indexes every node of the tree by Id, so the selected keys can be found without
            // searching the tree again.
            Dictionary<Guid, LocalizationView> listSearch = new Dictionary<Guid, LocalizationView>();
            InitDico(LocalizationTree, listSearch);

            if (selectionMode == DataGridSelectionMode.Single)
            {
                // With both handlers detached, the initial selection raises no
                // LocalizationSelectionChanged. It also skips the Agency veto, so a given key may
                // select an Agency node even in single mode.
                SelectedLocalizationProperty.Changing -= SelectedLocalizationProperty_Changing;
                SelectedLocalizationProperty.Changed -= SelectedLocalizationProperty_Changed;

                // With no key, the selection is cleared and only the root-level Agency nodes are
                // expanded. The filter runs on the top level only.
                if (selectedKeys.IsNullOrEmpty())
                {
                    SelectedLocalization = null;

                    foreach (var local in this.LocalizationTree.Where(item => item.BuildingLocationType == BuildingLocationType.Agency))
                    {
                        local.IsExpanded = true;
                    }
                }
                else
                {
                    // Single mode uses only the first key. An unknown key leaves
                    // SelectedLocalization as it was.
                    Guid key = selectedKeys.First();
                    if (listSearch.ContainsKey(key))
                    {
                        this.SelectedLocalization = listSearch[key];
                    }
                }

                SelectedLocalizationProperty.Changing += SelectedLocalizationProperty_Changing;
                SelectedLocalizationProperty.Changed += SelectedLocalizationProperty_Changed;
            }
            else
            {
                // Detached so that ticking the given keys neither raises events nor pushes the
                // value down to children. Descendants of a ticked node keep their own state here.
                LocalizationView.SelectedProperty.Changed -= SelectedProperty_Changed;

                if (SelectedLocalization != null)
                {
                    SelectedLocalization = null;
                }

                if (selectedKeys.IsNullOrEmpty())
                {
                    foreach (var local in this.LocalizationTree.Where(item => item.BuildingLocationType == BuildingLocationType.Agency))
                    {
                        local.IsExpanded = true;
                    }
                }
                else
                {
                    // First pass: each known key is ticked and its ancestors recomputed as
                    // tri-state. Keys not in the tree are ignored.
                    foreach (Guid key in selectedKeys)
                    {
                        if (listSearch.ContainsKey(key))
                        {
                            var localView = listSearch[key];
                            localView.Selected = true;
                            SelectedChangedParent(localView);
                        }
                    }

                    // Expansion runs only after all keys are ticked, so each ancestor's Selected
                    // value is final when ExpandParentNode reads it. Example: leaf C under B under
                    // A, with all of B's children given as keys, gives B.Selected true. B then
                    // stays collapsed while A is expanded.
                    foreach (Guid key in selectedKeys)
                    {
                        if (listSearch.ContainsKey(key))
                        {
                            ExpandParentNode(listSearch[key]);
                        }
                    }
                }

                LocalizationView.SelectedProperty.Changed += SelectedProperty_Changed;
            }
        }

        /// <summary>
        /// Depth-first walk that adds each node, then its children. Dictionary.Add throws
        /// ArgumentException if two nodes share an Id.
        /// </summary>
        private static void InitDico(IList<LocalizationView> nodes, Dictionary<Guid, LocalizationView> dico)
        {
            if (!nodes.IsNullOrEmpty())
            {
                foreach (LocalizationView node in nodes)
                {
                    dico.Add(node.Id, node);
                    InitDico(node.Childs, dico);
                }
            }
        }

        /// <summary>
        /// Climbs ParentView while it is a LocalizationView. A null parent or one of another type
        /// ends the climb.
        /// </summary>
        private static void ExpandParentNode(LocalizationView childView)
        {
            if (childView.ParentView is LocalizationView)
            {
                LocalizationView localizationView = (LocalizationView)childView.ParentView;
                // The climb stops at the first ancestor that is already expanded, because its own
                // ancestors were handled when it was opened.
                if(localizationView.IsExpanded == false)
                {
                    // A fully selected ancestor (Selected true) stays collapsed, while a null or
                    // false ancestor is expanded. The climb goes on either way.
                    localizationView.IsExpanded = !(localizationView.Selected ?? false);
                    ExpandParentNode(localizationView);
                }
            }
        }

        /// <summary>
        /// Est levé lorsque on sélectionne une localisation
        /// </summary>
        public event EventHandler<LocalizationSelectionChangedEventArgs> LocalizationSelectionChanged;

        #region SelectedLocalization

        /// <summary>
        /// Propriété de la localisation sélectionnée
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<UILocalization>.ViewValueProperty<HierarchicalLocalizationModule, LocalizationView> SelectedLocalizationProperty = new Lanlavik.Windows.Data.Internal.ViewBase<UILocalization>.ViewValueProperty<HierarchicalLocalizationModule, LocalizationView>("SelectedLocalization");

        /// <summary>
        /// Localisation sélectionnée
        /// </summary>
        public LocalizationView SelectedLocalization
        {
            get { return GetValue(SelectedLocalizationProperty); }
            set { SetValue(SelectedLocalizationProperty, value); }
        }

        private void SelectedLocalizationProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<UILocalization, HierarchicalLocalizationModule, LocalizationView> e)
        {
            // A null proposal is allowed, so the selection can always be cleared. Setting
            // CancelValue keeps the current value.
            if (!IsSelectionModeExtended && e.ProposedValue != null && e.ProposedValue.BuildingLocationType == BuildingLocationType.Agency)
            {
                e.CancelValue = true;
            }
        }

        private void SelectedLocalizationProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UILocalization, HierarchicalLocalizationModule, LocalizationView> e)
        {
            if (LocalizationSelectionChanged != null)
            {
                // The new node is reported first as selected, then the previous node, if any, as
                // deselected.
                LocalizationSelectionChanged(this, new LocalizationSelectionChangedEventArgs { LocalizationId = e.CurrentValue.Id, IsSelected = true });

                if (e.OldValue != null)
                {
                    LocalizationSelectionChanged(this, new LocalizationSelectionChangedEventArgs { LocalizationId = e.OldValue.Id, IsSelected = false });
                }
            }
        }

        private void SelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Localization, LocalizationView, bool?> e)
        {
            // Fires for any LocalizationView's Selected property and acts only on a real change of
            // value.
            if (e.OldValue != e.CurrentValue)
            {
                LocalizationView localView = e.EntityView;

                if (LocalizationSelectionChanged != null)
                {
                    // A null (mixed) state is reported as not selected.
                    LocalizationSelectionChanged(this, new LocalizationSelectionChangedEventArgs { LocalizationId = localView.Id, IsSelected = e.CurrentValue ?? false });
                }

                // Only a true or false value is spread, because a null value only comes from a
                // parent being recomputed. The flag stops the Selected assignments made by the
                // propagation from spreading again, though each of them still raises
                // LocalizationSelectionChanged above.
                if (e.CurrentValue.HasValue == true && _updatingOtherItems == false)
                {
                    _updatingOtherItems = true;
                    SelectedChangedChild(localView);
                    SelectedChangedParent(localView);
                    _updatingOtherItems = false;
                }
            }
        }

        /// <summary>
        /// True while SelectedChangedChild and SelectedChangedParent run from
        /// SelectedProperty_Changed.
        /// </summary>
        private bool _updatingOtherItems;

        /// <summary>
        /// Copies the parent's value to every descendant, depth-first.
        /// </summary>
        private void SelectedChangedChild(LocalizationView parentView)
        {
            if (parentView.Childs.IsNullOrEmpty() == false)
            {
                foreach (LocalizationView s in parentView.Childs)
                {
                    s.Selected = parentView.Selected;

                    SelectedChangedChild(s);
                }
            }

        }

        private void SelectedChangedParent(LocalizationView childView)
        {
            if (childView.ParentView is LocalizationView)
            {
                LocalizationView localizationView = (LocalizationView)childView.ParentView;
                // Starts from this child's value and compares it with each sibling, this child
                // included. Any mismatch makes the parent null. Example: children true, true,
                // false give null, and all true gives true.
                bool? localizationViewSelRef = childView.Selected;

                foreach (LocalizationView s in localizationView.Childs)
                {
                    if (localizationViewSelRef != s.Selected)
                    {
                        localizationViewSelRef = null;
                        break;
                    }

                    localizationViewSelRef = s.Selected;
                }

                localizationView.Selected = localizationViewSelRef;

                // Repeats one level up, so every ancestor reflects the new mixed or uniform state.
                SelectedChangedParent(localizationView);
            }
        }



        #endregion

        #region SearchCode

        /// <summary>
        /// Propriété de la recherche par code
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<UILocalization>.ViewValueProperty<HierarchicalLocalizationModule, string> SearchCodeProperty = new Lanlavik.Windows.Data.Internal.ViewBase<UILocalization>.ViewValueProperty<HierarchicalLocalizationModule, string>("SearchCode");

        /// <summary>
        /// Recherche dans l'arborescence par code
        /// </summary>
        public string SearchCode
        {
            get { return GetValue(SearchCodeProperty); }
            set { SetValue(SearchCodeProperty, value); }
        }

        private void SearchCodeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UILocalization, HierarchicalLocalizationModule, string> e)
        {
            // Empty or unchanged text does nothing. No match leaves the selection as it was.
            if (e.CurrentValue != e.OldValue && !string.IsNullOrEmpty(e.CurrentValue))
            {

                var node = SearchNodeByCode(LocalizationTree, e.CurrentValue);
                if (node != null)
                {
                    // Assigned through SelectedLocalization, so whatever Changing and Changed
                    // handlers are attached at that moment apply, including the Agency veto.
                    this.SelectedLocalization = node;
                }
            }
        }

        /// <summary>
        /// Pre-order, depth-first search: a node is tested before its children, and a sibling's
        /// whole subtree before the next sibling. Example: searching "A1" returns a parent coded
        /// "A12" before a child coded "A1".
        /// </summary>
        private static LocalizationView SearchNodeByCode(IList<LocalizationView> nodes, string localizationCode)
        {
            if (!nodes.IsNullOrEmpty())
            {
                foreach (LocalizationView node in nodes)
                {
                    // Nodes without a code are skipped, but their children are still searched.
                    // StartsWith(string) compares case-sensitively using the current culture.
                    if (!string.IsNullOrEmpty(node.Code) && node.Code.StartsWith(localizationCode))
                    {
                        return node;
                    }
                    else
                    {
                        var childNode = SearchNodeByCode(node.Childs, localizationCode);
                        if (childNode != null)
                        {
                            return childNode;
                        }
                    }
                }
            }
            // Null when the list is empty or no code in it starts with the text.
            return null;
        }



        #endregion

        #endregion

    }
}
