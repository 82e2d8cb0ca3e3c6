using System;
using System.Collections.Generic;
using Lanlavik.Transformer.Paml.Designer.Model;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    /// <summary>
    /// Represents a model Element data MODEL side.
    /// </summary>
    public interface IElementBaseView
    {
        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>The id.</value>
        int Id { get; }

        /// <summary>
        /// Gets the parent id.
        /// </summary>
        /// <value>The parent id.</value>
        int ParentId { get; set; }

        /// <summary>
        /// Gets or sets the order num.
        /// </summary>
        /// <value>The order num.</value>
        int OrderNum { get; set; }

        /// <summary>
        /// Gets the label.
        /// </summary>
        /// <value>The label.</value>
        string Label { get; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        string Name { get; }

        /// <summary>
        /// Gets the attributes.
        /// </summary>
        /// <value>The attributes.</value>
        IListView Attributes { get; }

        /// <summary>
        /// List the children's included types.
        /// </summary>
        /// <value>The included children types list.</value>
        IList<Type> IncludedChildrenTypes { get; }

        /// <summary>
        /// Gets the allowed children ancestors types.
        /// </summary>
        /// <value>The allowed children ancestors types.</value>
        IEnumerable<Type> AllowedChildrenAncestorsTypes { get; }

        /// <summary>
        /// Gets the unallowed children ancestors types.
        /// </summary>
        /// <value>The unallowed children ancestors types.</value>
        IEnumerable<Type> UnallowedChildrenAncestorsTypes { get; }

        /// <summary>
        /// Gets the visual and logical parent.
        /// </summary>
        /// <value>The visual parent.</value>
        IViewBase<ElementBase> VisualParent { get; }

        /// <summary>
        /// Gets a value indicating whether [allow add child].
        /// </summary>
        /// <value><c>true</c> if [allow add child]; otherwise, <c>false</c>.</value>
        bool AllowAddingChild { get; }

        /// <summary>
        /// Gets a value indicating whether [is delete allowed].
        /// </summary>
        /// <value><c>true</c> if [is delete allowed]; otherwise, <c>false</c>.</value>
        bool IsDeleteAllowed { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is expanded.
        /// </summary>
        /// <value><c>true</c> if this instance is expanded; otherwise, <c>false</c>.</value>
        bool IsExpanded { get; }

        /// <summary>
        /// Sets the current.
        /// </summary>
        void SetCurrent();

        /// <summary>
        /// Refreshes the visual children.
        /// </summary>
        void RefreshVisualChildren();

        /// <summary>
        /// Finds all children from within it's descendance.
        /// </summary>
        /// <param name="parentId">The parent id this element .</param>
        /// <param name="elementName">Name of the element to find.</param>
        /// <returns>
        /// A collection of <see cref="IViewBase&lt;ElementBase&gt;"/> of all encountered element.
        /// </returns>
        IEnumerable<IViewBase<ElementBase>> FindAll(int parentId, string elementName);

        /// <summary>
        /// Finds the Element corresponding to the id specified.
        /// </summary>
        /// <param name="elementId">The element id to find.</param>
        /// <returns>
        /// A <see cref="IViewBase&lt;ElementBase&gt;"/>.
        /// </returns>
        IViewBase<ElementBase> Find(int elementId);

        /// <summary>
        /// Gets the visual children.
        /// </summary>
        /// <value>The visual children in the view model.</value>
        IEnumerable<IViewBase<ElementBase>> VisualChildren { get; }

        /// <summary>
        /// Gets the PAML path.
        /// </summary>
        /// <returns>The path is a / separated list of Element names
        /// in order to target a specific component in the PAML content.
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        string GetPamlPath();

        /// <summary>
        /// Adds a child with the specified element the current element view if eligible.
        /// </summary>
        /// <param name="childElement">The child element.</param>
        /// <returns>The current <see cref="IElementBaseView"></see>.</returns>
        IElementBaseView AddChild(ElementBase childElement);

        /// <summary>
        /// Searches for the specified attribute by name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The <see cref="IAttributeBaseView" />.</returns>
        IAttributeBaseView GetAttributeByName(string name);

        /// <summary>
        /// Determines whether this instance [can be a parent of] the specified candidate type.
        /// </summary>
        /// <param name="childCandidateType">Type of the candidate.</param>
        /// <returns><c>true</c> if this instance can add; otherwise, <c>false</c>.</returns>
        bool CanBeAParentOf(Type childCandidateType);

        /// <summary>
        /// Clones the element and children then sets the specified parent id.
        /// </summary>
        /// <param name="parentId">The parent id.</param>
        /// <returns>The <see cref="ElementBase" />.</returns>
        IEnumerable<ElementBase> CloneElementAndChildren(int parentId);

        /// <summary>
        /// Moves the element to the specified parent.
        /// </summary>
        /// <param name="newParentId">The parent identifier.</param>
        void MoveTo(int newParentId);

        /// <summary>
        /// Moves the element to before the element view with the specified index.
        /// </summary>
        /// <param name="newParentId">The parent identifier.</param>
        /// <param name="targetIndex">The target index.</param>
        void MoveToNextIndex(int newParentId, int targetIndex);

        /// <summary>
        /// Deletes this element.
        /// </summary>
        void Delete();

        /// <summary>
        /// Pastes from clipboard.
        /// </summary>
        void PasteIn();

        /// <summary>
        /// Copies the element to the clipboard.
        /// </summary>
        /// <param name="editingAction">The editing action to execute: copy or cut</param>
        void Copy(EditingAction editingAction);

        /// <summary>
        /// Executes in place a cut operation.
        /// </summary>
        void CutIn();

        /// <summary>
        /// Moves to previous element index.
        /// </summary>
        void MoveToPrevious();

        /// <summary>
        /// Moves to next element index.
        /// </summary>
        void MoveToNext();

        /// <summary>
        /// Determines whether this instance is last sibling.
        /// </summary>
        /// <returns><c>true</c> if this instance is last sibling; otherwise, <c>false</c>.</returns>
        bool IsLastSibling();

        /// <summary>
        /// Cleans the specified data value.
        /// </summary>
        /// <param name="dataValueId">The data value to clean.</param>
        void CleanValue(string dataValueId);

        /// <summary>
        /// Occurs when [context menu item adding].
        /// </summary>
        event EventHandler<FilterElementOrAttributeEventArgs> ContextMenuItemAdding;

        /// <summary>
        /// Raises the context menu item adding.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        FilterElementOrAttributeEventArgs RaiseContextMenuItemAdding(string newActionName);
    }
}
