/*
 * Grid splitter that, during a drag, caps the two tracks beside it so that neither can squeeze the
 * other below its minimum, then restores their original caps when the drag ends. Class handlers
 * for drag started and drag completed call instance methods, which share the grid and the adjacent
 * definitions through fields that are set at the start and cleared at completion. The splitter
 * also binds rights-related attached properties to a linked element and collapses itself when its
 * rights update to None.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Lanlavik.Windows.Rights;
using Lanlavik.Rights;

namespace Lanlavik.Windows.Controls
{
    public class ExtendedGridSplitter : GridSplitter, IComponentFunction
    {
        #region LinkedComponent

        /// <summary>
        /// Registered with a change callback; with the null default, no bindings exist until an
        /// element is assigned.
        /// </summary>
        public static readonly DependencyProperty LinkedComponentProperty = DependencyProperty.Register("LinkedComponent", typeof(FrameworkElement), typeof(ExtendedGridSplitter), new UIPropertyMetadata(null, OnLinkedComponentPropertyChanged));

        #endregion LinkedComponent

        private Grid _grid;
        private RowDefinition _rowDefinition1;
        /// <summary>
        /// Maximum sizes the two adjacent tracks had before the drag, restored on completion; the
        /// row and column cases share them.
        /// </summary>
        private double _savedMaxLength1;
        private double _savedMaxLength2;
        private RowDefinition _rowDefinition2;
        private ColumnDefinition _columnDefinition1;
        private ColumnDefinition _columnDefinition2;


        #region Constructors

        static ExtendedGridSplitter()
        {
            // Class handlers run for every instance ahead of instance handlers, so the caps are in
            // place for the whole drag.
            EventManager.RegisterClassHandler(typeof(ExtendedGridSplitter), DragCompletedEvent, new DragCompletedEventHandler(OnDragCompleted));
            EventManager.RegisterClassHandler(typeof(ExtendedGridSplitter), DragStartedEvent, new DragStartedEventHandler(OnDragStarted));
        }

        static void OnDragStarted(object sender, DragStartedEventArgs e)
        {
            var splitter = (ExtendedGridSplitter)sender;
            splitter.OnDragStarted();
        }

        static void OnDragCompleted(object sender, DragCompletedEventArgs e)
        {
            var splitter = (ExtendedGridSplitter)sender;
            splitter.OnDragCompleted();
        }

        void OnDragStarted()
        {
            // Only a splitter whose logical parent is a Grid takes part; with any other parent the
            // tracks stay uncapped.
            _grid = Parent as Grid;
            if (_grid == null) return;

            // When ResizeDirection is Auto, neither branch runs and no caps are set.
            if (ResizeDirection == GridResizeDirection.Rows)
            {
                int row = (int)GetValue(Grid.RowProperty);
                // The splitter needs its own row between two others; in the first or last row
                // these indexes fall out of range.
                _rowDefinition1 = _grid.RowDefinitions[row - 1];
                _rowDefinition2 = _grid.RowDefinitions[row + 1];
                _savedMaxLength1 = _rowDefinition1.MaxHeight;
                _savedMaxLength2 = _rowDefinition2.MaxHeight;
                // Each cap is the two heights combined, less the other row's minimum: rows of 100
                // and 200 with minimums 20 and 50 give caps 250 and 280.
                _rowDefinition1.MaxHeight = _rowDefinition1.ActualHeight + _rowDefinition2.ActualHeight - _rowDefinition2.MinHeight;
                _rowDefinition2.MaxHeight = _rowDefinition2.ActualHeight + _rowDefinition1.ActualHeight - _rowDefinition1.MinHeight;
            }
            else if (ResizeDirection == GridResizeDirection.Columns)
            {
                var column = (Int32)GetValue(Grid.ColumnProperty);
                _columnDefinition1 = _grid.ColumnDefinitions[column - 1];
                _columnDefinition2 = _grid.ColumnDefinitions[column + 1];
                _savedMaxLength1 = _columnDefinition1.MaxWidth;
                _savedMaxLength2 = _columnDefinition2.MaxWidth;
                // Same rule for columns: widths 150 and 50 with minimums 0 and 30 give caps 170
                // and 200.
                _columnDefinition1.MaxWidth = _columnDefinition1.ActualWidth + _columnDefinition2.ActualWidth - _columnDefinition2.MinWidth;
                _columnDefinition2.MaxWidth = _columnDefinition2.ActualWidth + _columnDefinition1.ActualWidth - _columnDefinition1.MinWidth;
            }
        }

        void OnDragCompleted()
        {
            if (ResizeDirection == GridResizeDirection.Rows)
            {
                _rowDefinition1.MaxHeight = _savedMaxLength1;
                _rowDefinition2.MaxHeight = _savedMaxLength2;
            }
            else if (ResizeDirection == GridResizeDirection.Columns)
            {
                _columnDefinition1.MaxWidth = _savedMaxLength1;
                _columnDefinition2.MaxWidth = _savedMaxLength2;
            }

            // Clearing these references means the splitter holds no definitions of the grid
            // between drags.
            _grid = null;
            _rowDefinition1 = null;
            _rowDefinition2 = null;
            _columnDefinition1 = null;
            _columnDefinition2 = null;
        }



        public FrameworkElement LinkedComponent
        {
            get
            {
                return (FrameworkElement)GetValue(LinkedComponentProperty);
            }
            set
            {
                SetValue(LinkedComponentProperty, value);
            }
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Bindings are set only when the new value is a FrameworkElement; a null value leaves any
        /// earlier bindings in place.
        /// </summary>
        private static void OnLinkedComponentPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            Object newValue = e.NewValue;

            FrameworkElement newFrameworkElement = newValue as FrameworkElement;
            ExtendedGridSplitter frameworkElement = sender as ExtendedGridSplitter;

            if (newFrameworkElement != null)
            {
                Binding overrideVisibilityBinding = new Binding();
                overrideVisibilityBinding.Path = new System.Windows.PropertyPath(FunctionManager.OverrideVisibilityProperty);
                overrideVisibilityBinding.Source = newFrameworkElement;
                frameworkElement.SetBinding(FunctionManager.OverrideVisibilityProperty, overrideVisibilityBinding);

                overrideVisibilityBinding = new Binding();
                overrideVisibilityBinding.Path = new System.Windows.PropertyPath(FunctionManager.OverrideRightTypeProperty);
                overrideVisibilityBinding.Source = newFrameworkElement;
                frameworkElement.SetBinding(FunctionManager.OverrideRightTypeProperty, overrideVisibilityBinding);

                overrideVisibilityBinding = new Binding();
                overrideVisibilityBinding.Path = new System.Windows.PropertyPath(FunctionManager.FunctionProperty);
                overrideVisibilityBinding.Source = newFrameworkElement;
                frameworkElement.SetBinding(FunctionManager.FunctionProperty, overrideVisibilityBinding);
            }
        }


        #endregion Methods

        #region Implementation of IFunction

        /// <summary>
        /// Affecte l'état au composant.
        /// </summary>
        public void SetDefaultState()
        {
            (this as IComponentFunction).SetDefaultState();
        }

        public void UpdatedVisualRights(RightType rightType)
        {
            (this as IComponentFunction).UpdatedVisualRights(rightType);
        }

        #region Implementation of Lanlavik.Windows.Rights.IComponentFunction

        /// <summary>
        /// A splitter has no default state to apply, so the public SetDefaultState does nothing.
        /// </summary>
        void IComponentFunction.SetDefaultState()
        {
        }

        void IComponentFunction.UpdatedVisualRights(RightType rightType)
        {
            // Rights apply only while the override visibility is Visible; any other value leaves
            // the current visibility unchanged.
            if (FunctionManager.GetOverrideVisibility(this) != Visibility.Visible)
            {
                return;
            }

            // Gestion des droits.
            if (rightType == RightType.None)
            {
                // A right of None collapses the splitter, and any other right shows it.
                Visibility = Visibility.Collapsed;
            }
            else
            {
                Visibility = Visibility.Visible;
            }
        }

        Visibility IComponentFunction.Visibility
        {
            get
            {
                return Visibility;
            }
            set
            {
                Visibility = value;
            }
        }

        #endregion 

        #endregion Implementation of IFunction
    }
}
