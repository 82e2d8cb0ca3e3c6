using System;
using System.Collections.ObjectModel;

namespace Lanlavik.Data
{
    /// <summary>
    /// Represents a collection of ColumnDescription.
    /// </summary>
    [Serializable]
    public class ColumnDescriptionCollection : Collection<ColumnDescription>
    {
        readonly string _name;

        /// <summary>
        /// Leaves Name null.
        /// </summary>
        public ColumnDescriptionCollection()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ColumnDescriptionCollection class.
        /// </summary>
        /// <param name="name">Targeted type.</param>
        public ColumnDescriptionCollection(string name)
            : base()
        {
            _name = name;
        }

        /// <summary>
        /// Gets the name of the targeted type.
        /// </summary>
        /// <value>
        /// Targeted Type.
        /// </value>
        public string Name
        {
            get { return this._name; }
        }
    }
}
