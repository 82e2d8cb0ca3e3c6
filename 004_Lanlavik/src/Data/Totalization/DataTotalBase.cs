using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lanlavik.Data.Totalization.Internal;

namespace Lanlavik.Data.Totalization
{
    /// <summary>
    /// Sums of property values over a set of data, kept up to date as items are added, removed or modified, over
    /// all the data and for each group of the tree (<see cref="InitTree"/>: one property path per grouping level).
    /// </summary>
    public abstract class DataTotalBase : IDataTotal
    {
        /// <summary>
        /// Group criterion standing for a null group value.
        /// </summary>
        public static readonly object NullCriteria = new NullCriteriaValue();

        private readonly Dictionary<string, string> _sums;
        private readonly DataTotalColumnInformationCollection _columnInformations;
        private readonly Dictionary<TotalKey, Accumulator> _totals = new Dictionary<TotalKey, Accumulator>();
        private readonly List<IDataTotalNotificationsListener> _listeners = new List<IDataTotalNotificationsListener>();
        private IList<string> _treeInformations = new string[0];

        /// <summary>
        /// A total with its own sums.
        /// </summary>
        protected DataTotalBase()
        {
            _sums = new Dictionary<string, string>();
            _columnInformations = new DataTotalColumnInformationCollection();
        }

        /// <summary>
        /// A total sharing the sums declared on <paramref name="definitions"/>.
        /// </summary>
        protected DataTotalBase(DataTotalBase definitions)
        {
            if (definitions == null)
                throw new ArgumentNullException("definitions");
            _sums = definitions._sums;
            _columnInformations = definitions._columnInformations;
        }

        /// <summary>
        /// Told first of every change of a total.
        /// </summary>
        public IDataTotalNotificationsListener ParentListener { get; protected internal set; }

        /// <summary>
        /// Property paths giving the group of an item, from the first grouping level down.
        /// </summary>
        public IList<string> TreeInformations
        {
            get { return _treeInformations; }
            protected internal set { _treeInformations = value ?? new string[0]; }
        }

        /// <summary>
        /// The property paths read by the sums.
        /// </summary>
        public DataTotalColumnInformationCollection ColumnInformations
        {
            get { return _columnInformations; }
        }

        /// <summary>
        /// True once <see cref="InitTotals"/> has run; until then changes of the data are not counted.
        /// </summary>
        public bool IsInitialized { get; private set; }

        /// <summary>
        /// Declares the total <paramref name="totalName"/> as the sum of the values at <paramref name="propertyPath"/>.
        /// </summary>
        public void AddSum(string totalName, string propertyPath)
        {
            Requires.NotNullOrEmpty(totalName, "totalName");
            Requires.NotNullOrEmpty(propertyPath, "propertyPath");
            string oldPath;
            if (_sums.TryGetValue(totalName, out oldPath))
            {
                DataTotalColumnInformation oldColumn = _columnInformations[oldPath];
                oldColumn.TotalNames.Remove(totalName);
                if (oldColumn.TotalNames.Count == 0)
                    _columnInformations.Remove(oldPath);
            }
            _sums[totalName] = propertyPath;
            DataTotalColumnInformation column = _columnInformations[propertyPath];
            if (column == null)
            {
                column = new DataTotalColumnInformation(propertyPath);
                _columnInformations.Add(column);
            }
            column.TotalNames.Add(totalName);
        }

        /// <summary>
        /// Sets the grouping levels: one property path per level.
        /// </summary>
        public void InitTree(IEnumerable<string> treeInformations)
        {
            TreeInformations = treeInformations == null ? null : treeInformations.ToArray();
        }

        /// <summary>
        /// Recounts every total over <paramref name="data"/> and starts following the changes.
        /// </summary>
        public void InitTotals(IEnumerable data)
        {
            Dictionary<TotalKey, decimal?> before = Snapshot();
            _totals.Clear();
            IsInitialized = true;
            if (data != null)
            {
                foreach (object item in data)
                {
                    if (item != null)
                        Contribute(item, 1, null, null);
                }
            }
            RaiseChanges(before);
        }

        /// <summary>
        /// Empties every total.
        /// </summary>
        public void ClearTotals()
        {
            Dictionary<TotalKey, decimal?> before = Snapshot();
            _totals.Clear();
            RaiseChanges(before);
        }

        /// <summary>
        /// Empties every total, stops following the data and forgets the listeners.
        /// </summary>
        public void ClearBeforeRemove()
        {
            ClearTotals();
            IsInitialized = false;
            _listeners.Clear();
        }

        /// <summary>
        /// The total over all the data (null while no value was summed).
        /// </summary>
        public decimal? GetTotal(string totalName)
        {
            return GetTotal(totalName, (IEnumerable<object>)null);
        }

        /// <summary>
        /// The total of the group given by <paramref name="criterias"/> (group values from the first level down).
        /// </summary>
        public decimal? GetTotal(string totalName, params object[] criterias)
        {
            return GetTotal(totalName, (IEnumerable<object>)criterias);
        }

        /// <summary>
        /// The total of the group given by <paramref name="criterias"/>; null or empty gives the total over all the data.
        /// </summary>
        public decimal? GetTotal(string totalName, IEnumerable<object> criterias)
        {
            Requires.NotNullOrEmpty(totalName, "totalName");
            object[] values = criterias == null ? new object[0] : criterias.Select(c => c ?? NullCriteria).ToArray();
            Accumulator accumulator;
            if (values.Length > TreeInformations.Count || !_totals.TryGetValue(new TotalKey(totalName, values), out accumulator))
                return null;
            return accumulator.Value;
        }

        /// <summary>
        /// Adds a listener told of every change of a total.
        /// </summary>
        public void AddTotalChangedListener(IDataTotalNotificationsListener listener)
        {
            Requires.NotNull(listener, "listener");
            if (!_listeners.Contains(listener))
                _listeners.Add(listener);
        }

        /// <summary>
        /// Removes a listener added by <see cref="AddTotalChangedListener"/>.
        /// </summary>
        public void RemoveTotalChangedListener(IDataTotalNotificationsListener listener)
        {
            _listeners.Remove(listener);
        }

        void IDataTotal.NotifyDataAdded(object data)
        {
            if (!IsInitialized || data == null)
                return;
            Dictionary<TotalKey, decimal?> before = Snapshot();
            Contribute(data, 1, null, null);
            RaiseChanges(before);
        }

        void IDataTotal.NotifyDataRemoved(object data)
        {
            if (!IsInitialized || data == null)
                return;
            Dictionary<TotalKey, decimal?> before = Snapshot();
            Contribute(data, -1, null, null);
            RaiseChanges(before);
        }

        void IDataTotal.NotifyDataModified(object data, string propertyPath, object oldValue, object newValue)
        {
            if (!IsInitialized || data == null)
                return;
            Dictionary<TotalKey, decimal?> before = Snapshot();
            // The item leaves with its old value (its old group when the path is a grouping level) and comes back
            // with the new one.
            Contribute(data, -1, propertyPath, oldValue);
            Contribute(data, 1, propertyPath, newValue);
            RaiseChanges(before);
        }

        private void Contribute(object item, int sign, string overriddenPath, object overriddenValue)
        {
            Func<string, object> read = path => path == overriddenPath ? overriddenValue : ReadPath(item, path);
            object[] criterias = TreeInformations.Select(path => read(path) ?? NullCriteria).ToArray();
            foreach (KeyValuePair<string, string> sum in _sums)
            {
                decimal? value = ToDecimal(read(sum.Value));
                if (!value.HasValue)
                    continue;
                for (int level = 0; level <= criterias.Length; level++)
                {
                    TotalKey key = new TotalKey(sum.Key, criterias.Take(level).ToArray());
                    Accumulator accumulator;
                    if (!_totals.TryGetValue(key, out accumulator))
                        _totals[key] = accumulator = new Accumulator();
                    accumulator.Sum += sign * value.Value;
                    accumulator.Count += sign;
                    if (accumulator.Count == 0)
                        _totals.Remove(key);
                }
            }
        }

        private Dictionary<TotalKey, decimal?> Snapshot()
        {
            return _totals.ToDictionary(t => t.Key, t => t.Value.Value);
        }

        private void RaiseChanges(Dictionary<TotalKey, decimal?> before)
        {
            List<TotalChangedEventArgs> changes = new List<TotalChangedEventArgs>();
            foreach (TotalKey key in before.Keys.Union(_totals.Keys).ToList())
            {
                decimal? oldValue;
                before.TryGetValue(key, out oldValue);
                Accumulator accumulator;
                decimal? newValue = _totals.TryGetValue(key, out accumulator) ? accumulator.Value : null;
                if (oldValue != newValue)
                    changes.Add(new TotalChangedEventArgs(key.TotalName, key.Criterias.Length == 0 ? null : key.Criterias, newValue));
            }
            foreach (TotalChangedEventArgs change in changes)
            {
                if (ParentListener != null)
                    ParentListener.NotifyTotalChanged(this, change);
                foreach (IDataTotalNotificationsListener listener in _listeners.ToArray())
                    listener.NotifyTotalChanged(this, change);
            }
        }

        private static object ReadPath(object item, string path)
        {
            object current = item;
            foreach (string name in path.Split('.'))
            {
                if (current == null)
                    return null;
                PropertyDescriptor descriptor = TypeDescriptor.GetProperties(current)[name];
                if (descriptor != null)
                {
                    current = descriptor.GetValue(current);
                    continue;
                }
                System.Reflection.PropertyInfo property = current.GetType().GetProperty(name);
                if (property == null)
                    return null;
                current = property.GetValue(current, null);
            }
            return current;
        }

        private static decimal? ToDecimal(object value)
        {
            if (value == null || value is Enum || value is string || value is bool || !(value is IConvertible))
                return null;
            return Convert.ToDecimal(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        private sealed class Accumulator
        {
            public decimal Sum;
            public int Count;

            public decimal? Value
            {
                get { return Count > 0 ? Sum : (decimal?)null; }
            }
        }

        private struct TotalKey : IEquatable<TotalKey>
        {
            public readonly string TotalName;
            public readonly object[] Criterias;

            public TotalKey(string totalName, object[] criterias)
            {
                TotalName = totalName;
                Criterias = criterias;
            }

            public bool Equals(TotalKey other)
            {
                return TotalName == other.TotalName && Criterias.SequenceEqual(other.Criterias);
            }

            public override bool Equals(object obj)
            {
                return obj is TotalKey && Equals((TotalKey)obj);
            }

            public override int GetHashCode()
            {
                int hash = TotalName.GetHashCode();
                foreach (object criteria in Criterias)
                    hash = hash * 31 + criteria.GetHashCode();
                return hash;
            }
        }

        private sealed class NullCriteriaValue
        {
            public override string ToString()
            {
                return string.Empty;
            }
        }
    }
}
