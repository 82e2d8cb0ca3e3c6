/*
 * Extends the WPF scroll viewer with two additions: a flag recording whether the vertical
 * scrollbar's context menu is open, which internal callers read through
 * IsScrollBarContextMenuOpened, and a bindable HandlesMouseWheel property that can stop wheel
 * scrolling.
 */
using System.Runtime;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Lanlavik.Windows.Controls
{
    public class ExtendedScrollViewer : ScrollViewer
    {
        #region SCROLLBAR MANAGEMENT - FOR DATAGRID - BEGIN

        private ScrollBar _verticalScrollBar;

        /// <summary>
        /// Set true when the scrollbar's context menu opens and false when it closes. It stays
        /// false if the template has no vertical scrollbar part.
        /// </summary>
        private bool _scrollBarContextMenuOpened;

        internal bool IsScrollBarContextMenuOpened()
        {
            return _scrollBarContextMenuOpened;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            
            // This runs after base.OnApplyTemplate so the template parts exist. A missing part, or
            // one that is not a ScrollBar, gives null and no handlers are attached.
            _verticalScrollBar = GetTemplateChild("PART_VerticalScrollBar") as ScrollBar;
            if (_verticalScrollBar != null)
            {
                _verticalScrollBar.ContextMenuOpening += new ContextMenuEventHandler(_verticalScrollBar_ContextMenuOpening);
                _verticalScrollBar.ContextMenuClosing += new ContextMenuEventHandler(_verticalScrollBar_ContextMenuClosing);
            }
        }

        private void _verticalScrollBar_ContextMenuClosing(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {
            _scrollBarContextMenuOpened = false;
        }

        private void _verticalScrollBar_ContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {
            _scrollBarContextMenuOpened = true;
        }

        #endregion SCROLLBAR MANAGEMENT - FOR DATAGIRD - END

        /// <summary>
        /// Defaults to true, so the viewer scrolls on the wheel unless this is set to false.
        /// </summary>
        public static readonly DependencyProperty HandlesMouseWheelProperty =
            DependencyProperty.Register("HandlesMouseWheel", typeof(bool), typeof(ExtendedScrollViewer), new UIPropertyMetadata(true));

        public bool HandlesMouseWheel
        {
            get { return (bool)GetValue(HandlesMouseWheelProperty); }
            set { SetValue(HandlesMouseWheelProperty, value); }
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            // Skipping the base call means this viewer neither scrolls nor marks the event
            // handled, so the event can keep bubbling to enclosing elements.
            if (HandlesMouseWheel)
            {
                base.OnMouseWheel(e);
            }
        }
    }
}
