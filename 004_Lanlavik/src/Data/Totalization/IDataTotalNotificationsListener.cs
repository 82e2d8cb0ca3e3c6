namespace Lanlavik.Data.Totalization
{
    /// <summary>
    /// Told by a <see cref="DataTotalBase"/> each time one of its totals changes.
    /// </summary>
    public interface IDataTotalNotificationsListener
    {
        /// <summary>
        /// A total of <paramref name="sender"/> changed.
        /// </summary>
        void NotifyTotalChanged(DataTotalBase sender, TotalChangedEventArgs args);
    }
}
