using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows.Controls;


namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Collection des définitions de regroupements de l'ExtendedDataGrid.
    /// </summary>
    public class ExtendedDataGridGroupDescriptionCollection : IList<ExtendedDataGridGroupDescription>
        , ICollection<ExtendedDataGridGroupDescription>, IEnumerable<ExtendedDataGridGroupDescription>, IList, ICollection, IEnumerable
    {
        /// <summary>
        /// Add and Insert assign this owner to the item; the indexer setter, RemoveAt, Remove and
        /// Clear leave an item's DataGridOwner unchanged.
        /// </summary>
        private readonly ExtendedDataGrid _owner;
        private List<ExtendedDataGridGroupDescription> _lines;

        /// <summary>
        /// Iinitialise une nouvelle instance.
        /// </summary>
        /// <param name="owner">ExtendedDataGrid propriétaire.</param>
        public ExtendedDataGridGroupDescriptionCollection(ExtendedDataGrid owner)
        {
            _owner = owner;
            _lines = new List<ExtendedDataGridGroupDescription>();
        }
        #region IList<ExtendedDataGridGroupDescription> Members

        /// <summary>
        /// Obtient l'index du regroupement dans la collection.
        /// </summary>
        /// <param name="item">Description du regroupement.</param>
        public int IndexOf(ExtendedDataGridGroupDescription item)
        {
            return _lines.IndexOf(item);
        }

        /// <summary>
        /// Insère un regroupement dans la collection.
        /// </summary>
        /// <param name="index">Index à partir duquel le regroupement ets inséré.</param>
        /// <param name="item">Description du regroupement.</param>
        public void Insert(int index, ExtendedDataGridGroupDescription item)
        {
            // The owner is set before inserting, and the item's setter also passes it on to its
            // header and footer descriptions.
            item.DataGridOwner = _owner;
            _lines.Insert(index, item);
        }

        /// <summary>
        /// Supprime une description de regroupement avec un index défini.
        /// </summary>
        /// <param name="index">Index de la description de regroupement.</param>
        public void RemoveAt(int index)
        {
            // The indexer read throws ArgumentOutOfRangeException for an invalid index before
            // anything is removed.
            ExtendedDataGridGroupDescription line = this[index];
            _lines.RemoveAt(index);
        }

        /// <summary>
        /// Obtient ou définit la description de regroupement correspondante à l'index spécifié.
        /// </summary>
        /// <param name="index">Index d'une description de regroupement.</param>
        public ExtendedDataGridGroupDescription this[int index]
        {
            get
            {
                return _lines[index];
            }
            set
            {
                _lines[index] = value;
            }
        }
        #endregion

        #region ICollection<ExtendedDataGridGroupDescription> Members

        /// <summary>
        /// Ajoute un regroupement à la collection.
        /// </summary>
        /// <param name="item">Description de regroupement.</param>
        public void Add(ExtendedDataGridGroupDescription item)
        {
            item.DataGridOwner = _owner;
            _lines.Add(item);
        }

        public void Clear()
        {
            _lines.Clear();
        }

        /// <summary>
        /// Indique si la collection contient un regroupement.
        /// </summary>
        /// <param name="item">Description de regroupement.</param>
        public bool Contains(ExtendedDataGridGroupDescription item)
        {
            return _lines.Contains(item);
        }

        /// <summary>
        /// Permet de copier la collection des regroupements d'un index à un autre.
        /// </summary>
        /// <param name="array">Tableau des regroupements.</param>
        /// <param name="arrayIndex">Index de l'élément de départ.</param>
        public void CopyTo(ExtendedDataGridGroupDescription[] array, int arrayIndex)
        {
            _lines.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Obtient le nombre de description de regroupements de la collection.
        /// </summary>
        public int Count
        {
            get
            {
                return _lines.Count;
            }
        }

        /// <summary>
        /// Indique si la collection est en lecture seule ou non.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Supprime une description de regroupement dans la collection.
        /// </summary>
        /// <param name="item">Description de regroupement.</param>
        /// <returns>Vrai si la description a bien été supprimée sinon, faux.</returns>
        public bool Remove(ExtendedDataGridGroupDescription item)
        {
            bool returnValue = _lines.Remove(item);
            return returnValue;
        }
        #endregion

        #region IEnumerable<ExtendedDataGridGroupDescription> Members

        /// <summary>
        /// Obtient l'énumérateur de la collection.
        /// </summary>
        public IEnumerator<ExtendedDataGridGroupDescription> GetEnumerator()
        {
            return _lines.GetEnumerator();
        }
        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _lines.GetEnumerator();
        }
        #endregion


        /// <summary>
        /// The explicit ICollection&lt;T&gt; members repeat the public ones; both must keep the
        /// same behaviour, including the owner assignment.
        /// </summary>
        void ICollection<ExtendedDataGridGroupDescription>.Add(ExtendedDataGridGroupDescription item)
        {
            item.DataGridOwner = _owner;
            _lines.Add(item);
        }

        void ICollection<ExtendedDataGridGroupDescription>.Clear()
        {
            _lines.Clear();
        }

        bool ICollection<ExtendedDataGridGroupDescription>.Contains(ExtendedDataGridGroupDescription item)
        {
            return _lines.Contains(item);
        }

        void ICollection<ExtendedDataGridGroupDescription>.CopyTo(ExtendedDataGridGroupDescription[] array, int arrayIndex)
        {
            _lines.CopyTo(array, arrayIndex);
        }

        int ICollection<ExtendedDataGridGroupDescription>.Count
        {
            get
            {
                return _lines.Count;
            }
        }

        bool ICollection<ExtendedDataGridGroupDescription>.IsReadOnly
        {
            get
            {
                return false;
            }
        }

        bool ICollection<ExtendedDataGridGroupDescription>.Remove(ExtendedDataGridGroupDescription item)
        {
            bool returnValue = _lines.Remove(item);
            return returnValue;
        }

        IEnumerator<ExtendedDataGridGroupDescription> IEnumerable<ExtendedDataGridGroupDescription>.GetEnumerator()
        {
            return _lines.GetEnumerator();
        }

        #region IList Members

        /// <summary>
        /// A value of another type, or null, is not added. The IndexOf call then casts the value,
        /// so null gives -1 and any other type throws InvalidCastException.
        /// </summary>
        public int Add(object value)
        {
            ExtendedDataGridGroupDescription itemToAdd = value as ExtendedDataGridGroupDescription;
            if (itemToAdd != null)
            {
                itemToAdd.DataGridOwner = _owner;
                _lines.Add(itemToAdd);
            }
            return IndexOf(value);
        }

        /// <summary>
        /// The explicit cast throws InvalidCastException for a value of another type. Null is
        /// allowed and is simply not found.
        /// </summary>
        public bool Contains(object value)
        {
            return _lines.Contains((ExtendedDataGridGroupDescription)value);
        }

        public int IndexOf(object value)
        {
            return _lines.IndexOf((ExtendedDataGridGroupDescription)value);
        }

        public void Insert(int index, object value)
        {
            // A value of another type, or null, is ignored without error.
            ExtendedDataGridGroupDescription itemToAdd = value as ExtendedDataGridGroupDescription;
            if (itemToAdd != null)
            {
                itemToAdd.DataGridOwner = _owner;
                _lines.Insert(index, itemToAdd);
            }
        }

        public bool IsFixedSize
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Throws InvalidCastException for another type; a null or absent item leaves the list
        /// unchanged.
        /// </summary>
        public void Remove(object value)
        {
            ExtendedDataGridGroupDescription itemToRemove = (ExtendedDataGridGroupDescription)value;
            _lines.Remove(itemToRemove);
        }

        object IList.this[int index]
        {
            get
            {
                return _lines[index];
            }
            set
            {
                _lines[index] = (ExtendedDataGridGroupDescription)value;
            }
        }
        #endregion

        #region ICollection Members

        /// <summary>
        /// The array must be an ExtendedDataGridGroupDescription[]; an object[] makes the cast
        /// throw.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            _lines.CopyTo((ExtendedDataGridGroupDescription[])array, index);
        }

        public bool IsSynchronized
        {
            get
            {
                return false;
            }
        }

        public object SyncRoot
        {
            get
            {
                return null;
            }
        }

        void ICollection.CopyTo(Array array, int index)
        {
            _lines.CopyTo((ExtendedDataGridGroupDescription[])array, index);
        }

        int ICollection.Count
        {
            get
            {
                return _lines.Count;
            }
        }

        bool ICollection.IsSynchronized
        {
            get
            {
                return false;
            }
        }

        object ICollection.SyncRoot
        {
            get
            {
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Permet de récupérer une description de regroupement à partir du nom de la propriété de regroupement définit pour un regroupement.
        /// </summary>
        /// <param name="groupPropertyName">La nom de la propriété utilisé pour définir le regroupement.</param>
        public ExtendedDataGridGroupDescription GetGroupDescription(string groupPropertyName)
        {
            // Returns the first match in list order, or null when none matches. A null name
            // matches descriptions whose GroupPropertyName is unset.
            ExtendedDataGridGroupDescription returnValue = this.Where(gd => gd.GroupPropertyName == groupPropertyName).FirstOrDefault();
            return returnValue;
        }
    }
}
