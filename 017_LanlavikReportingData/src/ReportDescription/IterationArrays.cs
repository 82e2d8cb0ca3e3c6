/*
 * Keeps IterationArray items keyed by position, using a string built from Left and Top, and
 * enumerates them as ReportElement. Add stores the first item for a position and ignores later
 * ones. The two-argument indexer looks an item up by the same pair. The dictionary is the only
 * state and is serialized as the data member InternalArrays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.Serialization;

namespace Lanlavik.Reporting.Data.ReportDescription
{
    [Serializable]
    [DataContract]
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
    public class IterationArrays<T> : IEnumerable<ReportElement> where T : IterationArray
    {
        /// <summary>
        /// Key form is left_top: Left 12 and Top 3 give "12_3", which differs from Left 1 and Top
        /// 23, "1_23".
        /// </summary>
        private readonly String FORMAT_KEY_ARRAY = "{0}_{1}";

        [DataMember(Name = "InternalArrays")]
        private Dictionary<string, T> _arrays;

        [SuppressMessage("Microsoft.Design", "CA1023:IndexersShouldNotBeMultidimensional")]
        public T this[int startLeft, int top]
        {
            // Negative coordinates return null without a lookup, so an item added with a negative
            // Left or Top can be reached only by enumeration. A missing position also gives null.
            get
            {
                if (startLeft < 0 || top < 0)
                {
                    return default(T);
                }
                try
                {
                    string key = CreateArrayKey(startLeft, top);
                  
                    if (_arrays.ContainsKey(key))
                    {
                        return (_arrays[key]);
                    }
                    else
                    {
                        return (T)null;
                    }
                }
                catch (ArgumentNullException)
                {
                    return (T)null;
                }
            }
        }

        public int Count
        {
            get
            {
                return _arrays.Count;
            }
        }

        internal string CreateArrayKey(int left, int top)
        {
            return string.Format(CultureInfo.InvariantCulture, FORMAT_KEY_ARRAY, left, top);
        }

        /// <summary>
        /// A null item throws ArgumentNullException. An item whose position is already taken is
        /// dropped without error, so the first one stays.
        /// </summary>
        internal void Add(T newItem)
        {
            if (newItem == null)
            {
                throw new ArgumentNullException("newItem");
            }

            String key = CreateArrayKey(newItem.Left, newItem.Top);

            if (!_arrays.ContainsKey(key))
            {
                _arrays.Add(key, newItem);
            }
        }

        internal void Clear()
        {
            _arrays.Clear();
        }

        [SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.Collections.Generic.Dictionary`2<System.String,type parameter.T>.#ctor(System.Collections.Generic.IEqualityComparer`1<System.String>)")]
        public IterationArrays()
        {
            _arrays = new Dictionary<string, T>(StringComparer.InvariantCultureIgnoreCase);
        }

        #region interface IEnumerable
        /// <summary>
        /// Items come in dictionary value order, not sorted by position.
        /// </summary>
        public IEnumerator<ReportElement> GetEnumerator()
        {
            if (_arrays != null)
            {
                foreach (ReportElement element in _arrays.Values)
                {
                    yield return element;
                }
            }
        }
        /// <summary>
        /// The non-generic enumerator returns null instead of an empty sequence when the dictionary
        /// is null.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            if (_arrays != null)
            {
                return (_arrays.Values.GetEnumerator());
            }
            else
            {
                return null;
            }
        }
        #endregion
    }
}
