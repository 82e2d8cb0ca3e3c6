/*
 * Keeps a report's fields keyed by name, with names compared case-insensitively under the
 * invariant culture, so "Total" and "TOTAL" address the same entry. The indexer returns null for
 * an empty or unknown name. Add silently keeps the first field registered under a name.
 * Enumeration yields the stored fields in dictionary order. Only code in the same assembly can add
 * or clear entries; other callers can only read.
 */
namespace Lanlavik.Reporting.Data.ReportDescription
{
    using Internal;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
    public class Fields : IEnumerable<Field>
    {
        /// <summary>
        /// The DataMember name fixes the serialized member name separately from the field's
        /// identifier.
        /// </summary>
        [DataMember(Name="InternalFields")]
        private Dictionary<string, Field> _fields;

        public Field this[string name]
        {
            get
            {
                if (string.IsNullOrEmpty(name))
                {
                    return null;
                }
                // ContainsKey uses the same case-insensitive comparer as the dictionary, so
                // looking up "amount" finds a field stored as "Amount".
                if (this._fields.ContainsKey(name))
                {
                    return this._fields[name];
                }
                return null;
            }
        }

        public int Count
        {
            get
            {
                return this._fields.Count;
            }
        }

        internal void Add(Field newItem)
        {
            // Duplicates are ignored rather than rejected: adding a second field named "Amount"
            // leaves the first one in place and Count unchanged.
            if (!this._fields.ContainsKey(newItem.Name))
            {
                this._fields.Add(newItem.Name, newItem);
            }
        }

        internal void Clear()
        {
            this._fields.Clear();
        }

        [SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId="System.Collections.Generic.Dictionary`2<System.String,Lanlavik.Reporting.Data.ReportDescription.Field>.#ctor(System.Collections.Generic.IEqualityComparer`1<System.String>)")]
        public Fields()
        {
            this._fields = new Dictionary<string, Field>(StringComparer.InvariantCultureIgnoreCase);
        }

        public IEnumerator<Field> GetEnumerator()
        {
            if (this._fields != null)
            {
                foreach (Field field in this._fields.Values)
                {
                    yield return field;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            if (this._fields != null)
            {
                return this._fields.Values.GetEnumerator();
            }
            return null;
        }
    }
}
