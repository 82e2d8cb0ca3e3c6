using Lanlavik.ComponentModel;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Lets a list property keep the selection of a list view itself: a handler answers the asked
    /// <see cref="Action"/> in <see cref="Result"/> (whether <see cref="Item"/> is selected, how many are) or applies it
    /// (select <see cref="Item"/> when <see cref="Value"/>).
    /// </summary>
    public class SelectedItemsWeakEventArgs<TEntityView> : WeakEventArgs
    {
        internal SelectedItemsWeakEventArgs(SelectedItemsAction action, TEntityView item)
        {
            Action = action;
            Item = item;
        }

        internal SelectedItemsWeakEventArgs(SelectedItemsAction action, TEntityView item, bool value)
            : this(action, item)
        {
            Value = value;
        }

        internal SelectedItemsWeakEventArgs(ListView<TEntityView> listView, SelectedItemsAction action)
        {
            ListView = listView;
            Action = action;
        }

        internal SelectedItemsAction Action { get; private set; }

        /// <summary>
        /// The list view, when the question is about the list as a whole.
        /// </summary>
        public ListView<TEntityView> ListView { get; private set; }

        /// <summary>
        /// The item asked about or to select.
        /// </summary>
        public TEntityView Item { get; private set; }

        /// <summary>
        /// True to select <see cref="Item"/>, false to unselect it.
        /// </summary>
        public bool Value { get; private set; }

        /// <summary>
        /// The handler's answer (a boolean for an item, a count for the list).
        /// </summary>
        public object Result { get; set; }
    }
}
