/*
 * Lets a grid row drop to zero height or to the height of its content, and later regain the height
 * it had; hiding also clears MinHeight and later restores it. Hiding and collapsing keep separate
 * saved heights. A row that is collapsed and then hidden comes back at Auto when shown, and only
 * expanding restores its first height.
 */
namespace Lanlavik.Windows.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Row of a grid that can be hidden (<see cref="Visible"/>: no height at all) and that follows the expander it holds
    /// (<see cref="Expanded"/>: collapsed, the row sizes to its content); the height it had comes back with it.
    /// </summary>
    public class ExtendedRowDefinition : RowDefinition
    {
        public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register(
            "Visible", typeof(bool), typeof(ExtendedRowDefinition), new PropertyMetadata(true, OnVisibleChanged));

        public static readonly DependencyProperty ExpandedProperty = DependencyProperty.Register(
            "Expanded", typeof(bool), typeof(ExtendedRowDefinition), new PropertyMetadata(true, OnExpandedChanged));

        /// <summary>
        /// Non-null only while the row is hidden; showing a row that was never hidden changes
        /// nothing.
        /// </summary>
        private GridLength? _heightBeforeHidden;
        private double _minHeightBeforeHidden;
        private GridLength? _heightBeforeCollapsed;

        public bool Visible
        {
            get { return (bool)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }

        public bool Expanded
        {
            get { return (bool)GetValue(ExpandedProperty); }
            set { SetValue(ExpandedProperty, value); }
        }

        private static void OnVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var row = (ExtendedRowDefinition)d;
            if ((bool)e.NewValue)
            {
                if (row._heightBeforeHidden.HasValue)
                {
                    // MinHeight is restored before Height, the reverse of the order used when
                    // hiding.
                    row.MinHeight = row._minHeightBeforeHidden;
                    row.Height = row._heightBeforeHidden.Value;
                    row._heightBeforeHidden = null;
                }
            }
            else
            {
                row._heightBeforeHidden = row.Height;
                row._minHeightBeforeHidden = row.MinHeight;
                // MinHeight goes to zero as well, because the grid would otherwise keep the row at
                // its minimum height.
                row.MinHeight = 0;
                row.Height = new GridLength(0);
            }
        }

        private static void OnExpandedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var row = (ExtendedRowDefinition)d;
            if ((bool)e.NewValue)
            {
                if (row._heightBeforeCollapsed.HasValue)
                {
                    row.Height = row._heightBeforeCollapsed.Value;
                    row._heightBeforeCollapsed = null;
                }
            }
            else if (!row.Height.IsAuto)
            {
                // Collapsing a row already at Auto saves nothing, so it stays at Auto when
                // expanded. Example: a Height of 150 collapses to Auto with 150 saved, and
                // expanding sets 150 again.
                row._heightBeforeCollapsed = row.Height;
                row.Height = GridLength.Auto;
            }
        }
    }
}
