namespace Lanlavik.Windows.Data.Internal
{
    using System;

    /// <summary>
    /// Provides a singleton ExtendedSortField event arg.
    /// </summary>
    internal class ExtendedSortFieldComparerEventArgs : EventArgs
    {
        /// <summary>
        /// One instance can serve many comparisons by calling Initialize with each new pair instead
        /// of allocating new args.
        /// </summary>
        private object _itemA;
        private object _itemB;
        private object _valueA;
        private object _valueB;
        private int? _result = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="itemA">The item a.</param>
        /// <param name="itemB">The item b.</param>
        /// <param name="valueA">The value a.</param>
        /// <param name="valueB">The value B.</param>
        public ExtendedSortFieldComparerEventArgs(object itemA, object itemB, object valueA, object valueB)
        {
            Initialize(itemA, itemB, valueA, valueB);
        }

        /// <summary>
        /// Initialize instance.
        /// </summary>
        /// <param name="itemA">The item a.</param>
        /// <param name="itemB">The item b.</param>
        /// <param name="valueA">The value a.</param>
        /// <param name="valueB">The value B.</param>
        public void Initialize(object itemA, object itemB, object valueA, object valueB)
        {
            _itemA = itemA;
            _itemB = itemB;
            _valueA = valueA;
            _valueB = valueB;
            // Result is reset so that a value set for the previous pair never carries over to the
            // next one.
            _result = null;
        }

        /// <summary>
        /// Gets or sets the IComparer Result.
        /// </summary>
        /// <value>Result to set.</value>
        public int? Result
        {
            // Null means no handler has supplied a comparison result for the current pair.
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Gets some context parameters.
        /// </summary>
        /// <value>The first item compared.</value>
        public object ItemA
        {
            get { return _itemA; }
        }

        /// <summary>
        /// Gets some context parameters.
        /// </summary>
        /// <value>The second item compared.</value>
        public object ItemB
        {
            get { return _itemB; }
        }

        /// <summary>
        /// Gets some context parameters.
        /// </summary>
        /// <value>The first value compared.</value>
        public object ValueA
        {
            get { return _valueA; }
        }

        /// <summary>
        /// Gets some context parameters.
        /// </summary>
        /// <value>The second value compared.</value>
        public object ValueB
        {
            get { return _valueB; }
        }
    }
}
