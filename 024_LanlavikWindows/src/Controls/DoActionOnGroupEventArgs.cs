using System;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Discription of event arguments for apply to all groups with Expand or COllapse action.
    /// </summary>
    internal class DoActionOnGroupEventArgs : EventArgs
    {
        private readonly Boolean _expand;

        #region Constructors

        /// <summary>
        /// The value is fixed at construction: true expands all groups, false collapses them.
        /// </summary>
        public DoActionOnGroupEventArgs(Boolean expand)
        {
            _expand = expand;
        }

        #endregion Constructors

        /// <summary>
        /// Retourne true si Expand, false si Collapse.
        /// </summary>
        public Boolean Expand
        {
            get
            {
                return _expand;
            }
        }
    }
}
