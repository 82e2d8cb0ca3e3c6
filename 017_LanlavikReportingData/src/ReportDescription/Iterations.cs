/*
 * Holds iterations of type T keyed by Id, compared case-insensitively under the invariant culture,
 * and finds them by name or by position. Names are compared ordinally and need not be unique. The
 * name indexer returns the first match, and the name-and-index indexer picks among the matches in
 * dictionary enumeration order. Every indexer returns null instead of throwing for a bad argument
 * or no match. Add rejects null and ignores an item whose Id is already present; enumeration
 * yields the items as ReportElement.
 */
namespace Lanlavik.Reporting.Data.ReportDescription
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
    public class Iterations<T> : IEnumerable<ReportElement> where T : Iteration
    {
        [DataMember(Name="InternalIterations")]
        private Dictionary<string, T> _iterations;

        public T this[string iterationName]
        {
            get
            {
                if (string.IsNullOrEmpty(iterationName))
                {
                    return default(T);
                }
                try
                {
                    // First throws InvalidOperationException when no iteration has this name, and
                    // the catch below turns that into null.
                    return (from iteration in this._iterations.Values
                        where string.Equals(iteration.Name, iterationName, StringComparison.Ordinal)
                        select iteration).First<T>();
                }
                catch (ArgumentNullException)
                {
                    return default(T);
                }
                catch (InvalidOperationException)
                {
                    return default(T);
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1023:IndexersShouldNotBeMultidimensional")]
        public T this[string iterationName, int iterationIndex]
        {
            get
            {
                if (string.IsNullOrEmpty(iterationName) || (iterationIndex < 0))
                {
                    return default(T);
                }
                try
                {
                    // Example: with three iterations named "Line", index 1 returns the second one
                    // met while enumerating the dictionary values, and index 3 returns null. The
                    // query is enumerated once for Count and again for ElementAt.
                    IEnumerable<T> iterations =
                        from iteration in this._iterations.Values
                        where string.Equals(iteration.Name, iterationName, StringComparison.Ordinal)
                        select iteration;
                    if ((iterations != null) && (iterationIndex < iterations.Count<T>()))
                    {
                        return iterations.ElementAt<T>(iterationIndex);
                    }
                    return default(T);
                }
                catch (ArgumentNullException)
                {
                    return default(T);
                }
                catch (InvalidOperationException)
                {
                    return default(T);
                }
            }
        }

        public T this[int iterationIndex]
        {
            get
            {
                // Bounds are checked against the dictionary count first, so index 0 on an empty
                // collection returns null.
                if ((iterationIndex < 0) || (iterationIndex >= this._iterations.Count))
                {
                    return default(T);
                }
                try
                {
                    // The position follows the dictionary's enumeration order, the same order used
                    // by the name indexers and GetEnumerator.
                    return (T)this._iterations.ElementAt<KeyValuePair<string, T>>(iterationIndex).Value;
                }
                catch (ArgumentNullException)
                {
                    return default(T);
                }
            }
        }

        public int Count
        {
            get
            {
                return this._iterations.Count;
            }
        }

        internal void Add(T newItem)
        {
            if (((T)newItem) == null)
            {
                throw new ArgumentNullException("newItem");
            }
            // The key is Id, not Name, so two iterations that share a Name can both be stored.
            if (!this._iterations.ContainsKey(newItem.Id))
            {
                this._iterations.Add(newItem.Id, newItem);
            }
        }

        internal void Clear()
        {
            this._iterations.Clear();
        }

        [SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId="System.Collections.Generic.Dictionary`2<System.String,type parameter.T>.#ctor(System.Collections.Generic.IEqualityComparer`1<System.String>)")]
        public Iterations()
        {
            this._iterations = new Dictionary<string, T>(StringComparer.InvariantCultureIgnoreCase);
        }

        public IEnumerator<ReportElement> GetEnumerator()
        {
            if (this._iterations != null)
            {
                foreach (ReportElement iteration in this._iterations.Values)
                {
                    yield return iteration;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            if (this._iterations != null)
            {
                return this._iterations.Values.GetEnumerator();
            }
            return null;
        }
    }
}
