using System.Collections.ObjectModel;

namespace Lanlavik.Zenrolin.Common.GestionBase
{
    /// <summary>
    /// Rows of the result of a SELECT query: one value array for each row, in the order of <see cref="Columns"/>.
    /// </summary>
    public class SqlResultCollection : Collection<object[]>
    {
        private readonly Collection<string> _columns = new Collection<string>();

        /// <summary>
        /// Names of the result's columns.
        /// </summary>
        public Collection<string> Columns
        {
            get { return _columns; }
        }
    }
}
