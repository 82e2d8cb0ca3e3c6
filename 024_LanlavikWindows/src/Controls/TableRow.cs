/*
 * Holds one table row as an ordered list of elements that the owning TablePanel lays out, not the
 * row. Adding an element while an Owner is set puts it straight into the panel's Children, and
 * setting Owner moves any earlier elements there together with the row itself. Each element also
 * gets the row as its NonVisualParentProperty. The row's Visibility is pushed down to visible
 * children and makes the panel remeasure, and its DataContext is copied to elements when it comes
 * from a binding.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Windows.Controls
{

    /// <summary>
    /// Permet de gérer la ligne du TableLayout
    /// </summary>	
    public sealed class TableRow : FrameworkElement, IList<UIElement>, IList
    {
        private TablePanel _owner;

        /// <summary>
        /// Elements in column order; the panel reads them by index during layout.
        /// </summary>
        private List<UIElement> _children;

        /// <summary>
        /// Tallest cell of the row, written by TablePanel.MeasureOverride and read by
        /// ArrangeOverride to align and stretch cells.
        /// </summary>
        internal double height;

        /// <summary>
        /// Hooks DataContext and Visibility changes and gives this type its own defaults for the
        /// two FunctionManager properties.
        /// </summary>
        static TableRow()
        {
            DataContextProperty.OverrideMetadata(typeof(TableRow), new FrameworkPropertyMetadata(DataContext_Changed));
            VisibilityProperty.OverrideMetadata(typeof(TableRow), new FrameworkPropertyMetadata(Visibility_Changed));
            FunctionManager.DefaultVisibilityWithRightTypeNoneProperty.OverrideMetadata(typeof(TableRow), new FrameworkPropertyMetadata(Visibility.Collapsed));
            FunctionManager.AcceptsReadOnlyStateProperty.OverrideMetadata(typeof(TableRow), new FrameworkPropertyMetadata(false));
        }

        #region Constructors

        public TableRow()
            : base()
        {
            if (_children == null)
            {
                _children = new List<UIElement>();
            }
        }

        #endregion

        /// <summary>
        /// A visibility change makes the owning panel measure again. Children are updated right
        /// away if the row is loaded, otherwise on its Loaded event.
        /// </summary>
        private static void Visibility_Changed(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            var row = (TableRow)element;

            if (row.Owner != null)
            {
                row.Owner.InvalidateMeasure();
                row.Owner.InvalidateVisual();
            }

            if (row.IsLoaded)
            {
                row.DispatchVisibilityOnChildren();
            }
            else
            {
                row.Loaded += tableRow_Loaded;
            }
        }

        /// <summary>
        /// Unsubscribes itself first, so each subscription pushes the visibility only once.
        /// </summary>
        private static void tableRow_Loaded(object sender, RoutedEventArgs e)
        {
            var tableRow = (TableRow)sender;
            tableRow.Loaded -= tableRow_Loaded;
            tableRow.DispatchVisibilityOnChildren();
        }

        /// <summary>
        /// Copies Hidden or Collapsed onto children that are currently Visible; children that are
        /// already not visible keep their state. When the row turns Visible again, nothing is
        /// changed here.
        /// </summary>
        private void DispatchVisibilityOnChildren()
        {
            if (Visibility != Visibility.Visible)
            {
                for (int i = 0; i < Count; i++)
                {
                    UIElement child = this[i];

                    if (child != null && child.Visibility == Visibility.Visible)
                    {
                        child.Visibility = Visibility;
                    }
                }
            }
        }

        /// <summary>
        /// The elements are added to the panel's Children, not placed under the row, so they don't
        /// inherit the row's DataContext. This copies the new value to each FrameworkElement child
        /// instead.
        /// </summary>
        private static void DataContext_Changed(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            var row = (TableRow)element;

            foreach (UIElement element2 in row._children)
            {
                var toBind = element2 as FrameworkElement;
                if (toBind != null)
                {
                    // Si cette TableRow est binder au DataContet aprés les children
                    // Et que l'element2 a son datacontext forcé dans le xaml => on ne fait rien c'est un besoin métier
                    BindingExpression bindToRowExpression1 = BindingOperations.GetBindingExpression(row, 
                        FrameworkElement.DataContextProperty);
                    BindingExpression bindToElementExpression2 = BindingOperations.GetBindingExpression(toBind,
                        FrameworkElement.DataContextProperty);
                    // Copies only when the row's DataContext is bound and the child's is not, so a
                    // child with its own DataContext binding keeps it.
                    if (bindToRowExpression1 != null
                        && bindToElementExpression2 == null)
                    {
                        element2.SetValue(FrameworkElement.DataContextProperty, e.NewValue);
                    }
                }
            }
        }

        /// <summary>
        /// Adds each existing element, then the row, to the panel's Children, skipping any already
        /// there. It expects a non-null panel, since the loop reads Owner.Children.
        /// </summary>
        public TablePanel Owner
        {
            get { return _owner; }
            set
            {
                _owner = value;

                foreach (UIElement element in _children)
                {
                    if (!Owner.Children.Contains(element))
                    {
                        Owner.Children.Add(element);
                    }
                }

                // The row is added only when it is not already in the panel's Children.
                if (!Owner.Children.Contains(this))
                {
                    Owner.Children.Add(this);
                }
            }
        }

        #region Private methods

        public int IndexOf(UIElement item)
        {
            return _children.IndexOf(item);
        }

        /// <summary>
        /// The element goes to the end of the panel's Children even when inserted mid-row. Only the
        /// row's list keeps the insert position, and layout follows that list.
        /// </summary>
        public void Insert(int index, UIElement item)
        {
            if (Owner != null)
            {
                Owner.Children.Add(item);
            }

            _children.Insert(index, item);
            item.SetValue(FunctionManager.NonVisualParentProperty, this);
        }

        /// <summary>
        /// Removes the element from the row's list only; it stays in the panel's Children.
        /// </summary>
        public void RemoveAt(int index)
        {
            _children.RemoveAt(index);
        }
        #endregion


        /// <summary>
        /// Assigning through the indexer replaces the list entry only, without adding to the panel
        /// or setting NonVisualParentProperty.
        /// </summary>
        public UIElement this[int index]
        {
            get { return _children[index]; }
            set { _children[index] = value; }
        }

        #region Public methods

        /// <summary>
        /// The element goes to the end of the row, so it takes the next column after the existing
        /// cells.
        /// </summary>
        public void Add(UIElement item)
        {
            if (Owner != null)
            {
                Owner.Children.Add(item);
            }

            _children.Add(item);
            item.SetValue(FunctionManager.NonVisualParentProperty, this);
        }

        /// <summary>
        /// Empties the row's list only; the panel's Children keep the elements.
        /// </summary>
        public void Clear()
        {
            _children.Clear();
        }

        public bool Contains(UIElement item)
        {
            return _children.Contains(item);
        }

        public void CopyTo(UIElement[] array, int arrayIndex)
        {
            _children.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get
            {
                return _children.Count;
            }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }


        /// <summary>
        /// Returns true whenever the item is absent afterwards, which includes an item that was
        /// never in the row.
        /// </summary>
        public bool Remove(UIElement item)
        {
            _children.Remove(item);
            return !Contains(item);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _children.GetEnumerator();
        }

        /// <summary>
        /// Same steps as the public Add, for callers going through ICollection&lt;UIElement&gt;.
        /// </summary>
        void ICollection<UIElement>.Add(UIElement item)
        {
            if (Owner != null)
            {
                Owner.Children.Add(item);
            }

            _children.Add(item);
            item.SetValue(FunctionManager.NonVisualParentProperty, this);
        }

        void ICollection<UIElement>.Clear()
        {
            _children.Clear();
        }

        bool ICollection<UIElement>.Contains(UIElement item)
        {
            return _children.Contains(item);
        }

        void ICollection<UIElement>.CopyTo(UIElement[] array, int arrayIndex)
        {
            _children.CopyTo(array, arrayIndex);
        }

        int ICollection<UIElement>.Count
        {
            get { return _children.Count; }
        }

        bool ICollection<UIElement>.IsReadOnly
        {
            get { return false; }
        }

        bool ICollection<UIElement>.Remove(UIElement item)
        {
            _children.Remove(item);
            return !Contains(item);
        }

        /// <summary>
        /// Values that are not UIElements are not added. The result is the index looked up
        /// afterwards, which is -1 for null.
        /// </summary>
        public int Add(object value)
        {
            var element = value as UIElement;
            if (element != null)
            {
                if (Owner != null)
                {
                    Owner.Children.Add(element);
                }

                _children.Add(element);
                element.SetValue(FunctionManager.NonVisualParentProperty, this);
            }

            return IndexOf(value);
        }

        public bool Contains(object value)
        {
            return _children.Contains((UIElement)value);
        }

        public int IndexOf(object value)
        {
            return _children.IndexOf((UIElement)value);
        }

        /// <summary>
        /// A null value is inserted into the list but is not passed to the panel or given
        /// NonVisualParentProperty.
        /// </summary>
        public void Insert(int index, object value)
        {
            var element = (UIElement)value;
            if (element != null && Owner != null)
            {
                Owner.Children.Add(element);
            }

            _children.Insert(index, element);
            if (element != null)
            {
                element.SetValue(FunctionManager.NonVisualParentProperty, this);
            }
        }

        public bool IsFixedSize
        {
            get { return false; }
        }

        public void Remove(object value)
        {
            _children.Remove((UIElement)value);
        }

        object IList.this[int index]
        {
            get
            {
                return _children[index];
            }
            set
            {
                _children[index] = (UIElement)value;
            }
        }

        public void CopyTo(Array array, int index)
        {

        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            get { return null; }
        }

        System.Collections.Generic.IEnumerator<System.Windows.UIElement> System.Collections.Generic.IEnumerable<System.Windows.UIElement>.GetEnumerator()
        {
            return _children.GetEnumerator();
        }
        #endregion

    }

}
