/*
 * A window based on AllRenderedWindow that takes its caption height from the theme resource
 * WindowWithTitleGripHeight when constructed. Each time its template is applied, it builds SubPart
 * from SubPartTemplate.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    public class AllRenderedWindowWithTitle : AllRenderedWindow
    {
        #region Constructor

        public AllRenderedWindowWithTitle()
        {
            CaptionHeight = (double)Themes.ThemeHelper.FindResource("WindowWithTitleGripHeight");
        }

        #endregion

        #region Properties

        public static readonly DependencyProperty SubPartTemplateProperty = DependencyProperty.Register("SubPartTemplate", typeof(ControlTemplate),
            typeof(AllRenderedWindowWithTitle), new UIPropertyMetadata(null));
        public ControlTemplate SubPartTemplate
        {
            get { return (ControlTemplate)GetValue(SubPartTemplateProperty); }
            set { SetValue(SubPartTemplateProperty, value); }
        }

        public static readonly DependencyProperty SubPartProperty = DependencyProperty.Register("SubPart", typeof(UIElement),
           typeof(AllRenderedWindowWithTitle), new UIPropertyMetadata(null));
        public UIElement SubPart
        {
            get { return (UIElement)GetValue(SubPartProperty); }
            set { SetValue(SubPartProperty, value); }
        }

        #endregion

        #region Public Methods

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (SubPartTemplate != null)
            {
                // Every template application loads a new element that replaces the previous
                // SubPart. When SubPartTemplate is null, SubPart keeps its current value. When
                // LoadContent returns something that is not a UIElement, SubPart becomes null.
                SubPart = SubPartTemplate.LoadContent() as UIElement;
            }
        }

        #endregion
    }
}
