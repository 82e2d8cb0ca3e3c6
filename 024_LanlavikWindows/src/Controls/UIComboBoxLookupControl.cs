using System.Windows;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Content of a combo-box lookup container: the list of items, and a footer the container takes from its
    /// descriptor.
    /// </summary>
    public class UIComboBoxLookupControl : UILookupControl
    {
        public static readonly DependencyProperty FooterPartProperty =
            DependencyProperty.Register("FooterPart", typeof(UIElement), typeof(UIComboBoxLookupControl), new UIPropertyMetadata(null));

        public UIElement FooterPart
        {
            get { return (UIElement)GetValue(FooterPartProperty); }
            set { SetValue(FooterPartProperty, value); }
        }
    }
}
