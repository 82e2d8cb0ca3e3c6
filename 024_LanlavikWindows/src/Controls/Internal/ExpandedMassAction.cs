namespace Lanlavik.Windows.Controls.Internal
{
    /// <summary>
    /// Respresent a container that indicates an expand or collapse mass action
    /// </summary>
    internal class ExpandedMassAction
    {
        /// <summary>
        /// Indicates whether the nodes must be expand or collapse
        /// </summary>
        internal bool _isExpandingNodes;

        /// <summary>
        /// Creates a new instance of mass action used to expand or collapse nodes of the query builder
        /// </summary>
        /// <param name="expanding">True when nodes must be expanded otherwise false</param>
        public ExpandedMassAction(bool expanding)
        {
            // True expands the nodes; false collapses them.
            _isExpandingNodes = expanding;
        }
    }
}
