namespace Lanlavik.Data.Totalization
{
    /// <summary>
    /// The totals of a set of data, declared with <see cref="DataTotalBase.AddSum"/>.
    /// </summary>
    public class DataTotal : DataTotalBase
    {
        /// <summary>
        /// A total telling <paramref name="parentListener"/> (the owner of the data) of its changes.
        /// </summary>
        public DataTotal(IDataTotalNotificationsListener parentListener)
        {
            ParentListener = parentListener;
        }
    }
}
