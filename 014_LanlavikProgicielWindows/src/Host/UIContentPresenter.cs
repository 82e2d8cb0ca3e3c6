/*
 * Presents one form or control at a time inside a single ContentPresenter by replacing its
 * content. Before a new form is shown, the displayed form is asked to close, and it stays if it
 * refuses. A control of the type already displayed is not shown again. Closing the displayed type
 * falls back to the last other control in UserControlList. Dialogs are passed to the default
 * presenter. CurrentForm change notifications are raised only when the presented content really
 * changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Host;

namespace Lanlavik.Progiciel.Windows.Host
{
    public class UIContentPresenter : UIPresenterBase, INotifyPropertyChanged
    {
        private ContentPresenter _contentPresenter;
        public UIContentPresenter(ContentPresenter contentPresenter)
        {
            _contentPresenter = contentPresenter;
        }

        protected override void SetCurrentForm(UIFormBase form)
        {
            if (_contentPresenter != null)
            {
                ValidationScopeManager.SetIsValidationScope(form, false);
                Object oldContent = _contentPresenter.Content;
                UIFormBase currentFormShown = oldContent as UIFormBase;
                if (currentFormShown != null)
                {
                    // When Close returns false the old form keeps its place and the new form is
                    // not shown.
                    if (!(currentFormShown.Close()))
                    {
                        return;
                    }
                }
                _contentPresenter.Content = form;
                // Setting the same form again raises no notification.
                if (oldContent != form)
                {
                    NotifyPropertyChanged("CurrentForm");
                }
            }
        }

        protected override UIFormBase GetCurrentForm()
        {
            // Content that is not a UIFormBase, such as a plain control, gives null.
            UIFormBase currentFormShown = _contentPresenter.Content as UIFormBase;
            return currentFormShown;
        }

        protected override bool InternalClose(UserControl userControl)
        {
            // Matching is by type rather than instance. Content of the closed control's type is
            // replaced by the last other control in UserControlList, or cleared when none remains.
            // The method reports true in every case.
            if (_contentPresenter != null && _contentPresenter.Content != null && _contentPresenter.Content.GetType().Equals(userControl.GetType()))
            {
                var currentUserControlList = this.UserControlList.Cast<UserControl>().Where(uc => uc != userControl);
                _contentPresenter.Content = currentUserControlList.LastOrDefault();
            }
            return true;
        }

        protected override bool InternalShow(UserControl userControl, Object param)
        {
            UIFormBase uiForm = userControl as UIFormBase;
            if (uiForm != null)
            {
                uiForm.SetParam(param);
            }
            // A control is displayed only when the presenter is empty or holds another type,
            // otherwise false is returned. The parameter has already been passed to a form either
            // way.
            if (_contentPresenter != null && (_contentPresenter.Content == null || !_contentPresenter.Content.GetType().Equals(userControl.GetType())))
            {
                if (uiForm != null)
                {
                    // Forms go through the CurrentForm property, while plain controls are placed
                    // as content directly, without any close check.
                    this.CurrentForm = uiForm;
                }
                else
                {
                    _contentPresenter.Content = userControl;
                }

                return true;
            }

            return false;
        }

        public override bool CloseAllButForm(System.Windows.Controls.UserControl userControl)
        {
            bool cancel = !this.CanCloseAllButForm(userControl);
            // Iteration runs over a copy because closing may change UserControlList. The Contains
            // test skips controls already removed by an earlier close.
            UserControl[] ucs = new UserControl[this.UserControlList.Count];
            this.UserControlList.CopyTo(ucs, 0);
            if (!cancel)
            {
                for (int i = 0; i < ucs.Length; i++)
                {
                    if (this.UserControlList.Contains(ucs[i]) && ucs[i] != null && ucs[i] != userControl)
                    {
                        UIFormBase uiForm = ucs[i] as UIFormBase;
                        if (uiForm != null)
                        {
                            uiForm.Close();
                        }
                        else
                        {
                            this.InternalClose(ucs[i]);
                        }
                    }
                }
            }
            // When CanCloseAllButForm refuses, nothing is closed and false is returned.
            return !cancel;
        }

        public override DialogResult ShowDialog(UserControl userControl, Object param, DialogHostButton buttons)
        {
            // The control is bound to the default presenter, which shows the dialog and returns
            // its result.
            UIManager.SetPresenter(userControl, UIManager.DefaultPresenter);
            return UIManager.DefaultPresenter.ShowDialog(userControl, param, buttons);
        }

        public override bool IsDialogShowing(UIFormBase form)
        {
            // Reports true for any form passed in.
            return true;
        }

        public override bool IsShowing(UIFormBase form)
        {
            // Shown when it is the content of the presenter.
            return _contentPresenter != null && _contentPresenter.Content == form;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged only when a handler is subscribed, and it is used here for
        /// CurrentForm.
        /// </summary>
        protected void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
