using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Fast <see cref="Contains"/> and <see cref="IndexOf"/> over a sequence (a list or a collection view), through
    /// an index of its items built at the first search and dropped when the sequence changes.
    /// </summary>
    public class FastCollection
    {
        private readonly IEnumerable _source;
        private Dictionary<object, int> _index;
        private int _nullIndex;

        /// <summary>
        /// Searches <paramref name="source"/>, following its changes if it notifies them.
        /// </summary>
        public FastCollection(IEnumerable source)
            : this(source, true)
        {
        }

        /// <summary>
        /// Searches <paramref name="source"/>; with <paramref name="followChanges"/> false, a change made other than
        /// through this object is not seen (the owner then makes a new one).
        /// </summary>
        public FastCollection(IEnumerable source, bool followChanges)
        {
            _source = source;
            INotifyCollectionChanged notifying = source as INotifyCollectionChanged;
            if (followChanges && notifying != null)
                notifying.CollectionChanged += delegate { _index = null; };
        }

        /// <summary>
        /// True if the sequence holds <paramref name="item"/>.
        /// </summary>
        public bool Contains(object item)
        {
            return IndexOf(item) >= 0;
        }

        /// <summary>
        /// Position of the first <paramref name="item"/> in the sequence, or -1.
        /// </summary>
        public int IndexOf(object item)
        {
            if (_index == null)
                BuildIndex();
            if (item == null)
                return _nullIndex;
            int position;
            return _index.TryGetValue(item, out position) ? position : -1;
        }

        /// <summary>
        /// Adds <paramref name="item"/> to the list searched.
        /// </summary>
        public void Add(object item)
        {
            ((IList)_source).Add(item);
            _index = null;
        }

        /// <summary>
        /// Removes <paramref name="item"/> from the list searched.
        /// </summary>
        public void Remove(object item)
        {
            ((IList)_source).Remove(item);
            _index = null;
        }

        /// <summary>
        /// Empties the list searched.
        /// </summary>
        public void Clear()
        {
            ((IList)_source).Clear();
            _index = null;
        }

        private void BuildIndex()
        {
            Dictionary<object, int> index = new Dictionary<object, int>();
            int nullIndex = -1;
            int position = 0;
            foreach (object item in _source)
            {
                if (item == null)
                {
                    if (nullIndex < 0)
                        nullIndex = position;
                }
                else if (!index.ContainsKey(item))
                {
                    index.Add(item, position);
                }
                position++;
            }
            _nullIndex = nullIndex;
            _index = index;
        }
    }
}
