/*
 * Produces the context menu to show by combining a menu set from outside with an internal one, and
 * records that a build happened until Reset clears the flag.
 */
using System.Windows.Controls;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Media;
using System.Windows;

namespace Lanlavik.Windows.Controls.Internal
{
    /// <summary>
    /// Class ContextualMenuBuilder
    /// </summary>
    internal class ContextualMenuBuilder
    {
        #region Attributes

        /// <summary>
        /// Set by every BuildContextMenu call and cleared only by Reset.
        /// </summary>
        private bool _alreadyBuildContextMenu;

        #endregion

        #region Accessors

        internal bool HasAlreadyBuild()
        {
            return _alreadyBuildContextMenu;
        }

        internal void Reset()
        {
            _alreadyBuildContextMenu = false;
        }

        #endregion

        #region Methods

        internal ContextMenu BuildContextMenu(ContextMenu contextMenu, ContextMenu contextMenuInternal)
        {
            _alreadyBuildContextMenu = true;
            ContextMenu resultMenu = contextMenuInternal;
            // Static Equals also returns true when both menus are null, so a single shared
            // instance, or no menu at all, is returned as is without merging.
            if (!Equals(contextMenu, contextMenuInternal))
            {
                resultMenu = MergeMenus(contextMenu, contextMenuInternal);
            }
            return resultMenu;
        }

        private static ContextMenu MergeMenus(ContextMenu contextMenu, ContextMenu contextMenuInternal)
        {
            ContextMenu resultMenu = contextMenu;
            // If the internal menu has nothing to show, the outer menu comes back unchanged,
            // possibly null.
            if (MenuHelper.DoesMenuHasSomethingToShow(contextMenuInternal))
            {
                if (contextMenu == null)
                {
                    resultMenu = contextMenuInternal;
                }
                else
                {
                    MakeMerge(resultMenu, contextMenuInternal);
                }
            }
            return resultMenu;
        }

        /// <summary>
        /// Mutates the outer menu. A separator goes on top, then the internal actions are inserted
        /// at index 0 walking backwards, so they keep their order above it. For internal [A, B], B
        /// is inserted first, then A, giving [A, B, separator, original items]. Non-Action items
        /// are skipped.
        /// </summary>
        private static void MakeMerge(ContextMenu resultMenu, ContextMenu contextMenuInternal)
        {
            // Insert the separator line
            resultMenu.Items.Insert(0, MenuHelper.CreateSeparator());
            int nbItemInternal = contextMenuInternal.Items.Count;
            for (int i = nbItemInternal - 1; i >= 0; i--)
            {
                Action action = contextMenuInternal.Items[i] as Action;
                if (action != null)
                {
                    // Generate a temporary unique id if the developer did not generate a unique id by himself.
                    if (string.IsNullOrEmpty(action.ActionId))
                    {
                        // The generated id is stored on the action, so a later merge of the same
                        // action finds it through ContainsSourceID and does not insert it again.
                        action.ActionId = System.Guid.NewGuid().ToString();
                    }

                    // Insert the items
                    if (!MenuHelper.ContainsSourceID(resultMenu, action.ActionId))
                    {
                        resultMenu.Items.Insert(0, action);
                    }
                }
            }
            MenuHelper.AdjustSeparatorVisibility(resultMenu, false);
        }

        #endregion
    }
}
