/*
 * Shows framework forms in plain WPF windows. Modal dialogs go into a DialogHost; modeless forms
 * go into a titled window that is created on first show and reused afterwards. The _closing flag
 * ties the window's Closing handler and InternalClose together, so a close started from either
 * side runs the other side only once. The presenter keeps no current form, and several of its
 * queries throw NotSupportedException.
 */
namespace Lanlavik.Windows.Host
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Diagnostics;
    using System.Windows.Interop;
    using Lanlavik.Windows.Controls;

    public class UIBasicPresenter : UIPresenterBase
    {
        /// <summary>
        /// Set while a close is in progress; both the Closing handler and InternalClose skip their
        /// work while it is true.
        /// </summary>
        private bool _closing;

        public override DialogResult ShowDialog(UserControl userControl, object param, DialogHostButton buttons)
        {
            var dialogHost = new DialogHost {Content = userControl} ;           

            dialogHost.DialogHostButton = buttons;

            UserControlList.Add(userControl);
            var form = userControl as UIFormBase;

            if (form != null)
            {
                // This presenter tracks no current form, so UIManager is told the change is from
                // null to this form.
                UIManager.Instance.OnCurrentFormChanged(GetCurrentForm(), form);

                form.SetParam(param);
                dialogHost.DialogHostWithBorder = form.DialogHostWithBorder;
                dialogHost.SetValue(DialogHostOptions.HideCloseButtonProperty, form.HideCloseButton);
                dialogHost.DefaultResult = form.DefaultResult;
                form.UpdateContextMenuBinding();
            }

            WindowInteropHelper helper = new WindowInteropHelper(dialogHost);

            // MainWindowTitle is compared to the exact text SplashScreenIsLoading; only while that
            // title is set does the dialog go without an owner.
            Process thisProc = Process.GetCurrentProcess();
            //par défaut est sur le gestionnaire de fenetre
            if (thisProc.MainWindowTitle != "SplashScreenIsLoading")  
                helper.Owner = thisProc.MainWindowHandle;
            else // sinon si c'est pas specifié sinon dialog fenetre se met sur taskbar
                dialogHost.ShowInTaskbar = true;


            DialogResult result = InternalShowDialogWithOpacity(dialogHost);

            return result;
        }

        protected override bool InternalShow(UserControl userControl, object param)
        {
            if (userControl.Parent == null)
            {
                var windowHost = new AllRenderedWindowWithTitle();
                var titleBinding = new Binding { Path = new PropertyPath(UIManager.TitleProperty), Source = userControl };
                windowHost.SetBinding(Window.TitleProperty, titleBinding);
                windowHost.Content = userControl;

                // Top and Left stay NaN until set, so a window never positioned opens centred;
                // otherwise the given position is kept.
                if (double.IsNaN(windowHost.Top) && double.IsNaN(windowHost.Left))
                  windowHost.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                else 
                windowHost.WindowStartupLocation = WindowStartupLocation.Manual;

                windowHost.Closing += windowHost_Closing;
                windowHost.Show();
            }
            else
            {
                // A control already shown is assumed to sit directly in a Window; that window is
                // restored from minimized or maximized and brought forward instead of opening a
                // second one.
                var theWindow = (Window) userControl.Parent;
                theWindow.WindowState = WindowState.Normal;
                theWindow.Activate();
            }
           
            return true;
        }

        void windowHost_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var windowHost = sender as Window;
            var form = ((ContentControl)windowHost).Content as UIFormBase;
            if ((form != null) && !_closing)
            {
                _closing = true;
                try
                {
                    // A form that refuses to close cancels the window close; the flag keeps a
                    // nested InternalClose from calling Window.Close again.
                    if (!form.Close()) e.Cancel = true;
                }
                finally
                {
                    _closing = false;
                }
            }
        }

        protected override bool InternalClose(UserControl userControl)
        {
            var dialogHost = Window.GetWindow(userControl) as DialogHost;
            if (dialogHost != null)
            {
                dialogHost.Content = null;
                // Setting DialogResult on a modal DialogHost ends its ShowDialog; a result already
                // chosen is left as is.
                if (!dialogHost.DialogResult.HasValue)
                    dialogHost.DialogResult = true;
            }

            Window windowHost = Window.GetWindow(userControl);
            // Skipped while the Closing handler is running, since that window is already closing.
            if ((windowHost != null) && !_closing)
			{
				_closing = true;
				try
				{
					UserControlList.Remove(userControl);
					windowHost.Close();
				}
				finally
				{
					_closing = false;
				}
			}
            return true;
        }

        protected override UIFormBase GetCurrentForm()
        {
            return null;
        }

        protected override void SetCurrentForm(UIFormBase form)
        {
            throw new NotSupportedException();
        }

        public override bool IsShowing(UIFormBase form)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reports true for any form.
        /// </summary>
        public override bool IsDialogShowing(UIFormBase form)
        {
            return true;
        }
    }
}
