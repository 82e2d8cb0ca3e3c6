using System.Windows;

namespace Lanlavik.Windows.Lookups.Descriptor
{
    /// <summary>
    /// A lookup shown in a form (a window), as for a multiple selection.
    /// </summary>
    public class FormDescriptor : ControlDescriptor
    {
        /// <summary>
        /// Whether the form can be resized (resizable by default).
        /// </summary>
        public static readonly DependencyProperty ResizeModeProperty = DependencyProperty.Register("ResizeMode", typeof(ResizeMode), typeof(FormDescriptor), new PropertyMetadata(ResizeMode.CanResize));

        /// <summary>
        /// Whether the form can be resized.
        /// </summary>
        public ResizeMode ResizeMode
        {
            get { return (ResizeMode)GetValue(ResizeModeProperty); }
            set { SetValue(ResizeModeProperty, value); }
        }

        /// <summary>
        /// <see cref="LookupUIMode.Form"/>.
        /// </summary>
        public override LookupUIMode Mode
        {
            get { return LookupUIMode.Form; }
        }
    }
}
