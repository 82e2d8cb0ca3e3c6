namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// Names used in the paths of the dependencies on the items of a list view: "Breeders[AnyItems].IsSelect" depends on
    /// the property IsSelect of every item of Breeders, "Breeders[CurrentItem].IsSelect" on that of its current item.
    /// </summary>
    public static class ListViewBase
    {
        /// <summary>
        /// The marker replaced by the index of an item.
        /// </summary>
        public const string DependOnAnyItemsMarker = "AnyItems";

        /// <summary>
        /// The segment standing for any item of a list.
        /// </summary>
        public const string DependOnAnyItems = "[" + DependOnAnyItemsMarker + "]";

        /// <summary>
        /// The segment standing for the current item of a list.
        /// </summary>
        public const string DependOnCurrentItem = "[CurrentItem]";
    }
}
