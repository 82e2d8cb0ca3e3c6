namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// A list of views to which a new item can be added.
    /// </summary>
    public interface IListViewBase
    {
        /// <summary>
        /// Adds a new item at the end of the list and returns it.
        /// </summary>
        object Add();
    }
}
