/*
 * Wraps a Collection<T> of coded values so that callers outside the assembly can enumerate, index,
 * search and count the items, while adding, inserting, replacing, removing and clearing stay
 * internal. Every member forwards straight to the inner list, so items keep insertion order, and
 * duplicates and nulls are kept as the list allows.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanlavik.Progiciel.Data.Domain;

namespace Lanlavik.Progiciel.Data.Licence
{
    public class NamedValueCollection<T> : IEnumerable<T>
        where T : NamedValue
    {
        /// <summary>
        /// Never reassigned, so every enumerator and indexer works on the same list.
        /// </summary>
        private Collection<T> _namedValues = new Collection<T>();

        public IEnumerator<T> GetEnumerator()
        {
            return _namedValues.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _namedValues.GetEnumerator();
        }

        public int IndexOf(T item)
        {
            return _namedValues.IndexOf(item);
        }

        internal void Insert(int index, T item)
        {
            _namedValues.Insert(index, item);
        }

        internal void RemoveAt(int index)
        {
            _namedValues.RemoveAt(index);
        }

        public T this[int index]
        {
            get
            {
                return _namedValues[index];
            }
            internal set
            {
                _namedValues[index] = value;
            }
        }

        internal void Add(T item)
        {
            _namedValues.Add(item);
        }

        internal void Clear()
        {
            _namedValues.Clear();
        }

        public bool Contains(T item)
        {
            return _namedValues.Contains(item);
        }

        internal void CopyTo(T[] array, int arrayIndex)
        {
            _namedValues.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return _namedValues.Count; }
        }

        /// <summary>
        /// Always true, even though internal members can still change the contents.
        /// </summary>
        public bool IsReadOnly
        {
            get { return true; }
        }

        internal bool Remove(T item)
        {
            return _namedValues.Remove(item);
        }
    }
}
