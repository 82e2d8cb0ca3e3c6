/*
 * Presents one node of a designer element tree as a view over an ElementBase entity, with Id,
 * ParentId, OrderNum and Name read from the entity. No child links are stored: parent, children
 * and siblings are found by scanning the flat list of every element view held by the module's root
 * element, matching ParentId and sorting by OrderNum. Structural edits (add, move, delete, paste)
 * call BeginEdit on each view they renumber, shift sibling OrderNum values to open or close gaps,
 * and then call RefreshVisualChildrenOf. That call marks the preview stale, selects the affected
 * parent and raises VisualChildren change; the methods then reselect the moved element. Copy and
 * cut put cloned entities in a static clipboard, and PasteIn either moves the original or adds
 * fresh clones. Static commands send UI actions to these methods, and Label and Documentation come
 * from resources keyed by the element's Name.
 */
namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Text;

    using Lanlavik.Data;
    using Lanlavik.Transformer.Paml.Designer.Model;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Action = Lanlavik.Windows.Input.Action;
    using IEditableObject = System.ComponentModel.IEditableObject;

    /// <summary>
    /// T is the concrete entity type and must derive from ElementBase; each closed
    /// ElementBaseView&lt;T&gt; has its own copy of the static property descriptors and commands
    /// declared below.
    /// </summary>
    public abstract class ElementBaseView<T> : EntityViewBase<T>, IElementBaseView
        where T : ElementBase
    {

        #region Constructor.

        public ElementBaseView()
        {
            // ParentIdProperty is a static field, so this handler is attached to a descriptor
            // shared by every view of the same T; its job is to refresh both the old and the new
            // parent whenever ParentId changes.
            ParentIdProperty.Changed += ParentIdProperty_Changed;
            // When the attribute list view is built, the attributes named by
            // GetHiddenInEditorAttributes get hidden in the editor.
            AttributesProperty.Created += AttributesProperty_Created;
        }

        #endregion

        #region ContextMenu

        /// <summary>
        /// Built fresh on each read; it returns null rather than an empty list when the element is
        /// neither deletable nor able to take children. With deletion allowed and no allowed child
        /// types the result is just [Delete]; with both it is [Delete, Add, Paste].
        /// </summary>
        public virtual IList<Action> ContextMenu
        {
            get
            {
                IList<Action> contextMenu = null;

                if (IsDeleteAllowed)
                {
                    if (contextMenu == null)
                    {
                        contextMenu = new List<Action>();
                    }

                    contextMenu.Add(ContextMenuGenerationHelper.GetDeleteComponentAction(this));
                }

                // Add and Paste are offered only to elements that declare at least one allowed
                // child ancestor type; AllowAddingChild applies the same rule.
                if (!AllowedChildrenAncestorsTypes.IsNullOrEmpty())
                {
                    if (contextMenu == null)
                    {
                        contextMenu = new List<Action>();
                    }

                    Action addItemAction = ContextMenuGenerationHelper.GetAddComponentAction(this, PamlDesignerModule.PamlDesignerItemDescriptors);
                    Action pasteItemAction = ContextMenuGenerationHelper.GetPasteComponentAction(this);

                    contextMenu.Add(addItemAction);
                    contextMenu.Add(pasteItemAction);
                }

                return contextMenu;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly ViewBase<T>.ViewValueProperty<ElementBaseView<T>, List<Action>> ContextMenuProperty = new ViewBase<T>.ViewValueProperty<ElementBaseView<T>, List<Action>>("ContextMenu");

        #endregion ContextMenu

        #region AllowedChildrenTypes.
        /// <summary>
        /// Lazily created empty list, so a base element accepts no children until a subclass
        /// overrides this; CanBeAParentOf, AllowAddingChild and ContextMenu all depend on it being
        /// non-empty.
        /// </summary>
        public virtual IEnumerable<System.Type> AllowedChildrenAncestorsTypes
        {
            get
            {
                if (this._allowedChildrenAncestorTypes == null)
                {
                    this._allowedChildrenAncestorTypes = new List<System.Type>();
                }

                return this._allowedChildrenAncestorTypes;
            }
        }

        private IEnumerable<System.Type> _allowedChildrenAncestorTypes;

        /// <summary>
        /// Checked first by CanBeAParentOf, so a candidate refused here is rejected even when it
        /// also matches an allowed type.
        /// </summary>
        public virtual IEnumerable<System.Type> UnallowedChildrenAncestorsTypes
        {
            get
            {
                if (this._unAllowedChildrenAncestorsTypes == null)
                {
                    this._unAllowedChildrenAncestorsTypes = new List<System.Type>();
                }

                return this._unAllowedChildrenAncestorsTypes;
            }
        }

        private IEnumerable<System.Type> _unAllowedChildrenAncestorsTypes;

        /// <summary>
        /// Types that FillChildren instantiates and adds automatically right after this element is
        /// added as a child; it is an IList so subclasses can populate it.
        /// </summary>
        public virtual IList<System.Type> IncludedChildrenTypes
        {
            get
            {
                if (this._includedChildrenTypes == null)
                {
                    this._includedChildrenTypes = new List<System.Type>();
                }

                return this._includedChildrenTypes;
            }
        }

        private List<System.Type> _includedChildrenTypes;

        #endregion AllowedChildrenTypes.

        /// <summary>
        /// Looked up in the theme resources on every read, using IconResourceId as the key.
        /// </summary>
        public object Icon
        {
            get
            {
                return Lanlavik.Windows.Themes.ThemeHelper.FindResource(this.IconResourceId);

            }
        }

        /// <summary>
        /// Identity of the node within the flat element list; other views point at it through
        /// ParentId, and 0 is treated as no element by RefreshVisualChildrenOf and IsParentOf.
        /// </summary>
        public int Id
        {
            get { return this.GetValue(ElementBaseView<T>.IdProperty); }
            set { this.SetValue(ElementBaseView<T>.IdProperty, value); }
        }
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly ViewBase<T>.EntityValueProperty<ElementBaseView<T>, Int32> IdProperty = new ViewBase<T>.EntityValueProperty<ElementBaseView<T>, Int32>("Id");

        /// <summary>
        /// Setting this raises ParentIdProperty.Changed, which refreshes the child lists of both
        /// the old and the new parent.
        /// </summary>
        public int ParentId
        {
            get { return this.GetValue(ElementBaseView<T>.ParentIdProperty); }
            set { this.SetValue(ElementBaseView<T>.ParentIdProperty, value); }
        }
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly ViewBase<T>.EntityValueProperty<ElementBaseView<T>, Int32> ParentIdProperty = new ViewBase<T>.EntityValueProperty<ElementBaseView<T>, Int32>("ParentId");

        /// <summary>
        /// Read-only here; it feeds the resource keys for Label and Documentation, the search in
        /// FindAll and the segment names in GetPamlPath.
        /// </summary>
        public string Name
        {
            get { return this.GetValue(ElementBaseView<T>.NameProperty); }
        }
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly ViewBase<T>.EntityValueProperty<ElementBaseView<T>, String> NameProperty = new ViewBase<T>.EntityValueProperty<ElementBaseView<T>, String>("Name");

        /// <summary>
        /// Position among siblings, starting at 1: MoveToPrevious stops at 1 and Delete renumbers
        /// remaining siblings from 1. VisualChildren sorts by it, and GetPreviousSibling and
        /// GetNextSibling look for exact neighbours at plus or minus one.
        /// </summary>
        public int OrderNum
        {
            get { return this.GetValue(ElementBaseView<T>.OrderNumProperty); }
            set { this.SetValue(ElementBaseView<T>.OrderNumProperty, value); }
        }
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly ViewBase<T>.EntityValueProperty<ElementBaseView<T>, Int32> OrderNumProperty = new ViewBase<T>.EntityValueProperty<ElementBaseView<T>, Int32>("OrderNum");

        /// <summary>
        /// Heterogeneous list of attribute views built from the entity's attributes; Delete,
        /// CleanValue and GetAttributeByName walk it.
        /// </summary>
        public IListView Attributes
        {
            get { return this.GetValue(ElementBaseView<T>.AttributesProperty); }
        }
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly EntityHeterogeneousListProperty<T, ElementBaseView<T>, AttributeBase, IViewBase<AttributeBase>> AttributesProperty = new EntityHeterogeneousListProperty<T, ElementBaseView<T>, AttributeBase, IViewBase<AttributeBase>>("Attributes");

        /// <summary>
        /// View-level state not kept in the entity; Delete reselects a neighbour only when the
        /// parent is expanded.
        /// </summary>
        public bool IsExpanded
        {
            get { return this.GetValue(ElementBaseView<T>.IsExpandedProperty); }
            set { this.SetValue(ElementBaseView<T>.IsExpandedProperty, value); }
        }
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly ViewBase<T>.ViewValueProperty<ElementBaseView<T>, Boolean> IsExpandedProperty = new ViewBase<T>.ViewValueProperty<ElementBaseView<T>, Boolean>("IsExpanded");

        #region Node connections.

        /// <summary>
        /// Every tree query scans this list linearly. It requires Module to be a PamlDesignerModule
        /// with a root element, whose Elements must be usable as an IList of element views.
        /// </summary>
        protected IList<IViewBase<ElementBase>> AllElements
        {
            get
            {
                PamlDesignerModule module = this.Module as PamlDesignerModule;
                IList<IViewBase<ElementBase>> allElements = module.RootElement.Elements as IList<IViewBase<ElementBase>>;
                return allElements;
            }
        }

        /// <summary>
        /// Refreshes this element's own child list, which also makes this element the current one.
        /// </summary>
        public void RefreshVisualChildren()
        {
            this.RefreshVisualChildrenOf(this.Id);
        }

        /// <summary>
        /// Marks the preview stale, makes the parent with the given Id the current element and
        /// raises PropertyChanged for VisualChildren on it so bound trees re-query. Because it
        /// changes the selection, callers such as MoveToPrevious and MoveTo reselect the moved
        /// element afterwards.
        /// </summary>
        protected void RefreshVisualChildrenOf(int parentId)
        {
            PamlDesignerModule module = this.Module as PamlDesignerModule;
            module.IsPreviewUpToDate = false;
            IViewBaseInternal changingElement = null;

            // 0 means no parent, so nothing is refreshed; the preview is still marked stale
            // because that happens first.
            if (parentId == 0)
            {
                return;
            }

            // First throws when no view has this Id, so a non-zero parentId must belong to an
            // element in the list.
            changingElement = this.AllElements.First(view => ((IElementBaseView)view).Id == parentId) as IViewBaseInternal;
            this.ChangeCurrentElement((IElementBaseView)changingElement);
            changingElement.RaisePropertyChanged(nameof(VisualChildren));
        }

        /// <summary>
        /// A deferred query over AllElements: each enumeration rescans the list, so it always
        /// reflects current ParentId and OrderNum values, sorted ascending.
        /// </summary>
        public IEnumerable<IViewBase<ElementBase>> VisualChildren
        {
            get
            {
                return
                    this.AllElements.Where(view => ((IElementBaseView)view).ParentId == this.Id).OrderBy(view => ((IElementBaseView)view).OrderNum);
            }
        }

        /// <summary>
        /// Null when no view has this element's ParentId as its Id.
        /// </summary>
        public IViewBase<ElementBase> VisualParent
        {
            get
            {
                return this.AllElements.Where(view => ((IElementBaseView)view).Id == this.ParentId).FirstOrDefault();
            }
        }

        /// <summary>
        /// Siblings include this element itself, ordered by OrderNum.
        /// </summary>
        private IEnumerable<IViewBase<ElementBase>> GetVisualSiblings()
        {
            return AllElements.Where(view => ((IElementBaseView)view).ParentId == this.ParentId).OrderBy(view => ((IElementBaseView)view).OrderNum);
        }

        /// <summary>
        /// Matches on OrderNum exactly one less under the same parent, so it returns null if the
        /// numbering has a gap there.
        /// </summary>
        private IViewBase<ElementBase> GetPreviousSibling()
        {
            return this.AllElements.FirstOrDefault(view => ((IElementBaseView)view).OrderNum == this.OrderNum - 1 && ((IElementBaseView)view).ParentId == this.ParentId);
        }

        /// <summary>
        /// Matches on OrderNum exactly one more under the same parent; null at the end of the list
        /// or at a gap.
        /// </summary>
        private IViewBase<ElementBase> GetNextSibling()
        {
            return this.AllElements.FirstOrDefault(view => ((IElementBaseView)view).OrderNum == this.OrderNum + 1 && ((IElementBaseView)view).ParentId == this.ParentId);
        }

        private void ChangeCurrentElement(IElementBaseView newElement)
        {
            PamlDesignerModule module = this.Module as PamlDesignerModule;
            module.CurrentElement = newElement;
        }

        /// <summary>
        /// Swaps positions with the previous sibling: if this is 3 and the previous is 2, the
        /// previous becomes 3 and this becomes 2. Both views enter edit mode before their numbers
        /// change, then the parent is refreshed and this element is selected again.
        /// </summary>
        public void MoveToPrevious()
        {
            // Position 1 is already first, so there is nothing to swap with.
            if (this.OrderNum == 1)
            {
                return;
            }

            IViewBase<ElementBase> previousElement = this.GetPreviousSibling();
            if (previousElement == null)
            {
                return;
            }

            var previousElementAsEditable = (IEditableObject)previousElement;
            previousElementAsEditable.BeginEdit();
            ((IElementBaseView)previousElement).OrderNum += 1;

            this.BeginEdit();
            this.OrderNum -= 1;
            this.RefreshVisualChildrenOf(this.ParentId);
            this.ChangeCurrentElement(this);
        }

        /// <summary>
        /// Mirror of MoveToPrevious: if this is 2 and the next is 3, the next becomes 2 and this
        /// becomes 3. Nothing changes when there is no sibling at OrderNum + 1 or this element
        /// already holds the highest number.
        /// </summary>
        public void MoveToNext()
        {
            IViewBase<ElementBase> nextElement = this.GetNextSibling();
            if (nextElement == null)
            {
                return;
            }

            if (this.IsLastSibling())
            {
                return;
            }

            var nextElementAsEditable = (IEditableObject)nextElement;
            nextElementAsEditable.BeginEdit();
            ((IElementBaseView)nextElement).OrderNum -= 1;

            this.BeginEdit();
            this.OrderNum += 1;
            this.RefreshVisualChildrenOf(this.ParentId);
            this.ChangeCurrentElement(this);
        }

        /// <summary>
        /// Compares this element's OrderNum with the highest among its siblings; for siblings 1, 2,
        /// 3 it is true only for 3. An empty sibling set also counts as last.
        /// </summary>
        public bool IsLastSibling()
        {
            var visualSiblings = this.GetVisualSiblings();

            if (visualSiblings == null || visualSiblings.IsEmpty())
            {
                return true;
            }

            return this.OrderNum == ((IElementBaseView)visualSiblings.Last()).OrderNum;
        }

        /// <summary>
        /// Two passes. First, the candidate is refused if GetDerivedTypes, run for any unallowed
        /// type over the registered view types, yields it. Second, it is accepted if any ancestor
        /// base name of the candidate contains the Name of an allowed type. Otherwise it is
        /// refused, so an element with no allowed types never accepts children. PasteIn passes a
        /// view type here.
        /// </summary>
        public virtual bool CanBeAParentOf(Type childCandidateType)
        {
            foreach (Type t in this.UnallowedChildrenAncestorsTypes)
            {
                if (t.GetDerivedTypes(PamlDesignerModule.PamlDesignerItemDescriptors.Select(item => item.EntityViewType)).Contains(childCandidateType))
                {
                    return false;
                }
            }

            var childrenTypeBaseTypeNames = TypeHelper.GetAncestorsBaseNames(childCandidateType);

            foreach (Type t in this.AllowedChildrenAncestorsTypes)
            {
                foreach (string typeName in childrenTypeBaseTypeNames)
                {
                    // Ordinal, case-sensitive substring test: an allowed type named Column matches
                    // an ancestor name such as ColumnBase as well as Column itself.
                    if (typeName.Contains(t.Name))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Ajoute un élément fils (childElement) dans l'arbre du générateur paml des composants.
        /// Renvoie l'élément view correspondant au fils ajouté.
        /// </summary>
        /// <param name="childElement"></param>
        /// <returns></returns>
        public virtual IElementBaseView AddChild(ElementBase childElement)
        {
            // A null child produces no edit and returns null, which AddElementCommandExecute
            // treats as nothing added.
            if (childElement == null)
            {
                return null;
            }

            IElementBaseView childElementView;

            this.BeginEdit();

            PamlDesignerModule module = this.Module as PamlDesignerModule;

            if (module != null && module.RootElement != null)
            {
                // The entity joins the module's flat list only when a module and root element
                // exist, but ParentId and OrderNum are set on it in every case.
                module.RootElement.Entity.Elements.Add(childElement);
            }

            childElement.ParentId = this.Id;

            // The child is placed after the current last child: with children numbered 1, 2 and 3,
            // it receives 4.
            childElement.OrderNum = this.VisualChildren.Max(item => ((IElementBaseView)item)
                .OrderNum) + 1;

            // Because the new child now holds the highest OrderNum it sorts last in
            // VisualChildren, so Last() is taken as its view; its included children are then added
            // through it.
            childElementView = (IElementBaseView)this.VisualChildren.Last();
            ElementBaseView<T>.FillChildren(childElementView);

            return childElementView;
        }

        /// <summary>
        /// Adds an instance of each of this element's included child types under it.
        /// </summary>
        internal void FillChildren()
        {
            FillChildren(this);
        }

        /// <summary>
        /// Each included type is instantiated with its parameterless constructor and added with the
        /// virtual AddChild, which calls FillChildren on the new view, so included types of
        /// included types are created too, depth first.
        /// </summary>
        internal static void FillChildren(IElementBaseView parentView)
        {
            foreach (Type type in parentView.IncludedChildrenTypes)
            {
                parentView.AddChild((ElementBase)Activator.CreateInstance(type));
            }
        }

        /// <summary>
        /// Appends the element as the last child of newParentId. The old parent's remaining
        /// children are renumbered to close the gap.
        /// </summary>
        public virtual void MoveTo(int newParentId)
        {
            // Moving an element into itself or into one of its descendants is refused with a
            // warning and no change, because IsParentOf also returns true when newParentId is this
            // element's own Id.
            PamlDesignerModule module = this.Module as PamlDesignerModule;
            int oldParentId = this.ParentId;
            
            if (this.IsParentOf(newParentId))
            {
                DialogBox.Warning(FrameworkResources.Instance.GetString("Transformer.PamlDesignerControl.CantMoveInChild"));
                return;
            }

            // Clears the selection before renumbering; the last refreshes and SetCurrent restore
            // it.
            module.CurrentElement = null;

            this.BeginEdit();

            int oldOrderNum = this.OrderNum;
            // Closes the gap in the old parent: with old siblings 1 to 4 and this at 2, the former
            // 3 and 4 become 2 and 3.
            foreach (var itemView in this.AllElements.Where(item => ((IElementBaseView)item).ParentId == oldParentId
                                                            && ((IElementBaseView)item).OrderNum > oldOrderNum))
            {
                ((IEditableObject)itemView).BeginEdit();
                ((IElementBaseView)itemView).OrderNum -= 1;
            }

            // Changing ParentId raises ParentIdProperty.Changed before the new OrderNum is set.
            this.ParentId = newParentId;

            // GetVisualSiblings now returns the new parent's children, this one included; with
            // existing children 1 and 2 and this still carrying 2, this becomes 3.
            this.OrderNum = this.GetVisualSiblings().Max(item => ((IElementBaseView)item).OrderNum) + 1;

            // The old parent is refreshed first and the new one second, and SetCurrent then moves
            // the selection from the new parent back to this element.
            this.RefreshVisualChildrenOf(oldParentId);
            this.RefreshVisualChildrenOf(this.ParentId);
            this.SetCurrent();
        }

        /// <summary>
        /// Déplace l’élément sélectionné à un certain index pour le placer dans un autre parent (Unique élément permettant
        /// actuellement le déplacement d’un élément dans un paml vers un autre parent et un index particulier).
        /// </summary>
        /// <param name="newParentId">Identifiant du nouveau parent de l'élément.</param>
        /// <param name="targetIndex">Index du nouvel élément dans la collection de ses nouveaux "frères".</param>
        public virtual void MoveToNextIndex(int newParentId, int targetIndex)
        {
            // targetIndex works differently per branch: within the same parent moving down this
            // takes targetIndex, moving up it takes targetIndex + 1. Into another parent it also
            // takes targetIndex + 1, so targetIndex there is the OrderNum of the sibling it lands
            // after and 0 places it first.
            PamlDesignerModule module = this.Module as PamlDesignerModule;
            int oldParentId = this.ParentId;
            int oldOrderNum = this.OrderNum;

            module.CurrentElement = null;

            this.BeginEdit();

            if (oldParentId == newParentId)
            {
                // Déplacement de l’élément dans le même parent.
                if (targetIndex > oldOrderNum)
                {
                    // Déplacement de l'élément vers le bas.
                    // Tous les éléments entre l'index actuel et l'index cible doivent être décalés vers le haut.
                    foreach (var itemView in this.AllElements.Where(item => ((IElementBaseView)item).ParentId == newParentId
                                                                    && ((IElementBaseView)item).OrderNum > oldOrderNum
                                                                    && ((IElementBaseView)item).OrderNum <= targetIndex))
                    {
                        ((IEditableObject)itemView).BeginEdit();
                        ((IElementBaseView)itemView).OrderNum -= 1;
                    }

                    this.OrderNum = targetIndex;
                }
                else
                {
                    // Déplacement de l'élément vers le haut
                    // Tous les éléments entre l'index cible et l'index actuel doivent être décalés vers le bas.
                    foreach (var itemView in this.AllElements.Where(item => ((IElementBaseView)item).ParentId == newParentId
                                                                    && ((IElementBaseView)item).OrderNum > targetIndex
                                                                    && ((IElementBaseView)item).OrderNum < oldOrderNum))
                    {
                        ((IEditableObject)itemView).BeginEdit();
                        ((IElementBaseView)itemView).OrderNum += 1;
                    }

                    this.OrderNum = targetIndex + 1;
                }
            }
            else
            {
                // Déplacement de l’élément dans un autre parent.
                // Les éléments suivant le targetIndex doivent être décalés vers le bas pour créer l'espace nécessaire.
                foreach (var itemView in this.AllElements.Where(item => ((IElementBaseView)item).ParentId == newParentId
                                                                && ((IElementBaseView)item).OrderNum > targetIndex))
                {
                    ((IEditableObject)itemView).BeginEdit();
                    ((IElementBaseView)itemView).OrderNum += 1;
                }

                // Les éléments suivant l'index de l'élément doivent être décalés vers le haut parce qu'il cet élément sera enlevé.
                var itemsAfterTargetIndex = this.AllElements.Where(item => ((IElementBaseView)item).ParentId == oldParentId &&
                                             ((IElementBaseView)item).OrderNum > oldOrderNum);
                // The query is deferred but filters on the old parent, so the shifts just made
                // under the new parent do not affect it; this element keeps its old number and is
                // excluded by the strict greater-than test.
                foreach (var itemView in itemsAfterTargetIndex)
                {
                    ((IEditableObject)itemView).BeginEdit();
                    ((IElementBaseView)itemView).OrderNum -= 1;
                }

                // ParentId is changed only after both parents have been renumbered, so these
                // numbers are already in place when the change is raised.
                this.ParentId = newParentId;
                this.OrderNum = targetIndex + 1; 
            }

            // Same ending as MoveTo: refresh the old then the new parent and reselect this
            // element.
            this.RefreshVisualChildrenOf(oldParentId);
            this.RefreshVisualChildrenOf(this.ParentId);
            this.SetCurrent();
        }

        /// <summary>
        /// Walks upward from the element with the given Id through VisualParent until it reaches
        /// this element, no parent, or Id 0. With this at Id 5 and target 9 whose parent 7 sits
        /// under 5, it returns true; it is also true when the Id is this element's own.
        /// </summary>
        private bool IsParentOf(int elementId)
        {
            var node = this.Find(elementId) as IElementBaseView;

            // Remonter les parents à la recherche du modèle actuel.
            while ((node != null) && (node.Id != 0))
            {
                if (node.Id == this.Id)
                {
                    return true;
                }

                node = node.VisualParent as IElementBaseView;
            }

            return false;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public virtual void Delete()
        {
            // Avant de supprimer la requirement, libère la valeur de l'attribut dans la collection des Values ou pas
            // suivant si c'est la dernière line qui utilise cette variable !
            foreach (IAttributeBaseView item in this.Attributes.Cast<IAttributeBaseView>())
            {
                // Only bound attributes refer to an entry under the shared Values element, so only
                // they need releasing.
                if (item.IsBinded)
                {
                    string dataValueId = item.ValueId;

                    // Metode qui cherche si une toute autre ligne utilise cette variable, la supprime sinon.
                    this.CleanValue(dataValueId);
                }
            }

            BeginEdit();

            // Each child's Delete also releases its own values and removes its own children, so
            // the whole subtree goes.
            foreach (IElementBaseView child in VisualChildren)
            {
                child.Delete();
            }

            int orderIndex = 1;
            IElementBaseView elementToSelect = null;

            // Numbering restarts at 1 and skips this element, so the sibling that followed it
            // inherits its old OrderNum and is remembered as the one to select.
            foreach (IElementBaseView sibling in GetVisualSiblings())
            {
                if (sibling.Id != this.Id)
                {
                    ((IEditableObject)sibling).BeginEdit();
                    sibling.OrderNum = orderIndex++;

                    if (sibling.OrderNum == this.OrderNum)
                    {
                        elementToSelect = sibling;
                    }
                }
            }

            PamlDesignerModule module = this.Module as PamlDesignerModule;
            module.RootElement.Entity.Elements.Remove(Entity);
            this.RefreshVisualChildrenOf(this.ParentId);

            // Requires a parent view; selection only changes when that parent is expanded in the
            // tree.
            if (((IElementBaseView) this.VisualParent).IsExpanded)
            {
                if (elementToSelect == null)
                {
                    var visualSiblings = this.GetVisualSiblings();

                    if (visualSiblings.Count() != 0)
                    {
                        elementToSelect = (IElementBaseView)visualSiblings.Last();
                    }
                }

                if (elementToSelect != null)
                {
                    elementToSelect.SetCurrent();
                }
            }
        }
        
        /// <summary>
        /// Deletes the entry under the root's Values element matching dataValueId, but only when no
        /// other element still has an attribute bound to that id. The comparison is
        /// case-insensitive and this element's own attributes are ignored.
        /// </summary>
        public void CleanValue(string dataValueId)
        {
            if (dataValueId == null)
            {
                return;
            }

            bool useInAnotherLine = false;

            foreach (IElementBaseView item in this.AllElements)
            {
                foreach (IAttributeBaseView attribute in item.Attributes.Cast<IAttributeBaseView>())
                {
                    // The reference test excludes this element, so an id bound only here counts as
                    // unused elsewhere.
                    if ((item != this) && attribute.IsBinded &&
                        string.Equals(attribute.ValueId, dataValueId, StringComparison.OrdinalIgnoreCase))
                    {
                        useInAnotherLine = true;
                        break;
                    }
                }

                if (useInAnotherLine)
                {
                    break;
                }
            }

            // Leading and trailing braces are removed before the lookup, so {Total} is matched
            // against an Id attribute holding Total.
            dataValueId = dataValueId.Trim(new char[] { '{', '}' });

            if (!useInAnotherLine)
            {
                this.BeginEdit();

                IElementBaseView dataValue;
                bool notFound = false;
                // Requires an element named Values directly under the root element; the first such
                // match is used.
                dataValue = FindAll(ElementBase.ROOTELEMENTID, "Values").FirstOrDefault() as IElementBaseView;

                // VisualChildren is re-queried on each Count and ElementAt; the loop stops once a
                // matching entry has been deleted, when notFound is set to true.
                for (int i = 0; i < dataValue.VisualChildren.Count() && !notFound; ++i)
                {
                    IElementBaseView valueElement = (IElementBaseView)dataValue.VisualChildren.ElementAt(i);

                    foreach (IAttributeBaseView attribute in valueElement.Attributes.Cast<IAttributeBaseView>())
                    {
                        // Only the first attribute named Id on each entry is checked, and it is
                        // expected to be a StringAttributeView.
                        if (string.Equals(attribute.Name, "Id", StringComparison.OrdinalIgnoreCase))
                        {
                            if (string.Equals((attribute as StringAttributeView).Value, dataValueId, StringComparison.OrdinalIgnoreCase))
                            {
                                valueElement.Delete();
                                notFound = true;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates an instance of the requested type and adds it under the parameter's parent view.
        /// On success the parent's list is refreshed, the new child is selected and the command is
        /// refreshed so its can-execute state is checked again.
        /// </summary>
        private static void AddElementCommandExecute(AddElementCommandParam parameter)
        {
            var childView = parameter.ParentView.AddChild(Activator.CreateInstance(parameter.ElementTypeToAdd) as ElementBase);
            if (childView != null)
            {
                parameter.ParentView.RefreshVisualChildren();
                childView.SetCurrent();
                ElementBaseView<T>.AddElementCommand.Refresh();
            }
        }

        /// <summary>
        /// Adding is possible only for parents that declare allowed child types.
        /// </summary>
        private static bool AddElementCommandCanExecute(AddElementCommandParam parameter)
        {
            return parameter.ParentView.AllowAddingChild;
        }

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")] 
        internal static DelegateCommand<AddElementCommandParam> AddElementCommand = new DelegateCommand<AddElementCommandParam>("AddElementCommand",
                                                                                                                                typeof(ElementBaseView),
                                                                                                                                AddElementCommandExecute,
                                                                                                                                AddElementCommandCanExecute);

        /// <summary>
        /// A null target or an element that does not allow deletion disables the command.
        /// </summary>
        private static bool DeleteElementCommandCanExecute(IElementBaseView viewToDelete)
        {
            return viewToDelete != null && viewToDelete.IsDeleteAllowed;
        }

        private static void DeleteElementCommandExecute(IElementBaseView viewToDelete)
        {
            viewToDelete.Delete();
        }

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        internal static DelegateCommand<IElementBaseView> DeleteElementCommand = new DelegateCommand<IElementBaseView>("DeleteElementCommand",
                                                                                                                       typeof(ElementBaseView),
                                                                                                                       DeleteElementCommandExecute,
                                                                                                                       DeleteElementCommandCanExecute);
        
        private static void CopyElementCommandExecute(IElementBaseView viewToCopy)
        {
            viewToCopy.Copy(EditingAction.Copy);
        }
        
        /// <summary>
        /// The clipboard receives a clone of this element and its descendants, with the top clone
        /// given ParentId -1. A cut stores the same kind of copy, and CutIn relies on the first
        /// clone carrying the original element's Id to find the source.
        /// </summary>
        public void Copy(EditingAction editingAction)
        {
            PamlDesignerClipboard.EditingAction = editingAction;
            PamlDesignerClipboard.CopiedElement = this.CloneElementAndChildren(-1);
        }

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        internal static DelegateCommand<IElementBaseView> CopyElementCommand = new DelegateCommand<IElementBaseView>("CopyElementCommand",
                                                                                                                     typeof(ElementBaseView),
                                                                                                                     CopyElementCommandExecute);

        private static void CutElementCommandExecute(IElementBaseView viewToCut)
        {
            viewToCut.Copy(EditingAction.Cut);
        }

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        internal static DelegateCommand<IElementBaseView> CutElementCommand = new DelegateCommand<IElementBaseView>("CutElementCommand",
                                                                                                                    typeof(ElementBaseView),
                                                                                                                    CutElementCommandExecute);
        
        /// <summary>
        /// The command parameter is the element that receives the pasted content.
        /// </summary>
        private static void PasteElementCommandExecute(IElementBaseView parentView)
        {
            parentView.PasteIn();
        }

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        internal static DelegateCommand<IElementBaseView> PasteElementCommand = new DelegateCommand<IElementBaseView>("PasteElementCommand",
                                                                                                                      typeof(ElementBaseView),
                                                                                                                      PasteElementCommandExecute);

        /// <summary>
        /// Returns silently when the clipboard is empty or has no registered descriptor for the
        /// first clone's exact runtime type, and warns when this element cannot take that view
        /// type. A cut moves the original element here; a copy adds a fresh set of clones.
        /// </summary>
        public virtual void PasteIn()
        {
            if ((PamlDesignerClipboard.CopiedElement == null) || (PamlDesignerClipboard.CopiedElement.Count() == 0))
            {
                return;
            }

            var elementToAdd = PamlDesignerClipboard.CopiedElement.First();
            var viewsDescriptor = PamlDesignerModule.PamlDesignerItemDescriptors.Where(item => item.EntityType == elementToAdd.GetType());
            if ((viewsDescriptor == null) || (viewsDescriptor.Count() == 0))
            {
                return;
            }

            // Si l'élément en cours de copie n'a pas le droit d'être un "fils" de l'élément en cours, retourner sans blocage le paml et produire juste un warning.
            if (!this.CanBeAParentOf(viewsDescriptor.First().EntityViewType))
            {
                DialogBox.Warning(string.Format(CultureInfo.InvariantCulture, FrameworkResources.Instance.GetString("Transformer.PamlDesignerControl.CantAddElementIn"), elementToAdd.Name, this.Label));
                return;
            }

            this.BeginEdit();

            if (PamlDesignerClipboard.EditingAction == EditingAction.Cut)
            {
                // CutIn resets the clipboard action to None, so a second paste after a cut changes
                // nothing.
                this.CutIn();
            }

            if (PamlDesignerClipboard.EditingAction == EditingAction.Copy)
            {
                PamlDesignerModule module = this.Module as PamlDesignerModule;

                if (PamlDesignerClipboard.CopiedElement == null) return;
                IEnumerable<ElementBase> copiedElementAndChildren = PamlDesignerClipboard.CopiedElement;

                // Cloning again keeps the clipboard content unchanged, so the same copy can be
                // pasted repeatedly, each time as new objects.
                IEnumerable<ElementBase> newElementHierarchy = ElementBaseView<T>.CloneElements(copiedElementAndChildren);
                // New Ids are assigned down the whole hierarchy before the clones join the flat
                // list, and the top clone is then attached under this element.
                this.SetNewId(newElementHierarchy.First(), newElementHierarchy);
                newElementHierarchy.First().ParentId = this.Id;
                module.RootElement.Entity.Elements.AddRange(newElementHierarchy);
                // The pasted top element goes after this element's current last child.
                newElementHierarchy.First().OrderNum = VisualChildren.Max(item => ((IElementBaseView)item).OrderNum) + 1;
                this.RefreshVisualChildren();
            }
        }

        /// <summary>
        /// Gives parentElement a new Id and repoints every element whose ParentId held the old Id,
        /// then recurses into them. If the top clone goes from 10 to 57, each child with ParentId
        /// 10 gets 57 and is renumbered the same way. Ids within the hierarchy must be unique for
        /// this to follow the right links.
        /// </summary>
        private void SetNewId(ElementBase parentElement, IEnumerable<ElementBase> elementHierarchy)
        {
            int oldId = parentElement.Id;

            parentElement.SetNewId();

            foreach (ElementBase element in elementHierarchy.Where(element => element.ParentId == oldId))
            {
                element.ParentId = parentElement.Id;

                this.SetNewId(element, elementHierarchy);
            }
        }

        #endregion Node connections.

        #region Actions realionnelles.

        public event EventHandler<FilterElementOrAttributeEventArgs> ContextMenuItemAdding;

        /// <summary>
        /// Returns null when nobody subscribes; otherwise it returns the arguments after the
        /// handlers ran, so the caller can read what they set.
        /// </summary>
        public FilterElementOrAttributeEventArgs RaiseContextMenuItemAdding(string newActionName)
        {
            FilterElementOrAttributeEventArgs e = null;

            if (this.ContextMenuItemAdding != null)
            {
                e = new FilterElementOrAttributeEventArgs { NodeName = newActionName, };
                this.ContextMenuItemAdding(this, e);
            }

            return e;
        }

        #endregion Actions relationnelles.

        #region IData interface implementation

        /// <summary>
        /// Attribute whose value is appended to the label; subclasses can override it or return an
        /// empty string to turn the suffix off.
        /// </summary>
        protected virtual string AttributeNameForLabel
        {
            get
            {
                return "Id";
            }
        }

        protected virtual bool DisplayAttributeNameInLabel
        {
            get { return false; }
        }

        /// <summary>
        /// Caches only the base text; the attribute suffix is recomputed on every read, but the
        /// debug prefix added on the first read stays even if DebugMode changes later.
        /// </summary>
        private string _label;

        [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object,System.Object)")]
        public virtual string Label
        {
            get
            {
                if (this._label == null)
                {
                    string labelResourceValue = FrameworkResources.Instance.GetString(this.LabelResourceId);
                    // A lookup result equal to the key, ignoring case, counts as a missing
                    // resource.
                    if (!string.IsNullOrEmpty(labelResourceValue) && !string.Equals(this.LabelResourceId, labelResourceValue, StringComparison.OrdinalIgnoreCase))
                    {
                        this._label = labelResourceValue.Trim();
                    }
                    else
                    {
                        this._label = this.Name;
                    }

                    var module = this.Module as PamlDesignerModule;
                    if (module != null && module.DebugMode)
                    {
                        this._label = string.Format("NodeId={0} {1}", this.Id, this._label);
                    }
                }

                // Retourner en plus la valeur de l'attribut au bout de label.
                if (!string.IsNullOrEmpty(this.AttributeNameForLabel) && this.Entity != null)
                {
                    // The attribute is read from UpdatingEntity, so a value being edited shows in
                    // the label.
                    AttributeBase attribute = this.UpdatingEntity.GetAttributeByName(this.AttributeNameForLabel);

                    // Si l'attribut a une valeur, ou est lié, donner la valeur à utiliser pour construire le label.
                    if (attribute != null && !attribute.IsDefaultValue)
                    {
                        string value = null;

                        if (!attribute.IsDefaultValue && attribute.IsBinded)
                        {
                            value = "{" + attribute.ValueId + "}";
                        }
                        else
                        {
                            value = attribute.GetStringFromValue();
                        }

                        if (value != null)
                        {
                            if (this.DisplayAttributeNameInLabel)
                            {
                                return String.Format(CultureInfo.InvariantCulture, "{0} ({1}={2})", this._label, this.AttributeNameForLabel, value);
                            }
                            else
                            {
                                return String.Format(CultureInfo.InvariantCulture, "{0} ({1})", this._label, value);
                            }
                        }
                    }
                    else
                    {
                        // Fallback used when the chosen attribute is missing or still at its
                        // default.
                        AttributeBase attribute2 = this.UpdatingEntity.GetAttributeByName("Value");

                        // Si l'attribut a une valeur, ou est lié, donner la valeur à utiliser pour construire le label.
                        if (attribute2 != null && !attribute2.IsDefaultValue)
                        {
                            string value = null;

                            if (!attribute2.IsDefaultValue && attribute2.IsBinded)
                            {
                                value = "{" + attribute2.ValueId + "}";
                            }
                            else
                            {
                                value = attribute2.GetStringFromValue();
                            }

                            if (value != null)
                            {
                                return string.Format(CultureInfo.InvariantCulture, "{0} ({1}={2})", this._label, "DataValue", value);
                            }
                        }
                    }
                }

                return this._label;
            }
        }

        private string _documentation;

        /// <summary>
        /// Records that the lookup was made, so a missing resource is not looked up again on every
        /// read.
        /// </summary>
        private bool _documentationSearched;

        /// <summary>
        /// Resolved once from DocumentationResourceId; null when the resource is missing or equal
        /// to its key.
        /// </summary>
        public string Documentation
        {
            get
            {
                if (this._documentation == null && !this._documentationSearched)
                {
                    string documentationResourceValue = FrameworkResources.Instance.GetString(this.DocumentationResourceId);
                    if (!string.IsNullOrEmpty(documentationResourceValue) && !string.Equals(this.DocumentationResourceId, documentationResourceValue, StringComparison.OrdinalIgnoreCase))
                    {
                        this._documentation = documentationResourceValue.Trim();
                    }
                    else
                    {
                        this._documentation = null;
                    }

                    this._documentationSearched = true;
                }

                return this._documentation;
            }
        }

        /// <summary>
        /// For an element named Grid the key is PamlSchema.Element_Grid_Name.
        /// </summary>
        public virtual string LabelResourceId
        {
            get
            {
                return "PamlSchema.Element_" + this.Name + "_Name";
            }
        }

        public virtual string DocumentationResourceId
        {
            get
            {
                return "PamlSchema.Element_" + this.Name + "_Documentation";
            }
        }

        #endregion

        #region IElementBaseView interface implementation

        public virtual string IconResourceId
        {
            get
            {
                return "IconeBilan";
            }
        }
        
        /// <summary>
        /// An element accepts drops when it or its parent view can take children; the parent view
        /// must be a PamlElementView.
        /// </summary>
        public virtual bool AllowDrop
        {
            get
            {
                if (this.ParentView != null)
                {
                    return this.AllowAddingChild || ((PamlElementView)this.ParentView).AllowAddingChild;
                }

                return this.AllowAddingChild;
            }
        }

        public virtual bool AllowAddingChild
        {
            get
            {
                return !(this.AllowedChildrenAncestorsTypes.IsNullOrEmpty());
            }
        }

        /// <summary>
        /// Headers are read-only unless a subclass overrides this.
        /// </summary>
        public virtual bool HeaderIsReadOnly
        {
            get { return true; }
        }

        #endregion

        /// <summary>
        /// Unlike the other members, this casts Module directly, so it fails with a cast error when
        /// Module is not a PamlDesignerModule.
        /// </summary>
        public void SetCurrent()
        {
            ((PamlDesignerModule)this.Module).CurrentElement = this;
        }

        /// <summary>
        /// Returns a deferred query over the direct children of parentId whose Name matches,
        /// ignoring case.
        /// </summary>
        public IEnumerable<IViewBase<ElementBase>> FindAll(int parentId, string elementName)
        {
            return this.AllElements.Where(view => ((IElementBaseView)view).ParentId == parentId &&
                string.Equals(((IElementBaseView)view).Name, elementName, StringComparison.OrdinalIgnoreCase));
        }
        
        /// <summary>
        /// First view with the given Id, or null.
        /// </summary>
        public IViewBase<ElementBase> Find(int elementId)
        {
            return this.AllElements.Where(view => ((IElementBaseView)view).Id == elementId).FirstOrDefault();
        }

        /// <summary>
        /// First attribute whose name matches, ignoring case, or null.
        /// </summary>
        public IAttributeBaseView GetAttributeByName(string name)
        {
            foreach (IAttributeBaseView attribute in this.Attributes)
            {
                if (string.Equals(attribute.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return attribute;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds a dotted path from the top element down to this one, with one bracketed unique
        /// name per level and the root element left out. A second Cell under the first Row of the
        /// first Table gives [Table_0].[Row_0].[Cell_1].
        /// </summary>
        public string GetPamlPath()
        {
            IElementBaseView node = this;
            var pamlPath = new StringBuilder();
            pamlPath.Append(string.Format(CultureInfo.InvariantCulture, "[{0}]", GetUniqueName(node)));

            // Remonter les parents jusqu'au premier élement de tous.
            for (node = node.VisualParent as IElementBaseView; node != null &&
                     node.Id != ElementBase.ROOTELEMENTID; node = node.VisualParent as IElementBaseView)
            {
                string nodeUniqueName = GetUniqueName(node);
                if (nodeUniqueName != null)
                {
                    pamlPath.Insert(0, string.Format(CultureInfo.InvariantCulture, "[{0}].", nodeUniqueName));
                }
            }

            return pamlPath.ToString();
        }

        /// <summary>
        /// The suffix counts earlier siblings with the same name, ignoring case, in OrderNum order;
        /// siblings are compared by reference. An element with no parent always gets suffix 0.
        /// </summary>
        private static string GetUniqueName(IElementBaseView node)
        {
            IElementBaseView father = node.VisualParent as IElementBaseView;
            int counter = 0;

            if (father != null)
            {
                foreach (IElementBaseView sibling in father.VisualChildren)
                {
                    if (sibling == node)
                    {
                        return node.Name + '_' + counter;
                    }

                    if (string.Equals(sibling.Name, node.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        counter++;
                    }
                }
            }

            return node.Name + '_' + counter;
        }

        /// <summary>
        /// Returns clones in depth-first, parent-before-children order; each child clone points at
        /// its parent clone's Id and the top one gets parentId, so First() is always the top
        /// element.
        /// </summary>
        public IEnumerable<ElementBase> CloneElementAndChildren(int parentId)
        {
            var values = new List<ElementBase>();
            var elementToAdd = this.CloneElement();
            elementToAdd.ParentId = parentId;
            values.Add(elementToAdd);
            foreach (var item in this.VisualChildren)
            {
                IEnumerable<ElementBase> subItems = ((IElementBaseView) item).CloneElementAndChildren(elementToAdd.Id);
                values.AddRange(subItems);
            }

            return values;
        }

        /// <summary>
        /// Keeps the source order, so the first clone is still the top of the hierarchy.
        /// </summary>
        private static IEnumerable<ElementBase> CloneElements(IEnumerable<ElementBase> source)
        {
            List<ElementBase> clonedElements = new List<ElementBase>();
            foreach (ElementBase element in source)
            {
                clonedElements.Add(ElementBaseView<T>.CloneElement(element));
            }
            return clonedElements;
        }

        private ElementBase CloneElement()
        {
            var element = ElementBaseView<T>.CloneElement(Entity);
            return element;
        }

        /// <summary>
        /// Creates a new instance of the same runtime type, deep-copies the element into it and
        /// then assigns a separately deep-copied attribute list.
        /// </summary>
        private static ElementBase CloneElement(ElementBase element)
        {
            ElementBase retour = Activator.CreateInstance(element.GetType()) as ElementBase;
            CloneableManager.DeepCopy(element, retour);
            retour.Attributes = CloneableManager.DeepCopy(element.Attributes);
            return retour;
        }

        /// <summary>
        /// Elements cannot be deleted unless a subclass allows it; this decides both the Delete
        /// entry in ContextMenu and DeleteElementCommand.
        /// </summary>
        public virtual bool IsDeleteAllowed
        {
            get { return false; }
        }

        /// <summary>
        /// Finds the original by the Id of the first clipboard clone and appends it as the last
        /// child of this element with MoveTo, which refuses a move into its own subtree.
        /// </summary>
        public void CutIn()
        {
            if (PamlDesignerClipboard.CopiedElement != null)
            {
                IElementBaseView sourceElementView =
                    this.Find(PamlDesignerClipboard.CopiedElement.First().Id) as IElementBaseView;
                sourceElementView.MoveTo(this.Id);
                PamlDesignerClipboard.EditingAction = EditingAction.None;
            }
        }

        private void AttributesProperty_Created(object sender, ListPropertyEventArgs<IViewBase<AttributeBase>> e)
        {
            IEnumerable<string> hiddenInEditorAttributes = this.GetHiddenInEditorAttributes();
            if (hiddenInEditorAttributes != null && hiddenInEditorAttributes.Any())
            {
                foreach (var attribute in e.ListView.Cast<IAttributeBaseView>())
                {
                    // Contains here compares names exactly with case, unlike GetAttributeByName,
                    // which ignores case.
                    if (hiddenInEditorAttributes.Contains(attribute.Name))
                    {
                        attribute.IsVisibleInEditor = false;
                    }
                }
            }
        }

        /// <summary>
        /// Null by default, meaning no attribute is hidden.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        protected virtual IEnumerable<string> GetHiddenInEditorAttributes()
        {
            return null;
        }

        /// <summary>
        /// Refreshes the old and then the new parent's child list; a value of 0 on either side is
        /// skipped by RefreshVisualChildrenOf.
        /// </summary>
        private void ParentIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<T, ElementBaseView<T>, Int32> e)
        {
            this.RefreshVisualChildrenOf(e.OldValue);
            this.RefreshVisualChildrenOf(e.CurrentValue);
        }
    }
}
