using System;
using System.Windows;
using System.Windows.Threading;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// A window that sizes itself to its content once everything in it is rendered, then lets the
    /// user resize it and tells it through <see cref="BindingsOnSizeDone"/>.
    /// </summary>
    public class AllRenderedWindow : Window
    {
        /// <summary>
        /// Height of the caption (title bar) of the window's template.
        /// </summary>
        public static readonly DependencyProperty CaptionHeightProperty =
            DependencyProperty.Register("CaptionHeight", typeof(double), typeof(AllRenderedWindow), new FrameworkPropertyMetadata(0d));

        /// <summary>
        /// Whether the window may size itself to the element (its content); true by default.
        /// </summary>
        public static readonly DependencyProperty CanWindowSizeToContentProperty =
            DependencyProperty.RegisterAttached("CanWindowSizeToContent", typeof(bool), typeof(AllRenderedWindow), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// A window sized to its content until it is rendered.
        /// </summary>
        public AllRenderedWindow()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
            Loaded += (sender, e) =>
            {
                OnApplyScale();
                OnLoaded();
            };
        }

        /// <summary>
        /// Raised once the window has taken the size of its rendered content.
        /// </summary>
        public event RoutedEventHandler BindingsOnSizeDone;

        /// <summary>
        /// Height of the caption.
        /// </summary>
        public double CaptionHeight
        {
            get { return (double)GetValue(CaptionHeightProperty); }
            set { SetValue(CaptionHeightProperty, value); }
        }

        /// <summary>
        /// Whether the window may size itself to <paramref name="element"/>.
        /// </summary>
        public static bool GetCanWindowSizeToContent(DependencyObject element)
        {
            return (bool)element.GetValue(CanWindowSizeToContentProperty);
        }

        /// <summary>
        /// Sets whether the window may size itself to <paramref name="element"/>.
        /// </summary>
        public static void SetCanWindowSizeToContent(DependencyObject element, bool value)
        {
            element.SetValue(CanWindowSizeToContentProperty, value);
        }

        /// <summary>
        /// Called when the window is loaded, after <see cref="OnApplyScale"/>.
        /// </summary>
        protected virtual void OnLoaded()
        {
        }

        /// <summary>
        /// Called when the window is loaded, to scale it to the screen.
        /// </summary>
        protected virtual void OnApplyScale()
        {
        }

        /// <summary>
        /// A content that refuses it keeps the window from sizing to it.
        /// </summary>
        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);
            var element = newContent as DependencyObject;
            if (element != null && !GetCanWindowSizeToContent(element))
                SizeToContent = SizeToContent.Manual;
        }

        /// <summary>
        /// Once the content is rendered and the bindings have run (at idle), the size reached is kept and
        /// <see cref="BindingsOnSizeDone"/> is raised.
        /// </summary>
        protected override void OnContentRendered(EventArgs e)
        {
            base.OnContentRendered(e);
            Dispatcher.BeginInvoke(new Action(() =>
            {
                SizeToContent = SizeToContent.Manual;
                BindingsOnSizeDone?.Invoke(this, new RoutedEventArgs());
            }), DispatcherPriority.ContextIdle);
        }
    }
}
