/*
 * Keeps IterationDetail items keyed by their Top value and enumerates them as ReportElement. Add
 * keeps the first item for a Top and drops later ones. The indexer returns null for a negative or
 * unknown Top. The dictionary, serialized as InternalDetails, is the only state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Reporting.Data.ReportDescription
{
    [Serializable]
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
    [DataContract]
    public class IterationDetails<T> : IEnumerable<ReportElement> where T : IterationDetail
    {
        [DataMember(Name = "InternalDetails")]
        private Dictionary<int, T> _details;

        /// <summary>
        /// Negative tops return null before any lookup, so a detail stored with a negative Top can
        /// be seen only through enumeration.
        /// </summary>
        public T this[int top]
        {
            get
            {
                if (top < 0)
                {
                    return default(T);
                }
                try
                {                    
                    if (_details.ContainsKey(top))
                    {
                        return (_details[top]);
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
                return _details.Count;
            }
        }
        
        /// <summary>
        /// Two details with the same Top cannot both be stored: adding a second detail with Top 5
        /// changes nothing and throws nothing.
        /// </summary>
        internal void Add(T newItem)
        {
            if (newItem == null)
            {
                throw new ArgumentNullException("newItem");
            }

            if (!_details.ContainsKey(newItem.Top))
            {
                _details.Add(newItem.Top, newItem);
            }
        }

        internal void Clear()
        {
            _details.Clear();
        }

        
        public IterationDetails()
        {
            _details = new Dictionary<int, T>();
        }

        #region interface IEnumerable
        /// <summary>
        /// Values come in dictionary order, not sorted by Top.
        /// </summary>
        public IEnumerator<ReportElement> GetEnumerator()
        {
            if (_details != null)
            {
                foreach (ReportElement element in _details.Values)
                {
                    yield return(element);
                }
            }
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            if (_details != null)
            {
                return (_details.Values.GetEnumerator());
            }
            else
            {
                return null;
            }
        }
        #endregion
    }
}
