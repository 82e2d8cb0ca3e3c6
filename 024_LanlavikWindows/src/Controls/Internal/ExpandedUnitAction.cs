namespace Lanlavik.Windows.Controls.Internal
{
    /// <summary>
    /// Respresent a container that indicates an expand or collapse unit action to apply or not to sub items
    /// </summary>
    internal class ExpandedUnitAction
    {
        /// <summary>
        /// Indicates whether the nodes must be expand or collapse
        /// </summary>
        internal bool _isExpanded;

        /// <summary>
        /// Indicates whether the unit action must be apply on subitems
        /// </summary>
        internal bool _applyOnSubItems;

        /// <summary>
        /// Creates a new instance of unit action used to expand or collapse nodes of the query builder
        /// </summary>
        /// <param name="expanded">True when a node must be expand otherwise false</param>
        /// <param name="applyOnSubItems">True when the unit action expand/collapse must be applyed on sub items, otherwise false</param>
        public ExpandedUnitAction(bool expanded, bool applyOnSubItems)
        {
            // True means the node is expanded, false collapsed.
            _isExpanded = expanded;
            // When true the same expanded state also applies to every sub item of the node.
            _applyOnSubItems = applyOnSubItems;
        }
    }
}
