using System;
using System.Windows;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Data of <see cref="ExtendedTextBox.LoadDefaultProperties"/>: the element and property whose binding gives the
    /// described property the defaults come from.
    /// </summary>
    public class DefaultPropertiesEventArgs : EventArgs
    {
        /// <summary>The bound element.</summary>
        public DependencyObject DependencyObject { get; set; }

        /// <summary>The bound property of <see cref="DependencyObject"/>.</summary>
        public DependencyProperty DependencyProperty { get; set; }
    }
}
