namespace Lanlavik.Data.Totalization
{
    /// <summary>
    /// What the owner of the data tells a total as the data change.
    /// </summary>
    public interface IDataTotal
    {
        /// <summary>An item joined the data.</summary>
        void NotifyDataAdded(object data);

        /// <summary>An item left the data.</summary>
        void NotifyDataRemoved(object data);

        /// <summary>The value at <paramref name="propertyPath"/> of <paramref name="data"/> went from <paramref name="oldValue"/> to <paramref name="newValue"/>.</summary>
        void NotifyDataModified(object data, string propertyPath, object oldValue, object newValue);
    }
}
