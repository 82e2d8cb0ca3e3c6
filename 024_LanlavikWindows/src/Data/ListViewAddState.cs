namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// How an item is added to a list view.
    /// </summary>
    public enum ListViewAddState
    {
        /// <summary>A plain add.</summary>
        None = 0,

        /// <summary>The item is added and its edit ended.</summary>
        EndEdit = 1,

        /// <summary>The item is added through the collection view.</summary>
        CollectionView = 2,

        /// <summary>The item is added through the binding list.</summary>
        BindingListView = 3,

        /// <summary>The item was made but not added to the list.</summary>
        NoAdd = 4,

        /// <summary>The item is added without becoming the current one.</summary>
        Unfocusable = 5,

        /// <summary>Same as <see cref="None"/>.</summary>
        Normal = None,
    }
}
