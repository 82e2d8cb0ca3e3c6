using System.Collections.Generic;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Asks the message that confirms the cancel of the changes of items of a list view (null: the default message).
    /// </summary>
    public class CancelRequestMessageEventArgs<TEntityView> : ListPropertyEventArgs<TEntityView>
    {
        /// <summary>
        /// Raised by <paramref name="listView"/> before the changes of <paramref name="cancelItems"/> are canceled.
        /// </summary>
        public CancelRequestMessageEventArgs(ListView<TEntityView> listView, IList<TEntityView> cancelItems)
            : base(null, listView)
        {
            CancelItems = cancelItems;
        }

        /// <summary>
        /// The items whose changes are canceled.
        /// </summary>
        public IList<TEntityView> CancelItems { get; private set; }

        /// <summary>
        /// The message to show.
        /// </summary>
        public string Message { get; set; }
    }
}
