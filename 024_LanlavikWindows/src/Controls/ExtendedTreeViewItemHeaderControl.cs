using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Default header of the items of an <see cref="ExtendedTreeView"/> (see <see cref="ExtendedTreeViewDescriptor"/>):
    /// the header text, an icon and a check box, the last two shown only when they are bound.
    /// </summary>
    public class ExtendedTreeViewItemHeaderControl : Control
    {
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(
            "Header", typeof(object), typeof(ExtendedTreeViewItemHeaderControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty HeaderIsReadOnlyProperty = DependencyProperty.Register(
            "HeaderIsReadOnly", typeof(bool), typeof(ExtendedTreeViewItemHeaderControl), new FrameworkPropertyMetadata(true));

        public static readonly DependencyProperty IconProperty = DependencyProperty.Register(
            "Icon", typeof(ImageSource), typeof(ExtendedTreeViewItemHeaderControl), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty HasIconBindingProperty = DependencyProperty.Register(
            "HasIconBinding", typeof(bool), typeof(ExtendedTreeViewItemHeaderControl), new FrameworkPropertyMetadata(false));

        /// <summary>State of the check box.</summary>
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register(
            "IsSelected", typeof(bool?), typeof(ExtendedTreeViewItemHeaderControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty HasCheckBoxProperty = DependencyProperty.Register(
            "HasCheckBox", typeof(bool), typeof(ExtendedTreeViewItemHeaderControl), new FrameworkPropertyMetadata(false));
    }
}
