using System.Collections.ObjectModel;

namespace Lanlavik.Data.Totalization
{
    /// <summary>
    /// The property paths read by a total; the indexer gives null for a path no total reads.
    /// </summary>
    public class DataTotalColumnInformationCollection : KeyedCollection<string, DataTotalColumnInformation>
    {
        /// <summary>
        /// The column of <paramref name="name"/>, or null.
        /// </summary>
        public new DataTotalColumnInformation this[string name]
        {
            get
            {
                if (name == null || !Contains(name))
                    return null;
                return base[name];
            }
        }

        /// <summary>
        /// <see cref="KeyedCollection{TKey, TItem}.GetKeyForItem"/>
        /// </summary>
        protected override string GetKeyForItem(DataTotalColumnInformation item)
        {
            return item.Name;
        }
    }
}
