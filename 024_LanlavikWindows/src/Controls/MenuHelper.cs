using Lanlavik.Windows.Input;
using Lanlavik.Windows.Input.Primitives;
using Lanlavik.Windows.Media;
using Lanlavik.Windows.Rights;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using Action = Lanlavik.Windows.Input.Action;
using Diag =  Lanlavik.Diagnostics;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Classe permettant de construire les menus "contextuels"
    /// </summary>
    internal static class MenuHelper
    {
        /// <summary>
        /// Propriété associée à un menu (même si celui-ci n'est pas encore instancié
        /// (s'initialise dans le constructeur de la classe))
        /// </summary>
        public static readonly DependencyProperty HasAttachedOpenedHandlerProperty = null;

        #region Constructeurs

        /// <summary>
        /// Parce qu'il faut bien que le runtime appèle quelque-part le constructeur de la classe
        /// </summary>
        public static void Initialize()
        {
        }

        /// <summary>
        /// Retourne si un menu à un handler d'ouverture déjà attaché
        /// </summary>
        /// <param name="menu">Le menu</param>
        /// <returns>Indicateur si un menu à un handler d'ouverture déjà attaché</returns>
        public static bool GetHasAttachedOpenedHandler(
#if SILVERLIGHT
            ContextMenuExtended
#else
            ContextMenu
#endif
            menu)
        {
            return (bool)menu.GetValue(HasAttachedOpenedHandlerProperty);
        }

        /// <summary>
        /// Attribue un indicateur de présence de handler d'ouverture à un menu
        /// </summary>
        /// <param name="menu">Le menu</param>
        /// <param name="value">La valeur à attribuer</param>
        public static void SetHasAttachedOpenedHandler(
#if SILVERLIGHT
            ContextMenuExtended
#else
            ContextMenu
#endif
            menu, bool value)
        {
            menu.SetValue(HasAttachedOpenedHandlerProperty, value);
        }

        #endregion

        #region Variables de classe

        /// <summary>
        /// Enregistre la propriété attachée et les handlers d'ouverture des menus contextuels
        /// </summary>
        static MenuHelper()
        {
            HasAttachedOpenedHandlerProperty = DependencyProperty.RegisterAttached("HasAttachedOpenedHandler",
                typeof(bool), typeof(MenuHelper), new FrameworkPropertyMetadata(false));

            EventManager.RegisterClassHandler(typeof(TextBoxBase), ContextMenuService.ContextMenuOpeningEvent,
                new ContextMenuEventHandler(OnContextMenuOpeningThunkForTextBox));

            EventManager.RegisterClassHandler(typeof(PasswordBox), ContextMenuService.ContextMenuOpeningEvent,
                new ContextMenuEventHandler(OnContextMenuOpeningThunkForPasswordBox));

            ContextMenuService.ContextMenuProperty.OverrideMetadata(typeof(TextBoxBase),
                new FrameworkPropertyMetadata(ContextMenu_Changed));

            EventManager.RegisterClassHandler(typeof(FrameworkElement), ContextMenuService.ContextMenuOpeningEvent,
                new ContextMenuEventHandler(OnContextMenuOpeningThunk));

            EventManager.RegisterClassHandler(typeof(FrameworkContentElement), ContextMenuService.ContextMenuOpeningEvent,
                new ContextMenuEventHandler(OnContextMenuOpeningThunk));
        }

        #endregion

        #region Méthodes de classe

        private static void ContextMenu_Changed(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            TextBoxBase control = (TextBoxBase)obj;

            if (control.TemplatedParent != null)
            {
                // this is a control hosted in the template of a separate control
                // therefore the behaviour for popuplating the context menu needs to be attached to
                // the host element, not the template sub element
                FrameworkElement targetMenuHost = ExtendedVisualTreeHelper.GetRealComponent(control);

                // Construction du context menu si l'élément courant en est capable
                BuildContextMenuIfElementIsIContextMenuInternal(control);

                // If we want to display a context menu, we have to set the data context of this context menu
                EnrichContextMenu(control, targetMenuHost);
            }
        }

        /// <summary>
        /// Permet de forcer la génération des éléments d'un menu (Dans le cas où il n'y a pas d'ouverture possible du menu)
        /// </summary>
        /// <param name="sender">L'élément sur lequel on teste les contextes</param>
        /// <param name="e">Les arguments</param>
        private static void OnContextMenuOpeningThunkForTextBox(object sender, ContextMenuEventArgs e)
        {
            TextBoxBase control = sender as TextBoxBase;
            if (control != null)
            {
                // Contrôle s'il faut rajouter le menu des forms à celui de l'élément courant et le créer 
                EnrichContextMenu(control);

                // On s'abonne à l'événement Opened de ce menu
                // Ainsi, au moment de toutes les requêtes seront finies on pourra contrôler si des éléments seront affichés
                AttachOpenedEventHandler(control);
            }
        }

        /// <summary>
        /// Permet de forcer la génération des éléments d'un menu (Dans le cas où il n'y a pas d'ouverture possible du menu)
        /// </summary>
        /// <param name="sender">L'élément sur lequel on teste les contextes</param>
        /// <param name="e">Les arguments</param>
        private static void OnContextMenuOpeningThunkForPasswordBox(object sender, ContextMenuEventArgs e)
        {
            PasswordBox control = sender as PasswordBox;
            if (control != null)
            {
                ExtendedTextBox et = ExtendedVisualTreeHelper.GetParentByType(typeof(ExtendedTextBox), control) as ExtendedTextBox;
                // Contrôle s'il faut rajouter le menu des forms à celui de l'élément courant et le créer 
                EnrichContextMenu(et);

                // On s'abonne à l'événement Opened de ce menu
                // Ainsi, au moment de toutes les requêtes seront finies on pourra contrôler si des éléments seront affichés
                AttachOpenedEventHandler(et);

                if (et != null)
                {
                    control.ContextMenu = et.ContextMenu;
                }
            }
        }

        /// <summary>
        /// Permet de forcer la génération des éléments d'un menu (Dans le cas où il n'y a pas d'ouverture possible du menu)
        /// </summary>
        /// <param name="sender">L'élément sur lequel on teste les contextes</param>
        /// <param name="e">Les arguments</param>
        private static void OnContextMenuOpeningThunk(object sender, ContextMenuEventArgs e)
        {
            FrameworkElement control;

            // Si on est en présence d'une sous classe de FrameworkContentElement
            if (sender is FrameworkContentElement)
            {
                // On récupère l'élément qui héberge le menu
                control = ExtendedVisualTreeHelper.GetRealComponent(sender as FrameworkContentElement);
            }
            else
            {
                // Sinon on stocke directement l'élément
                control = (FrameworkElement)sender;
            }

            // Si l'élément courant n'est pas une sous classe de TextBoxBase (car le traitement est déjà réalisé depuis une autre méthode)
            if (!(control is TextBoxBase))
            {
                // Contrôle s'il faut rajouter le menu des forms à celui de l'élément courant et le créer 
                EnrichContextMenu(control);

                // On s'abonne à l'événement Opened de ce menu
                // Ainsi, au moment de toutes les requêtes seront finies on pourra contrôler si des éléments seront affichés
                AttachOpenedEventHandler(control);
            }
        }

        /// <summary>
        /// Méthode permttant de s'abonner à l'événement d'ouverture de menu
        /// </summary>
        /// <param name="element">L'élément sur lequel on teste les contextes</param>
        private static void AttachOpenedEventHandler(FrameworkElement element)
        {
            if (element != null && element.ContextMenu != null && !GetHasAttachedOpenedHandler(element.ContextMenu))
            {
                // S'il en existe un on s'abonne
                element.ContextMenu.Opened += new RoutedEventHandler(ContextMenu_Opened);
                SetHasAttachedOpenedHandler(element.ContextMenu, true);
            }
        }

        /// <summary>
        /// Méthode appellé à l'ouverture d'un caontext menu
        /// </summary>
        /// <param name="sender">Le context menu</param>
        /// <param name="e">Les arguments de l'événement</param>
        private static void ContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            // On recupère l'élément à l'origine
            ContextMenu element = (ContextMenu)sender;

            // Unsubscribe from the event.
            element.Opened -= new RoutedEventHandler(ContextMenu_Opened);
            SetHasAttachedOpenedHandler(element, false);

            // If no overidable visibility is binded, we can try to make the visibility automatic
            if (BindingOperations.GetBinding(element, FunctionManager.OverrideVisibilityProperty) == null)
            {
                if (!HasVisibleItems(element))
                {
                    // On change la visibilité du menu
                    element.Visibility = Visibility.Collapsed;
                }
                else if (element.Visibility != Visibility.Visible)
                {
                    // On change la visibilité du menu
                    element.Visibility = Visibility.Visible;
                }
            }

            // If the context menu is NOT visible, we shouldn't display it
            if (element.Visibility != Visibility.Visible)
            {
                element.IsOpen = false;
            }
        }

        /// <summary>
        /// Ajoute les menus des Forms et des grids (controles parents) si l'élément contrôle courant n'a pas la même proprieté
        /// </summary>
        /// <param name="element">Contrôle courant</param>
        internal static void EnrichContextMenu(FrameworkElement element)
        {
            // Construction du context menu si l'élément courant en est capable
            BuildContextMenuIfElementIsIContextMenuInternal(element);

            // Si l'élément passé est non null
            if (element != null && element.ContextMenu != null)
            {
                // On récupère l'ancêtre le plus proche et on ajoute les menu du grid
                ExtendedDataGrid g = ExtendedVisualTreeHelper.GetParentByType(typeof(ExtendedDataGrid), element) as ExtendedDataGrid;
                EnrichContextMenuWithFrameworkElement(g, element);

                // On récupère l'ancêtre le plus proche et on ajoute les menu du Form
                UIFormBase uiFormBase = ExtendedVisualTreeHelper.GetParentByType(typeof(UIFormBase), element) as UIFormBase;
                EnrichContextMenuWithFrameworkElement(uiFormBase, element);

                // On contrôle les actions qui devront être affichées
                if (HasVisibleItems(element.ContextMenu))
                {
                    // On ajuste la visibilité des séparateurs en fonction des actions déjà présentes pour l'élément contrôle (bugs de selection en plus)
                    AdjustSeparatorVisibility(element.ContextMenu.Items, false);
                }
            }
        }

        private static void BuildContextMenuIfElementIsIContextMenuInternal(FrameworkElement element)
        {
            // If the element implements IContextMenuInternal, we should try to updtate the context menu of the element.
            IContextMenuInternal iContextMenu = element as IContextMenuInternal;
            if (iContextMenu != null)
            {
                iContextMenu.CheckBuildContextMenu();
            }
        }

        /// <summary>
        /// Enrichi le menu contextuel
        /// </summary>
        /// <param name="complementMenuHost">Menu Contextuel complémentaire</param>
        /// <param name="targetMenuHost">Menu Contextuel de l'élément visé</param>
        private static void EnrichContextMenuWithFrameworkElement(FrameworkElement complementMenuHost, FrameworkElement targetMenuHost)
        {
            if (complementMenuHost != null)
            {
                // Construction du context menu si l'élément courant en est capable
                BuildContextMenuIfElementIsIContextMenuInternal(complementMenuHost);

                // On fusionne les DataGrid avec les Forms
                EnrichContextMenu(targetMenuHost, complementMenuHost);
            }
        }

        /// <summary>
        /// Enrichi le menu contextuel
        /// </summary>
        /// <param name="targetMenuHost">Menu Contextuel de l'élément visé</param>
        /// <param name="complementMenuHost">Menu Contextuel complémentaire</param>
        private static void EnrichContextMenu(FrameworkElement targetMenuHost, FrameworkElement complementMenuHost)
        {
            // On récupère le context menu de l'élément complémentaire
            ContextMenu menuToAppend = complementMenuHost.ContextMenu;
            if (menuToAppend == null)
            {
                return;
            }

            // On récupère le context menu de l'élément courant
            ContextMenu firstMenu = targetMenuHost.ContextMenu;
            if (firstMenu == null)
            {
                // Dans le cas où l'élément n'a pas de context menu, on créé le menu
                targetMenuHost.ContextMenu = new ContextMenu();
                firstMenu = targetMenuHost.ContextMenu;
            }

            // Si le menu des Formulaires n'a déjà pas été rajouté
            if (!object.Equals(menuToAppend, firstMenu) && HasVisibleItems(menuToAppend))
            {
                // On ajoute les actions du force à l'élément courant
                ConcatenateMenus(firstMenu, menuToAppend, complementMenuHost, true);
            }
        }

        /// <summary>
        /// Force le refresh du datacontext d'un menu
        /// </summary>
        /// <param name="dataGrid">Datagrid</param>
        internal static void ResetDataContextFromDataGrid(Microsoft.Windows.Controls.DataGrid dataGrid)
        {
            // Pour forcer le refresh du datacontext du menu
            if (dataGrid != null && dataGrid.ContextMenu != null)
            {
                dataGrid.ContextMenu.DataContext = null;
                dataGrid.ContextMenu.DataContext = dataGrid.DataContext;
            }
        }

        /// <summary>
        /// Permet de cloner le contenu d'un menu
        /// </summary>
        /// <typeparam name="TMenu">Type de menu</typeparam>
        /// <param name="menu">Le menu à cloner</param>
        /// <returns>Le menu nouveau</returns>
        internal static TMenu CloneMenu<TMenu>(TMenu menu) where TMenu : MenuBase, new()
        {
            if (menu == null)
            {
                return default(TMenu);
            }

            TMenu result = new TMenu();

            // On parse les items du menu passé en paramètre
            foreach (var item in menu.Items)
            {
                var current = item as Action;
                var menuItem = item as MenuBase;

                if (current != null)
                {
                    result.Items.Add(current);
                }
                else if (menuItem != null)
                {
                    if (menuItem is Menu)
                    {
                        result.Items.Add(CloneMenu(menuItem as Menu));
                    }
                    else if (menuItem is ContextMenu)
                    {
                        result.Items.Add(CloneMenu(menuItem as ContextMenu));
                    }
                    else
                    {
                        throw new NotSupportedException("Ce type de menu n'est pas géré pour le moment");
                    }
                }
                else if (item is Separator)
                {
                    result.Items.Add(new Separator());
                }
                else
                {
                    Diag.Trace.WriteLine(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Impossible de cloner cet élément de menu: {0}", item), Diag.TraceLevel.Error);
                }
            }

            return result;
        }

        /// <summary>
        /// Permet de retourner un Context Menu d'un DependancyObject
        /// </summary>
        /// <param name="element">Element</param>
        /// <returns>Context Menu de l'élément</returns>
        internal static
#if SILVERLIGHT
            ContextMenuExtended
#else
            ContextMenu
#endif
            GetContextMenuForElement(FrameworkElement element)
        {
            // On stocke le context menu ici
            ContextMenu menu = null;

            // Tant qu'il existe des éléments parents
            while (element != null)
            {
                // L'élément possède un context menu non vide
                if (element.ContextMenu != null && !element.ContextMenu.Items.IsEmpty)
                {
                    menu = element.ContextMenu;
                    break;
                }
                element = VisualTreeHelper.GetParent(element) as FrameworkElement;
            }

            // Si le menu n'est pas nul
            if (menu != null)
            {
                return CloneMenu(menu);
            }

            return null;
        }

        /// <summary>
        /// Permet de concatener deux context menu
        /// </summary>
        /// <param name="firstElement">Premier élement</param>
        /// <param name="secondElement">Second element</param>
        /// <param name="addSeparator">Indicateur pour savoir si on ajout un séparateur au menu</param>
        /// <returns>Context menu contenant tout les elements des deux context menu passés</returns>
        internal static
#if SILVERLIGHT
            ContextMenuExtended
#else
            ContextMenu
#endif
            ConcatenateContextualMenus(FrameworkElement firstElement, FrameworkElement secondElement, bool addSeparator)
        {
            // menu à retourner
            ContextMenu menu = new 
#if SILVERLIGHT
                ContextMenuExtended
#else
                ContextMenu
#endif
                ();

            if (firstElement != null && firstElement.ContextMenu != null)
            {
                foreach (Action action in firstElement.ContextMenu.Items)
                {
                    if (string.IsNullOrEmpty(action.ActionId))
                    {
                        action.ActionId = Guid.NewGuid().ToString();
                    }

                    ActionSource newAction = new ActionSource();
                    newAction.ActionId = action.ActionId;
                    action.SetValue(FrameworkElement.DataContextProperty, firstElement.GetValue(FrameworkElement.DataContextProperty));

                    if (action.IsSeparator)
                    {
                        newAction.IsEnabled = false;
                    }

                    menu.Items.Add(newAction);
                }
            }

            if (secondElement != null && secondElement.ContextMenu != null)
            {
                // Si le menu contient déjà des éléments
                if (secondElement.ContextMenu.HasItems)
                {
                    if (addSeparator)
                    {
                        // Ajout de la list des actions en cours
                        menu.Items.Add(new Action() { IsSeparator = true, Name = "xMenusSeparator" });
                    }
                }

                foreach (Action action in secondElement.ContextMenu.Items)
                {
                    if (string.IsNullOrEmpty(action.ActionId))
                    {
                        action.ActionId = Guid.NewGuid().ToString();
                    }

                    ActionSource newAction = new ActionSource();
                    newAction.ActionId = action.ActionId;
                    action.SetValue(FrameworkElement.DataContextProperty, secondElement.GetValue(FrameworkElement.DataContextProperty));

                    if (action.IsSeparator)
                    {
                        newAction.IsEnabled = false;
                    }

                    menu.Items.Add(newAction);
                }
            }

            // On ajuste la visibilité des séparateurs en fonction des actions déjà présentes pour l'élément contrôle (bugs de selection en plus)
            AdjustSeparatorVisibility(menu.Items, false);

            return menu;
        }

        /// <summary>
        /// Permet de concatener deux context menu et de rajouter une séparation entre ces deux menu
        /// </summary>
        /// <param name="firstMenu">Premier menu constituant les premiers items</param>
        /// <param name="menuToAppend">Menu à rajouter</param>
        /// <param name="hostMenuToAppend">Host menu du menu pour lequel ouvrir le menu à ajouter si besoin de refresh du contexte</param>
        /// <param name="addSeparator">Indicateur permettant d'ajouter ou non le séparator</param>
        internal static void ConcatenateMenus(MenuBase firstMenu, MenuBase menuToAppend, FrameworkElement hostMenuToAppend, bool addSeparator)
        {
            bool separatorAdded = false;
            bool hadToOpenMenuToAppend = false;
            if (firstMenu != null && menuToAppend != null)
            {
                foreach (object item in menuToAppend.Items)
                {
                    Action currentAction = item as Action;
                    if (currentAction != null)
                    {
                        if (string.IsNullOrEmpty(currentAction.ActionId))
                        {
                            currentAction.ActionId = Guid.NewGuid().ToString();
                        }

                        // On ajoute les actions du menu référent (DataGrid ou Form) si elles ne sont pas déjà présentes
                        if (!ContainsSourceID(firstMenu, currentAction.ActionId))
                        {
                            // Seulement la première fois où l'on rajoute une action et où le menu n'est pas vide
                            if (!separatorAdded && !firstMenu.Items.IsEmpty)
                            {
                                if (addSeparator && HasVisibleItems(firstMenu) && HasVisibleItems(menuToAppend))
                                {
                                    // Ajout de séparateur entre chaque menu
                                    firstMenu.Items.Add(new Action() { IsSeparator = true, Name = "xMenusSeparator" });
                                    separatorAdded = true;
                                }
                            }

                            if (!hadToOpenMenuToAppend)
                            {
                                hadToOpenMenuToAppend = OpenHostMenuToAppendForRefreshDataContextIfNecessary(menuToAppend, hostMenuToAppend, currentAction);
                            }

                            currentAction.ParentControl = menuToAppend;
                            firstMenu.Items.Add(currentAction);
                        }
                        else if (!hadToOpenMenuToAppend)
                        {
                            hadToOpenMenuToAppend = OpenHostMenuToAppendForRefreshDataContextIfNecessary(menuToAppend, hostMenuToAppend, currentAction);
                        }
                    }
                }

                // On ajuste la visibilité des séparateurs en fonction des actions déjà présentes pour l'élément contrôle (bugs de selection en plus)
                AdjustSeparatorVisibility(firstMenu.Items, false);
            }
        }

        private static bool OpenHostMenuToAppendForRefreshDataContextIfNecessary(MenuBase menuToAppend, FrameworkElement hostMenuToAppend, Action action)
        {
            if (!action.IsSeparator && hostMenuToAppend != null)
            {

                if (action.Command == null || !Object.Equals(hostMenuToAppend.DataContext, action.GetValue(FrameworkElement.DataContextProperty)) ||
                    action.Command is Lanlavik.Windows.Input.UIDelegateCommand)
                {
                    // We try to get if the action has in its bindings command and command parameter which has dependancy on element data context
                    // To refresh the datacontext we will open host menu to append a short time
                    BindingExpressionBase commandExpressionBase = BindingOperations.GetBindingExpressionBase(action, ActionBase.CommandProperty);
                    BindingExpressionBase commandParameterExpressionBase = BindingOperations.GetBindingExpressionBase(action, ActionBase.CommandParameterProperty);
                    if (commandExpressionBase != null || commandParameterExpressionBase != null)
                    {
                        // The action has command or command parameter with bindings, we should refresh the binding of all actions of the 
                        // menu to append

                        // We open it
                        ContextMenu contextMenuToAppend = (ContextMenu)menuToAppend;

                        AdjustSeparatorVisibility(contextMenuToAppend.Items, false);

#if SILVERLIGHT
                        Image dummyImage = new Image();
                        System.Windows.Controls.ToolTipService.SetToolTip(dummyImage,
                                new ContentControlExtended()
                                {
                                    MinWidth = contextMenuToAppend.MinWidth,
                                    MaxWidth = contextMenuToAppend.MaxWidth,
                                    MinHeight = contextMenuToAppend.MinHeight,
                                    MaxHeight = contextMenuToAppend.MaxHeight,
                                    Opacity = 0.0,
                                    Content = contextMenuToAppend
                                });

                        dummyImage.Width = hostMenuToAppend.ActualWidth;
                        dummyImage.Height = hostMenuToAppend.ActualHeight;
                        Point point = hostMenuToAppend.TransformToVisual(Application.Current.RootVisual).Transform(new Point());
                        Canvas.SetLeft(dummyImage, point.X);
                        Canvas.SetTop(dummyImage, point.Y);
                        dummyImage.Measure(new Size());
                        try
                        {
                            dummyImage.UpdateLayout();

                            // At this moment, the datacontext of the menu to append is refreshed for each menu item
                            // We can destroy this temporary opening of the menu
                        }
                        finally
                        {
                            dummyImage.Measure(new Size());
#else
                        // We have to keep opened the menu temporary before the Binding context of commands can be refreshed
                        // We use for this a visibility hidden because setting IsOpen to false don't worrk after the menu
                        // was forced to open.
                        Visibility oldVisibility = contextMenuToAppend.Visibility;
                        try
                        {
                            // We must hide the menu but we don't set real hidden because I want ot force it open
                            contextMenuToAppend.PlacementTarget = hostMenuToAppend;
                            contextMenuToAppend.Visibility = Visibility.Hidden;
                            // At this moment, the datacontext of the menu to append is refreshed for each menu item
                            // We can destroy this temporary opening of the menu
                            contextMenuToAppend.IsOpen = true;
                        }
                        finally
                        {
                            contextMenuToAppend.IsOpen = false;
                            contextMenuToAppend.Visibility = oldVisibility;
                            contextMenuToAppend.ClearValue(ContextMenu.PlacementTargetProperty);

                            ContextMenuExtensions.DestroyPopup(contextMenuToAppend);
#endif
                        }

                        return true;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Permet de savoir si un item à déjà rentre dans le menu converti
        /// </summary>
        /// <param name="firstMenu">Menu déjà converti</param>
        /// <param name="actionId">Action à rechercher</param>
        /// <returns>Indicateur si elle existe déjà.</returns>
        internal static bool ContainsSourceID(MenuBase firstMenu, string actionId)
        {
            bool contains = false;
            foreach (object item in firstMenu.Items)
            {
                Action action = item as Action;
                if (action != null && action.ActionId == actionId)
                {
                    contains = true;
                    break;
                }
            }
            return contains;
        }

        /// <summary>
        /// Permet de concatener deux menus et de clôner le premier.
        /// </summary>
        /// <typeparam name="TMenu">Type de menus</typeparam>
        /// <param name="firstMenu">Premier menu</param>
        /// <param name="menuToAppend">Menu à concaténer</param>
        /// <param name="addSeparator">Ajout de séparateurs entre les menus</param>
        /// <returns>Menu fusionnant les deux menus baser sur le premier</returns>
        internal static TMenu CloneAndConcatenateMenus<TMenu>(TMenu firstMenu, TMenu menuToAppend, bool addSeparator)
            where TMenu : MenuBase, new()
        {
            TMenu result = null;

            Debug.Assert(typeof(TMenu) != typeof(Menu) || typeof(TMenu) != typeof(ContextMenu));

            Debug.Assert((firstMenu != null || menuToAppend != null));

            bool separatorAdded = false;

            

            if ((firstMenu == null && menuToAppend != null) ||
                    (firstMenu != null && menuToAppend == null))
            {
                if (menuToAppend == null)
                {
                    result = CloneMenu(firstMenu);
                }
                else if (firstMenu == null)
                {
                    result = CloneMenu(menuToAppend);
                }
            }
            else if (firstMenu != null)
            {
                result = CloneMenu(firstMenu);

                foreach (var item in menuToAppend.Items)
                {
                    MenuActionBase action = item as MenuActionBase;
                    if (action != null && !result.Items.Contains(action))
                    {
                        if (!separatorAdded && addSeparator && !firstMenu.Items.IsEmpty &&
                            HasVisibleItems(firstMenu) && HasVisibleItems(menuToAppend))
                        {
                            result.Items.Add(CreateSeparator());
                            separatorAdded = true;
                        }

                        result.Items.Add(action);
                    }
                }
            }

            return result;
        }

        internal static Action CreateSeparator()
        {
            return new Action()
            {
                Name = "xContextMenuSeparator",
                IsSeparator = true,
            };
        }

        /// <summary>
        /// Permet de concatener deux menus et de clôner le premier.
        /// </summary>
        /// <typeparam name="TMenu">Type de menus</typeparam>
        /// <param name="firstMenu">Premier menu</param>
        /// <param name="menuToAppend">Menu à concaténer</param>
        /// <returns>Menu fusionnant les deux menus baser sur le premier</returns>
        internal static TMenu CloneAndConcatenateMenus<TMenu>(TMenu firstMenu, TMenu menuToAppend) where TMenu : MenuBase, new()
        {
            return CloneAndConcatenateMenus(firstMenu, menuToAppend, false);
        }

        /// <summary>
        /// Permet de savoir si un menu a des items visibles
        /// </summary>
        /// <param name="menu">Menu à tester</param>
        /// <returns>Indicator pour savoir si un des items du menu est visible</returns>
        public static bool HasVisibleItems(MenuBase menu)
        {
            foreach (var item in menu.Items)
            {
                
                DependencyObject current = item as DependencyObject;
                if (current != null && (Lanlavik.Rights.RightType)current.GetValue(
                                           FunctionManager.OverrideRightTypeProperty) != Lanlavik.Rights.RightType.None &&
                    (Visibility)current.GetValue(
                                               FunctionManager.OverrideVisibilityProperty)
                    != Visibility.Collapsed)
                {
                    return true;

                }
            }
            return false;
        }

        /// <summary>
        /// Permet d'ajuster la visibilité des séparateurs
        /// </summary>
        /// <param name="items">Items du menu</param>
        /// <param name="recursive"><b>True</b> si on recherche aussi dans les fils des fils du menu</param>
        /// <remarks>
        /// Un séparateur visible est un séparateur séparant deux menus visibles.
        /// </remarks>
        internal static void AdjustSeparatorVisibility(IEnumerable items, bool recursive)
        {
            bool oneAfterShown = false;
            bool oneShown = false;
            MenuActionBase lastSeparatorAction = null;


            foreach (object o in items)
            {
                MenuActionBase currentAction = o as MenuActionBase;

                if (currentAction != null)
                {
                    // if it's a separator
                    if (currentAction.IsSeparator)
                    {
                        // if it is not overridE and there is no shown menu after it
                        if (!oneAfterShown && currentAction.GetOverrideRightType() != Lanlavik.Rights.RightType.None)
                        {
                            // Hide it
                            currentAction.SetOverrideRightType(Lanlavik.Rights.RightType.None);
                        }
                        // Otherwise if it was forced to be shown and there is no menu behind it, then come back to automatic mode
                        else if (oneAfterShown && currentAction.GetOverrideRightType() == Lanlavik.Rights.RightType.None)
                        {
                            // Return to default shared state
                            currentAction.SetOverrideRightType(Lanlavik.Rights.RightType.All);
                        }

                        // if the user (may me the programmer) have chosen to show this separator
                        if (currentAction.GetOverrideRightType() != Lanlavik.Rights.RightType.None)
                        {
                            // Sauvegarde de l'action précédente
                            lastSeparatorAction = currentAction;

                            // We don't want to display the separator at the beginning of the context menu because there is no menu corresponding before it.
                            oneShown = false;

                            // We don't know yet if we are at the and of the menu (in which case we don't want to show separator)
                            oneAfterShown = false;
                        }

                    }
                    // Sinon on contrôle que l'on est visible et que l'on est pas déjà surchargé (car les script viennent après)
                    else if (currentAction.GetOverrideRightType() != Lanlavik.Rights.RightType.None)
                    {
                        oneAfterShown = true;
                        if (lastSeparatorAction != null
                            && lastSeparatorAction.GetOverrideRightType() !=
                            Lanlavik.Rights.RightType.None)
                        {
                            oneShown = true;
                        }
                        if (recursive)
                        {
                            // Adjust separators of submenu items.
                            AdjustSeparatorVisibility(currentAction.Items, recursive);
                        }
                    }
                }
            }

            // If there is a last separator and no menu were shown after it, 
            if (lastSeparatorAction != null && !oneShown && lastSeparatorAction.GetOverrideRightType() != Lanlavik.Rights.RightType.None)
            {
                lastSeparatorAction.SetOverrideRightType(Lanlavik.Rights.RightType.None);
            }
        }

        /// <summary>
        /// Permet d'ajuster la visibilité des séparateurs
        /// </summary>
        /// <param name="menu">Menu action</param>
        /// <param name="recursive"><b>True</b> si on recherche aussi dans les fils des fils du menu</param>
        /// <remarks>
        /// Un séparateur visible est un séparateur séparant deux menus visibles.
        /// </remarks>
        internal static void AdjustSeparatorVisibility(MenuActionBase menu, bool recursive)
        {
            IEnumerable items;
            if (menu.Parent != null)
            {
                items = menu.Parent.Items;
            }
            else
            {
                // try to find the menu through parent nodes
                DependencyObject parent = menu.ParentControl;
                ContextMenu contextMenu = null;

                // this method can only be use for actions in context menu (Actions in Top menu can only be in main menu)
                if (menu.Container == null)
                {
                    for (; contextMenu == null && parent != null; parent = LogicalTreeHelper.GetParent(parent))
                    {
                        if (parent is ContextMenu)
                        {
                            contextMenu = parent as ContextMenu;
                            break;
                        }
                    }
                }

                if (contextMenu == null)
                {
                    return;
                }

                items = contextMenu.Items;
            }

            AdjustSeparatorVisibility(items, recursive);
        }

        internal static void AdjustSeparatorVisibility(MenuBase menu, bool recursive)
        {
            AdjustSeparatorVisibility(menu.Items, recursive);
        }

        /// <summary>
        /// Returns true if the context menu has at least an action which has the parameter IsSeparator to false and has the OverrideRightType defined to Shared.
        /// </summary>
        /// <param name="contextMenu">Context menu to test</param>
        /// <returns>True if the context menu has at least an action which has the parameter IsSeparator to false and has the OverrideRightType defined to Shared</returns>
        public static bool DoesMenuHasSomethingToShow(
#if SILVERLIGHT
            ContextMenuExtended
#else
            ContextMenu
#endif
            contextMenu)
        {
            return contextMenu != null && HasVisibleItems(contextMenu);
        }

        #endregion
    }
}
