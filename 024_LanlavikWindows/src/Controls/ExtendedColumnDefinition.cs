/*
 * Lets a grid column be hidden to zero width or shrunk to its content, and remembers what it had
 * so it can be put back; hiding also saves the minimum width. Each state keeps its own saved
 * value, so the two can be combined. Hiding a collapsed column saves Auto, and showing it restores
 * Auto. Expanding it afterwards brings back the original width.
 */
namespace Lanlavik.Windows.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Column of a grid that can be hidden (<see cref="Visible"/>: no width at all) and that follows the expander it holds
    /// (<see cref="Expanded"/>: collapsed, the column sizes to its content); the width it had comes back with it.
    /// </summary>
    public class ExtendedColumnDefinition : ColumnDefinition
    {
        public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register(
            "Visible", typeof(bool), typeof(ExtendedColumnDefinition), new PropertyMetadata(true, OnVisibleChanged));

        public static readonly DependencyProperty ExpandedProperty = DependencyProperty.Register(
            "Expanded", typeof(bool), typeof(ExtendedColumnDefinition), new PropertyMetadata(true, OnExpandedChanged));

        /// <summary>
        /// Set only while the column is hidden; null means there is nothing to restore.
        /// </summary>
        private GridLength? _heightBeforeHidden;
        private double _minWidthBeforeHidden;
        /// <summary>
        /// Set only while the column is collapsed from a width that was not Auto.
        /// </summary>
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
            var column = (ExtendedColumnDefinition)d;
            if ((bool)e.NewValue)
            {
                if (column._heightBeforeHidden.HasValue)
                {
                    column.MinWidth = column._minWidthBeforeHidden;
                    column.Width = column._heightBeforeHidden.Value;
                    column._heightBeforeHidden = null;
                }
            }
            else
            {
                // The callback runs only on an actual change, so hiding twice cannot overwrite the
                // saved width with zero.
                column._heightBeforeHidden = column.Width;
                column._minWidthBeforeHidden = column.MinWidth;
                // MinWidth is cleared too, since the grid keeps a column at its MinWidth even when
                // Width is 0.
                column.MinWidth = 0;
                column.Width = new GridLength(0);
            }
        }

        private static void OnExpandedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var column = (ExtendedColumnDefinition)d;
            if ((bool)e.NewValue)
            {
                if (column._heightBeforeCollapsed.HasValue)
                {
                    column.Width = column._heightBeforeCollapsed.Value;
                    column._heightBeforeCollapsed = null;
                }
            }
            else if (!column.Width.IsAuto)
            {
                // A column already at Auto saves nothing, so expanding it later leaves it at Auto.
                // Example: a Width of 2* collapses to Auto with 2* saved, and expanding sets 2*
                // again.
                column._heightBeforeCollapsed = column.Width;
                column.Width = GridLength.Auto;
            }
        }
    }
}
