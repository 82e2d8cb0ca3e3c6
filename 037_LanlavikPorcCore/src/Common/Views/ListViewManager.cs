/*
 * Keeps track of the view currently applied to a list form and stores it through ViewDataProvider,
 * raising ChangedView whenever _currentView is replaced or reloaded. The constructor subscribes to
 * the module manager's LoadFormatState, which sets FormId and FormVersion and picks the default
 * view, and to SaveFormatState, which writes the form's layout into the current view. The public
 * methods open the create and manage dialogs, switch, save, create and reset views. The Can*
 * properties decide what is allowed from AllowSave, the view kind, the view-management right and
 * the user's farm group. The optional delegates GetViewValues, SetViewValues and
 * BeforeApplyFormatState let the host form add extra values and adjust the layout when a view is
 * saved or applied.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Lanlavik.Porc.Core.Common.Views
{
    /// <summary>
    /// Represente la classe permettant de gerer les vues des listes.
    /// </summary>
    public class ListViewManager : IViewManager
    {
        #region Fields

        /// <summary>
        /// Null until LoadFormatState, ChangeView, ManageView or CreateView assigns it; the members
        /// below test for null before using it.
        /// </summary>
        private View _currentView = null;

        #endregion

        #region Events

        /// <summary>
        /// Se produit lors du changement de la vue.
        /// </summary>
        public event EventHandler<View> ChangedView;

        #endregion

        #region Properties

        /// <summary>
        /// Recupere la vue courante.
        /// </summary>
        public View CurrentView
        {
            get
            {
                return _currentView;
            }
        }

        #region implements IViewManager

        /// <summary>
        /// Recupere ou définit l'identifiant de formulaire.
        /// </summary>
        public string FormId { get; set; }

        /// <summary>
        /// Recupere ou définit la version de formulaire.
        /// </summary>
        public Version FormVersion { get; set; }

        /// <summary>
        /// Recupere ou definit un boolean indiquant s'il gere les vues utilisateurs.
        /// </summary>
        public bool ManageUserView { get; set; }

        /// <summary>
        /// Recupere ou definit un boolean indiquant s'il gere les vues communes.
        /// </summary>
        public bool ManageCommonView { get; set; }

        /// <summary>
        /// Recupere ou definit un boolean indiquant si les sauvegarde de vues sont autorisés.
        /// </summary>
        public bool AllowSave { get; set; }

        /// <summary>
        /// Recupere ou definit une delegate permettant de recupere le formatstate et ses changements avant le chargement/
        /// </summary>
        public Func<MainFormatState, MainFormatState> BeforeApplyFormatState { get; set; }

        /// <summary>
        /// Recupere ou definit une méthode permettant de récupéerer les valeurs sauvegardés pour la vue.
        /// </summary>
        public Func<Dictionary<string, string>> GetViewValues { get; set; }

        /// <summary>
        /// Recupere ou definit une methode permettant de temporiser les valeurs de la vue annexes.
        /// </summary>
        public Action<Dictionary<string, string>> SetViewValues { get; set; }

        /// <summary>
        /// Recupere l'identifiant de la vue courante.
        /// </summary>
        /// <returns>Retourne l'identifiant de la vue.</returns>
        public Guid? GetCurrentViewId()
        {
            // With no current view the result is Guid.Empty, not null.
            return _currentView == null ? Guid.Empty : _currentView.Id;
        }

        /// <summary>
        /// Recupere en tant qu'autorisation sur les vues.
        /// </summary>
        public RightType CanManageView
        {
            // For example, AllowSave = true, ManageUserView = false, ManageCommonView = true and a
            // Write right give Write. ManageUserView = true alone is enough, and AllowSave = false
            // always gives None.
            get { return AllowSave && (ManageUserView || (ManageCommonView && POFunctionHelper.ViewManageFunction.RightType == RightType.Write)) ? RightType.Write : RightType.None; }
        }

        /// <summary>
        /// Permet de gérer les vues.
        /// </summary>
        public void ManageView()
        {
            // The manage dialog receives the same form identity and flags as this manager.
            UIManageParams uiManageParams = new UIManageParams();
            uiManageParams.FormId = FormId;
            uiManageParams.FormVersion = FormVersion;
            uiManageParams.ManageUserView = ManageUserView;
            uiManageParams.ManageCommonView = ManageCommonView;
            // The dialog is modal and views may be edited or deleted inside it, so the current
            // view is reloaded by Id only after it closes.
            UIFormProxy<ManageViewFormProxy>.Instance.ShowDialog(uiManageParams);

            IObjectProvider context = new ObjectContext();
            // With no current view, the form's default view is loaded instead.
            View view = _currentView == null ? null : context.InstanceFor<ViewDataProvider>(ViewDataProvider.Description).LoadView(_currentView.Id);
            // A null result also covers a current view that no longer loads, for instance after
            // being deleted in the dialog.
            if (view == null)
            {
                _currentView = context.InstanceFor<ViewDataProvider>(ViewDataProvider.Description).LoadDefaultView(FormId, FormVersion);
            }
            else
            {
                _currentView = view;
            }
            // Raised even when the reloaded view has the same Id, so listeners always pick up
            // changes made in the dialog.
            OnChangedView();
        }// ManageView()

        /// <summary>
        /// Change la vue par celle de l'identifiant donné.
        /// </summary>
        /// <param name="viewId">Vue à appliqué</param>
        /// <param name="form">Formulaire</param>
        public void ChangeView(Guid viewId, UIForm form)
        {
            // Choosing the view that is already current does nothing: no reload, no refresh and no
            // last-used update.
            if (_currentView == null || !_currentView.Id.IsEqual(viewId))
            {
                IObjectProvider context = new ObjectContext();
                _currentView = context.InstanceFor<ViewDataProvider>(ViewDataProvider.Description).LoadView(viewId);
                if (_currentView != null)
                {
                    // The stored values and layout are pushed to the form before the view is
                    // flagged and announced, so ChangedView listeners see the form already
                    // updated.
                    RefreshData(form);

                    // The local flag is set here, and SetLastUsedView below stores the same choice
                    // for this user, form id and version.
                    _currentView.IsLastUsed = true;

                    OnChangedView();

                    context.InstanceFor<ViewDataProvider>(ViewDataProvider.Description).SetLastUsedView(UserContext.Current.Id, FormId, FormVersion, _currentView.Id);
                }
            }
        } // ChangeView(Guid, UIForm)

        /// <summary>
        /// Recupere un boolean indiquant si l'on peut sauvegarder la vue courante.
        /// </summary>
        public bool CanSaveView
        {
            get
            {
                // With AllowSave off or no current view, saving is never possible.
                if (!AllowSave || _currentView == null) return false;

                // A standard view is never overwritten; saving one creates a copy, so it needs the
                // same right as creating a view.
                if (_currentView.Kind == ViewKind.StandardView) return CanManageView == RightType.Write;
                if (_currentView.Kind == ViewKind.UserView) return true;
                // A user with no farm group needs the Write right. Common views can then be saved,
                // and other kinds only when the global navigation context's farm group kind is not
                // Group.
                if (UserContext.Current.UserFarmGroupId.IsNullOrEmpty())
                {
                    if (POFunctionHelper.ViewManageFunction.RightType != RightType.Write) return false;
                    if (_currentView.Kind == ViewKind.CommonView) return true;

                    return (NavigationDataProvider.GlobalNavigationContext.FarmGroupKind != FarmGroupType.Group);
                }

                // A user who has a farm group can save only FarmGroupView views, and only with the
                // Write right.
                return POFunctionHelper.ViewManageFunction.RightType == RightType.Write && _currentView.Kind == ViewKind.FarmGroupView;
            }
        }

        /// <summary>
        /// Sauvegarde la vue courante.
        /// </summary>
        /// <returns>Retourne l'identifiant de la vue sauvegardé.</returns>
        public Guid SaveView(UIFormBase form)
        {
            // The form is required because its FormatStateManager supplies the layout that gets
            // saved.
            if (form == null) throw new ArgumentNullException("form");

            bool hasChanged = false;
            MessageBoxResult result = MessageBoxResult.OK;
            Guid guid = Guid.Empty;

            // With AllowSave off, nothing is saved and Guid.Empty is returned.
            if (AllowSave)
            {
                IObjectProvider context = new ObjectContext();

                if (_currentView != null)
                {
                    // A standard view is not written in place: the create dialog is shown,
                    // prefilled with the current name, and a new view is built that points back to
                    // the standard one.
                    if (_currentView.Kind == ViewKind.StandardView)
                    {
                        UICreateParams uiCreateParams = new UICreateParams();
                        uiCreateParams.FormId = FormId;
                        uiCreateParams.FormVersion = FormVersion;
                        uiCreateParams.ViewName = _currentView.Name;
                        uiCreateParams.ManageUserView = ManageUserView;
                        uiCreateParams.ManageCommonView = ManageCommonView;
                        // ShowModal returns null when the dialog is cancelled, and the current
                        // view then stays the standard one.
                        UICreate create = UIFormProxy<CreateViewFormProxy>.Instance.ShowModal(uiCreateParams) as UICreate;
                        if (create != null)
                        {
                            // The initializer reads the old _currentView (Id, PrinterOrientation)
                            // before the assignment, so FactoryViewId gets the standard view's Id.
                            _currentView = new View()
                            {
                                Id = create.Id,
                                Name = create.Name,
                                FormId = FormId,
                                FormVersion = FormVersion,
                                Kind = create.Kind,
                                Data = new ViewData(),
                                FactoryViewId = _currentView.Id,
                                ReplaceFactoryView = true,
                                PrinterOrientation = _currentView.PrinterOrientation
                            };
                            hasChanged = true;
                        }
                    }
                    else
                    {
                        // Any other kind asks for confirmation before its stored layout is
                        // overwritten.
                        result = DialogBox.Confirm("Core.Common.Views.ViewControl.SaveViewConfirm");
                    }

                    // If the create dialog was cancelled, the kind is still StandardView and
                    // nothing is written. A declined confirmation also skips the save.
                    if (result == MessageBoxResult.OK && _currentView.Kind != ViewKind.StandardView)
                    {
                        // The form's current layout replaces the view's stored format state, and
                        // the host's extra values replace Values when GetViewValues is set.
                        _currentView.Data.FormatState = form.FormatStateManager.GetFormatState();
                        if (GetViewValues != null)
                        {
                            _currentView.Data.Values = GetViewValues();
                        }

                        // Stored under the current user and the farm group of the current
                        // navigation context.
                        context.InstanceFor<ViewDataProvider>(ViewDataProvider.Description).SaveView(UserContext.Current.Id, context.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmGroupId, _currentView);

                        // Only a newly created copy becomes the last-used view and raises
                        // ChangedView; overwriting an existing view does neither.
                        if (hasChanged)
                        {
                            context.InstanceFor<ViewDataProvider>(ViewDataProvider.Description).SetLastUsedView(UserContext.Current.Id, _currentView.FormId, _currentView.FormVersion, _currentView.Id);

                            OnChangedView();
                        }
                    }

                    // The current view's Id is returned even when the save was cancelled or
                    // declined.
                    guid = _currentView.Id;
                }
            }
            return guid;
        } // SaveView()

        /// <summary>
        /// Recupere un boolean indiquant si l'on peut creer une vue.
        /// </summary>
        public bool CanCreateView
        {
            get { return CanManageView == RightType.Write; }
        }

        /// <summary>
        /// Crée une nouvelle vue.
        /// </summary>
        /// <returns>Retourne l'identifiant de la vue créé.</returns>
        public Guid CreateView(UIFormBase form)
        {
            if (form == null) throw new ArgumentNullException("form");

            Guid guid = Guid.Empty;

            UICreateParams uiCreateParams = new UICreateParams();
            uiCreateParams.FormId = FormId;
            uiCreateParams.FormVersion = FormVersion;
            uiCreateParams.ManageUserView = ManageUserView;
            uiCreateParams.ManageCommonView = ManageCommonView;
            // The dialog result is null on cancel, which leaves _currentView untouched and returns
            // Guid.Empty.
            UICreate create = UIFormProxy<CreateViewFormProxy>.Instance.ShowModal(uiCreateParams) as UICreate;
            if (create != null)
            {
                _currentView = new View()
                {
                    Id = create.Id,
                    Name = create.Name,
                    FormId = FormId,
                    FormVersion = FormVersion,
                    Kind = create.Kind,
                    Data = new ViewData(),
                    FactoryViewId = _currentView != null ? (_currentView.Kind == ViewKind.StandardView ? _currentView.Id : _currentView.FactoryViewId) : null,
                    ReplaceFactoryView = false,
                    PrinterOrientation = (_currentView == null ? ReportSetting.ResourceSetting : _currentView.PrinterOrientation)
                };

                // The new view starts with the form's current layout, so it captures what the user
                // sees now rather than the stored source view.
                _currentView.Data.FormatState = form.FormatStateManager.GetFormatState();

                if (GetViewValues != null)
                {
                    _currentView.Data.Values = GetViewValues();
                }

                IObjectProvider context = new ObjectContext();
                // Saved straight away without confirmation, then made the last-used view for this
                // user and form before ChangedView is raised.
                context.InstanceFor<ViewDataProvider>(ViewDataProvider.Description).SaveView(UserContext.Current.Id, context.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmGroupId, _currentView);
                guid = _currentView.Id;

                context.InstanceFor<ViewDataProvider>(ViewDataProvider.Description).SetLastUsedView(UserContext.Current.Id, _currentView.FormId, _currentView.FormVersion, _currentView.Id);

                OnChangedView();
            }
            return guid;
        } // CreateView()

        /// <summary>
        /// Recupere un boolean indiquant si l'on peut resetter la vue.
        /// </summary>
        public bool CanResetView
        {
            get
            {
                // Standard views can never be reset, and user views always can when saving is
                // allowed and a view exists.
                if (!AllowSave || _currentView == null || _currentView.Kind == ViewKind.StandardView) return false;
                if (_currentView.Kind == ViewKind.UserView) return true;
                if (UserContext.Current.UserFarmGroupId.IsNullOrEmpty())
                {
                    // Establishment is the fallback when the global context has no farm group or
                    // the farm group fails to load.
                    FarmGroupType farmGroupType = FarmGroupType.Establishment;
                    IObjectProvider context = new ObjectContext();
                    if (NavigationDataProvider.GlobalNavigationContext.FarmGroupId != null)
                    {
                        BusinessResult<FarmGroup> result = context.InstanceFor<FarmGroupDataProvider>(FarmGroupDataProvider.Description).LoadFarmGroup(NavigationDataProvider.GlobalNavigationContext.FarmGroupId.Value);
                        if (result.IsSuccess && result.Value != null)
                        {
                            farmGroupType = result.Value.FarmGroupType;
                        }
                    }

                    // For a user with no farm group and the Write right, any non-farm-group view
                    // can be reset. A FarmGroupView can be reset only when the navigated farm
                    // group is not of type Group.
                    return POFunctionHelper.ViewManageFunction.RightType == RightType.Write && (_currentView.Kind != ViewKind.FarmGroupView || farmGroupType != FarmGroupType.Group);
                }

                // A user who has a farm group needs Write and a FarmGroupView, the same rule as in
                // CanSaveView.
                return POFunctionHelper.ViewManageFunction.RightType == RightType.Write && _currentView.Kind == ViewKind.FarmGroupView;
            }
        }

        /// <summary>
        /// Restore la vue courante.
        /// </summary>
        public void ResetView(UIForm form)
        {
            // Resetting also needs a FactoryViewId; views created with no current view have none,
            // so nothing happens for them.
            if (CanResetView && _currentView != null && !_currentView.FactoryViewId.IsNullOrEmpty())
            {
                IObjectProvider context = new ObjectContext();
                View viewFactory = context.InstanceFor<ViewDataProvider>(ViewDataProvider.Description).LoadView(_currentView.FactoryViewId.Value);
                if (viewFactory != null)
                {
                    // Only Data is replaced with the factory view's data (through DeepCopy); Id,
                    // name, kind and orientation stay, so the same view is saved back.
                    _currentView.Data = viewFactory.Data.DeepCopy();
                    context.InstanceFor<ViewDataProvider>(ViewDataProvider.Description).SaveView(UserContext.Current.Id, context.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmGroupId, _currentView);

                    // The restored layout is reapplied to the form before listeners are told.
                    RefreshData(form);

                    OnChangedView();
                }
            }
        }
        #endregion
        #endregion

        #region Constructors

        /// <summary>
        /// Initialise un nouvelle instance de la classe <see cref="ListViewManager"/> avec le module spécifié.
        /// </summary>
        /// <param name="module">Module.</param>
        public ListViewManager(IUIModule module)
        {
            // With a null module no handler is attached, so FormId and FormVersion stay as the
            // caller sets them.
            if (module != null)
            {
                module.Manager.LoadFormatState += new EventHandler<FormatStateEventArgs>(Manager_LoadFormatState);
                module.Manager.SaveFormatState += new EventHandler<FormatStateEventArgs>(Manager_SaveFormatState);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Lance l'evenement de changement de vue.
        /// </summary>
        private void OnChangedView()
        {
            if (ChangedView != null)
            {
                ChangedView(this, _currentView);
            }
        }// OnChangedView()

        /// <summary>
        /// Applique le formatstate courant sur le formulaire.
        /// </summary>
        /// <param name="form">Formulaire.</param>
        private void RefreshData(UIForm form)
        {
            // With no Data nothing is applied. Otherwise the extra values go to the host first,
            // then the format state, possibly adjusted by BeforeApplyFormatState, is set on the
            // form.
            if (_currentView.Data != null)
            {
                if (_currentView.Data.Values != null)
                {
                    if (SetViewValues != null)
                    {
                        SetViewValues(_currentView.Data.Values);
                    }
                }

                MainFormatState mainFormatState = _currentView.Data.FormatState;
                if (BeforeApplyFormatState != null)
                {
                    mainFormatState = BeforeApplyFormatState(mainFormatState);
                }

                UIFormatStateManager.SetFormatStateContext(form, mainFormatState);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Charge le formatState.
        /// </summary>
        private void Manager_LoadFormatState(object sender, FormatStateEventArgs e)
        {
            // The form's identity is taken from the format state being loaded, so the other
            // members rely on this event having run or on FormId and FormVersion being set
            // directly.
            this.FormId = e.MainFormatState.IdForm;
            this.FormVersion = VersionUtils.Parse(e.MainFormatState.TechnicalVersion);

            IObjectProvider context = new ObjectContext();
            View view = context.InstanceFor<ViewDataProvider>(ViewDataProvider.Description).LoadDefaultView(FormId, FormVersion);
            if (view == null)
            {
                // With no default view, an unsaved in-memory UserView with a fresh Guid becomes
                // current, and the incoming format state is left as it is.
                _currentView = new View()
                {
                    Id = Guid.NewGuid(),
                    FormId = FormId,
                    FormVersion = FormVersion,
                    Kind = ViewKind.UserView,
                    Data = new ViewData(),
                    PrinterOrientation = ReportSetting.ResourceSetting
                };
            }
            else
            {
                if (view.Data != null)
                {
                    if (view.Data.FormatState != null)
                    {
                        // Replacing e.MainFormatState makes the manager load the stored layout
                        // instead of the one it was about to apply.
                        if (BeforeApplyFormatState == null)
                        {
                            e.MainFormatState = view.Data.FormatState;
                        }
                        else
                        {
                            e.MainFormatState = BeforeApplyFormatState(view.Data.FormatState);
                        }
                    }

                    if (view.Data.Values != null)
                    {
                        if (SetViewValues != null)
                        {
                            SetViewValues(view.Data.Values);
                        }
                    }
                }
                _currentView = view;
            }

            OnChangedView();
        }

        /// <summary>
        /// Sauvegarde le formatState.
        /// </summary>
        private void Manager_SaveFormatState(object sender, FormatStateEventArgs e)
        {
            // Runs only when CanSaveView allows it, so a disallowed save leaves the stored view
            // unchanged.
            bool hasCreated = false;
            if (CanSaveView)
            {
                IObjectProvider context = new ObjectContext();

                if (_currentView != null)
                {
                    // Saving over a standard view forks it into a new UserView that points back to
                    // it and replaces it, without the naming dialog SaveView shows.
                    if (_currentView.Kind == ViewKind.StandardView)
                    {
                        _currentView = new View()
                        {
                            Id = Guid.NewGuid(),
                            Name = _currentView.Name,
                            FormId = _currentView.FormId,
                            FormVersion = _currentView.FormVersion,
                            Kind = ViewKind.UserView,
                            Data = new ViewData(),
                            FactoryViewId = _currentView.Id,
                            ReplaceFactoryView = true,
                            PrinterOrientation = _currentView.PrinterOrientation
                        };
                        hasCreated = true;
                    }
                    // The layout comes from the event rather than from a form, unlike SaveView and
                    // CreateView.
                    _currentView.Data.FormatState = e.MainFormatState;
                    if (GetViewValues != null)
                    {
                        _currentView.Data.Values = GetViewValues();
                    }

                    context.InstanceFor<ViewDataProvider>(ViewDataProvider.Description).SaveView(UserContext.Current.Id, context.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmGroupId, _currentView);

                    // Only a forked copy is made the last-used view and announced.
                    if (hasCreated)
                    {
                        context.InstanceFor<ViewDataProvider>(ViewDataProvider.Description).SetLastUsedView(UserContext.Current.Id, _currentView.FormId, _currentView.FormVersion, _currentView.Id);

                        OnChangedView();
                    }
                }
            }
        }
        #endregion
    }// ListViewManager
}
