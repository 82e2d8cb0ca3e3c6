namespace Lanlavik.Windows.Controls
{
    using System.Windows;

    /// <summary>
    /// One caption of a grid's legend; the grid shows its caption area while at least one is visible.
    /// </summary>
    public class CaptionItem : DependencyObject
    {
        public static readonly DependencyProperty IsCaptionVisibleProperty = DependencyProperty.Register(
            "IsCaptionVisible", typeof(bool), typeof(CaptionItem), new PropertyMetadata(true));

        public bool IsCaptionVisible
        {
            get { return (bool)GetValue(IsCaptionVisibleProperty); }
            set { SetValue(IsCaptionVisibleProperty, value); }
        }
    }
}
