namespace Lanlavik.Windows.Data.Internal
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Compares the items of a collection view by the view's sort descriptions, keeping each item's
    /// sort values until they are invalidated. BeforeCompare may decide a comparison first.
    /// </summary>
    internal class SortFieldComparer : IComparer
    {
        private readonly ICollectionView _view;
        private readonly Comparer _comparer;
        private readonly Dictionary<object, object[]> _values = new Dictionary<object, object[]>(ReferenceComparer.Instance);
        private readonly ExtendedSortFieldComparerEventArgs _args = new ExtendedSortFieldComparerEventArgs(null, null, null, null);
        private SortDescription[] _sorts = new SortDescription[0];

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="view">The view whose sort descriptions order the items.</param>
        /// <param name="culture">The culture strings are compared in.</param>
        public SortFieldComparer(ICollectionView view, CultureInfo culture)
        {
            if (view == null)
                throw new ArgumentNullException("view");
            _view = view;
            _comparer = new Comparer(culture ?? CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Raised before each comparison; a handler that sets Result decides it.
        /// </summary>
        public event EventHandler<ExtendedSortFieldComparerEventArgs> BeforeCompare;

        /// <summary>
        /// Forgets the sort values of every item.
        /// </summary>
        public void Invalidate()
        {
            _values.Clear();
        }

        /// <summary>
        /// Forgets the sort values of one item (after it changed).
        /// </summary>
        /// <param name="item">The item.</param>
        public void Invalidate(object item)
        {
            if (item != null)
                _values.Remove(item);
        }

        /// <summary>
        /// Compares two items field by field, in the order and direction of the sort descriptions.
        /// </summary>
        public int Compare(object x, object y)
        {
            SortDescriptionCollection sorts = _view.SortDescriptions;
            if (!SameSorts(sorts))
            {
                _sorts = new SortDescription[sorts.Count];
                sorts.CopyTo(_sorts, 0);
                _values.Clear();
            }

            object[] valuesX = GetValues(x);
            object[] valuesY = GetValues(y);

            EventHandler<ExtendedSortFieldComparerEventArgs> handler = BeforeCompare;
            if (handler != null)
            {
                _args.Initialize(x, y, valuesX.Length > 0 ? valuesX[0] : null, valuesY.Length > 0 ? valuesY[0] : null);
                handler(this, _args);
                if (_args.Result.HasValue)
                    return _args.Result.Value;
            }

            for (int i = 0; i < _sorts.Length; i++)
            {
                int result = _comparer.Compare(valuesX[i], valuesY[i]);
                if (result != 0)
                    return _sorts[i].Direction == ListSortDirection.Descending ? -result : result;
            }
            return 0;
        }

        private bool SameSorts(SortDescriptionCollection sorts)
        {
            if (sorts.Count != _sorts.Length)
                return false;
            for (int i = 0; i < _sorts.Length; i++)
            {
                if (sorts[i] != _sorts[i])
                    return false;
            }
            return true;
        }

        private object[] GetValues(object item)
        {
            object[] values;
            if (item == null || !_values.TryGetValue(item, out values))
            {
                values = new object[_sorts.Length];
                for (int i = 0; i < _sorts.Length; i++)
                    values[i] = GetValue(item, _sorts[i].PropertyName);
                if (item != null)
                    _values[item] = values;
            }
            return values;
        }

        private static object GetValue(object item, string path)
        {
            if (string.IsNullOrEmpty(path))
                return item;
            object value = item;
            foreach (string name in path.Split('.'))
            {
                if (value == null)
                    return null;
                PropertyDescriptor property = TypeDescriptor.GetProperties(value).Find(name, false);
                if (property == null)
                    return null;
                value = property.GetValue(value);
            }
            return value;
        }

        private sealed class ReferenceComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();

            bool IEqualityComparer<object>.Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                return RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
