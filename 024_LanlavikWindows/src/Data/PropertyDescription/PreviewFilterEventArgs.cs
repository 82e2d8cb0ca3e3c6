namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Raised for each item a list view filters: <see cref="Accept"/> false hides it.
    /// </summary>
    public class PreviewFilterEventArgs<TEntityView> : ListPropertyEventArgs<TEntityView>
    {
        /// <summary>
        /// Raised by <paramref name="listView"/> for <paramref name="entityView"/> (accepted until a handler refuses it).
        /// </summary>
        public PreviewFilterEventArgs(ListView<TEntityView> listView, object entityView)
            : base(null, listView)
        {
            EntityView = (TEntityView)entityView;
            Accept = true;
        }

        /// <summary>
        /// The filtered item.
        /// </summary>
        public TEntityView EntityView { get; private set; }

        /// <summary>
        /// True to show the item.
        /// </summary>
        public bool Accept { get; set; }
    }
}
