using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Host
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Media;    

    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Controls.Primitives;
    using System.Collections.ObjectModel;
    using Lanlavik.Windows.Themes;


    /// <summary>
    /// Base for presenters that open views, show modal dialogs and close views while honouring each
    /// view's OnClosing cancellation.
    /// </summary>
    public abstract class UIPresenterBase
    {
        #region Fields 

        /// <summary>
        /// Created lazily by UserControlList; holds the views opened through Show so they can be
        /// closed later.
        /// </summary>
        private Collection<UserControl> _ucList;


        #endregion Fields

        #region Constructors

        protected UIPresenterBase() : base()
        { }

        #endregion Constructors

        #region Public Methods

        #region ShowDialog

        /// <summary>
        /// Affiche une modale
        /// </summary>
        /// <param name="userControl"> le usercontrol à afficher en modal</param>
        public DialogResult ShowDialog(UserControl userControl)
        {
            return ShowDialog(userControl, null);
        }

        /// <summary>
        /// show dialog with params
        /// </summary>
        /// <param name="userControl">view to show</param>
        /// <param name="param">params of presenter</param>
        public DialogResult ShowDialog(UserControl userControl, object param)
        {
            // Affichage de la modal
            DialogHostButton defaultDialogHostButtons = UIManager.GetDefaultDialogHostButton(userControl);
            // The default buttons come from UIManager for this control; the three-argument
            // overload, supplied by the derived presenter, does the actual display.
            DialogResult retur = ShowDialog(userControl, param, defaultDialogHostButtons);

            return retur;
        }

        /// <summary>
        /// Affiche une modale
        /// </summary>
        /// <param name="userControl">le usercontrol à afficher en modale</param>
        /// <param name="buttons"></param>
        public DialogResult ShowDialog(UserControl userControl, DialogHostButton buttons)
        {
            return ShowDialog(userControl, null, buttons);
        }

        /// <summary>
        /// Dims the owner window during the modal, only in V13 visual mode and only when the host
        /// has an owner. The finally block puts the saved opacity back even if the dialog throws.
        /// </summary>
        internal DialogResult InternalShowDialogWithOpacity(DialogHost windowHost)
        {
            var opacity = 1.0;
            if (VisualModeExtension.Mode == VisualMode.V13 && windowHost.Owner != default(Window))
            {
                // The owner's own opacity is saved rather than assuming 1.0, so an owner that was
                // already translucent gets its value back.
                opacity = windowHost.Owner.Opacity;
                // The resource is cast straight to double, so a missing or non-double
                // "ParentWindowOpacity" resource throws here, before the dialog opens.
                windowHost.Owner.Opacity = (double)ThemeHelper.FindResource("ParentWindowOpacity");
            }
            var retur = DialogResult.None;
            try
            {
                retur = InternalShowDialog(windowHost);
            }
            finally
            {
                // This repeats the same test as the dimming step, so the opacity is restored only
                // when it was changed.
                if (VisualModeExtension.Mode == VisualMode.V13 && windowHost.Owner != default(Window))
                {
                    windowHost.Owner.Opacity = opacity;
                }
            }

            return retur;
        }

        private DialogResult InternalShowDialog(DialogHost windowHost)
        {
            var dialogResult = DialogResult.None;

            // The content is read before ShowDialog blocks, so the form found here is the one that
            // was hosted.
            var modalForm = windowHost.Content as UIFormBase;
            // affichage de la fenêtre modale
            var resu = windowHost.ShowDialog();

            #region dialogResult
            // A UIFormBase content supplies its own DialogResult. For any other content, the
            // nullable window result maps to OK only when it is true; false or null gives Cancel.
            if (modalForm != null)
            {
                //raise Current form change to treat all closed form
                RaiseCurrentFormChanged(modalForm);

                dialogResult = modalForm.DialogResult;
            }
            else
            {
                if (resu ?? false)
                {
                    dialogResult = DialogResult.OK;
                }
                else
                {
                    dialogResult = DialogResult.Cancel;
                }
            }

            #endregion

            return dialogResult;
        }

        internal virtual void RaiseCurrentFormChanged(UIFormBase modalForm)
        {
            UIManager.Instance.OnCurrentFormChanged(modalForm, GetCurrentForm());


        }

        #endregion ShowDialog

        #region Show

        protected bool InternalShow(UserControl userControl)
        {
            return InternalShow(userControl, null);
        }

        /// <summary>
        /// Affiche le usercontrol
        /// </summary>
        /// <param name="userControl"></param>
        public void Show(UserControl userControl)
        {
            Show(userControl, null);
        }

        /// <summary>
        /// affichage standard idem show mais en passant par les params
        /// </summary>
        /// <param name="userControl">view à afficher</param>
        /// <param name="param">les params passés à la vue</param>
        public void Show(UserControl userControl, object param)
        {
            // The null check comes before InternalShow so a derived presenter never receives a
            // null view.
            if (userControl == null)
            {
                throw new ArgumentNullException("userControl");
            }

            // The validation scope is attached and the view registered only when the derived
            // presenter reports success. The Contains check stops a view that is shown again from
            // being listed twice.
            if (InternalShow(userControl, param))
            {
                //attachement ValidationScopeManli
                ValidationScopeManager.SetIsValidationScope(userControl, true);

                // on ne redispatche pas l'usercontrol s'il l'a déjà été 
                if (!UserControlList.Contains(userControl))
                {
                    // Ajout du usercontrol à la liste pour en suivre la fermeture
                    UserControlList.Add(userControl);
                }
            }
        }

        #endregion Show

        #region Close

        /// <summary>
        /// demande le closing d'une view incluse dans un presenter
        /// </summary>
        /// <param name="userControl">view to close</param>
        public bool Close(UserControl userControl)
        {
            if (userControl == null)
            {
                throw new ArgumentNullException("userControl");
            }

            // Cleanup happens only when InternalClose succeeds, so a view whose close was refused
            // stays listed and keeps its validation scope.
            bool isClosed = InternalClose(userControl);

            if (isClosed)
            {
                //detachement validationscopemanager
                userControl.ClearValue(ValidationScopeManager.IsValidationScopeProperty);

                UserControlList.Remove(userControl);
            }

            return isClosed;
        }

        #endregion Close

        #region CloseAll

        protected Collection<UserControl> UserControlList
        {
            get
            {
                if (_ucList == null)
                {
                    _ucList = new Collection<UserControl>();
                }

                return _ucList;
            }
        }

        /// <summary>
        /// Asks each listed view, other than userControl, whether it may close, and stops at the
        /// first cancellation. With a null argument the current form is asked first and then
        /// treated as the one to keep.
        /// </summary>
        protected bool CanCloseAllButForm(UserControl userControl)
        {
            if (userControl == null && CurrentForm != null)
            {
                var e1 = new System.ComponentModel.CancelEventArgs();
                CurrentForm.OnClosing(e1);

                // Annulation
                if (e1.Cancel)
                {
                    return false;
                }

                return CanCloseAllButForm(CurrentForm);
            }

            bool isvalidated = true;
            // The list is copied first because CurrentForm changes and OnClosing handlers may
            // change the collection during the loop. Listed views that are not a UIFormBase are
            // skipped.
            UserControl[] listToIter = new UserControl[UserControlList.Count];
            UserControlList.CopyTo(listToIter, 0);
            for (int i = 0; i < listToIter.Length; i++)
            {
                // Fermeture des usercontrol enfants
                var userCtrl = listToIter[i] as UIFormBase;
                if (userCtrl != null && !userCtrl.Equals(userControl))
                {
                    // On y met le scope CurrentForm pour qu'il soit toujours renseigné, (utilisé dans les events Closing+/-)                    
                    CurrentForm = userCtrl;

                    var e2 = new System.ComponentModel.CancelEventArgs();
                    userCtrl.OnClosing(e2);

                    // Annulation
                    isvalidated = !e2.Cancel;
                    if (!isvalidated)
                    {
                        break;
                    }
                }
            }

            return isvalidated;
        }

        /// <summary>
        /// la fermeture respecte les OnClosing de tous les usercontrols inclus
        /// </summary>
        public virtual bool CloseAll()
        {
            return CloseAllButForm(null);
        }

        /// <summary>
        /// La fermeture respecte les OnClosing de tous les usercontrols inclus
        /// </summary>
        /// <param name="userControl">exception</param>
        public virtual bool CloseAllButForm(UserControl userControl)
        {
            // Returns false if any view refuses to close.
            return CloseAllBut(userControl, (UserControl controlToClose) => CloseControl(controlToClose));
        }

        internal bool CloseOtherFormsInSamePanel(UserControl userControl)
        {
            return CloseAllBut(userControl, (UserControl controlToClose) =>
            {
                // Only views that share the kept view's DoubleSelector are closed, so views in
                // other panels stay open.
                if (HaveTheSameSelector(userControl, controlToClose))
                {
                    return CloseControl(controlToClose);
                }
                return true;
            });
        }

        private bool CloseAllBut(UserControl userControl, Func<UserControl, bool> closeAction)
        {
            bool allClosed = true;
            // The list is iterated from a snapshot because closing removes views from
            // UserControlList. The Contains check skips views that an earlier close has already
            // removed.
            var listToIter = new UserControl[UserControlList.Count];
            UserControlList.CopyTo(listToIter, 0);
            for (int i = 0; i < listToIter.Length; i++)
            {
                //ajout du test contains + l'element peut etre null
                var uc = listToIter[i];
                if (UserControlList.Contains(uc) && uc != null && uc != userControl)
                {
                    if (!closeAction(uc))
                    {
                        allClosed = false;
                    }
                }
            }
            // Reports false when any closing action did not close its view.
            return allClosed;
        }

        private static bool HaveTheSameSelector(UserControl userControl1, UserControl userControl2)
        {
            var selector1 = DoubleSelector.GetSelector(userControl1);
            var selector2 = DoubleSelector.GetSelector(userControl2);

            // Compares with ==, so two views with no selector set count as being in the same
            // panel.
            return selector1 == selector2;
        }

        private bool CloseControl(UserControl control)
        {
            bool retur = true;

            // Forms are closed through their own Close method, and other controls go through this
            // presenter's Close. Passing a null control, for example a null CurrentForm, sends it
            // to Close, which throws ArgumentNullException.
            UIFormBase form = control as UIFormBase;
            if (form != null)
            {
                retur = form.Close();
            }
            else
            {
                retur = Close(control);
            }

            return retur;
        }

        /// <summary>
        /// La fermeture respecte les OnClosing de tous les usercontrols inclus
        /// </summary>
        public bool CloseAllButCurrentForm()
        {
            return CloseAllButForm(this.CurrentForm);
        }

        public bool CloseCurrentForm()
        {
            return CloseControl(CurrentForm);
        }

        /// <summary>
        /// return count of open view
        /// </summary>
        public int Count
        {
            get { return UserControlList.Count; }
        }

        #endregion CloseAll

        #endregion Public Methods

        #region Protected Methods


        #region Abstract Protected Methods

        /// <summary>
        /// Affiche le usercontrol
        /// </summary>
        protected abstract bool InternalShow(UserControl userControl, object param);

        /// <summary>
        /// Affiche uniquement en mode modal
        /// </summary>
        public abstract DialogResult ShowDialog(UserControl userControl, object param, DialogHostButton buttons);

        /// <summary>
        /// Ferme ce que le presenteur controle, soit avec le MainWindow soit avec un UIFormeTab
        /// </summary>
        protected abstract bool InternalClose(UserControl userControl);

        /// <summary>
        /// get current form common of UI manager
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "hack property breaked because of change current form")]
        protected abstract UIFormBase GetCurrentForm();

        /// <summary>
        /// Affecte le form courant                 
        /// </summary>
        /// <param name="form">le formulaire courant</param>
        protected abstract void SetCurrentForm(UIFormBase form);

        /// <summary>
        /// Test si form est affiché (dans UIFormBase pour UIFormTab, UIFormTile, ...)
        /// </summary>
        public abstract bool IsShowing(UIFormBase form);

        /// <summary>
        /// Test si form est affiché en modal
        /// </summary>
        public abstract bool IsDialogShowing(UIFormBase form);

        #endregion Abstract Protected Methods

        #region Current Form

        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Hack")]
        public UIFormBase CurrentForm
        {
            get { return GetCurrentForm(); }

            set
            {
                ReplaceCurrentForm(value);
            }
        }

        /// <summary>
        /// remplace le form courant, en assurant le deactivate de l'ancien et l'activate du nouveau
        /// </summary>
        /// <param name="form"></param>
        private void ReplaceCurrentForm(UIFormBase form)
        {
            // The order matters: the old form is deactivated before the swap and the new one
            // activated after. Assigning the same form again still deactivates and then
            // reactivates it.
            DeactivateCurrentForm();
            SetCurrentForm(form);
            ActivateCurrentForm();
        }

        /// <summary>
        /// deactivate la current form
        /// </summary>
        private void DeactivateCurrentForm()
        {
            if (CurrentForm != null)
            {
                CurrentForm.OnDeactivated();
            }
        }

        /// <summary>
        /// active la current form
        /// </summary>
        private void ActivateCurrentForm()
        {
            if (CurrentForm != null)
            {
                CurrentForm.OnActivated();
            }
        }

        #endregion Current form

        #endregion Protected Methods

        #region Public Virtual Methods

        /// <summary>
        /// Place les context actions sur le bon host
        /// </summary>
        public virtual void SetContextualElements()
        { }

        #endregion Public Virtual Methods

        #region Internal Methods

        /// <summary>
        /// retourne vrai si le presenter provient de la hierarchie visuelle de l'element
        /// </summary>
        public bool IsPresenterOF(FrameworkElement element)
        {
            // Walks up the visual tree from the element to the nearest ancestor that has a
            // presenter. It returns false when no presenter is found before the root.
            FrameworkElement iterator = element;

            UIPresenterBase elementPresenter = UIManager.GetPresenter(iterator);

            while (iterator != null && elementPresenter == null)
            {
                // The parent is not a FrameworkElement at a non-framework visual or at the root;
                // the cast then gives null and the loop stops.
                DependencyObject o = VisualTreeHelper.GetParent(iterator);
                iterator = o as FrameworkElement;

                elementPresenter = UIManager.GetPresenter(iterator);
            } 

            return elementPresenter == this;
        }

        #endregion Internal Methods

        public virtual void ResetSettings()
        {
        }



        public virtual bool ShouldApplyModalScaling
        {
            get
            {
                return true;
            }
        }
    }
}
