/*
 * Filters on a comparable value type using a low and a high bound. Operator decides which bounds
 * are used. It builds the shape of an AdvancedFilter element and rebuilds that element whenever
 * Operator changes. Setting Low or High raises change notifications and, for Between, checks that
 * Low is not above High. OnShow saves the bounds. OnClose copies them into the element on Yes,
 * restores the saved values on None and clears them on No.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using AF = Lanlavik.Data.AdvancedFilter;
using FRes = Lanlavik.FrameworkResources;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Base param for a filter on a single comparable value.
    /// It uses a low and a high bound, depending on the Operator.
    /// </summary>
    public abstract class SingleValueFilterParam<T> : FilterParamBase where T : struct, IComparable
    {
        #region Constructors

        protected SingleValueFilterParam()
        {
        }

        #endregion Constructors

        #region Fields

        /// <summary>
        /// These hold the snapshot taken by SaveState when the popup opens.
        /// </summary>
        private T? _oldLowValue = default(T?);
        private T? _oldHighValue = default(T?);
        private T? _low = default(T?);
        private T? _high = default(T?);
        private string _lowError = "";
        private string _highError = "";

        #endregion Fields

        #region Operator

        /// <summary>
        /// Defaults to LessThanOrEqual. DateTimeFilterParam overrides the default to Between.
        /// </summary>
        public static readonly DependencyProperty OperatorProperty =
            DependencyProperty.Register("Operator", typeof(FilterOperator), typeof(SingleValueFilterParam<T>), new PropertyMetadata(FilterOperator.LessThanOrEqual, OnOperatorPropertyChanged));

        public FilterOperator Operator
        {
            get { return (FilterOperator)GetValue(OperatorProperty); }
            set { SetValue(OperatorProperty, value); }
        }

        /// <summary>
        /// Building a new element drops any values written into the old one until the next close
        /// with Yes.
        /// </summary>
        private static void OnOperatorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            SingleValueFilterParam<T> param = d as SingleValueFilterParam<T>;
            if (param != null)
            {
                param.CreateFilterElement();
                param.CheckValueChangingViolation();
            }
        }

        #endregion Operator

        #region Properties

        public T? Low
        {
            get { return _low; }
            set
            {
                // Skips notification when both values are null or equal. For example, setting Low
                // from 5 to 5 raises nothing and runs no check.
                if (!_low.HasValue && !value.HasValue || _low.HasValue && _low.Equals(value))
                    return;
                _low = value;
                RaisePropertyChanged("Low");
                CheckValueChangingViolation();
            }
        }

        public T? High
        {
            get { return _high; }
            set
            {
                if (!_high.HasValue && !value.HasValue || _high.HasValue && _high.Equals(value))
                    return;
                _high = value;
                RaisePropertyChanged("High");
                CheckValueChangingViolation();
            }
        }

        public string LowError
        {
            get { return _lowError; }
            // Raises HasLowError as well, because that property is derived from LowError.
            private set
            {
                _lowError = value;
                RaisePropertyChanged("LowError");
                RaisePropertyChanged("HasLowError");
            }
        }

        public string HighError
        {
            get { return _highError; }
            private set
            {
                _highError = value;
                RaisePropertyChanged("HighError");
                RaisePropertyChanged("HasHighError");
            }
        }

        public bool HasLowError
        {
            get { return !string.IsNullOrEmpty(LowError); }
        }

        public bool HasHighError
        {
            get { return !string.IsNullOrEmpty(HighError); }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Between builds a group in which index 0 is GreaterThanOrEqual joined by And and index 1
        /// is LessThanOrEqual. OnClose relies on that order. Path is read at build time, and
        /// operators without a case leave FilterElement unchanged.
        /// </summary>
        public override void CreateFilterElement()
        {
            AF.FilterElement element;
            switch (Operator)
            {
                case FilterOperator.LessThanOrEqual:
                    element = new AF.FilterElement();
                    element.Filter = new AF.Filter();
                    element.Filter.Criterion = AF.Criterion.LessThanOrEqual;
                    element.Filter.FilterFieldId = Path;
                    FilterElement = element;
                    break;
                case FilterOperator.GreaterThanOrEqual:
                    element = new AF.FilterElement();
                    element.Filter = new AF.Filter();
                    element.Filter.Criterion = AF.Criterion.GreaterThanOrEqual;
                    element.Filter.FilterFieldId = Path;
                    FilterElement = element;
                    break;
                case FilterOperator.Equal:
                    element = new AF.FilterElement();
                    element.Filter = new AF.Filter();
                    element.Filter.Criterion = AF.Criterion.Equal;
                    element.Filter.FilterFieldId = Path;
                    FilterElement = element;
                    break;
                case FilterOperator.Between:
                    element = new AF.FilterElement();
                    element.Group = new AF.FilterGroup();
                    element.Group.Filters = new List<AF.FilterElement>();

                    AF.FilterElement lowElement = new AF.FilterElement();
                    lowElement.Filter = new AF.Filter();
                    lowElement.Filter.Criterion = AF.Criterion.GreaterThanOrEqual;
                    lowElement.Filter.FilterFieldId = Path;
                    lowElement.Operator = AF.Operator.And;
                    element.Group.Filters.Add(lowElement);

                    AF.FilterElement highElement = new AF.FilterElement();
                    highElement.Filter = new AF.Filter();
                    highElement.Filter.Criterion = AF.Criterion.LessThanOrEqual;
                    highElement.Filter.FilterFieldId = Path;
                    element.Group.Filters.Add(highElement);

                    FilterElement = element;
                    break;
            }
        }

        internal override void OnShow()
        {
            base.OnShow();
            SaveState();
        }

        internal override void OnClose(DialogResult dialogResult)
        {
            base.OnClose(dialogResult);
            switch (dialogResult)
            {
                case DialogResult.Yes:
                    // Nothing is written when no element has been built.
                    if (FilterElement == null)
                        break;
                    switch (Operator)
                    {
                        // LessThanOrEqual takes High, while GreaterThanOrEqual and Equal take Low,
                        // matching the bounds Validate requires for each operator.
                        case FilterOperator.LessThanOrEqual:
                            FilterElement.Filter.Value = High;
                            break;
                        case FilterOperator.GreaterThanOrEqual:
                            FilterElement.Filter.Value = Low;
                            break;
                        case FilterOperator.Equal:
                            FilterElement.Filter.Value = Low;
                            break;
                        case FilterOperator.Between:
                            FilterElement.Group.Filters[0].Filter.Value = Low;
                            FilterElement.Group.Filters[1].Filter.Value = High;
                            break;
                    }
                    break;
                case DialogResult.None:
                    RestoreState();
                    break;
                case DialogResult.No:
                    ResetState();
                    break;
            }
        }

        /// <summary>
        /// Checks only that the bounds used by the operator are present. It first clears the errors
        /// and the HasViolation flag set by CheckValueChangingViolation.
        /// </summary>
        protected internal override bool Validate()
        {
            LowError = HighError = "";
            HasViolation = false;
            if (Operator == FilterOperator.Between || Operator == FilterOperator.Equal || Operator == FilterOperator.GreaterThanOrEqual)
            {
                if (!Low.HasValue)
                {
                    LowError = FRes.Instance.GetString("Errors.FilterValueCannotBeEmptyError");
                    HasViolation = true;
                }
            }
            if (Operator == FilterOperator.Between || Operator == FilterOperator.LessThanOrEqual)
            {
                if (!High.HasValue)
                {
                    HighError = FRes.Instance.GetString("Errors.FilterValueCannotBeEmptyError");
                    HasViolation = true;
                }
            }
            return !HasViolation;
        }

        protected internal override void ClearViolations()
        {
            base.ClearViolations();
            HighError = "";
            LowError = "";
        }

        /// <summary>
        /// Runs after every bound or operator change. For example, with Between, Low 10 and High 5,
        /// CompareTo returns a positive value, so both error texts are set and HasViolation
        /// disables the Filter command. Any other operator clears the errors.
        /// </summary>
        protected void CheckValueChangingViolation()
        {
            LowError = HighError = "";
            HasViolation = false;
            if (Low.HasValue && High.HasValue && Operator == FilterOperator.Between)
            {
                if (Low.Value.CompareTo(High.Value) > 0)
                {
                    LowError = HighError = FRes.Instance.GetString("Errors.InvalidNumberInFilter");
                    HasViolation = true;
                }
            }
        }

        protected void SaveState()
        {
            _oldLowValue = Low;
            _oldHighValue = High;
        }

        /// <summary>
        /// Goes through the setters, so notifications and the order check run again.
        /// </summary>
        protected void RestoreState()
        {
            Low = _oldLowValue;
            High = _oldHighValue;
        }

        /// <summary>
        /// High is cleared before Low, and each setter re-runs the order check.
        /// </summary>
        protected void ResetState()
        {
            High = null;
            Low = null;
        }

        #endregion Methods
    }
}
