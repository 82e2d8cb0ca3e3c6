/*
 * Items control for messages whose template can contain a WebBrowser part and a header icon with a
 * context menu. The browser's link clicks open in external handlers, and a left click on the icon
 * opens the icon's menu. DashBoardWebBrowserBehavior feeds HTML to that browser through an
 * attached property, with a themed placeholder page when there is no HTML.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Windows.Controls
{
    public class DashBoard : ItemsControl
    {
        #region Properties

        #region DependencyProperty

        // Using a DependencyProperty as the backing store for MarkReadUnreadMessageCommand.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty MarkReadUnreadMessageCommandProperty =
            DependencyProperty.Register("MarkReadUnreadMessageCommand", typeof(ICommand), typeof(DashBoard), new UIPropertyMetadata(null));

        public ICommand MarkReadUnreadMessageCommand
        {
            get { return (ICommand)GetValue(MarkReadUnreadMessageCommandProperty); }
            set { SetValue(MarkReadUnreadMessageCommandProperty, value); }
        }

        // Using a DependencyProperty as the backing store for SupprimerMessageCommand.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SupprimerMessageCommandProperty =
            DependencyProperty.Register("SupprimerMessageCommand", typeof(ICommand), typeof(DashBoard), new UIPropertyMetadata(null));

        public ICommand SupprimerMessageCommand
        {
            get { return (ICommand)GetValue(SupprimerMessageCommandProperty); }
            set { SetValue(SupprimerMessageCommandProperty, value); }
        }

        #endregion DependencyProperty

        #endregion Properties

        #region Static Constructors

        /// <summary>
        /// Static constructor
        /// </summary>
        static DashBoard()
        {
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DashBoard), new FrameworkPropertyMetadata(typeof(DashBoard)));
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        public DashBoard()
        {
        }
        #endregion Constructors

        #region Methods

        #region Over-riden Methods

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Handlers are removed from the parts of the previous template first, so reapplying a
            // template does not leave handlers on old parts or subscribe twice.
            if (_oldWebBrowerRef != null)
            {
                _oldWebBrowerRef.Navigating -= new NavigatingCancelEventHandler(WebBrowser_Navigating);
                _oldWebBrowerRef = null;
            }

            var webBrowser = GetTemplateChild("MessageContent") as WebBrowser;

            if (webBrowser != null)
            {
                webBrowser.Navigating += new NavigatingCancelEventHandler(WebBrowser_Navigating);
                _oldWebBrowerRef = webBrowser;
            }

            if (_oldMessageHeaderContextMenuIconeRef != null)
            {
                _oldMessageHeaderContextMenuIconeRef.MouseUp -= new MouseButtonEventHandler(MessageHeaderContextMenuIcone_MouseLeftButtonDown);
                _oldMessageHeaderContextMenuIconeRef = null;
            }

            // Found with Template.FindName rather than GetTemplateChild; a missing part is
            // skipped.
            var MessageHeaderContextMenuIcone = Template.FindName("PART_MessageHeaderContextMenuIcon", this) as FrameworkElement;
            if (MessageHeaderContextMenuIcone != null)
            {
                // Hooked to MouseUp, so the menu opens on release and not on press.
                MessageHeaderContextMenuIcone.MouseUp += new MouseButtonEventHandler(MessageHeaderContextMenuIcone_MouseLeftButtonDown);
                _oldMessageHeaderContextMenuIconeRef = MessageHeaderContextMenuIcone;
             }
        }
        #endregion Over-riden Methods

        #region Handlers

        private void WebBrowser_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            if (e != null && e.Uri != null)
            {
                // Every navigation with a Uri is cancelled inside the control; only http, https
                // and mailto links are handed to Process.Start. A navigation without a Uri goes
                // ahead.
                e.Cancel = true;
                if (IsExternalLink(e.Uri))
                {
                    Process.Start(e.Uri.ToString());
                }
            }
        }

        private static bool IsExternalLink(Uri uri)
        {
            // Relative URIs are rejected before the scheme is checked, and scheme comparison
            // ignores case.
            return uri.IsAbsoluteUri &&
                (string.Equals(uri.Scheme, Uri.UriSchemeHttp, StringComparison.OrdinalIgnoreCase) ||
                 string.Equals(uri.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase) ||
                 string.Equals(uri.Scheme, Uri.UriSchemeMailto, StringComparison.OrdinalIgnoreCase));
        }

        private void MessageHeaderContextMenuIcone_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            FrameworkElement iconFrameworkElement = sender as FrameworkElement;
            // Opens only for a left-button release not already handled by another handler, and
            // only when the icon has a ContextMenu.
            if (iconFrameworkElement != null &&
                iconFrameworkElement.ContextMenu != null &&
                !e.Handled &&
                e.ChangedButton == MouseButton.Left &&
                e.LeftButton == MouseButtonState.Released)
            {
                iconFrameworkElement.ContextMenu.IsOpen = true;
                e.Handled = true;
            }
        }
        #endregion Handlers
        #endregion Methods

        #region Membres privés

        /// <summary>
        /// References kept so OnApplyTemplate can unhook the previous template's parts.
        /// </summary>
        private WebBrowser _oldWebBrowerRef = null;
        private FrameworkElement _oldMessageHeaderContextMenuIconeRef = null;

        #endregion Membres privés
    }
    
    public static class DashBoardWebBrowserBehavior
    {
        /// <summary>
        /// The metadata has no default value, so the callback runs only when a value is set that
        /// differs from the current one.
        /// </summary>
        public static readonly DependencyProperty HtmlSourceProperty = DependencyProperty.RegisterAttached("HtmlSource",
            typeof(string), typeof(DashBoardWebBrowserBehavior), new FrameworkPropertyMetadata(OnHtmlSourceChanged));

        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        [AttachedPropertyBrowsableForType(typeof(DashBoardWebBrowserBehavior))]
        public static string GetHtmlSource(WebBrowser browser)
        {
            return (string)browser.GetValue(HtmlSourceProperty);
        }

        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        public static void SetHtmlSource(WebBrowser browser, string value)
        {
            browser.SetValue(HtmlSourceProperty, value);
        }

        private static void OnHtmlSourceChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var browser = dependencyObject as WebBrowser;
            if (browser != null)
            {
                var htmlSource = e.NewValue as string;
                if (String.IsNullOrEmpty(htmlSource))
                {
                    // Each colour or size falls back to a fixed value when its theme resource is
                    // missing.
                    string fontColor = Themes.ThemeHelper.FindResource("FontColor55") != null ? ColorToCss(Themes.ThemeHelper.FindResource("FontColor55").ToString()) : "#6c6b6b";
                    string backgroundColor = Themes.ThemeHelper.FindResource("ColorBrush7") != null ? ColorToCss(Themes.ThemeHelper.FindResource("ColorBrush7").ToString()) : String.Empty;
                    string fontSize = Themes.ThemeHelper.FindResource("FontSize1") != null ? Themes.ThemeHelper.FindResource("FontSize1").ToString() + "px" : "11px";
                    // The placeholder page shows the localized no-message text in italics, with
                    // the theme font, colours and size; right-click menus are suppressed in the
                    // page.
                    htmlSource =
                        "<html>" +
                            "<head>" +
                                "<meta http-equiv=\"X-UA-Compatible\" content=\"IE=edge\" />" +
                                "<meta http-equiv=\"Content-Type\" content=\"text/html;charset=UTF-8\"/>" +
                                "<style>" +
                                    "html{overflow:auto;}" +
                                "</style>" +
                            "</head>" +
                            "<body oncontextmenu=\"return false;\" style=\"font-style:italic; font-family:" + FontHelper.ApplicationFont + "; color:" + fontColor + "; background-color:" + backgroundColor + "; font-size:" + fontSize + "\">" +
                            FrameworkResources.Instance.GetStringByLanguage("DashBoard.Common.NoMessageSelected", System.Globalization.CultureInfo.CurrentUICulture) +
                            "</body>" +
                        "</html>";
                }

                // Runs for both a supplied page and the placeholder.
                browser.NavigateToString(htmlSource);
            }
        }

        public static string ColorToCss(string color)
        {
            // Only a 9-character "#AARRGGBB" string is changed: "#FF6C6B6B" becomes "#6C6B6B"
            // because the leading hash and two alpha digits are dropped. Any other string, such as
            // "#6C6B6B" or a name, is returned unchanged.
            if (!string.IsNullOrEmpty(color) && color.StartsWith("#", StringComparison.Ordinal) && color.Length == 9)
            {
                color = "#" + color.Substring(3);
            }
            return color;
        }
    }
}
