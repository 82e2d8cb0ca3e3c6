using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Data;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.Input.Primitives;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Host;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Action = Lanlavik.Windows.Input.Action;

namespace Lanlavik.Progiciel.Windows.Host
{
    /// <summary>
    /// Interaction logic for TaskBarManagerForm.xaml
    /// </summary>
    public partial class TaskBarManagerForm : UIFormBase, IContainerForm
    {
        #region Champs

        private GridLength _taskBarSize = new GridLength(210, GridUnitType.Pixel);
        private GridLength _taskBarDefaultSize = new GridLength(210, GridUnitType.Pixel);

        private UIContentPresenter _presenter;
        private object _cacheParamBeforeLoaded;
        private ActionBase _actionBackUp;
        private string _titleBase = FrameworkResources.Instance.GetString("Main.SettingsFormTitle") + " : ";

        private Action _actionSource;
        #endregion

        #region Propriétés

        /// <summary>
        /// Titre par défaut et construction du titre à partir du titre du form ouvert
        /// </summary>
        public string TitleBase
        {
            get { return _titleBase; }
            set { _titleBase = value; }
        }

        /// <summary>
        /// Référence vers le UIFormBase actif
        /// </summary>
        public UIFormBase InnerForm
        {
            get
            {
                UIFormBase innerForm = null;
                if (_presenter != null)
                {
                    innerForm = _presenter.CurrentForm;
                }

                return innerForm;
            }
        }

        /// <summary>
        /// La taskbarform est affichée sans bordure
        /// </summary>
        public override bool DialogHostWithBorder
        {
            get { return false; }
        }

        /// <summary>
        /// Default is false for TaskBarManagerForm
        /// </summary>
        public override bool IsScrollableDefault
        {
            get { return false; }
        }
        #endregion

        #region Méthodes
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="actionSource"></param>
        public TaskBarManagerForm(Action actionSource)
        {
            InitializeComponent();
            // No standard dialog buttons are used, since closing goes through
            // ApplicationCommands.Close, bound in LoadCommands.
            DefaultDialogHostButton = DialogHostButton.None;

            LoadCommands();

            _presenter = new UIContentPresenter(xcontentPresenter);

            _actionSource = actionSource;

            Closing += TaskManagerForm_Closing;
            Loaded += TaskBarManagerForm_Loaded;
            _presenter.PropertyChanged += _presenter_PropertyChanged;
            PrepareParamChanged += TaskBarManagerForm_PrepareParamChanged;
            xtaskBar.SearchTextChanged += xtaskBar_SearchTextChanged;
            xtaskBar.ItemExpanded += XtaskBar_ItemExpanded;

            SubscribeToIsSelectedChangedOfEachAction(actionSource);

            // The base title is shown until a screen opens and _presenter_PropertyChanged rebinds
            // it.
            Title = TitleBase;
        }

        /// <summary>
        /// Constructeur par défaut avec DataContext
        /// </summary>
        /// <param name="actionSource"></param>
        /// <param name="dataContext"></param>
        public TaskBarManagerForm(Action actionSource, object dataContext) : this(actionSource)
        {
            xtaskBar.DataContext = dataContext;
        }

        /// <summary>
        /// Abonnement des action au changement d'état de séléction
        /// </summary>
        private void SubscribeToIsSelectedChangedOfEachAction(Action action)
        {
            // Recursive over the whole tree, and it must stay matched with
            // UnsubscribeToIsSelectedChangedOfEachAction. Only MenuActionBase nodes raise
            // AfterExecute, and the root is included.
            if (action is MenuActionBase) ((MenuActionBase)action).AfterExecute += menuActionBase_AfterExecute;

            foreach (Action act in action.Items)
            {
                SubscribeToIsSelectedChangedOfEachAction(act);
            }
        }

        /// <summary>
        /// Désabonnement des action au changement d'état de séléction
        /// </summary>
        private void UnsubscribeToIsSelectedChangedOfEachAction(Action action)
        {
            if (action is MenuActionBase) ((MenuActionBase)action).AfterExecute -= menuActionBase_AfterExecute;

            foreach (Action act in action.Items)
            {
                UnsubscribeToIsSelectedChangedOfEachAction(act);
            }
        }

        /// <summary>
        /// Method override
        /// Encapsulation de l'objet paramètre pour prendre en charge l'action et l'objet paramètre
        /// </summary>
        /// <param name="actionName"></param>
        /// <param name="actionParameter"></param>
        /// <returns></returns>
        public DialogResult ShowDialog(string actionName, object actionParameter)
        {
            return ShowDialog(new TaskBarManagerFormParameters(actionName, actionParameter));
        }

        /// <summary>
        /// Method override
        /// Encapsulation de l'objet paramètre pour prendre en charge le form à ouvrir et l'objet paramètre
        /// </summary>
        /// <param name="uiFormProxyType"></param>
        /// <param name="actionParameter"></param>
        /// <returns></returns>
        public DialogResult ShowDialog(Type uiFormProxyType, object actionParameter)
        {
            return ShowDialog(new TaskBarManagerFormParameters(uiFormProxyType, actionParameter));
        }

        /// <summary>
        /// Choix de l'action à activer en fonction d'un objet generique parametre
        /// </summary>
        /// <param name="param"></param>
        public void SelectItem(object param)
        {
            TaskBarManagerFormParameters settingParam = param as TaskBarManagerFormParameters;
            // A string is taken as an action name and a Type as a form type. Any other object, or
            // null, leaves settingParam null, so the first item of the bar is opened.
            if (param != null && settingParam == null)
            {
                if (param is string)
                {
                    settingParam = new TaskBarManagerFormParameters((string)param, null);
                }
                else
                {
                    Type paramType = param as Type;
                    if (paramType != null)
                    {
                        settingParam = new TaskBarManagerFormParameters(paramType, null);
                    }
                }
            }

            SelectItem(settingParam);
        }

        /// <summary>
        /// Choix de l'action à activer en fonction du paramètre
        /// </summary>
        /// <param name="param"></param>
        public void SelectItem(TaskBarManagerFormParameters param)
        {
            ActionBase foundAction = null;

            if (param != null)
            {
                foundAction = FindActionFromParam(param.ActionDefinition);
            }

            // Only an action whose effective right is AutorizeSignature is opened. A missing
            // action, an unknown name or type, or a refused right all fall through to opening the
            // first executable item of the bar.
            if (param != null && foundAction != null && FunctionManager.GetEffectiveRightType(foundAction).Equals(Rights.RightType.AutorizeSignature))
            {
                // Il faut vérifier si l'UIFormProxy de l'action est actif ou pas pour l'utilisateur courant
                _actionBackUp = foundAction;

                // Les menuActionBase ne sont pas encore dns la collection de la tâbarreManager
                // On les le fait remontrer en arbre dans la task bar en le sélectionnat
                MenuActionBase foundMenuAction = foundAction as MenuActionBase;
                if (foundMenuAction != null)
                {
                    SelectInTaskBarAndExpandTree(foundMenuAction);
                }

                // on prend le premier element éligible en profondeur
                Action itemToExecute = GetFirstExecutableAction(foundAction);
                if (itemToExecute != null)
                    itemToExecute.Execute(param.ActionParameter);
            }
            else
            {
                // On laisse le search fonctionner
                // en fic on prend le premier item
                if (xtaskBar.Items.Count > 0)
                {
                    ActionControl acFirst = xtaskBar.Items[0] as ActionControl;
                    SetActiveActionControl(acFirst);
                    // Stays null when no item of any group is both permitted and executable.
                    // Nothing is executed then, and the screen stays empty.
                    _actionBackUp = SelectFirstItem();
                    if (_actionBackUp != null)
                    {
                        _actionBackUp.Execute(null);
                    }
                }
            }
        }

        private void SelectInTaskBarAndExpandTree(MenuActionBase action)
        {
            // on sélectionne dans la TaskBar
            ActionControl actionControl = GetActionControlForAction(action);

            // On déplite l'arbre jusqu'à ce que la selection soit visible
            ExpandAllParents(action);

            if (actionControl != null)
            {
                SetActiveActionControl(actionControl);
            }

            // on va logiquement déclancher le HightLight
            action.IsSelected = true;
        }

        private ActionControl GetActionControlForAction(MenuActionBase action)
        {
            ActionControl result = null;
            if (action != null)
            {
                foreach (ActionControl item in xtaskBar.Items)
                {
                    // Recherche de la task bar dans la quelle l'action est contenue
                    foreach (MenuActionBase menuActionBase in item.Items)
                    {
                        if (IsActionInActionTree(menuActionBase, action))
                        {
                            result = item;
                            // This break leaves only the inner loop. The outer loop goes on, so if
                            // the action sits under several groups, the last matching group wins.
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Réccurente
        /// Sera vrai si l'action est dans l'arborscense de l'acitivité
        /// </summary>
        /// <param name="container"></param>
        /// <param name="searchedAction"></param>
        /// <returns></returns>
        private bool IsActionInActionTree(MenuActionBase container, MenuActionBase searchedAction)
        {
            bool result = false;
            // Compared by reference, so only the same action instance counts as a match.
            if (container == searchedAction) result = true;
            else if (container.HasItems)
            {
                foreach (MenuActionBase childContainer in container.Items)
                {
                    bool isActionInActionTree = IsActionInActionTree(childContainer, searchedAction);
                    if (isActionInActionTree)
                    {
                        result = isActionInActionTree;
                        break;
                    }
                }
            }
            return result;
        }

        private void SetActiveActionControl(ActionControl actionControl)
        {
            TaskBarItem.SetIsContentExpanded(actionControl, true);
            TaskBarItem.SetContentIsSelected(actionControl, true);
        }

        /// <summary>
        /// Méthode récursive de recherche de la première action (et feuille) dont la command est non null
        /// </summary>
        /// <param name="rootAction"></param>
        /// <returns></returns>
        private Action GetFirstExecutableAction(ActionBase rootAction)
        {
            Action currentAction = rootAction as Action;
            Action firstActionFound = null;
            // A node that is not an Action, or whose right is not AutorizeSignature, cuts off its
            // whole subtree, even when children would be permitted.
            if (currentAction == null || !FunctionManager.GetEffectiveRightType(currentAction).Equals(RightType.AutorizeSignature))
                firstActionFound = null;
            else if (currentAction.HasItems)
            {
                // Parents on the way down are expanded so that the chosen leaf is visible in the
                // bar.
                currentAction.IsExpanded = true;

                // Depth first, in item order, so the first match is the topmost eligible leaf. A
                // node with children is never returned itself, even if it has a command.
                foreach (MenuActionBase action in currentAction.Items)
                {
                    firstActionFound = GetFirstExecutableAction(action);
                    if (firstActionFound != null)
                        break;
                }
            }
            else if (currentAction.Command != null)
            {
                firstActionFound = currentAction;
            }
            return firstActionFound;
        }

        /// <summary>
        /// Recherche de l'action dans l'arboresence global en fonction du clé description indéxée
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private ActionBase FindActionFromParam(object param)
        {
            if (param == null) return null;
            ActionBase returnAction = null;
 
            if (param is string)
            {
                // Names are looked up through ActionManager across all actions, not only within
                // _actionSource. A type is searched only in _actionSource.
                returnAction = ActionManager.Instance.GetActionByName((string)param);
            }
            else
            {
               // Sinon on recherche en fonction du nom de la classe pour le owner des command
                Type typeToOpen = param as Type;
                returnAction = FindActionByOwnerType(typeToOpen, _actionSource);
            }

            return returnAction;
        }

        /// <summary>
        /// Recherche de l'action de la tree action en fonction du owner command
        /// </summary>
        /// <param name="typeToOpen"></param>
        /// <param name="actionSource"></param>
        /// <returns></returns>
        private MenuActionBase FindActionByOwnerType(Type typeToOpen, MenuActionBase actionSource)
        {
            MenuActionBase returnAction = null;

            foreach (MenuActionBase objAction in actionSource.Items)
            {
                Type foundTypeOwner;
                if (objAction.Command != null)
                {
                    // Every command in this tree is taken to be a UIFormProxyCommand. Any other
                    // command type makes the cast throw.
                    foundTypeOwner = ((UIFormProxyCommand)objAction.Command).Owner.GetType();
                    // The owner's exact runtime type must match. A subclass of typeToOpen does not
                    // match.
                    if (foundTypeOwner == typeToOpen)
                    {
                        returnAction = objAction;
                        break;
                    }
                }

                // On effectue une recherche si pas trouvé au first level
                if (returnAction == null)
                {
                    returnAction = FindActionByOwnerType(typeToOpen, objAction);
                }
            }

            return returnAction;
        }

        /// <summary>
        /// Commands internes
        /// </summary>
        private void LoadCommands()
        {
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Close, delegate(object sender, ExecutedRoutedEventArgs e)
            {
                Close();
            }, delegate(object sender, CanExecuteRoutedEventArgs e)
            {
                e.CanExecute = true;
            }));
        }

        /// <summary>
        /// Méthode de séléction du premier item de la task bar
        /// </summary>
        /// <returns></returns>
        private Action SelectFirstItem()
        {
            Action actionSelected = null;

            foreach (ActionControl action in xtaskBar.Items)
            {
                actionSelected = SelectFirstItemInActionControl(action);

                if (actionSelected != null)
                {
                    break;
                }
            }

            return actionSelected;
        }

        private Action SelectFirstItemInActionControl(ActionControl actionControl)
        {
            Action firstAction = null;

            for (int i = 0; i < actionControl.Items.Count; i++)
            {
                firstAction = GetFirstExecutableAction(actionControl.Items[i] as Action);

                if (firstAction != null)
                {
                    break;
                }
            }

            // The group is always expanded, but it is marked selected only when it holds an
            // executable leaf.
            TaskBarItem.SetContentIsSelected(actionControl, firstAction != null);
            TaskBarItem.SetIsContentExpanded(actionControl, true);

            return firstAction;
        }

        private void SelectAndExecuteFirstActionInActionControl(ActionControl actionControl)
        {
            // Callers pass only controls taken from the bar. A null is a usage error.
            if (actionControl == null)
                throw new ArgumentNullException("actionControl");

            Action rootAction= SelectFirstItemInActionControl(actionControl);
            if (rootAction != null)
                rootAction.Execute(null);
        }

        private static void ExpandAllParents(MenuActionBase action)
        {
            MenuActionBase currentAction = action;
            // The root, the action with no Parent, is not expanded. If action itself is the root,
            // nothing is expanded.
            while (currentAction.Parent != null)
            {
                currentAction.IsExpanded = true;
                currentAction = currentAction.Parent;
            }
        }

        #endregion

        #region Events
        private void menuActionBase_AfterExecute(object sender, EventArgs e)
        {
            MenuActionBase menuActionBase = sender as MenuActionBase;
            ActionBase actionBack = _actionBackUp;

            // Gestion du header de la taskbar
            if (actionBack != null && menuActionBase != null
                && !menuActionBase.IsSelected
                && actionBack.Command == menuActionBase.Command
                && actionBack.CommandParameter != menuActionBase.CommandParameter)
            {
                menuActionBase.IsSelected = true;
            }

            // Records every executed menu action, so the search reset and the next comparison use
            // the latest action.
            _actionBackUp = menuActionBase;
        }

        private void xtaskBar_SearchTextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (string.IsNullOrEmpty((string)e.NewValue))
            {
                MenuActionBase actionBase = _actionBackUp as MenuActionBase;
                if (actionBase != null)
                {
                    // This has to be done asynchronously because the xtaskbar will recreate the full tree after the setting of
                    // the empty Text value
                    Dispatcher.BeginInvoke((System.Action)(() =>
                    {
                        SelectInTaskBarAndExpandTree(actionBase);
                    }));
                }
            }
        }

        private void TaskBarManagerForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Parameters that arrive before Loaded are cached and applied by
            // TaskBarManagerForm_Loaded, once the bar has items. Only the last parameter received
            // is kept.
            if (IsLoaded)
            {
                SelectItem(e.Param);
            }
            else
            {
                _cacheParamBeforeLoaded = e.Param;
            }
        }

        private void TaskBarManagerForm_Loaded(object sender, RoutedEventArgs e)
        {
            //on nez montre pas la bordure si utilisé dans le cadre du DialogHost Externe
            if (!IsDialogShowing)
            {
                xCloseBorder.Visibility = System.Windows.Visibility.Collapsed;
            }

            // Loaded can run more than once. Clearing first keeps the groups from being added
            // twice.
            xtaskBar.Items.Clear();

            // Chargement et création de la task bar
            if (_actionSource != null)
            {
                foreach (Action action in _actionSource.Items)
                {
                    // Each group gets the bar's DataContext and the shared presenter, so its
                    // screens open in the main area.
                    action.SetValue(FrameworkElement.DataContextProperty, xtaskBar.DataContext);
                    action.Presenter = _presenter;
                    action.IsSelectable = true;
                    ActionControl actionControl = new ActionControl();
                    actionControl.ItemsSource = action.Items;
                    actionControl.Mode = ActionControlMode.TaskBar;
                    TaskBarItem.SetContentIsSelected(actionControl, false);
                    TaskBarItem.SetIsContentExpanded(actionControl, false);

                    // Collapsed groups are configured but never added to the bar, so they are
                    // skipped when the first item is chosen.
                    if (action.Visibility != Visibility.Collapsed)
                    {
                        xtaskBar.AddItem(actionControl, action.Header, "SettingsActionControl");
                    }
                }

                // Applies the cached parameter. With none, SelectItem gets null and opens the
                // first item.
                SelectItem(_cacheParamBeforeLoaded);
            }
        }

        private void _presenter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Title and scrolling are rebound on every screen change, so they follow the screen
            // now open.
            if (e.PropertyName == "CurrentForm")                
            {
                Binding tileBinding = new Binding();
                tileBinding.Converter = new TitleConverter(TitleBase);

                // on met le binding sur le UIFormContentPresenter par defaut
                // si on trouve un binding explicit on le récupère et la regle du title remplacant l'autre                
                Binding originalTitleBinding = BindingOperations.GetBinding(_presenter.CurrentForm, UIFormBase.TitleProperty);
                // If the screen binds its own Title, the same source and path are reused, with
                // TitleBase as a prefix. The source falls back to the screen's DataContext when
                // the binding names no source.
                if (originalTitleBinding != null)
                {
                    tileBinding.Source = originalTitleBinding.Source != null ? originalTitleBinding.Source : _presenter.CurrentForm.DataContext;
                    tileBinding.Path = originalTitleBinding.Path;
                    // The prefix is added here as well, because the converter does not run on the
                    // fallback value.
                    tileBinding.FallbackValue = TitleBase + originalTitleBinding.FallbackValue;
                }
                else
                {
                    tileBinding.Source = _presenter.CurrentForm;
                    tileBinding.Path = new PropertyPath("Title");
                }

                this.SetBinding(TitleProperty, tileBinding);

                Binding bind = new Binding("IsScrollable");
                bind.Source = _presenter.CurrentForm;
                bind.Converter = new BooleanToScrollBarVisibilityConverter();

                // Configuration du scrollviewer juste avant l'ouverture
                xSettingsScrollViewer.SetBinding(ScrollViewer.VerticalScrollBarVisibilityProperty, bind);
                xSettingsScrollViewer.SetBinding(ScrollViewer.HorizontalScrollBarVisibilityProperty, bind);
            }
        }

        private void TaskManagerForm_Closing(object sender, CancelEventArgs e)
        {
            // Handlers are removed before CloseAll, so they stay removed even when CloseAll
            // cancels the close and the window remains open.
            UnsubscribeToIsSelectedChangedOfEachAction(_actionSource);
            // The window closes only if every open screen agrees to close.
            e.Cancel = !_presenter.CloseAll();
        }

        private void TaskBarModeChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            GridLengthConverter glc = new GridLengthConverter();
            switch ((TaskBarMode)e.NewValue)
            {
                case TaskBarMode.Expanded:
                    xtaskBarSplitter.Visibility = Visibility.Visible;
                    // Restores the width saved at the last collapse, or the 210 pixel default if
                    // the bar has never collapsed.
                    xleftTaskBarColumn.Width = _taskBarSize;
                    // NaN lets the bar stretch to the restored column width instead of keeping the
                    // fixed collapsed width.
                    xtaskBar.Width = double.NaN;
                    break;
                case TaskBarMode.Collapsed:
                    // Remember the expanded width only if the bar is wider than 32 pixels,
                    // otherwise fall back to the 210 pixel default, so re-expanding never restores
                    // a width too narrow to use.
                    _taskBarSize = xtaskBar.ActualWidth > 32 ? xleftTaskBarColumn.Width : _taskBarDefaultSize;
                      // The column takes the bar's own collapsed width. Converting a NaN width
                      // through GridLengthConverter gives an Auto column, which then sizes to the
                      // bar.
                      xleftTaskBarColumn.Width = (GridLength) glc.ConvertFrom(xtaskBar.Width);
                    if (xtaskBarSplitter != null)
                    {
                        xtaskBarSplitter.Visibility = Visibility.Hidden;
                    }
                    break;
            }
        }

        private void XtaskBar_ItemExpanded(object sender, RoutedEventArgs e)
        {
            TaskBarItem taskBarItem = sender as TaskBarItem;
            if (taskBarItem != null)
            {
                ActionControl actionControl = taskBarItem.Content as ActionControl;
                if (actionControl != null)
                {
                    SelectAndExecuteFirstActionInActionControl(actionControl);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Classe permttant d'encapsuler le contenu du paramètre contenant le nom de l'action à charger et le paramètre contextuel
    /// </summary>
    public class TaskBarManagerFormParameters
    {
        /// <summary>
        /// Holds either a string action name or a form Type. FindActionFromParam treats any
        /// non-string value as a Type, so the setter should receive nothing else.
        /// </summary>
        private object _actionDefinition;
        private object _actionParameter;

        public TaskBarManagerFormParameters(string actionDefinition, object actionParameter)
        {
            _actionDefinition = actionDefinition;
            _actionParameter = actionParameter;
        }

        public TaskBarManagerFormParameters(Type actionDefinition, object actionParameter)
        {
            _actionDefinition = actionDefinition;
            _actionParameter = actionParameter;
        }

        public object ActionDefinition
        {
            get { return _actionDefinition; }
            set { _actionDefinition = value; }
        }

        public object ActionParameter
        {
            get { return _actionParameter; }
            set { _actionParameter = value; }
        }
    }

    /// <summary>
    /// One-way only. ConvertBack throws, so the title binding must never be two-way.
    /// </summary>
    public class TitleConverter : IValueConverter
    {
        private readonly string _title;
        public TitleConverter(string title)
        {
            _title = title;
        }
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Concatenates the prefix with the value. For a prefix "Settings : " and a title
            // "Users", the result is "Settings : Users". A null value gives the prefix alone.
            return _title + value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
