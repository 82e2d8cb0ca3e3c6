/*
 * Toolbar control that finds its current-page text box in the applied template and wires key and
 * focus handlers to it. Enter pushes the typed text to the binding source. Escape and loss of
 * keyboard focus reload the text from the source, so an edit takes effect only when Enter is
 * pressed.
 */
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Input;
using System.Windows;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Data;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Windows.DocumentManagement.Viewers
{
    internal sealed class ViewerToolbar : Control
    {
          #region Constructors
        static ViewerToolbar()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ViewerToolbar), new FrameworkPropertyMetadata(typeof(ViewerToolbar)));
        }

        public ViewerToolbar()
        {

        }

        #endregion

        #region Textbox

        private ExtendedTextBox _currentPageTextBox;
        private ExtendedTextBox CurrentPageTextBox
        {            
            // The setter unhooks the handlers from the previous box before hooking the new one, so
            // a reapplied template leaves no handlers on an old box and none attached twice to the
            // new one.
            set 
            {
                if (_currentPageTextBox != null)
                {
                    _currentPageTextBox.KeyDown -= CurrentPageTextBox_KeyDown;
                    _currentPageTextBox.PreviewLostKeyboardFocus-= CurrentPageTextBox_PreviewLostKeyboardFocus;
                }
                _currentPageTextBox = value;
                if (_currentPageTextBox != null)
                {
                    _currentPageTextBox.KeyDown += CurrentPageTextBox_KeyDown;
                    _currentPageTextBox.PreviewLostKeyboardFocus += CurrentPageTextBox_PreviewLostKeyboardFocus;
                }
            }
        }

        #endregion


        #region Event
        private static void CurrentPageTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Enter:
                    var expressionEnter = BindingOperations.GetBindingExpression(sender as DependencyObject, ExtendedTextBox.TextProperty);
                    expressionEnter.UpdateSource();
                    break;
                case Key.Escape:
                    var expressionEscape = BindingOperations.GetBindingExpression(sender as DependencyObject, ExtendedTextBox.TextProperty);
                    expressionEscape.UpdateTarget();
                    break;
            }
        }

        private static void CurrentPageTextBox_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            var expressionTab = BindingOperations.GetBindingExpression(sender as DependencyObject, ExtendedTextBox.TextProperty);
            // Losing focus discards any uncommitted edit, including when tabbing away, because
            // only Enter updates the source.
            expressionTab.UpdateTarget();
        }
        #endregion

        #region OnApplyTemplate
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // A missing or differently typed template part gives null through as, which the setter
            // accepts and leaves unhooked.
            CurrentPageTextBox = GetTemplateChild("xViewer_CurrentPage") as ExtendedTextBox;
           
        }
        #endregion
    }
}
