namespace Lanlavik.Data.Totalization
{
    /// <summary>
    /// Totals over a part of the data of a <see cref="DataTotal"/>, with the sums declared on it.
    /// </summary>
    public abstract class ChildDataTotal : DataTotalBase
    {
        /// <summary>
        /// A total summing what <paramref name="parentDataTotal"/> sums.
        /// </summary>
        protected ChildDataTotal(DataTotal parentDataTotal)
            : base(parentDataTotal)
        {
        }
    }
}
