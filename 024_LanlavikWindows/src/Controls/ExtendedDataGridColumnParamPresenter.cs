using Lanlavik.Windows.Host;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Contient les méthodes permettant de gérer l'affichage du formulaire de choix des paramètres d'une colonne d'un ExtendedDataGrid
    /// </summary>
    public class ExtendedDataGridColumnParamPresenter : UIPresenterBase
    {
        /// <summary>
        /// A null value means the form has no popup yet.
        /// </summary>
        public static readonly DependencyProperty PopupProperty = DependencyProperty.RegisterAttached("Popup", typeof(ExtendedDataGridColumnParamPopup), typeof(ExtendedDataGridColumnParamPresenter), new PropertyMetadata(null));

        private static ExtendedDataGridColumnParamPresenter _instance = null;
        private UIFormBase _currentForm = null;

        /// <summary>
        /// Obtention de l'instance
        /// </summary>
        internal static ExtendedDataGridColumnParamPresenter Instance
        {
            get
            {
                // Created on first access; every later access returns the same presenter.
                if (_instance == null)
                {
                    _instance = new ExtendedDataGridColumnParamPresenter();
                }
                return _instance;
            }
        }

        #region UIPresenterBase
        /// <summary>
        /// Méthode permettant d'afficher un formulaire
        /// </summary>
        /// <param name="userControl">Formulaire ŕ afficher</param>
        /// <param name="param">Paramčtres du formulaire</param>
        /// <returns>True : le formulaire est affiché<br/>False : le formulaire est déjŕ affiché ou un problčme est survenu</returns>
        protected override bool InternalShow(UserControl userControl, object param)
        {
            // Either wrong type returns false before any popup, result or current form is touched.
            ExtendedDataGridColumnParamForm form = userControl as ExtendedDataGridColumnParamForm;
            if (form == null)
            {
                return false;
            }

            ExtendedDataGridColumnParam extendedDataGridColumnParam = param as ExtendedDataGridColumnParam;
            if (extendedDataGridColumnParam == null)
            {
                return false;
            }

            // Each form gets one popup, created on its first showing and stored on the form
            // through the attached property, so later showings reuse it.
            ExtendedDataGridColumnParamPopup popup = GetPopup(form);//récupération du popup
            if (popup == null)
            {
                popup = new ExtendedDataGridColumnParamPopup(form);
                SetPopup(form, popup);
            }

            // Cleared before each showing so that a result left from a previous showing is not
            // read as this one's.
            form.DialogResult = DialogResult.None;
            form.SetParam(extendedDataGridColumnParam);

            // The form is recorded as current before IsOpen becomes true.
            CurrentForm = form;
            // Reset to false first so that setting true is always a change from false, even when
            // the parameter was already open from an earlier showing.
            if (extendedDataGridColumnParam.IsOpen)
            {
                extendedDataGridColumnParam.IsOpen = false;
            }

            extendedDataGridColumnParam.IsOpen = true;

            return true;
        }

        /// <summary>
        /// Méthode permettant de fermer un formulaire
        /// </summary>
        /// <param name="userControl">Formulaire ŕ fermer</param>
        /// <returns>True : le formulaire est fermé<br/>False : le formulaire est déjŕ fermé ou un problčme est survenu</returns>
        protected override bool InternalClose(UserControl userControl)
        {
            ExtendedDataGridColumnParamForm form = userControl as ExtendedDataGridColumnParamForm;
            if (form == null)
            {
                return false;
            }

            form.Param.IsOpen = false;

            // Only the current form is forgotten; closing another form leaves the current one
            // tracked, and the call returns true even if that form was already closed.
            if (_currentForm == form)
            {
                _currentForm = null;
            }

            return true;
        }

        /// <summary>
        /// Méthode permettant d'obtenir le formulaire actuellement affiché
        /// </summary>
        /// <returns>Formulaire actuellement affiché</returns>
        protected override UIFormBase GetCurrentForm()
        {
            return _currentForm;
        }

        /// <summary>
        /// Méthode permettant de définir le formulaire actuellement affiché
        /// </summary>
        /// <param name="form">Formulaire actuellement affiché</param>
        protected override void SetCurrentForm(UIFormBase form)
        {
            _currentForm = form;
        }
        #endregion UIPresenterBase

        #region IUIPresenter
        /// <summary>
        /// Méthode permettant de tester si un formulaire est affiché ou non
        /// </summary>
        /// <returns>True : le formulaire est affiché<br/>False : le formulaire n'est pas affiché ou un problčme est survenu</returns>
        public override bool IsShowing(UIFormBase form)
        {
            return (_currentForm == form);
        }
        #endregion IUIPresenter

        #region Dependency Properties
        /// <summary>
        /// Méthode permettant d'obtenir l'objet popup associé ŕ un objet
        /// </summary>
        public static ExtendedDataGridColumnParamPopup GetPopup(DependencyObject obj)
        {
            return (ExtendedDataGridColumnParamPopup)obj.GetValue(PopupProperty);
        }
        
        /// <summary>
        /// Méthode permettant de définir l'objet popup associé ŕ un objet
        /// </summary>
        public static void SetPopup(DependencyObject obj, ExtendedDataGridColumnParamPopup value)
        {
            obj.SetValue(PopupProperty, value);
        }
        #endregion
	
        public override DialogResult ShowDialog(UserControl userControl, object param, DialogHostButton buttons)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Always false, since ShowDialog never shows anything and only throws.
        /// </summary>
        public override bool IsDialogShowing(UIFormBase form)
        {
            return false;
        }
    }
}
