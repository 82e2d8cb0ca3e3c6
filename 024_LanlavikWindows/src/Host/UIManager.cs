#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using Lanlavik.Windows.Input.Primitives;
using Lanlavik.Windows.Input;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media;
using System.Windows.Markup;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows.Controls;
using Lanlavik.ComponentModel;
using Action = Lanlavik.Windows.Input.Action;

#endregion

namespace Lanlavik.Windows.Host
{
    /// <summary>
    /// La classe UIManager gère l'ihm.
    /// </summary>
    /// <remarks>
    /// La classe UIManager permet avec ses méthodes Show, ShowDialog et Close l'affichage des UserControl
    /// que l'on souhaite ouvrir dans un MDI ou une boîte de dialogue
    /// </remarks>
    public class UIManager : DependencyObject, IServiceProvider
    {
        #region Attached Dependency Properties

        /// <summary>
        /// How a form asks to be opened ("Modal" for a dialog box), declared on its root (the cockpit form).
        /// </summary>
        public static readonly DependencyProperty OpenModeProperty = DependencyProperty.RegisterAttached("OpenMode", typeof(string), typeof(UIManager));

        /// <summary>
        /// The icon of a form (the path of its image), declared on its root.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.RegisterAttached("Icon", typeof(string), typeof(UIManager));

        /// <summary>
        /// Whether a form shows or hides its parts by their visibility, declared on its root.
        /// </summary>
        public static readonly DependencyProperty UseVisibilityProperty = DependencyProperty.RegisterAttached("UseVisibility", typeof(bool), typeof(UIManager), new UIPropertyMetadata(false));

        /// <summary>
        /// Whether a form has a save button, declared on its root.
        /// </summary>
        public static readonly DependencyProperty HasSaveButtonProperty = DependencyProperty.RegisterAttached("HasSaveButton", typeof(bool), typeof(UIManager), new UIPropertyMetadata(true));

        public static string GetOpenMode(DependencyObject obj) { return (string)obj.GetValue(OpenModeProperty); }

        public static void SetOpenMode(DependencyObject obj, string value) { obj.SetValue(OpenModeProperty, value); }

        public static string GetIcon(DependencyObject obj) { return (string)obj.GetValue(IconProperty); }

        public static void SetIcon(DependencyObject obj, string value) { obj.SetValue(IconProperty, value); }

        public static bool GetUseVisibility(DependencyObject obj) { return (bool)obj.GetValue(UseVisibilityProperty); }

        public static void SetUseVisibility(DependencyObject obj, bool value) { obj.SetValue(UseVisibilityProperty, value); }

        public static bool GetHasSaveButton(DependencyObject obj) { return (bool)obj.GetValue(HasSaveButtonProperty); }

        public static void SetHasSaveButton(DependencyObject obj, bool value) { obj.SetValue(HasSaveButtonProperty, value); }

        /// <summary>
        /// Identifie la propriété de dépendance TitleProperty. 
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.RegisterAttached(
                "Title",
                typeof(string),
                typeof(UIManager),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Identifie la propriété de dépendance IsComputeFormLoadingTimeProperty. 
        /// </summary>
        public static readonly DependencyProperty IsComputeFormLoadingTimeProperty =
            DependencyProperty.RegisterAttached(
                "IsComputeFormLoadingTime",
                typeof(bool),
                typeof(UIManager),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Identifie la propriété de dépendance LoadingTimeProperty. 
        /// </summary>
        public static readonly DependencyProperty LoadingTimeProperty =
            DependencyProperty.RegisterAttached(
                "LoadingTime",
                typeof(string),
                typeof(UIManager),
                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Identifie la propriété de dépendance IsModifyingProperty. 
        /// </summary>
        public static readonly DependencyProperty IsModifyingProperty =
            DependencyProperty.RegisterAttached(
                "IsModifying",
                typeof(bool),
                typeof(UIManager),
                new UIPropertyMetadata(false));

        /// <summary>
        /// Identifie la propriété de dépendance ContextMenuSourceProperty. 
        /// </summary>
        public static readonly DependencyProperty ContextMenuSourceProperty =
            DependencyProperty.Register(
                "ContextMenuSource",
                typeof(Action),
                typeof(UIManager),
                new UIPropertyMetadata(null));


        /// <summary>
        /// Identifie la propriété de dépendance MenuSourceProperty. 
        /// </summary>
        public static readonly DependencyProperty MenuSourceProperty =
            DependencyProperty.Register(
                "MenuSource",
                typeof(Action),
                typeof(UIManager),
                new UIPropertyMetadata(null));


        /// <summary>
        /// Identifie la propriété de dépendance ToolBarSourceProperty. 
        /// </summary>
        public static readonly DependencyProperty ToolBarSourceProperty =
            DependencyProperty.Register(
                "ToolBarSource",
                typeof(ToolBarRootAction),
                typeof(UIManager),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Identifie la propriété de dépendance ContextualTabGroupSourceProperty.
        /// </summary>
        public static readonly DependencyProperty ContextualTabGroupSourceProperty = DependencyProperty.Register(
                "ContextualTabGroupSource",
                typeof(ToolBarContextualTabGroupAction),
                typeof(UIManager),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Identifie la propriété de dépendance FloatingContextualTabGroupSourceProperty.
        /// </summary>
        public static readonly DependencyProperty FloatingContextualTabGroupSourceProperty = DependencyProperty.Register(
                "FloatingContextualTabGroupSource",
                typeof(ToolBarContextualTabGroupAction),
                typeof(UIManager),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Identifie la propriété de dépendance ContextToolBarSourceProperty. 
        /// </summary>
        public static readonly DependencyProperty ContextToolBarSourceProperty =
            DependencyProperty.Register(
                "ContextToolBarSource",
                typeof(ObservableCollection<ToolBarControlActionBase>),
                typeof(UIManager),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Identifie la propriété de dépendance IsApplicationInModel2000Property.
        /// </summary>
        public static readonly DependencyProperty IsApplicationInModel2000Property = DependencyProperty.Register(
                "IsApplicationInModel2000",
                typeof(bool),
                typeof(UIManager),
                new UIPropertyMetadata(false, IsApplicationInModel2000PropertyChanged));

        /// <summary>
        /// Identifie la propriété de dépendance FavoritesSource. 
        /// </summary>
        public static readonly DependencyProperty FavoritesSourceProperty =
            DependencyProperty.Register(
                "FavoritesSource",
                typeof(Action),
                typeof(UIManager),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Identifie la propriété de dépendance SettingsSource. 
        /// </summary>
        public static readonly DependencyProperty SettingsSourceProperty =
            DependencyProperty.Register(
                "SettingsSource",
                typeof(Action),
                typeof(UIManager),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Identifie la propriété de dépendance MainMenuIconProperty. 
        /// </summary>
        public static readonly DependencyProperty MainMenuIconProperty =
            DependencyProperty.Register(
                "MainMenuIcon",
                typeof(ImageSource),
                typeof(UIManager),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Identifie la propriété de dépendance IsTaskBarEnabledProperty. 
        /// </summary>
        public static readonly DependencyProperty IsTaskBarEnabledProperty =
            DependencyProperty.Register(
                "IsTaskBarEnabled",
                typeof(bool),
                typeof(UIManager),
                new UIPropertyMetadata(true));

        /// <summary>
        /// Identifie la propriété de dépendance TaskBarVisibilityProperty. 
        /// </summary>
        public static readonly DependencyProperty TaskBarVisibilityProperty =
            DependencyProperty.Register(
                "TaskBarVisibility",
                typeof(Visibility),
                typeof(UIManager),
                new UIPropertyMetadata(Visibility.Visible, TaskBarVisibility_Changed));

        /// <summary>
        /// Identifie la propriété de dépendance IsQATEnabledProperty. 
        /// </summary>
        public static readonly DependencyProperty IsQATEnabledProperty =
            DependencyProperty.Register(
                "IsQATEnabled",
                typeof(bool),
                typeof(UIManager),
                new UIPropertyMetadata(true));

        /// <summary>
        /// Identifie la proriété de dépendance DefaultItemProperty. 
        /// </summary>

        public static readonly DependencyProperty DefaultItemProperty =
            DependencyProperty.Register(
                "DefaultItem",
                typeof(FrameworkElement),
                typeof(UIManager),
                new UIPropertyMetadata(null));

        #endregion

        #region Static Fields

        /// <summary>
        /// Shared by every UIManager instance, not only the one returned by Instance. Every
        /// instance member that reaches a presenter (CurrentForm, SetContextualElements,
        /// ResetSettings) goes through this field.
        /// </summary>
        private static UIPresenterBase _internalPresenter;
        /// <summary>
        /// Backing field for Instance, filled on first access.
        /// </summary>
        private static UIManager _instance;
        /// <summary>
        /// Per instance, unlike the presenter. Services registered on one UIManager are not visible
        /// through another, and the public constructor allows several.
        /// </summary>
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        /// <summary>
        /// Identifie la propriété de dépendance PresenterProperty. 
        /// </summary>
        public static readonly DependencyProperty PresenterProperty =
            DependencyProperty.RegisterAttached(
                "Presenter",
                typeof(UIPresenterBase),
                typeof(UIManager),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Identifie la propriété de dépendance DefaultDialogHostButton. 
        /// </summary>
        public static readonly DependencyProperty DefaultDialogHostButtonProperty =
            DependencyProperty.RegisterAttached(
                "DefaultDialogHostButton",
                typeof(DialogHostButton),
                typeof(UIManager),
                new UIPropertyMetadata(DialogHostButton.OKCancel));

        #endregion

        #region Fields

        DependencyPropertyChangedEventHandler applicationInModelChanged;
        /// <summary>
        /// Nesting counter for EnableWaitStatus and DisableWaitStatus, not a synchronization
        /// primitive. It is unguarded and drives Mouse.OverrideCursor, so both methods belong on
        /// the UI thread.
        /// </summary>
        int _waitStatusSemaphore;
        /// <summary>
        /// Non-null while a ShowWaitStatus callback is queued and has not run yet. ShowWaitStatus
        /// uses this to ignore repeat calls.
        /// </summary>
        private DispatcherOperation _showWaitStatusOperation;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructeur de UIManager
        /// </summary>
        public UIManager()
        {
            // The main window is read once, when the manager is constructed. If Instance is first
            // touched before Application.MainWindow is assigned, the dialog service gets whatever
            // MainWindow is at that moment.
            if (Application.Current != null)
            {
                RegisterService(typeof(IDialogBoxService), new DialogBoxService(Application.Current.MainWindow));
            }
            else
            {
                // Without a running Application, for example in unit tests or a designer host,
                // dialogs go to the mock service instead of a real window.
                RegisterService(typeof(IDialogBoxService), new MockDialogBoxService());
            }

            // Replaces the process-wide default wait service every time a UIManager is
            // constructed, not only for the singleton.
            Wait.DefaultWaitService = new WaitService();
        }
        #endregion

        #region Static Properties

        #region Title

        /// <summary>
        /// Get the value of TitleProperty
        /// </summary>
        /// <param name="obj">The dependency object from which we want to get the property value.</param>
        /// <returns>The value of TitleProperty</returns>
        public static string GetTitle(DependencyObject obj)
        {
            return (string)obj.GetValue(TitleProperty);
        }

        /// <summary>
        /// Set the value of TitleProperty
        /// </summary>
        /// <param name="obj">The dependency object on which we want to set the property value.</param>
        /// <param name="value">The value of the property.</param>
        public static void SetTitle(DependencyObject obj, string value)
        {
            obj.SetValue(TitleProperty, value);
        }
        #endregion // Title

        #region LoadingTime

        /// <summary>
        /// Get the value of LoadingTimeProperty
        /// </summary>
        /// <param name="obj">The dependency object from which we want to get the property value.</param>
        /// <returns>The value of LoadingTimeProperty</returns>
        public static string GetLoadingTime(DependencyObject obj)
        {
            return (string)obj.GetValue(LoadingTimeProperty);
        }

        /// <summary>
        /// Set the value of LoadingTimeProperty
        /// </summary>
        /// <param name="obj">The dependency object on which we want to set the property value.</param>
        /// <param name="value">The value of the property.</param>
        public static void SetLoadingTime(DependencyObject obj, string value)
        {
            obj.SetValue(LoadingTimeProperty, value);
        }
        #endregion // LoadingTime

        #region IsModifying

        /// <summary>
        /// Get the value of IsModifyingProperty
        /// </summary>
        /// <param name="obj">The dependency object from which we want to get the property value.</param>
        /// <returns>The value of IsModifyingProperty</returns>
        public static bool GetIsModifying(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsModifyingProperty);
        }

        /// <summary>
        /// Set the value of IsModifyingProperty
        /// </summary>
        /// <param name="obj">The dependency object on which we want to set the property value.</param>
        /// <param name="value">The value of the property.</param>
        public static void SetIsModifying(DependencyObject obj, bool value)
        {
            obj.SetValue(IsModifyingProperty, value);
        }
        #endregion // IsModifying

        #region Presenter

        /// <summary>
        /// Get the value of PresenterProperty
        /// </summary>
        /// <param name="obj">The dependency object from which we want to get the property value.</param>
        /// <returns>The value of PresenterProperty</returns>
        public static UIPresenterBase GetPresenter(DependencyObject obj)
        {
            // Returns a local value or one inherited from an ancestor, because PresenterProperty
            // is registered with Inherits.
            return (UIPresenterBase)obj.GetValue(PresenterProperty);
        }

        /// <summary>
        /// Set the value of PresenterProperty
        /// </summary>
        /// <param name="obj">The dependency object on which we want to set the property value.</param>
        /// <param name="value">The value of the property.</param>
        public static void SetPresenter(DependencyObject obj, UIPresenterBase value)
        {
            obj.SetValue(PresenterProperty, value);
        }

        /// <summary>
        /// Affecte le présentateur porté par un <see cref="UIManagerContext"/> au UserControl
        /// et retourne le paramètre réel à transmettre.
        /// </summary>
        /// <param name="userControl">Le UserControl concerné</param>
        /// <param name="param">Le paramètre reçu, éventuellement un <see cref="UIManagerContext"/></param>
        /// <returns>Le paramètre à passer à la méthode LoadForm</returns>
        internal static object SetPresenterFromContext(UserControl userControl, object param)
        {
            // A UIManagerContext is unwrapped so LoadForm receives only its Parameter. Any other
            // value, including null, is passed through unchanged.
            object realParam = param;
            UIManagerContext context = param as UIManagerContext;
            if (context != null)
            {
                realParam = context.Parameter;
                // Stored as a local attached value on the control and left there after the call.
                // Later calls such as Close, IsShowing and IsDialogShowing therefore resolve the
                // same presenter.
                SetPresenter(userControl, context.Presenter);
            }
            return realParam;
        }

        /// <summary>
        /// Retourne le présentateur du UserControl, ou le présentateur par défaut s'il n'en a pas.
        /// </summary>
        /// <param name="userControl">Le UserControl concerné</param>
        /// <returns>Le présentateur à utiliser</returns>
        internal static UIPresenterBase GetPresenterFromForm(UserControl userControl)
        {
            // Falls back to the default presenter when the control has no presenter of its own.
            // The result is null if DefaultPresenter was never assigned.
            if (GetPresenter(userControl) == null)
            {
                return _internalPresenter;
            }
            return GetPresenter(userControl);
        }
        #endregion // Presenter

        #region DefaultDialogHostButton

        /// <summary>
        /// Get the value of DefaultDialogHostButtonProperty
        /// </summary>
        /// <param name="obj">The dependency object from which we want to get the property value.</param>
        /// <returns>The value of DefaultDialogHostButtonProperty</returns>
        public static DialogHostButton GetDefaultDialogHostButton(DependencyObject obj)
        {
            return (DialogHostButton)obj.GetValue(DefaultDialogHostButtonProperty);
        }

        /// <summary>
        /// Set the value of DefaultDialogHostButtonProperty
        /// </summary>
        /// <param name="obj">The dependency object on which we want to set the property value.</param>
        /// <param name="value">The value of the property.</param>
        public static void SetDefaultDialogHostButton(DependencyObject obj, DialogHostButton value)
        {
            obj.SetValue(DefaultDialogHostButtonProperty, value);
        }
        #endregion // DefaultDialogHostButton
        #endregion

        #region Static Methods

        #region Show

        /// <summary>
        /// Lance l'ouverture du user control passé en paramètre
        /// </summary>
        /// <param name="userControl">Le UserControl à afficher</param>
        public static void Show(UserControl userControl)
        {
            Show(userControl, null);
        }

        /// <summary>
        /// Lance l'ouverture du user control passé en paramètre et la passe en paramètre à la méthode LoadForm
        /// </summary>
        /// <param name="userControl">Le UserControl à afficher</param>
        /// <param name="param">Le paramètre à passer à la méthode LoadForm</param>
        public static void Show(UserControl userControl, object param)
        {
            // Must run before the presenter lookup below. Otherwise a presenter carried by a
            // UIManagerContext would not yet be attached, and the default presenter would be
            // chosen instead.
            object realParam = SetPresenterFromContext(userControl, param);

            var presenter = GetPresenterFromForm(userControl);
            // Requires a resolved presenter, either from the control, its context, or
            // DefaultPresenter.
            presenter.Show(userControl, realParam);
        }
        #endregion // Show

        #region Close

        /// <summary>
        /// Lance la fermeture du UserControl passé en paramètre sans obtenir de retour.
        /// </summary>
        /// <param name="userControl">Le UserControl à fermer</param>
        /// <returns>
        /// true si le user control a été fermé, sinon <b>false</b>.
        /// </returns>
        public static bool Close(UserControl userControl)
        {
            UIPresenterBase presenter = GetPresenterFromForm(userControl);
            // A control with no presenter and no default presenter counts as closed, so this
            // returns true without doing anything.
            return (presenter == null) || presenter.Close(userControl);
        }

        /// <summary>
        /// Permet de fermer tous les forms qui sont ouverts
        /// </summary>
        /// <returns>True si on a réussi à fermer tous les forms sinon false</returns>
        /// <remarks>
        /// On utilise cette méthode lorsqu'on se déconnecte d'iTP ou que l'on quitte iTP.
        /// Attention avant de fermer tous les forms,
        /// il faut enlever le handler sur la méthode UserDisconnected pour éviter la condition de concurrence.
        /// Dans le cas contraire, le form Login est vu comme un UserControl à fermer.
        /// </remarks>
        public static bool CloseAll()
        {
            // Always goes through the default presenter and requires DefaultPresenter to be set.
            // Presenters attached to individual controls are not consulted.
            return _internalPresenter.CloseAll();
        }

        /// <summary>
        /// Ferme tous les forms sauf le form courant
        /// </summary>
        /// <returns>True si on a tous les forms ont été fermés sinon false</returns>
        /// <remarks>
        /// On utilise cette méthode lorsqu'on verifie l'accés à un menu,
        /// il existe un  form "transparent" qui gère les clics utilisateurs sur les menus (frmForward)
        /// donc on ferme tous les autres forms, s'il en existe un seul dans la collection alors on l'affiche.
        /// </remarks>
        public static bool CloseAllButCurrentForm()
        {
            // Same requirement as CloseAll: DefaultPresenter must be set.
            return _internalPresenter.CloseAllButCurrentForm();
        }

        /// <summary>
        /// Ferme tous les UserControls partageant la même UIPresenterPanel que celui qui est passé en paramètre.
        /// </summary>
        /// <param name="userControl"></param>
        /// <returns></returns>
        public static bool CloseOtherFormsInSamePanel(UserControl userControl)
        {
            // Delegates to the default presenter even when the given control carries a presenter
            // of its own.
            return _internalPresenter.CloseOtherFormsInSamePanel(userControl);
        }

        /// <summary>
        /// Ferme le formulaire courant.
        /// </summary>
        /// <returns>
        /// True si le formulaire courant a été fermé, sinon <b>false</b>.
        /// </returns>
        public static bool CloseCurrentForm()
        {
            // Requires DefaultPresenter to be set.
            return _internalPresenter.CloseCurrentForm();
        }

        #endregion // CLose

        #region ShowDialog

        /// <summary>
        /// Lance l'ouverture du user control passé en paramètre en permettant la gestion des résultats qui en découleront.
        /// </summary>
        /// <param name="userControl">Le UserControl à afficher</param>
        /// <returns>Un <see cref="DialogResult"/> associé aux boutons et au result</returns>
        public static DialogResult ShowDialog(UserControl userControl)
        {
            // Uses true for canForceValidationActiveForm, the same default that the four-argument
            // overload restores afterwards.
            return ShowDialog(userControl, true);
        }

        /// <summary>
        /// Lance l'ouverture du user control passé en paramètre en permettant la gestion des résultats qui en découleront.
        /// </summary>
        /// <param name="userControl">Le UserControl à afficher</param>
        /// <param name="canForceValidationActiveForm">
        /// Lorsqu'il est à <see langword="true"/>, permet de forcer la validation du UserControl actif. Défaut <see langword="true"/>.
        /// </param>
        /// <returns>Un <see cref="DialogResult"/> associé aux boutons et au result</returns>
        public static DialogResult ShowDialog(UserControl userControl, bool canForceValidationActiveForm)
        {
            return ShowDialog(userControl, null, canForceValidationActiveForm);
        }

        /// <summary>
        /// Lance l'ouverture du user control passé en paramètre en permettant la gestion des résultats qui en découleront et
        /// passe les données en paramètre à la méthode LoadForm.
        /// </summary>
        /// <param name="userControl">Le UserControl à afficher</param>
        /// <param name="param">Le paramètre à passer à la méthode LoadForm</param>
        /// <returns>Un <see cref="DialogResult"/> associé aux boutons et au result</returns>
        public static DialogResult ShowDialog(UserControl userControl, object param)
        {
            // Defaults canForceValidationActiveForm to true.
            return ShowDialog(userControl, param, true);
        }

        /// <summary>
        /// Lance l'ouverture du user control passé en paramètre en permettant la gestion des résultats qui en découleront et
        /// passe les données en paramètre à la méthode LoadForm.
        /// </summary>
        /// <param name="userControl">Le UserControl à afficher</param>
        /// <param name="param">Le paramètre à passer à la méthode LoadForm</param>
        /// <param name="canForceValidationActiveForm">
        /// Lorsqu'il est à <see langword="true"/>, permet de forcer la validation du UserControl actif. Défaut <see langword="true"/>.
        /// </param>
        /// <returns>Un <see cref="DialogResult"/> associé aux boutons et au result</returns>
        public static DialogResult ShowDialog(UserControl userControl, object param, bool canForceValidationActiveForm)
        {
            object realParam = SetPresenterFromContext(userControl, param);
            userControl.SetValue(ValidationScopeManager.CanForceValidationActiveFormProperty, canForceValidationActiveForm);
            try
            {
                var presenter = GetPresenterFromForm(userControl);
                // Same ordering rule as Show: the context is applied before the presenter is looked
                // up.
                return presenter.ShowDialog(userControl, realParam);
            }
            finally
            {
                userControl.SetValue(ValidationScopeManager.CanForceValidationActiveFormProperty, true);
            }
        }

        /// <summary>
        /// Lance l'ouverture du user control passé en paramètre en permettant la gestion des résultats qui en découleront.
        /// </summary>
        /// <param name="userControl">Le UserControl à afficher</param>
        /// <param name="buttons">Les boutons de la boite de dialogue</param>
        /// <returns>Un <see cref="DialogResult"/> associé aux boutons et au result</returns>
        public static DialogResult ShowDialog(UserControl userControl, DialogHostButton buttons)
        {
            // Defaults canForceValidationActiveForm to true.
            return ShowDialog(userControl, buttons, true);
        }

        /// <summary>
        /// Lance l'ouverture du user control passé en paramètre en permettant la gestion des résultats qui en découleront.
        /// </summary>
        /// <param name="userControl">Le UserControl à afficher</param>
        /// <param name="buttons">Les boutons de la boite de dialogue</param>
        /// <param name="canForceValidationActiveForm">
        /// Lorsqu'il est à <see langword="true"/>, permet de forcer la validation du UserControl actif. Défaut <see langword="true"/>.
        /// </param>
        /// <returns>Un <see cref="DialogResult"/> associé aux boutons et au result</returns>
        public static DialogResult ShowDialog(UserControl userControl, DialogHostButton buttons, bool canForceValidationActiveForm)
        {
            userControl.SetValue(ValidationScopeManager.CanForceValidationActiveFormProperty, canForceValidationActiveForm);
            try
            {
                var presenter = GetPresenterFromForm(userControl);
                return presenter.ShowDialog(userControl, buttons);
            }
            finally
            {
                userControl.SetValue(ValidationScopeManager.CanForceValidationActiveFormProperty, true);
            }
        }

        /// <summary>
        /// Lance l'ouverture du user control passé en paramètre en permettant la gestion des résultats qui en découleront et
        /// passe les données en paramètre à la méthode LoadForm.
        /// </summary>
        /// <param name="userControl">Le UserControl à afficher</param>
        /// <param name="param">Le paramètre à passer à la méthode LoadForm</param>
        /// <param name="buttons">Les boutons de la boite de dialogue</param>
        /// <returns>Un <see cref="DialogResult"/> associé aux boutons et au result</returns>
        public static DialogResult ShowDialog(UserControl userControl, object param, DialogHostButton buttons)
        {
            // Defaults canForceValidationActiveForm to true.
            return ShowDialog(userControl, param, buttons, true);
        }

        /// <summary>
        /// Lance l'ouverture du user control passé en paramètre en permettant la gestion des résultats qui en découleront et
        /// passe les données en paramètre à la méthode LoadForm.
        /// </summary>
        /// <param name="userControl">Le UserControl à afficher</param>
        /// <param name="param">Le paramètre à passer à la méthode LoadForm</param>
        /// <param name="buttons">Les boutons de la boite de dialogue</param>
        /// <param name="canForceValidationActiveForm">
        /// Lorsqu'il est à <see langword="true"/>, permet de forcer la validation du UserControl actif. Défaut <see langword="true"/>.
        /// </param>
        /// <returns>Un <see cref="DialogResult"/> associé aux boutons et au result</returns>
        public static DialogResult ShowDialog(UserControl userControl, object param, DialogHostButton buttons, bool canForceValidationActiveForm)
        {
            object realParam = SetPresenterFromContext(userControl, param);
            // The flag is set on the control only for the lifetime of the dialog call.
            userControl.SetValue(ValidationScopeManager.CanForceValidationActiveFormProperty, canForceValidationActiveForm);
            try
            {
                var presenter = GetPresenterFromForm(userControl);
                return presenter.ShowDialog(userControl, realParam, buttons);
            }
            finally
            {
                // Runs even when the presenter throws. It sets the flag back to true, the default
                // the other overloads pass, rather than to whatever value the control held before.
                userControl.SetValue(ValidationScopeManager.CanForceValidationActiveFormProperty, true);
            }
        }

        #endregion ShowDialog

        #region DefaultPresenter

        /// <summary>
        /// True once DefaultPresenter has been assigned a non-null value. Assigning null makes it
        /// false again.
        /// </summary>
        internal static bool IsActive
        {
            get { return _internalPresenter != null; }
        }

        private static void SetDefaultPresenter(UIPresenterBase value)
        {
            _internalPresenter = value;
        }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        private static UIPresenterBase GetDefaultPresenter()
        {
            return _internalPresenter;
        }

        /// <summary>
        /// Get or set the UIPresenter
        /// </summary>
        public static UIPresenterBase DefaultPresenter
        {
            get
            {
                return GetDefaultPresenter();
            }
            set
            {
                SetDefaultPresenter(value);
            }
        }
        #endregion

        #region Instance

        /// <summary>
        /// Retourne l'instance du manager
        /// </summary>
        public static UIManager Instance
        {
            // Lazily created and not synchronized. Because UIManager is a DependencyObject, it is
            // bound to the thread that creates it. The first access should come from the UI
            // thread, since its dependency properties cannot be used from any other thread.
            get
            {
                if (_instance == null)
                {
                    _instance = new UIManager();
                }
                return _instance;
            }
        }

        #endregion

        #endregion Static Methods

        #region Instance Properties

        #region ContextMenuSource

        /// <summary>
        /// Source du menu contextuel
        /// </summary>
        public Action ContextMenuSource
        {
            get { return (Action)GetValue(ContextMenuSourceProperty); }
            set { SetValue(ContextMenuSourceProperty, value); }
        }
        #endregion

        #region MenuSource

        /// <summary>
        /// Source du menu principal
        /// </summary>
        public Action MenuSource
        {
            get { return (Action)GetValue(MenuSourceProperty); }
            set { SetValue(MenuSourceProperty, value); }
        }
        #endregion

        #region ToolBarSource

        /// <summary>
        /// Source du toolbar
        /// </summary>
        /// <remarks>Le RootAction doit avoir son <see cref="Action.IsCategory"/> à <see langword="true"/></remarks>
        public ToolBarRootAction ToolBarSource
        {
            get { return (ToolBarRootAction)GetValue(ToolBarSourceProperty); }
            set { SetValue(ToolBarSourceProperty, value); }
        }

        internal void UpdateSecondaryContextualTab(ToolBarContextualTabGroupAction effectiveContextualTabGroup)
        {
            // Assigns only when the group differs, so an unchanged group leaves the property as it
            // is.
            if (FloatingContextualTabGroupSource != effectiveContextualTabGroup)
            {
                FloatingContextualTabGroupSource = effectiveContextualTabGroup;
            }
        }
        #endregion

        #region ContextualTabGroupSource

        /// <summary>
        /// Source du groupe d'onglets contextuels principal
        /// </summary>
        public ToolBarContextualTabGroupAction ContextualTabGroupSource
        {
            get { return (ToolBarContextualTabGroupAction)GetValue(ContextualTabGroupSourceProperty); }
            set { SetValue(ContextualTabGroupSourceProperty, value); }
        }

        internal void UpdatePrimaryContextualTab(ToolBarContextualTabGroupAction effectiveContextualTabGroup)
        {
            // Assigns only when the group differs, so an unchanged group leaves the property as it
            // is.
            if (ContextualTabGroupSource != effectiveContextualTabGroup)
            {
                ContextualTabGroupSource = effectiveContextualTabGroup;
            }
        }
        #endregion

        #region FloatingContextualTabGroupSource

        /// <summary>
        /// Source du groupe d'onglets contextuels secondaire
        /// </summary>
        public ToolBarContextualTabGroupAction FloatingContextualTabGroupSource
        {
            get { return (ToolBarContextualTabGroupAction)GetValue(FloatingContextualTabGroupSourceProperty); }
            set { SetValue(FloatingContextualTabGroupSourceProperty, value); }
        }

        #endregion

        #region ContextToolBarSource

        /// <summary>
        /// Source du context toolbar
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public ObservableCollection<ToolBarControlActionBase> ContextToolBarSource
        {
            get { return (ObservableCollection<ToolBarControlActionBase>)GetValue(ContextToolBarSourceProperty); }
            set { SetValue(ContextToolBarSourceProperty, value); }
        }
        #endregion

        #region ContextualElements

        /// <summary>
        /// Vide le menu contextuel et le context toolbar puis réapplique les éléments contextuels.
        /// </summary>
        public void ClearContextualElements()
        {
            // Both sources are cleared before the presenter is asked to reapply its contextual
            // elements. With no default presenter they stay null.
            ContextMenuSource = null;
            ContextToolBarSource = null;
            SetContextualElements();
        }

        /// <summary>
        /// Applique les éléments contextuels via le présentateur par défaut.
        /// </summary>
        public void SetContextualElements()
        {
            if (_internalPresenter != null)
            {
                _internalPresenter.SetContextualElements();
            }
        }
        #endregion

        #region IsApplicationInModel2000

        /// <summary>
        /// Get or set the value of IsApplicationInModel2000Property
        /// </summary>
        public bool IsApplicationInModel2000
        {
            // Changing this raises ApplicationInModelChanged through the property-changed
            // callback, with the manager as sender.
            get { return (bool)GetValue(IsApplicationInModel2000Property); }
            set { SetValue(IsApplicationInModel2000Property, value); }
        }

        /// <summary>
        /// This event is raised when the IsApplicationInModel2000 of the UIManager changed.
        /// </summary>
        public event DependencyPropertyChangedEventHandler ApplicationInModelChanged
        {
            // Handlers are stored in a private delegate field and are invoked only from
            // OnApplicationInModelChanged.
            add { applicationInModelChanged += value; }
            remove { applicationInModelChanged -= value; }
        }

        /// <summary>
        /// Called when IsApplicationInModel2000Property changed.
        /// </summary>
        /// <param name="sender">The source of the event handler.</param>
        /// <param name="e">The data associated to this event handler.</param>
        private static void IsApplicationInModel2000PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ((UIManager)sender).OnApplicationInModelChanged(sender, e);
        }

        /// <summary>
        /// Raises the IsApplicationInModel2000Changed event.
        /// </summary>
        /// <param name="sender">The source of the event handler.</param>
        /// <param name="e">The data associated to this event handler.</param>
        private void OnApplicationInModelChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The event is raised only when at least one handler is subscribed.
            if (applicationInModelChanged != null)
            {
                applicationInModelChanged(sender, e);
            }
        }
        #endregion

        #region FavoritesSource
        /// <summary>
        /// Source du menu favoris
        /// </summary>
        public Action FavoritesSource
        {
            get { return (Action)GetValue(FavoritesSourceProperty); }
            set { SetValue(FavoritesSourceProperty, value); }
        }
        #endregion

        #region SettingsSource
        /// <summary>
        /// Source du menu paramètres
        /// </summary>
        public Action SettingsSource
        {
            get { return (Action)GetValue(SettingsSourceProperty); }
            set { SetValue(SettingsSourceProperty, value); }
        }
        #endregion

        #region MainMenuIcon
        /// <summary>
        /// Icone du menu principal
        /// </summary>
        public ImageSource MainMenuIcon
        {
            get { return (ImageSource)GetValue(MainMenuIconProperty); }
            set { SetValue(MainMenuIconProperty, value); }
        }
        #endregion

        #region IsTaskBarEnabled
        /// <summary>
        /// Retourne <see langword="true"/> si la barre des tâches est accessible, sinon <see langword="false"/>.
        /// </summary>
        public bool IsTaskBarEnabled
        {
            get { return (bool)GetValue(IsTaskBarEnabledProperty); }
            set { SetValue(IsTaskBarEnabledProperty, value); }
        }
        #endregion

        #region TaskBarVisibility

        /// <summary>
        /// Retourne la visibilité de la barre des taches : visible, non visible.
        /// </summary>
        public Visibility TaskBarVisibility
        {
            get { return (Visibility)GetValue(TaskBarVisibilityProperty); }
            set { SetValue(TaskBarVisibilityProperty, value); }
        }
        // Si on quitte sur un Window autre que le Mdi
        // on doit recalculer le menu contextuel pour remettre les anciens controls
        // sinon le mdi n'a plus ses options ni le bon menu contextuel à son réaffichage
        private static void TaskBarVisibility_Changed(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // The context menu is refreshed only when the task bar becomes visible. Hiding it
            // changes nothing here.
            var manager = (UIManager)obj;
            var visibility = (Visibility)e.NewValue;

            if (visibility == Visibility.Visible && manager.CurrentForm != null)
            {
                // The focused element is passed on as a FrameworkElement. When keyboard focus is
                // absent or on another element type, null is passed.
                manager.CurrentForm.UpdateContextMenu(Keyboard.FocusedElement as FrameworkElement);
            }
        }
        #endregion

        #region IsQATEnabled
        /// <summary>
        /// Retourne <see langword="true"/> si la barre d'outils personnalisée est activée.
        /// </summary>
        public bool IsQATEnabled
        {
            get { return (bool)GetValue(IsQATEnabledProperty); }
            set { SetValue(IsQATEnabledProperty, value); }
        }
        #endregion

        #region CurrentForm
        /// <summary>
        /// Retourne ou définit le formulaire courant du présentateur par défaut.
        /// </summary>
        public UIFormBase CurrentForm
        {
            get
            {
                // Null when no default presenter is set. The setter below is then ignored, so
                // assigning a form has no effect.
                UIFormBase form = null;
                if (_internalPresenter != null)
                {
                    form = _internalPresenter.CurrentForm;
                }
                return form;
            }
            set
            {
                if (_internalPresenter != null)
                {
                    _internalPresenter.CurrentForm = value;
                }
            }
        }
        #endregion

        #region DefaultItem
        /// <summary>
        /// Retourne ou définit l'élément par défaut du <see cref="UIManager"/>
        /// </summary>
        public FrameworkElement DefaultItem
        {
            get
            {
                return (FrameworkElement)GetValue(DefaultItemProperty);
            }
            set
            {
                SetValue(DefaultItemProperty, value);
            }
        }
        #endregion

        #endregion Instance Properties

        #region Instance Methods

        /// <summary>
        /// Indique si le formulaire passé en paramètre est affiché.
        /// </summary>
        /// <param name="form">Le formulaire concerné</param>
        /// <returns><see langword="true"/> si le formulaire est affiché, sinon <see langword="false"/>.</returns>
        public bool IsShowing(UIFormBase form)
        {
            // Uses the form's own presenter, falling back to the default one. Like Show, it needs
            // one of them to exist.
            return GetPresenterFromForm(form).IsShowing(form);
        }

        /// <summary>
        /// Indique si le formulaire passé en paramètre est affiché en boîte de dialogue.
        /// </summary>
        /// <param name="form">Le formulaire concerné</param>
        /// <returns><see langword="true"/> si le formulaire est affiché en boîte de dialogue, sinon <see langword="false"/>.</returns>
        public bool IsDialogShowing(UIFormBase form)
        {
            // In design mode this returns false before any presenter lookup, so no presenter is
            // needed there.
            if (DesignModeHelper.IsInDesignMode)
            {
                return false;
            }
            return GetPresenterFromForm(form).IsDialogShowing(form);
        }

        /// <summary>
        /// Réinitialise les paramètres du présentateur par défaut.
        /// </summary>
        public void ResetSettings()
        {
            // Requires DefaultPresenter to be set.
            _internalPresenter.ResetSettings();
        }

        #endregion // Instance Methods

        #region Events

        /// <summary>
        /// Occurs when the CurrentForm has changed.
        /// </summary>
        [Category("Behavior")]
        public event EventHandler<ValueChangedEventArgs> CurrentFormChanged;

        /// <summary>
        /// Raises the <see cref="UIManager.CurrentFormChanged"/> event.
        /// This event is raised when the CurrentForm has changed.
        /// </summary>
        /// <param name="e">
        /// Event data for the event.
        /// </param>
        private void OnCurrentFormChanged(ValueChangedEventArgs e)
        {
            // The event is raised only when at least one handler is subscribed.
            if (CurrentFormChanged != null)
            {
                CurrentFormChanged(this, e);
            }
        }

        /// <summary>
        /// Raises the <see cref="UIManager.CurrentFormChanged"/> event.
        /// </summary>
        /// <param name="oldForm">
        /// The previous form
        /// </param>
        /// <param name="newForm">
        /// The new current form
        /// </param>
        public void OnCurrentFormChanged(UIFormBase oldForm, UIFormBase newForm)
        {
            // An event can only be invoked from inside its declaring class. This public method is
            // the entry point for code outside UIManager that tracks form changes to raise
            // CurrentFormChanged.
            var e = new ValueChangedEventArgs(oldForm, newForm);

            OnCurrentFormChanged(e);
        }

        #endregion // Events

        #region IServiceProvider Members

        /// <summary>
        /// Returns null for a type that was never registered. A null serviceType makes
        /// Dictionary.TryGetValue throw ArgumentNullException.
        /// </summary>
        public object GetService(Type serviceType)
        {
            object service = null;
            _services.TryGetValue(serviceType, out service);
            return service;
        }

        internal void RegisterService(Type service, object instance)
        {
            // Registering the same type again replaces the earlier instance rather than failing.
            _services[service] = instance;
        }

        #endregion



        #region WaitStatus Methods
        /// <summary>
        /// Enables the wait status on the current <see cref="UIManager"/>
        /// </summary>
        public virtual void EnableWaitStatus()
        {
            // Only the outermost call sets the wait cursor, so nested callers share one cursor.
            // Every call must be matched by exactly one DisableWaitStatus.
            if (_waitStatusSemaphore == 0)
            {
                Mouse.OverrideCursor = Cursors.Wait;
            }
            // Example: two Enable calls bring the count to 2. One Disable leaves it at 1 and the
            // cursor stays. The second Disable reaches 0 and clears it.
            _waitStatusSemaphore++;
        }

        /// <summary>
        /// Disables wait service
        /// </summary>
        public virtual void DisableWaitStatus()
        {
            // The cursor is cleared only when the count returns exactly to zero, that is, when the
            // last matching Enable is undone.
            _waitStatusSemaphore--;
            if (_waitStatusSemaphore == 0)
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Turns the wait status on now and queues its removal at ContextIdle priority. That
        /// priority runs after pending input, layout, render and background work, so the wait state
        /// lasts until the dispatcher has drained that work. Call from the UI thread:
        /// Dispatcher.CurrentDispatcher belongs to the calling thread.
        /// </summary>
        public void ShowWaitStatus()
        {
            // While a removal is already queued, further calls do nothing. This keeps exactly one
            // Enable paired with one queued Disable.
            if (_showWaitStatusOperation == null)
            {
                Dispatcher dispatcher = Dispatcher.CurrentDispatcher;
                // A dispatcher that is shutting down or has shut down would not run the queued
                // callback, and the Enable below would never be undone. In that case nothing is
                // enabled at all.
                if (dispatcher != null && !dispatcher.HasShutdownStarted && !dispatcher.HasShutdownFinished)
                {
                    Wait.EnableWaitStatus();

                    _showWaitStatusOperation = Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.ContextIdle,
                        new System.Action(() =>
                    {
                        // The field is cleared before disabling, so a ShowWaitStatus call made
                        // during or after this callback can schedule a new cycle.
                        _showWaitStatusOperation = null;
                        Wait.DisableWaitStatus();
                    }));
                }
            }
        }
        #endregion
    }
}
