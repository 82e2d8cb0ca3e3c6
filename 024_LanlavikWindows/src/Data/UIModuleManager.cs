#define CODE_ANALYSIS

namespace Lanlavik.Windows.Data {
    #region Using Directives

    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Data.FormatState;
    using Lanlavik.Windows.Commands;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Media;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Threading;
    using IEditableObject = Lanlavik.Data.IEditableObject;

    #endregion

    /// <summary>
    /// Implementation of a DependencyObject model by objects that makes the management of the commands in a form.
    /// </summary>
    /// 
    /// <remarks>
    /// <para>
    /// The mission of this class is to take in charge all command applied to a data editing controls.
    /// A instance of this class is associated to an object (model of data) that implements <see cref="Lanlavik.Data.IEditableObject"/>.
    /// </para>
    /// <para>
    /// This class implements commands management with partly synchronous pattern.
    /// </para>
    /// <para>
    /// The commands are defines in <see cref="Lanlavik.Windows.Data.UIModuleManager"/>.
    /// </para>
    /// </remarks>
    public class UIModuleManager :
        DependencyObject
    {
        #region Fields ( Commands )

        static UIDelegateCommand _appendCommand;

        static DelegateCommand _appendLocalCommand;

        static UIDelegateCommand _cancelCommand;

        static UIDelegateCommand _deleteCommand;

        static DelegateCommand _deleteLocalCommand;

        static UIDelegateCommand _firstCommand;

        static UIDelegateCommand _lastCommand;

        static UIDelegateCommand _loadCommand;

        static UIDelegateCommand _pasteInExcelCommand;

        static UIDelegateCommand _groupedTypingCommand;

        static DelegateCommand<UserControl> _loadFormatStateCommand;

        static UIDelegateCommand _nextCommand;

        static UIDelegateCommand _postCommand;

        static UIDelegateCommand _previousCommand;

        static UIDelegateCommand _refreshCommand;

        static UIDelegateCommand _saveCommand;

        static DelegateCommand<UserControl> _saveFormatStateCommand;

        #endregion

        /// <summary>
        /// .State d'une opération d'ajout d'une ligne dans une grille de données en cours d'exécution
        /// </summary>
        private static readonly State AppendExecutedState = new State("AppendExecuted");

        /// <summary>
        /// .State d'une opération de suppression d'une ligne dans une grille de données en cours d'exécution
        /// </summary>
        private static readonly State DeleteExecutedState = new State("DeleteExecuted");

        #region Fields (Dependency Properties)

        /// <summary>
        /// <em>DependencyProperty</em> permettant de savoir si le module VMLogique est en lecture seule.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
            "IsReadOnly",
            typeof(bool),
            typeof(UIModuleManager),
            new UIPropertyMetadata(false)
        );

        #endregion

        #region Fields (Value Converters)

        /// <summary>
        /// Value converter used by the UIForm to indicated the visibility of the navigator
        /// </summary>
        public static IValueConverter EditableStateToVisibilityConverter = new EditableStateToVisibilityConverterClass();

        #endregion

        #region Fields

        /// <summary>
        /// CommandBindings prédéfinis
        /// </summary>
        /// <remarks>
        /// Les CommandBinding sont partagés entre tous les UserControls connectés par le UIModuleManager.
        /// Les UserControls les utilisent via la méthode <see cref="UIModuleManager.RegisterUserInterface"/>.
        /// </remarks>
        readonly CommandBindingCollection _commandBindings;

        /// <summary>
        /// CommandBindings ajoutés par le développeur
        /// </summary>
        /// <remarks>
        /// Les CommandBinding sont partagés entre tous les UserControls connectés par le UIModuleManager.
        /// Les UserControls les utilisent via la méthode <see cref="UIModuleManager.RegisterUserInterface"/>.
        /// </remarks>
        CommandBindingCollection _customCommandBindings;

        /// <summary>
        /// Usine à <see cref="Lanlavik.Data.EditableAdapter"/> du manager
        /// </summary>
        EditableAdapterFactory _editableAdapterFactory;

        HashSet<UserControl> _userInterfaces = new HashSet<UserControl>();

        IUIModule _UIModule;

        #endregion

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="UIModuleManager"/>.
        /// </summary>
        public UIModuleManager() {
            // Initialisation de CommandBindings de base
            CommandBindingCollection commandBindings = new CommandBindingCollection();

            // Ok
            commandBindings.Add(
                new CommandBinding(UICommands.Ok, CommandBinding_Host_Ok_Executed, CommandBinding_Host_Ok_CanExecute)
            );

            // Cancel
            commandBindings.Add(
                new CommandBinding(UICommands.Cancel, CommandBinding_Host_Cancel_Executed, CommandBinding_Host_Cancel_CanExecute)
            );

            // Assignation de la propriété
            _commandBindings = commandBindings;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UIModuleManager"/> class.
        /// </summary>
        /// <param name="uiModule">Traitement MVVM de logique principal de la fenêtre</param>
        public UIModuleManager(IUIModule uiModule)
            : this() {
            UIModule = uiModule;
        }

        #region Commands

        /// <summary>
        /// Commande Append
        /// </summary>
        /// <remarks>
        /// <para>Cette commande a besoin d'avoir dans chaque contrôle qui l'utilise une ressource définissant CommandBinding pour pouvoir fonctionner.</para>
        /// <para>Les informations requises dans la ressource sont les suivantes:</para>
        /// <para> - la méthode de résolution du <see cref="ActionBuilder"/> ;</para>
        /// <para> - la méthode de mise à l'état disponible ou non du <see cref="ActionBuilder"/>.</para>
        /// </remarks>
        public static UIDelegateCommand AppendCommand {
            get {
                // Each command is created on first access and then shared by every manager. Its
                // handlers resolve the right manager from the command parameter.
                if (_appendCommand == null) {
                    _appendCommand = new UIDelegateCommand("AppendCommand", typeof(UIModuleManager), AppendCommand_Executed, AppendCommand_CanExecute);
                }

                return _appendCommand;
            }
        }

        /// <summary>
        /// Commande Append
        /// </summary>
        /// <remarks>
        /// <para>Cette commande a besoin d'avoir dans chaque contrôle qui l'utilise une ressource définissant CommandBinding pour pouvoir fonctionner.</para>
        /// <para>Les informations requises dans la ressource sont les suivantes:</para>
        /// <para> - la méthode de résolution du <see cref="ActionBuilder"/> ;</para>
        /// <para> - la méthode de mise à l'état disponible ou non du <see cref="ActionBuilder"/>.</para>
        /// </remarks>
        internal static DelegateCommand AppendLocalCommand {
            get {
                if (_appendLocalCommand == null) {
                    _appendLocalCommand = new DelegateCommand("AppendLocalCommand", typeof(UIModuleManager), AppendLocalCommand_Executed, AppendLocalCommand_CanExecute);
                }

                return _appendLocalCommand;
            }
        }

        /// <summary>
        /// Commande Cancel
        /// </summary>
        /// <remarks>
        /// <para>Cette commande a besoin d'avoir dans chaque contrôle qui l'utilise une ressource définissant CommandBinding pour pouvoir fonctionner.</para>
        /// <para>Les informations requises dans la ressource sont les suivantes:</para>
        /// <para> - la méthode de résolution du <see cref="ActionBuilder"/> ;</para>
        /// <para> - la méthode de mise à l'état disponible ou non du <see cref="ActionBuilder"/>.</para>
        /// </remarks>
        public static UIDelegateCommand CancelCommand {
            get {
                if (_cancelCommand == null) {
                    _cancelCommand = new UIDelegateCommand("CancelCommand", typeof(UIModuleManager), CancelCommand_Executed, CancelCommand_CanExecute);
                    // Cancel and Delete are both registered with CommandSourceHelper as cancel
                    // commands when they are created.
                    CommandSourceHelper.RegisterCancelCommand(_cancelCommand);
                }

                return _cancelCommand;
            }
        }

        /// <summary>
        /// Commande DeleteCommand
        /// </summary>
        /// <remarks>
        /// <para>Cette commande a besoin d'avoir dans chaque contrôle qui l'utilise une ressource définissant CommandBinding pour pouvoir fonctionner.</para>
        /// <para>Les informations requises dans la ressource sont les suivantes:</para>
        /// <para> - la méthode de résolution du <see cref="ActionBuilder"/> ;</para>
        /// <para> - la méthode de mise à l'état disponible ou non du <see cref="ActionBuilder"/>.</para>
        /// </remarks>
        public static UIDelegateCommand DeleteCommand {
            get {
                if (_deleteCommand == null) {
                    _deleteCommand = new UIDelegateCommand(
                        "DeleteCommand",
                        typeof(UIModuleManager),
                        DeleteCommand_Executed,
                        DeleteCommand_CanExecute
                    );
                    CommandSourceHelper.RegisterCancelCommand(_deleteCommand);
                }

                return _deleteCommand;
            }
        }

        /// <summary>
        /// Commande DeleteCommand
        /// </summary>
        internal static DelegateCommand DeleteLocalCommand {
            get {
                if (_deleteLocalCommand == null) {
                    _deleteLocalCommand = new DelegateCommand("DeleteLocalCommand", typeof(UIModuleManager), DeleteLocalCommand_Executed, DeleteLocalCommand_CanExecute);
                }
                return _deleteLocalCommand;
            }
        }

        /// <summary>
        /// Commande First
        /// </summary>
        /// <remarks>
        /// <para>Cette commande a besoin d'avoir dans chaque contrôle qui l'utilise une ressource définissant CommandBinding pour pouvoir fonctionner.</para>
        /// <para>Les informations requises dans la ressource sont les suivantes:</para>
        /// <para> - la méthode de résolution du <see cref="ActionBuilder"/> ;</para>
        /// <para> - la méthode de mise à l'état disponible ou non du <see cref="ActionBuilder"/>.</para>
        /// </remarks>
        public static UIDelegateCommand FirstCommand {
            get {
                if (_firstCommand == null) {
                    _firstCommand = new UIDelegateCommand("FirstCommand", typeof(UIModuleManager), FirstCommand_Executed, FirstCommand_CanExecute);
                }

                return _firstCommand;
            }
        }

        /// <summary>
        /// Commande Last
        /// </summary>
        /// <remarks>
        /// <para>Cette commande a besoin d'avoir dans chaque contrôle qui l'utilise une ressource définissant CommandBinding pour pouvoir fonctionner.</para>
        /// <para>Les informations requises dans la ressource sont les suivantes:</para>
        /// <para> - la méthode de résolution du <see cref="ActionBuilder"/> ;</para>
        /// <para> - la méthode de mise à l'état disponible ou non du <see cref="ActionBuilder"/>.</para>
        /// </remarks>
        public static UIDelegateCommand LastCommand {
            get {
                if (_lastCommand == null) {
                    _lastCommand = new UIDelegateCommand("LastCommand", typeof(UIModuleManager), LastCommand_Executed, LastCommand_CanExecute);
                }

                return _lastCommand;
            }
        }

        /// <summary>
        /// Commande Load
        /// </summary>
        /// <remarks>
        /// <para>Cette commande a besoin d'avoir dans chaque contrôle qui l'utilise une ressource définissant CommandBinding pour pouvoir fonctionner.</para>
        /// <para>Les informations requises dans la ressource sont les suivantes:</para>
        /// <para> - la méthode de résolution du <see cref="ActionBuilder"/> ;</para>
        /// <para> - la méthode de mise à l'état disponible ou non du <see cref="ActionBuilder"/>.</para>
        /// </remarks>
        public static UIDelegateCommand LoadCommand {
            get {
                if (_loadCommand == null) {
                    _loadCommand = new UIDelegateCommand("LoadCommand", typeof(UIModuleManager), LoadCommand_Executed, LoadCommand_CanExecute);
                }

                return _loadCommand;
            }
        }

        /// <summary>
        /// Commande PasteInExcel
        /// </summary>
        /// <remarks>
        /// <para>Cette commande a besoin d'avoir dans chaque contrôle qui l'utilise une ressource définissant CommandBinding pour pouvoir fonctionner.</para>
        /// <para>Les informations requises dans la ressource sont les suivantes:</para>
        /// <para> - la méthode de résolution du <see cref="ActionBuilder"/> ;</para>
        /// <para> - la méthode de mise à l'état disponible ou non du <see cref="ActionBuilder"/>.</para>
        /// </remarks>
        public static UIDelegateCommand PasteInExcelCommand {
            get {
                if (_pasteInExcelCommand == null) {
                    _pasteInExcelCommand = new UIDelegateCommand("PasteInExcelCommand", typeof(UIModuleManager), PasteInExcelCommand_Executed, PasteInExcelCommand_CanExecute);
                }

                return _pasteInExcelCommand;
            }
        }

        /// <summary>
        /// Commande GroupedTyping
        /// </summary>
        /// <remarks>
        /// <para>Cette commande a besoin d'avoir dans chaque contrôle qui l'utilise une ressource définissant CommandBinding pour pouvoir fonctionner.</para>
        /// <para>Les informations requises dans la ressource sont les suivantes:</para>
        /// <para> - la méthode de résolution du <see cref="ActionBuilder"/> ;</para>
        /// <para> - la méthode de mise à l'état disponible ou non du <see cref="ActionBuilder"/>.</para>
        /// </remarks>
        public static UIDelegateCommand GroupedTypingCommand {
            get {
                if (_groupedTypingCommand == null) {
                    _groupedTypingCommand = new UIDelegateCommand("GroupedTypingCommand", typeof(UIModuleManager), GroupedTypingCommand_Executed, GroupedTypingCommand_CanExecute);
                }

                return _groupedTypingCommand;
            }
        }

        /// <summary>
        /// Internal RoutedCommand
        /// </summary>
        /// <remarks>
        /// <para>Cette commande a besoin d'avoir dans chaque contrôle qui l'utilise une ressource définissant CommandBinding pour pouvoir fonctionner.</para>
        /// <para> - la méthode de résolution du <see cref="ActionBuilder"/> ;</para>
        /// </remarks>
        public static DelegateCommand<UserControl> LoadFormatStateCommand {
            get {
                if (_loadFormatStateCommand == null) {
                    _loadFormatStateCommand = new DelegateCommand<UserControl>("LoadFormatStateCommand", typeof(UIModuleManager), LoadFormatStateCommand_Executed);
                }
                return _loadFormatStateCommand;
            }
        }

        /// <summary>
        /// Commande Next
        /// </summary>
        /// <remarks>
        /// <para>Cette commande a besoin d'avoir dans chaque contrôle qui l'utilise une ressource définissant CommandBinding pour pouvoir fonctionner.</para>
        /// <para>Les informations requises dans la ressource sont les suivantes:</para>
        /// <para> - la méthode de résolution du <see cref="ActionBuilder"/> ;</para>
        /// <para> - la méthode de mise à l'état disponible ou non du <see cref="ActionBuilder"/>.</para>
        /// </remarks>
        public static UIDelegateCommand NextCommand {
            get {
                if (_nextCommand == null) {
                    _nextCommand = new UIDelegateCommand("NextCommand", typeof(UIModuleManager), NextCommand_Executed, NextCommand_CanExecute);
                }

                return _nextCommand;
            }
        }

        /// <summary>
        /// Commande Post
        /// </summary>
        /// <remarks>
        /// <para>Cette commande a besoin d'avoir dans chaque contrôle qui l'utilise une ressource définissant CommandBinding pour pouvoir fonctionner.</para>
        /// <para>Les informations requises dans la ressource sont les suivantes:</para>
        /// <para> - la méthode de résolution du <see cref="ActionBuilder"/> ;</para>
        /// <para> - la méthode de mise à l'état disponible ou non du <see cref="ActionBuilder"/>.</para>
        /// </remarks>
        public static UIDelegateCommand PostCommand {
            get {
                if (_postCommand == null) {
                    _postCommand = new UIDelegateCommand("PostCommand", typeof(UIModuleManager), PostCommand_Executed, PostCommand_CanExecute);
                }

                return _postCommand;
            }
        }

        /// <summary>
        /// Commande Previous
        /// </summary>
        /// <remarks>
        /// <para>Cette commande a besoin d'avoir dans chaque contrôle qui l'utilise une ressource définissant CommandBinding pour pouvoir fonctionner.</para>
        /// <para>Les informations requises dans la ressource sont les suivantes:</para>
        /// <para> - la méthode de résolution du <see cref="ActionBuilder"/> ;</para>
        /// <para> - la méthode de mise à l'état disponible ou non du <see cref="ActionBuilder"/>.</para>
        /// </remarks>
        public static UIDelegateCommand PreviousCommand {
            get {
                if (_previousCommand == null) {
                    _previousCommand = new UIDelegateCommand("PreviousCommand", typeof(UIModuleManager), PreviousCommand_Executed, PreviousCommand_CanExecute);
                }

                return _previousCommand;
            }
        }

        /// <summary>
        /// Commande Refresh
        /// </summary>
        /// <remarks>
        /// <para>Cette commande a besoin d'avoir dans chaque contrôle qui l'utilise une ressource définissant CommandBinding pour pouvoir fonctionner.</para>
        /// <para>Les informations requises dans la ressource sont les suivantes:</para>
        /// <para> - la méthode de résolution du <see cref="ActionBuilder"/> ;</para>
        /// <para> - la méthode de mise à l'état disponible ou non du <see cref="ActionBuilder"/>.</para>
        /// </remarks>
        public static UIDelegateCommand RefreshCommand {
            get {
                if (_refreshCommand == null) {
                    _refreshCommand = new UIDelegateCommand("RefreshCommand", typeof(UIModuleManager), RefreshCommand_Executed, RefreshCommand_CanExecute);
                }

                return _refreshCommand;
            }
        }

        /// <summary>
        /// Commande Save
        /// </summary>
        /// <remarks>
        /// <para>Cette commande a besoin d'avoir dans chaque contrôle qui l'utilise une ressource définissant CommandBinding pour pouvoir fonctionner.</para>
        /// <para>Les informations requises dans la ressource sont les suivantes:</para>
        /// <para> - la méthode de résolution du <see cref="ActionBuilder"/> ;</para>
        /// <para> - la méthode de mise à l'état disponible ou non du <see cref="ActionBuilder"/>.</para>
        /// </remarks>
        public static UIDelegateCommand SaveCommand {
            get {
                if (_saveCommand == null) {
                    _saveCommand = new UIDelegateCommand("SaveCommand", typeof(UIModuleManager), SaveCommand_Executed, SaveCommand_CanExecute);
                }

                return _saveCommand;
            }
        }

        /// <summary>
        /// Internal RoutedCommand
        /// </summary>
        /// <remarks>
        /// <para>Cette commande a besoin d'avoir dans chaque contrôle qui l'utilise une ressource définissant CommandBinding pour pouvoir fonctionner.</para>
        /// <para> - la méthode de résolution du <see cref="ActionBuilder"/> ;</para>
        /// <para> - la méthode de mise à l'état disponible ou non du <see cref="ActionBuilder"/>.</para>
        /// </remarks>
        public static DelegateCommand<UserControl> SaveFormatStateCommand {
            get {
                if (_saveFormatStateCommand == null) {
                    _saveFormatStateCommand = new DelegateCommand<UserControl>("SaveFormatStateCommand", typeof(UIModuleManager), SaveFormatStateCommand_Executed);
                }
                return _saveFormatStateCommand;
            }
        }

        #endregion

        #region Dependency Property Accessors

        /// <summary>
        /// Obtient/Définit la valeur permettant de savoir si le module UI en lecture seule.
        /// </summary>
        public bool IsReadOnly {
            get {
                return (bool)GetValue(IsReadOnlyProperty);
            }
            set {
                SetValue(IsReadOnlyProperty, value);
            }
        }

        #endregion

        public IUIModule UIModule {
            get {
                return _UIModule;
            }
            internal set {
                // Null is refused before any state changes, so a failed set leaves the previous
                // module and its subscriptions in place.
                if (value == null) {
                    throw new ArgumentException("Impossible de valuer à null cette propriété");
                }

                // The old module's critical-state event is unhooked before the swap. Otherwise the
                // old module keeps this manager alive and can still close the forms it now shows.
                // Assigning the same module again skips the unhook, but the handler is added a
                // second time below.
                if (_UIModule != null && _UIModule != value) { // Suppression des références circulaires
                    ((IUIModuleInternal)_UIModule).IsCriticalStateChanging -= UIFormBase_IsCriticalStateChanging;
                }

                _UIModule = value;

                // Placement du operation state stack dans l'EntityAdapter du viewModel
                _editableAdapterFactory = CreateAdapterFactory();
                _editableAdapterFactory.NeedAdapterTypes += _editableAdapterFactory_NeedAdapterTypes;
                _UIModule.InitializeAdapterFactory(_editableAdapterFactory);
                // Abonnement a l'evenement IsCriticalStateChanging
                ((IUIModuleInternal)_UIModule).IsCriticalStateChanging += UIFormBase_IsCriticalStateChanging;
            }
        }

        private IUIModuleInternal UIModuleInternal {
            get {
                return UIModule as IUIModuleInternal;
            }
        }

        #region Tools (Building)

        private EditableAdapterFactory CreateAdapterFactory() {
            return ((IUIModuleInternal)UIModule).CreateAdapterFactory();
        }

        #endregion

        private bool OnPreviewCommandCanExecute(ICommand command, object parameter) {
            PreviewCommandEventArgs e = new PreviewCommandEventArgs(command, UIModule, parameter);

            if (PreviewCommandCanExecute != null) {
                PreviewCommandCanExecute(this, e);
            }

            return e.CanExecute;
        }

        public event EventHandler<PreviewCommandEventArgs> PreviewCommandCanExecute;

        internal virtual bool OnPreviewCommandExecuted(ICommand command, object parameter) {
            PreviewCommandEventArgs e = new PreviewCommandEventArgs(command, UIModule, parameter);

            if (PreviewCommandExecuted != null) {
                PreviewCommandExecuted(this, e);
            }

            return e.CanExecute;
        }

        public event EventHandler<PreviewCommandEventArgs> PreviewCommandExecuted;

        internal HashSet<UserControl> UserInterfaces {
            get { return _userInterfaces; }
        }

        /// <summary>
        /// Connecte le contrôle utilisateur <see cref="UserControl"/> a l'instance du manager.
        /// </summary>
        /// 
        /// <param name="userInterface">Instance du contrôle utilisateur.</param>
        /// 
        /// <exception cref="ArgumentNullException">Le paramètre <paramref name="userInterface"/> est null.</exception>
        /// 
        /// <remarks>
        /// L'appelle de cette méthode synchronise d'une part les CommandBindings et d'autre part la propriété DataContext du contrôle utilisateur par rapport au manager.
        /// Elle permet la résolution des commandes du contrôle utilisateur et positionne une ressource sur le DataContext du contrôle utistateru pour qu'il trouve l'objet BLL (VMFormLogique) destiné a déclencher la logique correspondant à la commande.
        /// </remarks>
        public void RegisterUserInterface(UserControl userInterface) {
            if (object.ReferenceEquals(userInterface, null)) {
                throw new ArgumentNullException("userInterface", "UserControl argument can not be null");
            }


            // A control already in the set is ignored, so bindings, handlers and the DataContext
            // are never attached twice.
            if (!_userInterfaces.Contains(userInterface)) {
                _userInterfaces.Add(userInterface);
                foreach (CommandBinding commamdBinding in _commandBindings) {
                    userInterface.CommandBindings.Add(commamdBinding);
                }
                // Custom bindings are requested from NeedCommandBindings only once, on the first
                // registration. Later subscribers to that event do not affect forms registered
                // afterwards, and every form shares the same binding instances.
                if (_customCommandBindings == null) {
                    _customCommandBindings = GetCommandBindings();
                }
                foreach (CommandBinding customCommandBinding in _customCommandBindings) {
                    userInterface.CommandBindings.Add(customCommandBinding);
                }

                var uiModuleInternal = _UIModule as IUIModuleInternal;
                // IsModifying is bound only when the module asks for edit notification. With
                // NotNotifyEditing the form's IsModifying stays at its default.
                if (uiModuleInternal != null && !uiModuleInternal.Options.Contains(UIModuleBaseOptions.NotNotifyEditing)) {
                    System.Windows.Data.Binding isModifyingBinding = new System.Windows.Data.Binding("IsModifying");
                    isModifyingBinding.Source = _UIModule;
                    userInterface.SetBinding(Host.UIManager.IsModifyingProperty, isModifyingBinding);
                }

                UIFormBase uiFormBase = userInterface as UIFormBase;
                if (uiFormBase != null) {
                    uiFormBase.Closing += UserInterface_Closing;
                    // If the form is already loaded, its layout is restored now. Otherwise the
                    // restore waits for Loaded, and that handler removes itself after its first
                    // run.
                    if (uiFormBase.IsLoaded) {
                        OnLoadFormatState(new ExecutedEventArgs(uiFormBase));
                    }
                    else {
                        uiFormBase.Loaded += UserInterface_Loaded;
                    }
                    // On valorise la propriété DataContext du UIForm
                    uiModuleInternal.AfterRegisterUserInterfaces(userInterface);
                }

                var uiComboBox = userInterface as UIComboBoxLookupContainerBase;
                if (uiComboBox != null) {
                    if (uiComboBox.IsLoaded) {
                        OnLoadFormatState(new ExecutedEventArgs(uiComboBox));
                    }
                    else {
                        uiComboBox.Loaded += UserInterface_Loaded;
                    }
                }
                // Remonté des DataContext
                userInterface.DataContext = _UIModule;

                // The current critical state is applied right away. A form registered while the
                // module is already critical is queued for closing at once, without waiting for a
                // state change.
                UIFormBase_IsCriticalStateChanging(userInterface, new CriticalStateEventArgs { Value = _UIModule.IsCriticalState });
            }
        }

        /// <summary>
        /// Detect IsCriticalState Changing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// We need to close the UIForm in critical state
        /// If the value of the IsCriticalState is true and then the current window is close
        /// In BeginInvoke in order to OnLoadFormState to be execute before
        /// </remarks>
        private void UIFormBase_IsCriticalStateChanging(object sender, CriticalStateEventArgs e) {
            // Only a change to true acts; a change back to false leaves the forms open. The close
            // is queued at Loaded priority, so a format-state load already started for a form runs
            // before the form closes. The set is copied first because each Close can unregister
            // its form and change the set. Going from last to first means earlier-registered forms
            // close last.
            if (e.Value) {
                Dispatcher.CurrentDispatcher.BeginInvoke(
                        (System.Action)(() => {
                            var userInterfacesArray = _userInterfaces.ToList();
                            for (int index = userInterfacesArray.Count - 1; index >= 0; index--) {
                                UIFormBase uiForm = userInterfacesArray[index] as UIFormBase;
                                if (uiForm != null) {
                                    uiForm.Close();
                                }
                            }
                        }),
                        DispatcherPriority.Loaded);
            }
        }

        private void UserInterface_Loaded(object sender, RoutedEventArgs e) {
            FrameworkElement frameworkElement = (FrameworkElement)sender;
            OnLoadFormatState(new ExecutedEventArgs(frameworkElement));
            frameworkElement.Loaded -= UserInterface_Loaded;
        }

        /// <summary>
        /// Déconnecte le contrôle utilisateur <see cref="UserControl"/> a l'instance du manager.
        /// </summary>
        /// 
        /// <param name="userInterface">Instance du contrôle utilisateur.</param>
        internal void UnregisterUserInterface(UserControl userInterface) {
            if (userInterface == null) {
                throw new ArgumentNullException("userInterface", "UserControl can not be null");
            }

            // Remove returns false for a control that was never registered, and then nothing is
            // detached.
            if (_userInterfaces.Remove(userInterface)) {
                // Clearing the DataContext first stops GetModuleManager from resolving this
                // manager through the control while its bindings are being removed.
                userInterface.DataContext = null;

                foreach (CommandBinding commamdBinding in _commandBindings) {
                    userInterface.CommandBindings.Remove(commamdBinding);
                }
                if (_customCommandBindings != null) {
                    foreach (CommandBinding customCommandBinding in _customCommandBindings) {
                        userInterface.CommandBindings.Remove(customCommandBinding);
                    }
                }

                UIFormBase uiFormBase = userInterface as UIFormBase;
                if (uiFormBase != null) {
                    uiFormBase.Closing -= UserInterface_Closing;
                    uiFormBase.Loaded -= UserInterface_Loaded;
                    var uiModuleInternal = UIModuleInternal;
                    if (uiModuleInternal != null) {
                        uiModuleInternal.AfterUnregisterUserInterfaces(userInterface);
                    }
                }

                var uiComboBox = userInterface as UIComboBoxLookupContainerBase;
                if (uiComboBox != null) {
                    uiComboBox.Loaded -= UserInterface_Loaded;
                }
            }
        }

        private void UserInterface_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            var module = UIModuleInternal;
            if (module != null) {
                // While the module is critical the form closes without a prompt and without saving
                // or cancelling edits.
                if (module.IsCriticalState) {
                    return;
                }
                // With NotNotifyEditing, the else branch silently cancels the pending edits
                // instead of asking the user.
                if (!module.Options.Contains(UIModuleBaseOptions.NotNotifyEditing)) {
                    bool needUpdate = module.IsModifying;
                    // The module may not report a change yet while the focused input still holds a
                    // value not pushed to its source. The focused bindings are checked so that
                    // value also triggers the prompt.
                    if (!needUpdate) {
                        var _bindExpressions = BindingHelper.GetBindingExpressionsOfFocusComponent();
                        needUpdate = BindingHelper.HasPropertyEditingOfInputFramework(this, _bindExpressions) && BindingHelper.NeedUpdateSource(_bindExpressions);
                    }
                    // In trace mode no prompt is shown and the form closes as is.
                    if (needUpdate && !DialogBox.IsTraceMode) {
                        // ValidationScopeStable answers Yes without a dialog, so closing always
                        // tries to save.
                        MessageBoxResult result = module.Options.Contains(UIModuleBaseOptions.ValidationScopeStable) ? MessageBoxResult.Yes : DialogBox.ShowApplyUpdates(UIModule.SaveRequestMessage);
                        var uiForm = sender as UIFormBase;

                        switch (result) {
                            case MessageBoxResult.Yes:
                                // The close is cancelled if the focused value cannot be pushed,
                                // the save fails, or any warning-level violation remains. When
                                // that happens the form keeps its previous desired result.
                                e.Cancel = !BindingHelper.UpdateSourceFromFocusedElement() || !SaveExecutedDefault(UIModule) || UIModuleInternal.HasViolation(BusinessViolationLevel.Warning) || UIModuleInternal.HasPropertiesViolation(BusinessViolationLevel.Warning);
                                if (!e.Cancel && uiForm != null) {
                                    uiForm.InternalDesiredResult = DialogResult.OK;
                                }
                                else {
                                    return;
                                }
                                break;
                            case MessageBoxResult.No:
                                // An exception from CancelEdit is shown to the user and keeps the
                                // form open.
                                if (!ShowExceptionOnAction(delegate { module.CancelEdit(); return true; })) {
                                    e.Cancel = true;
                                }
                                if (!e.Cancel && uiForm != null) {
                                    uiForm.InternalDesiredResult = DialogResult.Cancel;
                                }
                                else {
                                    return;
                                }
                                break;
                            case MessageBoxResult.Cancel:
                                e.Cancel = true;
                                break;
                            default:
                                // Only Yes, No and Cancel are expected from the prompt. Any other
                                // result throws during Closing.
                                throw new NotImplementedException();
                        }
                    }
                }
                else {
                    module.CancelEdit();
                }
            }
        }

        private void NeedAdapterTypes_internal(Type viewType, GetAdapterTypesEventArgs e, HashSet<Type> graph) {
            // The graph holds types already visited or already supplied, so cyclic references
            // between view types end the recursion, and each type is added once.
            if (graph.Contains(viewType)) {
                return;
            }

            graph.Add(viewType);
            e.AdapterTypes.Add(viewType);
            FieldInfo[] fis = viewType.GetFields(BindingFlags.FlattenHierarchy | BindingFlags.Public | BindingFlags.Static);
            // Fields are scanned from last to first. Each public static
            // IPropertyDescriptorTypeProvider field contributes its view type, and that type is
            // walked recursively.
            for (int i = fis.Length - 1; i >= 0; i--) {
                FieldInfo fi = fis[i];
                if (typeof(IPropertyDescriptorTypeProvider).IsAssignableFrom(fi.FieldType)) {
                    // A provider field holding null is skipped.
                    IPropertyDescriptorTypeProvider value = fi.GetValue(null) as IPropertyDescriptorTypeProvider;
                    if (value != null) {
                        Type type = value.GetViewType();
                        NeedAdapterTypes_internal(type, e, graph);
                    }
                }
            }
        }

        /// <summary>
        /// Gets all adapters used<br />
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _editableAdapterFactory_NeedAdapterTypes(object sender, GetAdapterTypesEventArgs e) {
            // Overrides add their types first. Those types, and the adapter side of each adapted
            // pair, seed the graph, so the reflective walk from the module's type does not add
            // them again.
            NeedAdapterTypes(e);
            HashSet<Type> graph = new HashSet<Type>();
            foreach (Type type in e.AdapterTypes) {
                graph.Add(type);
            }
            foreach (KeyValuePair<Type, Type> item in e.AdaptedAdapterPairTypes) {
                graph.Add(item.Value);
            }
            NeedAdapterTypes_internal(_UIModule.GetType(), e, graph);
        }

        protected virtual void NeedAdapterTypes(GetAdapterTypesEventArgs e) {
        }

        private bool IsUIModuleManagerCommand(ICommand command) {
            foreach (CommandBinding commandBinding in _commandBindings) {
                if (commandBinding.Command == command) {
                    return true;
                }
            }
            return false;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        internal static IEditableObject GetEditableObject(object source) {
            ICollectionView iCollectionView = GetCollectionView(source);
            if (iCollectionView != null) {
                // While a refresh is deferred, CurrentItem cannot be relied on, so the collection
                // itself is used as the editable object.
                if (CollectionViewHelper.GetIsRefreshDeferred(iCollectionView)) {
                    return iCollectionView.SourceCollection as IEditableObject;
                }
                return iCollectionView.CurrentItem as IEditableObject;
            }

            return source as IEditableObject;
        }

        /// <summary>
        /// Resolution order: the parameter as a module, then a module source's Module, then a
        /// key-gesture view's DataContext, resolved recursively. Returns null when none applies or
        /// when the module has no manager.
        /// </summary>
        protected static UIModuleManager GetModuleManager(Object parameter) {
            if (parameter == null) {
                return null;
            }

            IUIModule uiModule = parameter as IUIModule;

            // A module source whose Module is null makes the method return null.
            if (uiModule == null) { // Si le DataContext n'est pas le module on espère qu'il a une propritété Module de type IUIModule.
                IUIModuleSource moduleSource = parameter as IUIModuleSource;

                if (moduleSource == null) { // C'est que le DataContext est de type UIDataManager
                    IViewKeyGesture viewKeyGesture = parameter as IViewKeyGesture;
                    if (viewKeyGesture != null) {
                        return GetModuleManager(viewKeyGesture.DataContext);
                    }

                    return null;
                }

                uiModule = moduleSource.Module;
            }

            if (uiModule != null) {
                UIModuleManager uiModuleManager = uiModule.Manager;

                if (uiModuleManager != null) {
                    return uiModuleManager;
                }
            }
            return null;
        }

        private static ICollectionView GetCollectionView(object source) {
            if (source != null) {
                ICollectionView collectionView = source as ICollectionView;
                if (collectionView != null) {
                    return collectionView;
                }

                // Any non-null object gets WPF's default view. A view wrapping a single object
                // comes back too, so null here does not mean the source is not a list.
                return CollectionViewSource.GetDefaultView(source);
            }

            return null;
        }

        #region PostCommand

        private static bool PostCommand_CanExecute(object parameter) {
            // A null parameter disables the command before any manager lookup.
            bool result = parameter != null;
            if (result) {
                UIModuleManager uiFormManager = GetModuleManager(parameter);
                // Cette ligne permet de recupérer le manager différent du context des bindings.
                // DataContext==parameter, UIModuleManager.GetModuleManager(parameter).DataContext != parameter
                result = uiFormManager != null && uiFormManager.KeyGesture_CanExecute(parameter, UIModuleManager.PostCommand) && uiFormManager.OnPreviewCommandCanExecute(UIModuleManager.PostCommand, parameter);
                if (result) {
                    result = uiFormManager.OnPostCanExecute(parameter);
                }
            }

            return result;
        }

        protected virtual bool OnPostCanExecute(object parameter) {
            IEditableObject iEditableObject = GetEditableObject(parameter);
            if (iEditableObject != null) {
                return iEditableObject.IsRecordable;
            }

            // Without an editable object, an empty list disables the command. Any non-list
            // parameter enables it.
            return !(parameter is IList) || ((IList)parameter).Count > 0;
        }

        private static void PostCommand_Executed(object parameter) {
            // Unlike the other commands, Post calls the push with true.
            if (!BindingHelper.UpdateSourceFromFocusedElement(true)) {
                return;
            }

            // CanExecute has already required a manager, so the manager is assumed to be non-null
            // here.
            UIModuleManager manager = GetModuleManager(parameter);
            if (manager.OnPreviewCommandExecuted(UIModuleManager.PostCommand, parameter)) {
                manager.PostCommand_ExecutedInternal(new ExecutedEventArgs(parameter));
            }
        }

        private void PostCommand_ExecutedInternal(ExecutedEventArgs e) {
            // An override that returns true replaces the default EndEdit entirely.
            if (!OnPostExecuted(e)) {
                PostExecutedDefault(e.Parameter);
            }
        }

        protected virtual bool OnPostExecuted(ExecutedEventArgs e) {
            return false;
        }

        public void PostExecutedDefault(object source) {
            IEditableObject iEditableObject = GetEditableObject(source);
            if (iEditableObject != null) {
                ShowExceptionOnAction(
                   delegate {
                       iEditableObject.EndEdit();

                       return true;
                   }
                );
            }
            else if (source == null) {
                // cas ou l'objet editable ne peut pas etre resolu
                // par des moyens standards.
                EndEdit();
            }
        }

        #endregion

        #region SaveCommand

        private static bool SaveCommand_CanExecute(object parameter) {
            bool result = parameter != null;
            if (result) {
                UIModuleManager uiFormManager = GetModuleManager(parameter);
                // Cette ligne permet de recupérer le manager différent du context des bindings.
                // DataContext==parameter, UIModuleManager.GetModuleManager(parameter).DataContext != parameter
                result = uiFormManager != null && uiFormManager.OnSaveCanExecute(parameter);
            }

            return result;
        }

        protected virtual bool OnSaveCanExecute(object parameter) {
            return UIModule.IsRecordable;
        }

        private static void SaveCommand_Executed(object parameter) {
            if (!BindingHelper.UpdateSourceFromFocusedElement()) {
                return;
            }

            UIModuleManager uiFormManager = GetModuleManager(parameter);
            if (!uiFormManager.OnSaveExecuted(new ExecutedEventArgs(parameter))) {
                uiFormManager.SaveExecutedDefault(parameter);
            }
        }

        /// <summary>
        /// SaveFormatState
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnSaveFormatState(ExecutedEventArgs e) {
            UIFormBase uiForm = (UIFormBase)e.Parameter;
            // Récupération du FormatState mémorisé par la commande Cancel
            MainFormatState formatState = _savedFormatState ?? uiForm.FormatStateManager.GetFormatState();
            MainFormatState lastMainFormatState = UIFormatStateManager.GetFormatStateContext(uiForm);
            MainFormatState mainFormatStateToReference = UIFormatStateManager.GetAfterLoadFormatState(uiForm);

            // Si la propriété FormatStateMode est spécifiée alors  des FormatStates non explicitement mais matériellement différents sont sauvegardés
            if (uiForm.FormatStateSaveMode == FormatStateSaveMode.Systematic || ((mainFormatStateToReference != null || formatState.FormatStates.Count > 0) && !UIFormatStateManager.CompareFormatStates(formatState, mainFormatStateToReference))) {
                // Sizes are merged only when both layouts exist. A form saved without a post-load
                // reference keeps its own sizes.
                if (AreNotNull(formatState, mainFormatStateToReference)) {
                    UIFormatStateManager.MergeSizeOfUIForm(formatState, mainFormatStateToReference);
                }
                SaveFormatStateEventArgs ev = new SaveFormatStateEventArgs(formatState) { LastMainFormatState = lastMainFormatState };
                if (SaveFormatState != null) {
                    SaveFormatState(e.Parameter, ev);
                }
            }

            // The captured layout is cleared on every call, including when nothing was saved, so
            // it never leaks into a later save.
            _savedFormatState = null;
        }

        private static bool AreNotNull(MainFormatState formatState1, MainFormatState formatState2) {
            return formatState1 != null && formatState2 != null;
        }

        private static void SaveFormatStateCommand_Executed(UserControl parameter) {
            var manager = GetModuleManager(parameter);
            // Forms without a resolvable manager are skipped quietly. The load command below does
            // not make this check.
            if (manager != null) {
                manager.OnSaveFormatState(new ExecutedEventArgs(parameter));
            }
        }

        protected virtual bool OnSaveExecuted(ExecutedEventArgs e) {
            return false;
        }

        /// <summary>
        /// While this flag is true, a successful save leaves the module in edit. Clearing the flag
        /// ends that edit.
        /// </summary>
        bool _defferedEndEditOnSaveExecuted;

        internal bool DefferedEndEditOnSaveExecuted {
            get {
                return _defferedEndEditOnSaveExecuted;
            }
            set {
                if (_defferedEndEditOnSaveExecuted != value) {
                    _defferedEndEditOnSaveExecuted = value;
                    // Turning deferral off completes the end-edit that SaveExecutedDefault skipped
                    // while deferral was on. This is done only if the module is still editing.
                    if (!value) {
                        var uiModule = (IUIModuleInternal)UIModule;
                        if (uiModule.IsEditing) {
                            uiModule.EndEdit();
                            uiModule.ClearStates();
                        }
                    }
                }
            }
        }

        bool _isBeingSaved;

        internal bool IsBeingSaved {
            get {
                return _isBeingSaved;
            }
            set {
                _isBeingSaved = value;
            }
        }

        public bool SaveExecutedDefault(object sender) {
            var module = (IUIModuleInternal)UIModule;
            // A module with nothing to record skips the whole save, cancels any edit and reports
            // success.
            if (module.IsRecordable) {
                // A focused value that cannot be pushed to its source stops the save before any
                // state flag is set.
                if (!BindingHelper.UpdateSourceFromFocusedElement()) {
                    return false;
                }
                IsBeingSaved = true;
                bool _executed = false;
                // The business-result aggregation opens before the save flag is set and closes
                // after it is reset, by the nested finally blocks. Every early return still goes
                // through both blocks.
                module.BeginAggregateBusinessResult();
                try {
                    module.SetIsInSaveInternal(true);

                    try {
                        if (module.BeforeSaveExecuted()) {
                            // Validation exceptions are shown to the user and count as failure. A
                            // false result from Validate also stops the save.
                            if (!ShowExceptionOnAction(delegate { return module.Validate(CultureInfo.CurrentCulture); })) {
                                return false;
                            }

                            ExecutedEventArgs e = new ExecutedEventArgs(module);
                            // An InvalidOperationException thrown by a SaveExecuted handler is
                            // swallowed. The outcome then rests on whatever Success the arguments
                            // already hold.
                            try {
                                LaunchExecutedEvent(SaveExecuted, "SaveExecuted", sender, e);
                            }
                            catch (InvalidOperationException) {
                            }
                            if (e.Success) {
                                _executed = true;
                                // While DefferedEndEditOnSaveExecuted is true, the module stays in
                                // edit after a successful save until that flag is cleared.
                                if (module.IsEditing && !DefferedEndEditOnSaveExecuted) {
                                    module.EndEdit();
                                    module.ClearStates();
                                }
                            }
                            return e.Success;
                        }
                        else {
                            return false;
                        }
                    }
                    finally {
                        module.SetIsInSaveInternal(false);
                    }
                }
                finally {
                    module.EndAggregateBusinessResult();
                    // AfterSaveExecuted fires only after a successful save, once aggregation has
                    // ended, and before IsBeingSaved is reset.
                    if (_executed) {
                        LaunchExecutedEvent(AfterSaveExecuted, "AfterSaveExecuted", sender, new ExecutedEventArgs(module));
                    }
                    IsBeingSaved = false;
                }
            }
            ((System.ComponentModel.IEditableObject)module).CancelEdit();
            return true;
        }

        public event EventHandler<ExecutedEventArgs> SaveExecuted;

        [SuppressMessage("Microsoft.Naming", "CA1713:EventsShouldNotHaveBeforeOrAfterPrefix")]
        public event EventHandler<ExecutedEventArgs> AfterSaveExecuted;

        #endregion

        #region LoadCommand

        private static bool LoadCommand_CanExecute(object parameter) {
            bool result = parameter != null;
            if (result) {
                UIModuleManager uiFormManager = GetModuleManager(parameter);
                result = uiFormManager != null && uiFormManager.OnLoadCanExecute(parameter);
            }
            return result;
        }

        protected virtual bool OnLoadCanExecute(object parameter) {
            return true;
        }

        private static void LoadFormatStateCommand_Executed(UserControl parameter) {
            UIModuleManager manager = GetModuleManager(parameter);
            // No null check is made. A parameter without a resolvable manager throws here.
            manager.OnLoadFormatState(new ExecutedEventArgs(parameter));
        }

        protected virtual void OnLoadFormatState(ExecutedEventArgs e) {
            // Appel dans le code source du formulaire du handler LoadFormatState 
            LoadFormatStateEventArgs args = new LoadFormatStateEventArgs();
            MainFormatState mainFormatStateOrigin;
            // Without a LoadFormatState subscriber nothing is loaded, and no post-load reference
            // layout is recorded.
            if (LoadFormatState != null) {
                UIFormBase uiForm = e.Parameter as UIFormBase;
                UIComboBoxLookupContainerBase uiComboBox = e.Parameter as UIComboBoxLookupContainerBase;
                DependencyObject dobj = e.Parameter as DependencyObject;
                if (uiForm != null) {
                    mainFormatStateOrigin = uiForm.FormatStateManager.GetFormatState();
                }
                else {
                    if (uiComboBox != null) {
                        mainFormatStateOrigin = uiComboBox.FormatStateManager.GetFormatState();
                    }
                    else {
                        // Only forms and lookup combo containers carry a layout. Other parameters
                        // leave here, which also guarantees dobj is non-null below.
                        return;
                    }
                }
                args.MainFormatState = mainFormatStateOrigin;
                // The form's Id is stamped on the layout before handlers see it, so handlers can
                // find the stored layout by Id.
                args.MainFormatState.IdForm = dobj.GetValue(UIFormatStateManager.IdProperty) as string;
                LoadFormatState(e.Parameter, args);

                // Si args.MainFormatState n'a pas changé alors on construit à partir du'il
                // Ce cas peut arriver si l'abonné au LoadFormatState n'a fixé que args.MainFormatState.Formatstates
                if (args.MainFormatState == null || (args.MainFormatState == mainFormatStateOrigin && args.MainFormatState.FormatStates == null)) {
                    System.Console.WriteLine("An error as occurred while loading FormatStates : MainFormatState or MainFormatState.FormatStates is null");
                }
                else {
                    UIFormatStateManager.SetFormatStateContext(dobj, args.MainFormatState);
                }
                OnAfterLoadFormatState(this);
                dobj.Dispatcher.BeginInvoke(
                    DispatcherPriority.Render,
                    (System.Action)(() => {
                        MainFormatState mainFormatState;
                        if (uiForm != null) {
                            mainFormatState = uiForm.FormatStateManager.GetFormatState(false);
                        }
                        else {
                            if (uiComboBox != null) {
                                mainFormatState = uiComboBox.FormatStateManager.GetFormatState(false);
                            }
                            else {
                                throw new NotSupportedException();
                            }
                        }
                        //Lors du chargement les controls au chargement seront null et donc des grid et combobox seront généré par l'usine
                        //Donc il  faut merger les maisons de l'usine

                        if (AreNotNull(mainFormatState, args.MainFormatState)) {
                            // Sizes from the loaded layout are merged into the live layout before
                            // it is stored as the reference, so size changes from loading are not
                            // seen as differences.
                            UIFormatStateManager.MergeSizeOfUIForm(mainFormatState, args.MainFormatState);
                        }
                        UIFormatStateManager.SetAfterLoadFormatState(dobj, mainFormatState);
                    })
                );
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1713:EventsShouldNotHaveBeforeOrAfterPrefix")]
        public event EventHandler AfterLoadFormatState;

        /// <summary>
        /// OnAfterLoadFormatState
        /// </summary>
        /// <param name="sender"></param>
        private void OnAfterLoadFormatState(object sender) {
            if (AfterLoadFormatState != null) {
                AfterLoadFormatState(sender, EventArgs.Empty);
            }
        }

        private static void LoadCommand_Executed(object parameter) {
            if (!BindingHelper.UpdateSourceFromFocusedElement()) {
                return;
            }

            UIModuleManager uiFormManager = GetModuleManager(parameter);
            // A module with nothing to record has its edit cancelled first. The load then runs
            // only if the module is no longer editing.
            if (!uiFormManager.UIModuleInternal.IsRecordable) {
                uiFormManager.UIModuleInternal.CancelEdit();
            }
            if (!uiFormManager.UIModuleInternal.IsEditing) {
                uiFormManager.OnLoadExecuted(new ExecutedEventArgs(parameter));
            }
        }

        protected virtual bool OnLoadExecuted(ExecutedEventArgs e) {
            return false;
        }

        #endregion

        #region Tool (Edit)

        private void EndEdit() {
            ShowExceptionOnAction(
               delegate {
                   UIModule.EndEdit();

                   return true;
               }
            );
        }

        private void CancelEdit() {
            UIModule.CancelEdit();
        }

        #endregion

        #region CancelCommand

        private static bool CancelCommand_CanExecute(object parameter) {
            bool result = parameter != null;

            if (result) {
                UIModuleManager uiFormManager = GetModuleManager(parameter);
                // Cette ligne permet de recupérer le manager différent du context des bindings.
                // DataContext==parameter, UIModuleManager.GetModuleManager(parameter).DataContext != parameter
                result = uiFormManager != null && uiFormManager.KeyGesture_CanExecute(parameter, UIModuleManager.CancelCommand) && uiFormManager.OnPreviewCommandCanExecute(UIModuleManager.CancelCommand, parameter);
                if (result) {
                    result = uiFormManager.OnCancelCanExecute(parameter);
                }
            }

            return result;
        }

        protected virtual bool OnCancelCanExecute(object parameter) {
            IEditableObject iEditableObject = GetEditableObject(parameter);
            if (iEditableObject != null) {
                return iEditableObject.IsRecordable;
            }

            return !(parameter is IList) || ((IList)parameter).Count > 0;
        }

        private static void CancelCommand_Executed(object parameter) {
            UIModuleManager manager = GetModuleManager(parameter);
            if (manager.OnPreviewCommandExecuted(UIModuleManager.CancelCommand, parameter)) {
                ICollectionView view = GetCollectionView(parameter);
                object source = view != null ? view.CurrentItem : manager.GetObjectHandled(parameter);
                MessageBoxResult result;
                EditableAdapterBase editableAdapterBase = source as EditableAdapterBase;
                if (editableAdapterBase != null) {
                    string msg = string.Empty;
                    // This cast assumes every EditableAdapterBase is an OwnedBindableObjectBase of
                    // OwnedEditableObjectBase.
                    IListViewInternal owner = ((OwnedBindableObjectBase)editableAdapterBase).Owner as IListViewInternal;
                    if (owner != null) {
                        // Message precedence: the owning list's own message, then the
                        // multi-selection warning when more than one item is selected, then the
                        // adapter's own message.
                        msg = owner.OnRequestCancelMessage();
                        if (string.IsNullOrEmpty(msg) && owner.SelectedItemsForOperations.Count > 1) {
                            msg = Lanlavik.FrameworkResources.Instance.GetString("InputDataFramework.ShowMultipleCancelingWarning");
                        }
                    }
                    if (string.IsNullOrEmpty(msg)) {
                        msg = editableAdapterBase.CancelRequestMessage;
                    }
                    result = DialogBox.ShowCancelingWarning(msg);
                }
                else {
                    result = DialogBox.ShowCancelingWarning();
                }

                // The cancel runs only on an explicit Yes.
                if (result == MessageBoxResult.Yes) {
                    manager.CancelCommand_ExecutedInternal(new ExecutedEventArgs(parameter));
                }
            }
        }

        private void CancelCommand_ExecutedInternal(ExecutedEventArgs e) {
            if (!OnCancelExecuted(e)) {
                CancelExecutedDefault(e.Parameter);
            }
        }

        protected virtual bool OnCancelExecuted(ExecutedEventArgs e) {
            return false;
        }

        public void CancelExecutedDefault(object source) {
            ICollectionView iCollectionView = GetCollectionView(source);
            // The new-item placeholder is not editable, so it falls through to the source checks.
            if (iCollectionView != null && iCollectionView.CurrentItem != null && iCollectionView.CurrentItem != CollectionView.NewItemPlaceholder) {
                IEditableObject currentEditable = iCollectionView.CurrentItem as IEditableObject;
                if (currentEditable != null) {
                    currentEditable.CancelEdit();
                }
            }
            else {
                IEditableObject iEditableObject = source as IEditableObject;
                if (iEditableObject != null) {
                    iEditableObject.CancelEdit();
                }
                else if (source == null) {
                    // Only a null source cancels the whole module. A non-null source that is not
                    // editable is left untouched.
                    CancelEdit();
                }
            }
        }

        #endregion

        #region RefreshCommand

        private static bool RefreshCommand_CanExecute(object parameter) {
            bool result = parameter != null;
            if (result) {
                UIModuleManager uiFormManager = GetModuleManager(parameter);
                // Cette ligne permet de recupérer le manager différent du context des bindings.
                // DataContext==parameter, UIModuleManager.GetModuleManager(parameter).DataContext != parameter
                result = uiFormManager != null && uiFormManager.KeyGesture_CanExecute(parameter, UIModuleManager.RefreshCommand) && uiFormManager.OnPreviewCommandCanExecute(UIModuleManager.RefreshCommand, parameter) && uiFormManager.OnRefreshCanExecute(parameter);
            }
            return result;
        }

        protected virtual bool OnRefreshCanExecute(object parameter) {
            return true;
        }

        private static void RefreshCommand_Executed(object parameter) {
            UIModuleManager manager = GetModuleManager(parameter);
            if (manager.OnPreviewCommandExecuted(UIModuleManager.RefreshCommand, parameter)) {
                manager.OnRefreshExecuted(parameter);
            }
        }

        public event EventHandler<ExecutedEventArgs> RefreshExecuted;

        protected virtual bool OnRefreshExecuted(object parameter) {
            ExecutedEventArgs executeEventArgs = new ExecutedEventArgs(parameter);

            if (RefreshExecuted != null) {
                RefreshExecuted(this, executeEventArgs);
            }

            return executeEventArgs.Success;
        }

        #endregion
        
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static bool ShowExceptionOnAction(Func<bool> editAction) {
            if (editAction == null) {
                throw new ArgumentNullException("editAction");
            }

            try {
                return editAction();
            }
            catch (Exception ex) {
                // Exceptions judged critical propagate. All others become a warning dialog, or no
                // dialog when the message is empty, and return false.
                if (BindingHelper.ExceptionQualifier.IsCriticalException(ex)) {
                    throw;
                }
                if (!string.IsNullOrEmpty(ex.Message)) {
                    DialogBox.Warning(ex.Message);
                }
            }
            return false;
        }

        #region LocalDeleteCommand

        private static void DeleteLocalCommand_Executed(object parameter) {
            // If the focused context has no key-gesture view, the ordinary delete runs on the
            // parameter instead.
            if (!UIModuleManager.KeyGesture_ExecutedLocal(UIModuleManager.DeleteCommand, parameter)) {
                DeleteCommand_Executed(parameter);
            }
        }

        private static bool DeleteLocalCommand_CanExecute(object parameter) {
            bool result = parameter != null;
            if (result) {
                UIModuleManager uiFormManager = GetModuleManager(parameter);
                // Cette ligne permet de recupérer le manager différent du context des bindings.
                // DataContext==parameter, UIModuleManager.GetModuleManager(parameter).DataContext != parameter
                result = uiFormManager != null && uiFormManager.KeyGesture_CanExecuteLocal(UIModuleManager.DeleteCommand) && uiFormManager.DeleteCommand_CanExecuteInternal(parameter);
            }

            return result;
        }

        #endregion

        #region DeleteCommand

        private bool DeleteCommand_CanExecuteInternal(object parameter) {
            var uiFormManager = GetModuleManager(parameter);
            return uiFormManager.OnPreviewCommandCanExecute(UIModuleManager.DeleteCommand, parameter) && uiFormManager.OnDeleteCanExecute(parameter);
        }

        private static bool DeleteCommand_CanExecute(object parameter) {
            bool result = parameter != null;
            if (result) {
                UIModuleManager uiFormManager = GetModuleManager(parameter);
                // Cette ligne permet de recupérer le manager différent du context des bindings.
                // DataContext==parameter, UIModuleManager.GetModuleManager(parameter).DataContext != parameter
                result = uiFormManager != null && uiFormManager.KeyGesture_CanExecute(parameter, UIModuleManager.DeleteCommand) && uiFormManager.DeleteCommand_CanExecuteInternal(parameter);
            }

            return result;
        }

        protected virtual bool OnDeleteCanExecute(object parameter) {
            ICollectionView collectionView = parameter as ICollectionView;
            if (collectionView == null) {
                collectionView = CollectionViewSource.GetDefaultView(parameter);
            }

            if (collectionView != null) {
                // Delete is unavailable while a refresh is deferred, when there is no current
                // item, or when the current item is the new-item placeholder.
                return !(CollectionViewHelper.GetIsRefreshDeferred(collectionView) || collectionView.CurrentItem == null || collectionView.CurrentItem == CollectionView.NewItemPlaceholder);
            }

            return parameter != null;
        }

        private static void DeleteCommand_Executed(object parameter) {
            UIModuleManager manager = GetModuleManager(parameter);
            if (manager.OnPreviewCommandExecuted(UIModuleManager.DeleteCommand, parameter)) {
                ICollectionView view = GetCollectionView(parameter);
                object source = view != null ? view.CurrentItem : manager.GetObjectHandled(parameter);

                MessageBoxResult result = System.Windows.MessageBoxResult.None;

                EditableAdapterBase editableAdapterBase = source as EditableAdapterBase;
                // Adapters are deleted without this confirmation. Other non-null items need an
                // explicit Yes, and a null source deletes nothing.
                if (editableAdapterBase == null) { // is called from viewmodel datagrid
                    if (source != null) {
                        result = DialogBox.ShowDeletingWarning();
                    }
                }

                if (editableAdapterBase != null || result == System.Windows.MessageBoxResult.Yes) {
                    if (!manager.OnDeleteExecuted(new ExecutedEventArgs(parameter))) {
                        manager.DeleteExecutedDefault(parameter);
                    }
                }
            }
        }

        protected virtual bool OnDeleteExecuted(ExecutedEventArgs e) {
            return false;
        }

        public bool DeleteExecutedDefault(object source) {
            object originalSource = source;
            // The guard is keyed by command and source. A second delete on the same source while
            // one is running returns false without doing anything.
            if (IncludeStateIfNotActive(DeleteExecutedState, originalSource)) {  // Evite une execution en parallèle
                try {
                    ICollectionView collectionView = GetCollectionView(source);
                    if (collectionView != null) {
                        IEditableCollectionView editableCollectionView = collectionView as IEditableCollectionView;
                        UpdatableObjectBase currentItemUpdatable = collectionView.CurrentItem as UpdatableObjectBase;
                        // When the view is editing the current item but the item itself reports no
                        // edit, the view's edit is cancelled first so Remove is allowed.
                        if (currentItemUpdatable != null && !currentItemUpdatable.IsEditing && editableCollectionView.IsEditingItem) {
                            // cas des vues syn sur les collections viewmodels
                            // le objet est en edition à cause de erreurs de validation
                            // associées au currentItem
                            editableCollectionView.CancelEdit();
                        }
                        // A list view removes all its selected items. Otherwise only the current
                        // item is removed.
                        IListViewInternal listViewView = source as IListViewInternal;
                        if (listViewView == null) {
                            listViewView = collectionView.SourceCollection as IListViewInternal;
                        }
                        if (listViewView != null) {
                            return listViewView.RemoveSelectedItems();
                        }
                        else {
                            // This assumes the view implements IEditableCollectionView.
                            editableCollectionView.Remove(collectionView.CurrentItem);
                            return true;
                        }
                    }
                }
                finally {
                    // The guard is released in finally, so an exception during delete does not
                    // block later deletes.
                    ExcludeStateIfNotActive(DeleteExecutedState, originalSource);
                }
            }
            return false;
        }

        #endregion

        #region Key Gesture

        private bool KeyGesture_CanExecuteLocal(object originalSource, ICommand actionCommand) {
            bool result = true;
            UIFormBase uiForm = originalSource as UIFormBase;
            if (uiForm != null) {
                result = false;
                BindingExpression[] bindExpressions = BindingHelper.GetBindingExpressionsOfFocusComponent();
                IOwnedBindableObjectBase ownedBindableObjectBase = null;
                if (bindExpressions == null || bindExpressions.IsEmpty()) {
                    FrameworkElement focusedElement = BindingHelper.GetFocusComponent();
                    if (focusedElement != null && focusedElement.DataContext != null) {
                        Object data = focusedElement.DataContext;
                        Object obj;

                        obj = GetObjectHandled(data);
                        ownedBindableObjectBase = obj as IOwnedBindableObjectBase;

                        if (ownedBindableObjectBase == null) {
                            CollectionView collectionView = (obj as CollectionView);
                            if (collectionView != null) {
                                ownedBindableObjectBase = collectionView.SourceCollection as IOwnedBindableObjectBase;
                            }
                        }
                    }

                    if (ownedBindableObjectBase == null) {
                        return false;
                    }
                }
                else {
                    ownedBindableObjectBase = BindingHelper.FindViewSourceFromBindingExpression(bindExpressions[0]);
                }

                bool viewSourceFound = false;
                // The loop walks up the owner chain and stops at the first level that has a
                // matching gesture view, even if that view refuses the command.
                for (; ownedBindableObjectBase != null && !result && !viewSourceFound; ownedBindableObjectBase = ownedBindableObjectBase.Owner) {
                    // take ViewKeyGestureToGrid in the datacontext or the ancestor parent datacontext

                    foreach (var viewKeyGesture in uiForm.viewKeyGestureList) {
                        if (viewKeyGesture.DataContext == ownedBindableObjectBase) {
                            result = viewKeyGesture.CanDoAction(actionCommand);
                            // Ceci permet de ne pas continuer la recherche si on a trouvé le bon ownedBindableObjectBase,
                            // mais la commande lllégale.
                            viewSourceFound = true;
                        }
                        if (result) {
                            break;
                        }
                    }
                }
            }
            return result;
        }

        private IOwnedBindableObjectBase GetObjectContextForFocusedElement() {
            BindingExpression[] bindExpressions = BindingHelper.GetBindingExpressionsOfFocusComponent();
            IOwnedBindableObjectBase ownedBindableObjectBase = null;
            if (bindExpressions == null || bindExpressions.IsEmpty()) {
                FrameworkElement focusedElement = BindingHelper.GetFocusComponent();
                if (focusedElement != null && focusedElement.DataContext != null) {
                    Object data = focusedElement.DataContext;
                    Object obj;

                    obj = GetObjectHandled(data);
                    ownedBindableObjectBase = obj as IOwnedBindableObjectBase;

                    if (ownedBindableObjectBase == null) {
                        CollectionView collectionView = (obj as CollectionView);
                        if (collectionView != null) {
                            ownedBindableObjectBase = collectionView.SourceCollection as IOwnedBindableObjectBase;
                        }
                    }
                }
            }
            else {
                ownedBindableObjectBase = BindingHelper.FindViewSourceFromBindingExpression(bindExpressions[0]);
            }
            return ownedBindableObjectBase;
        }

        private bool KeyGesture_CanExecuteLocal(ICommand actionCommand) {
            bool result = true;

            // With exactly one registered control, that control is used. Otherwise the UIFormBase
            // around the keyboard focus is used. A non-form control leaves the command
            // unrestricted.
            UIFormBase uiForm = _userInterfaces.Count == 1 ? _userInterfaces.ElementAt(0) as UIFormBase : Lanlavik.Windows.Media.ExtendedVisualTreeHelper.GetParentByType(typeof(UIFormBase), System.Windows.Input.Keyboard.FocusedElement as DependencyObject) as UIFormBase;
            if (uiForm != null) {
                result = false;

                // When nothing is focused or nothing resolves, no level is checked and the command
                // stays disabled.
                IOwnedBindableObjectBase ownedBindableObjectBase = GetObjectContextForFocusedElement();
                bool viewSourceFound = false;
                for (; ownedBindableObjectBase != null && !result && !viewSourceFound; ownedBindableObjectBase = ownedBindableObjectBase.Owner) {
                    // take ViewKeyGestureToGrid in the datacontext or the ancestor parent datacontext
                    foreach (var viewKeyGesture in uiForm.viewKeyGestureList) {
                        if (viewKeyGesture.DataContext == ownedBindableObjectBase) {
                            result = viewKeyGesture.CanDoAction(actionCommand);

                            viewSourceFound = true;
                        }

                        if (result) {
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Teste avec un viewKeyGesture particulier (ex PasteInExcel)
        /// </summary>
        /// <param name="actionCommand"></param>
        /// <param name="context"> </param>
        /// <returns></returns>
        private bool KeyGesture_CanExecuteForContext(ICommand actionCommand, object context) {
            bool result = true;

            UIFormBase uiForm = _userInterfaces.Count == 1 ? _userInterfaces.ElementAt(0) as UIFormBase : Lanlavik.Windows.Media.ExtendedVisualTreeHelper.GetParentByType(typeof(UIFormBase), System.Windows.Input.Keyboard.FocusedElement as DependencyObject) as UIFormBase;
            if (uiForm != null) {
                result = false;

                foreach (var viewKeyGesture in uiForm.viewKeyGestureList) {
                    // A context matches either the gesture view itself or that view's DataContext.
                    // The first view that allows the command wins.
                    if (viewKeyGesture == context || viewKeyGesture.DataContext == context) {
                        result = viewKeyGesture.CanDoAction(actionCommand);
                        if (result) {
                            break;
                        }
                    }
                }
            }
            return result;
        }

        private static bool KeyGesture_ExecutedLocal(ICommand actionCommand, object parameter) {
            var uiFormManager = GetModuleManager(parameter);
            UIFormBase uiForm = uiFormManager._userInterfaces.Count == 1 ? uiFormManager._userInterfaces.ElementAt(0) as UIFormBase : Lanlavik.Windows.Media.ExtendedVisualTreeHelper.GetParentByType(typeof(UIFormBase), System.Windows.Input.Keyboard.FocusedElement as DependencyObject) as UIFormBase;
            if (uiForm != null) {
                IOwnedBindableObjectBase ownedBindableObjectBase = uiFormManager.GetObjectContextForFocusedElement();
                bool viewSourceFound = false;
                // Execution is sent to the nearest ancestor context that has a gesture view.
                // Returning true tells the caller the form handled it, even when no view matched.
                for (; ownedBindableObjectBase != null && !viewSourceFound; ownedBindableObjectBase = ownedBindableObjectBase.Owner) {
                    // take ViewKeyGestureToGrid in the datacontext or the ancestor parent datacontext
                    foreach (var viewKeyGesture in uiForm.viewKeyGestureList) {
                        if (viewKeyGesture.DataContext == ownedBindableObjectBase) {
                            actionCommand.Execute(ownedBindableObjectBase);
                            viewSourceFound = true;
                            break;
                        }
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Execution avec un viewKeyGesture particulier (PasteInExcel)
        /// </summary>
        /// <param name="actionCommand"></param>
        /// <param name="context"></param>
        private void KeyGesture_ExecutedForContext(ICommand actionCommand, object context) {
            UIFormBase uiForm = _userInterfaces.Count == 1 ? _userInterfaces.ElementAt(0) as UIFormBase : Lanlavik.Windows.Media.ExtendedVisualTreeHelper.GetParentByType(typeof(UIFormBase), System.Windows.Input.Keyboard.FocusedElement as DependencyObject) as UIFormBase;
            if (uiForm != null) {
                foreach (var viewKeyGesture in uiForm.viewKeyGestureList) {
                    if (viewKeyGesture == context || viewKeyGesture.DataContext == context) {
                        viewKeyGesture.Action_Execute(actionCommand, context);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Retrieves the datacontext to test the key gesture. The datacontext might be or not the datacontext of the view
        /// </summary>
        /// <param name="currentContext">datacontext</param>
        /// <param name="actionCommand">Integation Manager Command</param>
        /// <returns></returns>
        private bool KeyGesture_CanExecute(object currentContext, ICommand actionCommand) {
            bool result = true;

            UIFormBase uiForm = _userInterfaces.Count == 1 ? _userInterfaces.ElementAt(0) as UIFormBase : Lanlavik.Windows.Media.ExtendedVisualTreeHelper.GetParentByType(typeof(UIFormBase), System.Windows.Input.Keyboard.FocusedElement as DependencyObject) as UIFormBase;
            if (uiForm != null) {
                // Find associated main view with ability to look for additional commands
                KeyBinding inputBinding = null;
                foreach (InputBinding inputBinding1 in uiForm.InputBindings) {
                    if (inputBinding1.Command == actionCommand) {
                        inputBinding = inputBinding1 as KeyBinding;
                        break;
                    }
                }
                // The gesture views filter the command only while its shortcut keys are actually
                // held down. A button or menu invocation is always allowed here.
                if (inputBinding != null && inputBinding.Modifiers == Keyboard.Modifiers && Keyboard.IsKeyDown(inputBinding.Key) && uiForm.viewKeyGestureList.Count > 0) {
                    result = false;

                    foreach (var viewKeyGesture in uiForm.viewKeyGestureList) {
                        // viewKeyGesture is the datacontext or one of the grand parent datacontext.
                        IOwnedBindableObjectBase iOBBOwner = viewKeyGesture.DataContext as IOwnedBindableObjectBase; // case of new lazy virtual grid
                        // A view whose DataContext is owned by the current context also matches,
                        // so lazily created child grids answer for their parent.
                        if (viewKeyGesture.DataContext == currentContext || (iOBBOwner != null && iOBBOwner.Owner == currentContext)) {
                            result = viewKeyGesture.CanDoAction(actionCommand);
                            if (result) {
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }

        #endregion

        #region Tools ( Operations State )

        private Dictionary<State, HashSet<object>> _operationsState;

        /// <summary>
        /// Include returns false when the same source is already running this operation.
        /// </summary>
        private bool IncludeStateIfNotActive(State operationState, object parameter) {
            if (_operationsState == null) {
                _operationsState = new Dictionary<State, HashSet<object>>();
            }

            HashSet<object> result;

            // The first use of a state creates its set. For example, a first Delete on grid A adds
            // {A} and returns true, and a second Delete on A while the first is running returns
            // false.
            if (!_operationsState.TryGetValue(operationState, out result)) {
                _operationsState.Add(operationState, new HashSet<object>() { parameter });
                return true;
            }

            if (!result.Contains(parameter)) {
                // A state is use to avoid the execution of the same command before the realization of the current operation.
                result.Add(parameter);
                return true;
            }
            return false;
        }

        private void ExcludeStateIfNotActive(State operationState, object parameter) {
            // This expects a matching Include call. It is only called from finally blocks after
            // Include returned true.
            HashSet<object> collection = _operationsState[operationState];
            if (collection.Remove(parameter)) {
                if (collection.Count == 0) {
                    // Empty sets and an empty dictionary are dropped, so an idle manager keeps no
                    // references to sources.
                    if (_operationsState.Remove(operationState)) {
                        if (_operationsState.Count == 0) {
                            _operationsState = null;
                        }
                    }
                }
            }
        }

        #endregion

        #region Tools ( Append )

        private static void AppendLocalCommand_Executed(object parameter) {
            // This falls back to the ordinary append when the focus is not inside a resolvable
            // form.
            if (!UIModuleManager.KeyGesture_ExecutedLocal(AppendCommand, parameter)) {
                UIModuleManager.AppendCommand_Executed(parameter);
            }
        }

        private static bool AppendLocalCommand_CanExecute(object parameter) {
            bool result = parameter != null;
            if (result) {
                UIModuleManager uiFormManager = GetModuleManager(parameter);
                // Cette ligne permet de recupérer le manager différent du context des bindings.
                // DataContext==parameter, UIModuleManager.GetModuleManager(parameter).DataContext != parameter
                result = uiFormManager != null && uiFormManager.KeyGesture_CanExecuteLocal(AppendCommand) && uiFormManager.AppendCommand_CanExecuteInternal(parameter);
            }

            return result;
        }

        private static bool AppendCommand_CanExecute(object parameter) {
            bool result = parameter != null;

            if (result) {
                UIModuleManager uiFormManager = GetModuleManager(parameter);
                result = uiFormManager != null && uiFormManager.KeyGesture_CanExecute(parameter, AppendCommand) && uiFormManager.AppendCommand_CanExecuteInternal(parameter);
            }

            return result;
        }

        private bool AppendCommand_CanExecuteInternal(object parameter) {
            return OnPreviewCommandCanExecute(UIModuleManager.AppendCommand, parameter) && OnAppendCanExecute(parameter);
        }

        private static void AppendCommand_Executed(object parameter) {
            if (!BindingHelper.UpdateSourceFromFocusedElement()) {
                return;
            }

            UIModuleManager manager = GetModuleManager(parameter);
            if (manager.OnPreviewCommandExecuted(UIModuleManager.AppendCommand, parameter)) {
                manager.AppendCommand_ExecutedInternal(new ExecutedEventArgs(parameter));
            }
        }

        protected virtual bool OnAppendCanExecute(object parameter) {
            return true;
        }

        internal void AppendCommand_ExecutedInternal(ExecutedEventArgs e) {
            // Overrides receive new arguments wrapping the same parameter, not the original ones.
            if (!OnAppendExecuted(new ExecutedEventArgs(e.Parameter))) {
                AppendExecutedDefault(e.Parameter);
            }
        }

        /// <summary>
        /// LoadFormatState
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1713:EventsShouldNotHaveBeforeOrAfterPrefix")]
        public event EventHandler<FormatStateEventArgs> LoadFormatState;

        /// <summary>
        /// SaveFormatState
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1713:EventsShouldNotHaveBeforeOrAfterPrefix")]
        public event EventHandler<FormatStateEventArgs> SaveFormatState;

        protected virtual object GetObjectHandled(object parameter) {
            return parameter;
        }

        protected virtual bool OnAppendExecuted(ExecutedEventArgs e) {
            return false;
        }

        public bool AppendExecutedDefault(object source) {
            object originalSource = source;
            // The guard uses the original source as its key, even when GetObjectHandled swaps the
            // source below.
            if (IncludeStateIfNotActive(AppendExecutedState, originalSource)) {  // Evite une execution en parallèle
                try {
                    IEditableCollectionView collectionView = GetCollectionView(source) as IEditableCollectionView;
                    if (collectionView == null) {
                        source = GetObjectHandled(source);
                        collectionView = GetCollectionView(source) as IEditableCollectionView;
                    }
                    if (collectionView != null) {
                        // No item is added when the current item cannot change, for example while
                        // an edit is blocked by validation.
                        if (CollectionViewHelper.OKToChangeCurrent((CollectionView)collectionView)) {
                            collectionView.AddNew();
                            return true;
                        }
                    }
                }
                finally {
                    ExcludeStateIfNotActive(AppendExecutedState, originalSource);
                }
            }

            return false;
        }

        #endregion

        #region PreviousCommand

        private static bool PreviousCommand_CanExecute(object parameter) {
            bool result = parameter != null;
            if (result) {
                UIModuleManager uiFormManager = GetModuleManager(parameter);
                // Cette ligne permet de recupérer le manager différent du context des bindings.
                // DataContext==parameter, UIModuleManager.GetModuleManager(parameter).DataContext != parameter
                result = uiFormManager != null && uiFormManager.KeyGesture_CanExecute(parameter, UIModuleManager.PreviousCommand) && uiFormManager.OnPreviewCommandCanExecute(UIModuleManager.PreviousCommand, parameter);
                if (result) {
                    result = uiFormManager.OnPreviousCanExecute(parameter);
                }
            }

            return result;
        }

        protected virtual bool OnPreviousCanExecute(object parameter) {
            ICollectionView icollectionView = GetCollectionView(parameter);
            // A parameter without a view leaves Previous enabled. With a view, Previous needs a
            // position after the first and no deferred refresh.
            return icollectionView == null || CollectionViewCanMovePreviousObject(icollectionView);
        }

        private static void PreviousCommand_Executed(object parameter) {
            if (!BindingHelper.UpdateSourceFromFocusedElement()) {
                return;
            }
            UIModuleManager manager = GetModuleManager(parameter);
            if (manager.OnPreviewCommandExecuted(UIModuleManager.PreviousCommand, parameter)) {
                if (!manager.OnPreviousExecuted(new ExecutedEventArgs(parameter))) {
                    manager.PreviousExecutedDefault(parameter);
                }
            }
        }

        protected virtual bool OnPreviousExecuted(ExecutedEventArgs e) {
            return false;
        }

        public bool PreviousExecutedDefault(object source) {
            ICollectionView icollectionView = GetCollectionView(source);
            return icollectionView != null && icollectionView.MoveCurrentToPrevious();
        }

        #endregion PreviousCommand 

        #region FirstCommand

        private static bool FirstCommand_CanExecute(object parameter) {
            bool result = parameter != null;
            if (result) {
                UIModuleManager uiFormManager = GetModuleManager(parameter);
                // Cette ligne permet de recupérer le manager différent du context des bindings.
                // DataContext==parameter, UIModuleManager.GetModuleManager(parameter).DataContext != parameter
                result = uiFormManager != null && uiFormManager.OnPreviewCommandCanExecute(UIModuleManager.FirstCommand, parameter) && uiFormManager.OnFirstCanExecute(parameter);
            }

            return result;
        }

        protected virtual bool OnFirstCanExecute(object parameter) {
            ICollectionView icollectionView = GetCollectionView(parameter);
            // First is enabled under the same rule as Previous, so it is disabled on the first
            // row.
            return icollectionView == null || CollectionViewCanMovePreviousObject(icollectionView);
        }

        private static void FirstCommand_Executed(object parameter) {
            if (!BindingHelper.UpdateSourceFromFocusedElement()) {
                return;
            }
            UIModuleManager manager = GetModuleManager(parameter);
            if (manager.OnPreviewCommandExecuted(UIModuleManager.FirstCommand, parameter)) {
                if (!manager.OnFirstExecuted(new ExecutedEventArgs(parameter))) {
                    manager.FirstExecutedDefault(parameter);
                }
            }
        }

        protected virtual bool OnFirstExecuted(ExecutedEventArgs e) {
            return false;
        }

        public bool FirstExecutedDefault(object source) {
            ICollectionView icollectionView = GetCollectionView(source);
            return icollectionView != null && icollectionView.MoveCurrentToFirst();
        }

        #endregion

        #region NextCommand

        private static bool NextCommand_CanExecute(object parameter) {
            bool result = parameter != null;

            if (result) {
                UIModuleManager uiFormManager = GetModuleManager(parameter);
                // Cette ligne permet de recupérer le manager différent du context des bindings.
                // DataContext==parameter, UIModuleManager.GetModuleManager(parameter).DataContext != parameter
                result = uiFormManager != null && uiFormManager.KeyGesture_CanExecute(parameter, UIModuleManager.NextCommand) && uiFormManager.OnPreviewCommandCanExecute(UIModuleManager.NextCommand, parameter);
                if (result) {
                    result = uiFormManager.OnNextCanExecute(parameter);
                }
            }

            return result;
        }

        protected virtual bool OnNextCanExecute(object parameter) {
            ICollectionView icollectionView = GetCollectionView(parameter);
            return icollectionView == null || CollectionViewCanMoveNextObject(icollectionView);
        }

        private static void NextCommand_Executed(object parameter) {
            if (!BindingHelper.UpdateSourceFromFocusedElement()) {
                return;
            }
            UIModuleManager manager = GetModuleManager(parameter);
            if (manager.OnPreviewCommandExecuted(UIModuleManager.NextCommand, parameter)) {
                if (!manager.OnNextExecuted(new ExecutedEventArgs(parameter))) {
                    manager.NextExecutedDefault(parameter);
                }
            }
        }

        protected virtual bool OnNextExecuted(ExecutedEventArgs e) {
            return false;
        }

        public bool NextExecutedDefault(object source) {
            ICollectionView icollectionView = GetCollectionView(source);
            if (icollectionView != null) {
                // Next reports success even when the move runs past the end.
                icollectionView.MoveCurrentToNext();
                return true;
            }
            return false;
        }

        #endregion

        #region LastCommand

        private static bool LastCommand_CanExecute(object parameter) {
            bool result = parameter != null;
            if (result) {
                UIModuleManager uiFormManager = GetModuleManager(parameter);
                // Cette ligne permet de recupérer le manager différent du context des bindings.
                // DataContext==parameter, UIModuleManager.GetModuleManager(parameter).DataContext != parameter
                result = uiFormManager != null && uiFormManager.OnPreviewCommandCanExecute(UIModuleManager.LastCommand, parameter) && uiFormManager.OnLastCanExecute(parameter);
            }

            return result;
        }

        #endregion

        #region PasteInExcelCommand

        private static bool PasteInExcelCommand_CanExecute(object parameter) {
            bool result = parameter != null;
            if (result) {
                UIModuleManager uiFormManager = GetModuleManager(parameter);
                // Cette ligne permet de recupérer le manager différent du context des bindings.
                // DataContext==parameter, UIModuleManager.GetModuleManager(parameter).DataContext != parameter
                result = uiFormManager != null && uiFormManager.KeyGesture_CanExecuteForContext(PasteInExcelCommand, parameter) && uiFormManager.PasteInExcelCommand_CanExecuteInternal(parameter);
            }

            return result;
        }

        private bool PasteInExcelCommand_CanExecuteInternal(object parameter) {
            return OnPreviewCommandCanExecute(UIModuleManager.PasteInExcelCommand, parameter) && OnPasteInExcelCanExecute(parameter);
        }

        private static bool GroupedTypingCommand_CanExecute(object parameter) {
            bool result = parameter != null;
            if (result) {
                UIModuleManager uiFormManager = GetModuleManager(parameter);
                // Cette ligne permet de recupérer le manager différent du context des bindings.
                // DataContext==parameter, UIModuleManager.GetModuleManager(parameter).DataContext != parameter
                result = uiFormManager != null && uiFormManager.KeyGesture_CanExecuteForContext(GroupedTypingCommand, parameter) && uiFormManager.GroupedTypingCommand_CanExecuteInternal(parameter);
            }

            return result;
        }

        private bool GroupedTypingCommand_CanExecuteInternal(object parameter) {
            return OnPreviewCommandCanExecute(UIModuleManager.GroupedTypingCommand, parameter) && OnGroupedTypingCanExecute(parameter);
        }

        protected virtual bool OnLastCanExecute(object parameter) {
            ICollectionView icollectionView = GetCollectionView(parameter);
            return icollectionView == null || CollectionViewCanMoveNextObject(icollectionView);
        }

        protected virtual bool OnPasteInExcelCanExecute(object parameter) {
            return true;
        }

        protected virtual bool OnGroupedTypingCanExecute(object parameter) {
            return true;
        }

        private static void LastCommand_Executed(object parameter) {
            if (!BindingHelper.UpdateSourceFromFocusedElement()) {
                return;
            }
            UIModuleManager manager = GetModuleManager(parameter);
            if (manager.OnPreviewCommandExecuted(UIModuleManager.LastCommand, parameter)) {
                if (!manager.OnLastExecuted(new ExecutedEventArgs(parameter))) {
                    manager.LastExecutedDefault(parameter);
                }
            }
        }

        private static void PasteInExcelCommand_Executed(object parameter) {
            if (!BindingHelper.UpdateSourceFromFocusedElement()) {
                return;
            }
            UIModuleManager manager = GetModuleManager(parameter);
            if (manager.OnPreviewCommandExecuted(UIModuleManager.PasteInExcelCommand, parameter)) {
                manager.KeyGesture_ExecutedForContext(PasteInExcelCommand, parameter);
            }
        }

        private static void GroupedTypingCommand_Executed(object parameter) {
            if (!BindingHelper.UpdateSourceFromFocusedElement()) {
                return;
            }
            UIModuleManager manager = GetModuleManager(parameter);
            if (manager.OnPreviewCommandExecuted(UIModuleManager.GroupedTypingCommand, parameter)) {
                manager.KeyGesture_ExecutedForContext(GroupedTypingCommand, parameter);
            }
        }

        protected virtual bool OnLastExecuted(ExecutedEventArgs e) {
            return false;
        }

        public bool LastExecutedDefault(object source) {
            ICollectionView icollectionView = GetCollectionView(source);
            return icollectionView != null && icollectionView.MoveCurrentToLast();
        }

        #endregion LastCommand 

        #region Hosting Commands Code

        private void CommandBinding_Host_Ok_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            bool canExecute = OnPreviewCommandCanExecute(e.Command, e.Parameter);

            if (canExecute) {
                var module = UIModuleInternal;
                if (module != null) {
                    // Ok stays enabled for read-only modules, recordable ones, and modules with
                    // warning-level violations. The event is handled here, so ancestors do not
                    // decide.
                    e.CanExecute = module.Options.Contains(UIModuleBaseOptions.ReadOnly) || module.IsRecordable || module.HasPropertiesViolation(BusinessViolationLevel.Warning) || module.HasViolation(BusinessViolationLevel.Warning);
                    e.Handled = true;
                    return;
                }
                // Without an internal module the command is enabled but left unhandled, so an
                // ancestor binding may still answer.
                e.CanExecute = true;
            }
            else {
                e.CanExecute = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Executes the default post on the module.
        /// </summary>
        /// <param name="module">Module on which ok command is executed</param>
        internal virtual void OnHostOk(IUIModuleInternal module) {
            PostCommand_ExecutedInternal(new ExecutedEventArgs(module));
        }

        private void CommandBinding_Host_Ok_Executed(object sender, ExecutedRoutedEventArgs e) {
            e.Handled = !BindingHelper.UpdateSourceFromFocusedElement();
            if (e.Handled) {
                return;
            }
            bool _PostCommand_Executed = OnPreviewCommandExecuted(e.Command, e.Parameter);

            if (_PostCommand_Executed) {
                // Update the module
                // By default it calls internal PostCommand_Executed.
                // It is overridable to wrap other needs, such as IsLocal calls.
                var module = UIModuleInternal;

                // A module with nothing to record lets Ok pass straight through to the parent.
                bool canContinue = !module.IsRecordable;
                if (!canContinue) {
                    if (!module.Options.Contains(UIModuleBaseOptions.NotNotifyEditing)) {
                        // After the post, the parent only receives Ok if the module has left edit
                        // and has no warning-level violations.
                        OnHostOk(module);
                        canContinue = !module.IsEditing && !module.HasViolation(BusinessViolationLevel.Warning) && !module.HasPropertiesViolation(BusinessViolationLevel.Warning);
                    }
                    else {
                        // With NotNotifyEditing, business results are cleared and the edit ended
                        // silently. An exception blocks the close.
                        canContinue = UIModuleManager.ShowExceptionOnAction(delegate { module.ClearBusinessResult(); module.EndEdit(); return true; });
                    }
                }

                if (canContinue) {
                    var uiForm = sender as UserControl;
                    // Ok is passed on to the parent only for registered controls, so the host can
                    // close the form.
                    if (uiForm != null && _userInterfaces.Contains(uiForm)) {
                        // uiForm.DataContext is the module.
                        var parent = uiForm.Parent as Control;
                        if (parent != null) {
                            // This cast assumes the Ok command is a RoutedCommand.
                            var command = (RoutedCommand)e.Command;
                            if (command.CanExecute(e.Parameter, parent)) {
                                command.Execute(e.Parameter, parent);
                            }
                        }
                    }
                }
            }
            else {
                e.Handled = true;
            }
        }

        private void CommandBinding_Host_Cancel_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            bool canExecute = OnPreviewCommandCanExecute(e.Command, e.Parameter);
            if (canExecute) {
                e.CanExecute = true;
            }
            else {
                e.CanExecute = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Annuler en fin de saisie dans le cas d'une saisie sur tableau redescend au debut de la grille.
        /// Sauvegarde le FormatState pour le comparer avec le FormatState apres l'execution du ok.
        /// </summary>
        private MainFormatState _savedFormatState;

        private void CommandBinding_Host_Cancel_Executed(object sender, ExecutedRoutedEventArgs e) {

            if (OnPreviewCommandExecuted(e.Command, e.Parameter)) {
                UIFormBase uiForm = sender as UIFormBase;
                if (uiForm != null) {
                    // The layout is captured before CancelEdit can reset grids, so the next layout
                    // save keeps the position the user saw.
                    _savedFormatState = uiForm.FormatStateManager.GetFormatState();
                }
                CancelEdit();

                // Update si on est dans le contexte d'un UIForm
                var uiForm1 = sender as UserControl;
                // Update if UIform context
                if (uiForm1 != null && _userInterfaces.Contains(uiForm1)) {
                    // uiForm.DataContext is the module.
                    var parent = uiForm1.Parent as Control;

                    var command = e.Command as RoutedCommand;
                    if (parent != null && command.CanExecute(e.Parameter, parent)) {
                        command.Execute(e.Parameter, parent);
                    }
                }
            }
            else {
                e.Handled = true;
            }
        }

        #endregion

        #region Tools


        private static bool CollectionViewCanMovePreviousObject(ICollectionView collectionView) {
            if (collectionView == null) {
                throw new ArgumentNullException("collectionView");
            }

            // Previous is allowed when the position is above 0. For example, CurrentPosition 0
            // means the first row is current.
            return (!CollectionViewHelper.GetIsRefreshDeferred(collectionView) && collectionView.CurrentPosition > 0 && !collectionView.IsCurrentBeforeFirst);
        }

        private static bool CollectionViewCanMoveNextObject(ICollectionView iCollectionView) {
            if (iCollectionView == null) {
                throw new ArgumentNullException("iCollectionView");
            }
            if (!CollectionViewHelper.GetIsRefreshDeferred(iCollectionView)) {
                CollectionView collectionView = iCollectionView as CollectionView;
                if (collectionView != null) {
                    // The last real index excludes the new-item placeholder. For example, with
                    // Count 5 and a placeholder, the last index is 3, so Next is allowed while the
                    // position is below 3.
                    int rowCountActualTotal = collectionView.Count - 1;
                    if (collectionView.Contains(CollectionView.NewItemPlaceholder)) {
                        rowCountActualTotal--;
                    }

                    return (collectionView.CurrentPosition < rowCountActualTotal && !collectionView.IsCurrentAfterLast);
                }

                // Views that are not CollectionView instances only check that the current item is
                // not past the end.
                return !iCollectionView.IsCurrentAfterLast;
            }

            return false;
        }

        protected bool LaunchApplyUpdates(ExecutedEventArgs e) {
            var source = GetViewHandled(e.Parameter);
            if (source is IEditableObject) {
                var module = ((IEditableObject)source);
                // Pending changes prompt the user. No cancels, Yes posts, and any other answer
                // returns false so the caller aborts.
                if (module.IsModifying) {
                    System.Windows.MessageBoxResult result = DialogBox.ShowApplyUpdates(UIModule.SaveRequestMessage);
                    switch (result) {
                        case MessageBoxResult.No:
                            CancelCommand_ExecutedInternal(e);
                            break;
                        case MessageBoxResult.Yes:
                            PostCommand_ExecutedInternal(e);
                            break;
                        default:
                            return false;

                    }
                }
                else if (module.IsEditing) {
                    // An edit with no modification is cancelled silently.
                    CancelCommand_ExecutedInternal(e);
                }
            }
            return true;
        }

        internal object GetViewHandled(object source) {
            ICollectionView iCollectionView = GetCollectionView(source);
            object _ = iCollectionView != null ? iCollectionView.CurrentItem : GetObjectHandled(source);
            return _;
        }

        protected bool LaunchCanExecuteEvent(EventHandler<CanExecuteEventArgs> canExecuteEvent, EventHandler<ExecutedEventArgs> executedEvent, object sender) {
            if (canExecuteEvent == null) {
                // Without a CanExecute handler, the action is available exactly when an Executed
                // handler exists.
                return executedEvent != null;
            }

            CanExecuteEventArgs e = new CanExecuteEventArgs();
            canExecuteEvent(sender, e);
            return e.CanExecute;
        }

        // obsolete method : 
        [Obsolete("Veuillez utiliser l'autre signature avec un nom d’évent pour voir votre EventHandler tracé dans le Tracing du cadre de saisie")]
        protected void LaunchExecutedEvent(EventHandler<ExecutedEventArgs> executedEvent, object sender, ExecutedEventArgs e) {
            LaunchExecutedEvent(executedEvent, string.Empty, sender, e);
        }

        protected void LaunchExecutedEvent(EventHandler<ExecutedEventArgs> executedEvent, string eventName, object sender, ExecutedEventArgs e) {
            // In the designer, handlers are never raised.
            if (DesignModeHelper.IsInDesignMode) {
                return;
            }

            TraceData.Event_Begin(this, executedEvent, eventName, sender, e);

            try {
                if (executedEvent != null) {
                    // The module is the business-result context only while handlers run. It is
                    // cleared even when a handler throws, and the trace end is always written.
                    e.BusinessResultContext = UIModuleInternal;
                    try {
                        using (BusinessResultSession.BeginBusinessResultSession(e)) {
                            executedEvent(sender, e);
                        }
                    }
                    finally {
                        e.BusinessResultContext = null;
                    }
                }
            }
            finally {
                TraceData.Event_End(this, executedEvent, eventName, sender, e);
            }
        }

        protected virtual bool IsManagedByThisManager(object parameter) {
            return UIModule.Equals(parameter);
        }

        #endregion

        private CommandBindingCollection GetCommandBindings() {
            GetCommandBindingsEventArgs e = new GetCommandBindingsEventArgs();
            if (NeedCommandBindings != null) {
                NeedCommandBindings(this, e);
            }
            return e.CommandBindings;
        }

        /// <summary>
        /// NeedCommandBindings
        /// </summary>
        public event EventHandler<GetCommandBindingsEventArgs> NeedCommandBindings;

        class EditableStateToVisibilityConverterClass : System.Windows.Data.IValueConverter {
            #region IValueConverter Members

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
                // Only a non-None EditState shows the navigator. Null and other value types
                // collapse it.
                if (value == null || !(value is EditState) || ((EditState)value) == EditState.None) {
                    return Visibility.Collapsed;
                }
                else {
                    return Visibility.Visible;
                }
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
                // This converter is for one-way bindings only.
                throw new System.NotImplementedException();
            }

            #endregion

        }

    }
}
