#region Using

using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Reflection;
using Lanlavik.Windows.Host;
using Lanlavik.Windows;
using Lanlavik.Windows.Input.Primitives;
using Lanlavik.Windows.Controls;

#endregion

namespace Lanlavik.Progiciel.Windows.Diagnostics.NavigationAudit
{
    /// <summary>
    /// Helper pour le KeyboardNavigationViewer, lance un section critique lors du passage dans la méta fonctionnalitée keyboardnavviewer
    /// </summary>
    public static class KeyboardNavigationHelper
    {
        #region Method Private
        /// <summary>
        /// Recurses to the root first, so it returns the outermost ancestor of the given type, or
        /// the element itself when no ancestor matches.
        /// </summary>
        static DependencyObject GetFirstOf(DependencyObject current, Type type)
        {
            if (current == null)
                return null;

            DependencyObject firstOf = GetFirstOf(VisualTreeHelper.GetParent(current), type);

            if (firstOf == null)
            {
                if (type.IsInstanceOfType(current))
                    return current;
                else
                    return null;
            }

            return firstOf;

        }
        /// <summary>
        /// Returns the element itself if it matches; otherwise it looks for the outermost matching
        /// ancestor, not the nearest one.
        /// </summary>
        static DependencyObject GetLastOf(DependencyObject current, Type type)
        {
            if (current == null)
                return null;

            if (type.IsInstanceOfType(current))
                return current;

            return GetFirstOf(VisualTreeHelper.GetParent(current), type);
        }

        #endregion
        #region Property Internal

        // Using a DependencyProperty as the backing store for KeyboardNavigationAnalyzer.  This enables animation, styling, binding, etc...
        internal static readonly DependencyProperty KeyboardNavigationAnalyzerProperty =
            DependencyProperty.RegisterAttached("KeyboardNavigationAnalyzer", typeof(KeyboardNavigationAnalyzer), typeof(KeyboardNavigationAnalyzer), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Get the Current KeyboardNavigationViewer
        /// </summary>
        /// <param name="root"></param>
        /// <returns></returns>
        public static KeyboardNavigationAnalyzer GetAnalyzer(DependencyObject root)
        {
            //Regarde si on est pas dans une cockpit
            if (GetLastOf(root, typeof(KeyboardNavigationHelperInfosControl)) != null)
                return null;


            KeyboardNavigationAnalyzer analyzer = (KeyboardNavigationAnalyzer)root.GetValue(KeyboardNavigationAnalyzerProperty);

            //Peut être ca
            if (analyzer == null && UIManager.Instance.CurrentForm != null)
            {
                UIElement topMostControl = GetLastOf(root, UIManager.Instance.CurrentForm.GetType()) as UIElement;
                if (topMostControl != null)
                {
                    analyzer = new KeyboardNavigationAnalyzer(topMostControl);
                }
            }

            return analyzer;
        }

        /// <summary>
        /// Used to Set the Engine State
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        static void SetKeyboardNavigationAnalyzer(DependencyObject obj, KeyboardNavigationAnalyzer value)
        {
            obj.SetValue(KeyboardNavigationAnalyzerProperty, value);
        }

        #endregion

        #region Constructor & Destructor

        /// <summary>
        /// The flag starts off, so the first activation always subscribes and shows its message.
        /// </summary>
        static KeyboardNavigationHelper()
        {
            _isActive = false;
        }

        #endregion

        #region Method Public

        #region IsActive

        private static bool _isActive;
        /// <summary>
        /// Get Or Set If the KeyboardNavigationViewer is Enabled
        /// </summary>
        public static bool IsActive
        {
            get
            {
                return _isActive;
            }

            set
            {
                // Guarding on change keeps the PreProcessInput handler subscribed at most once.
                if (value != _isActive)
                {
                    if (value)
                    {
                        MessageBox.Show("Pour utiliser cette analyse dans l'application, veuillez faire Ctrl+Shift+Souris quelque part sur l'application pour afficher la fenetre de controle sur le composant souhaité");
                        InputManager.Current.PreProcessInput += HandlePreProcessInput;
                    }
                    else
                    {
                        MessageBox.Show("Analyse du Keyboard désactivé");
                        InputManager.Current.PreProcessInput -= HandlePreProcessInput;
                    }

                    _isActive = value;
                }
            }
        }


        /// <summary>
        /// Application du rapport visuelle avec un bouton par défaut, permet de prendre en compte les AccessKey dans la tooltip et dans le contenu du bouton
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void HandlePreProcessInput(object sender, PreProcessInputEventArgs e)
        {
            // Runs for every input event in the application while active, so this check must stay
            // cheap.
            KeyboardDevice keyboard = InputManager.Current.PrimaryKeyboardDevice;

            ModifierKeys mk = InputManager.Current.PrimaryKeyboardDevice.Modifiers;
            // Both Control and Shift must be held; other modifiers are ignored.
            if ((mk & ModifierKeys.Control) == 0 || (mk & ModifierKeys.Shift) == 0) { return; }
            Visual directlyOver = Mouse.PrimaryDevice.DirectlyOver as Visual;
            if (directlyOver == null) { return; }

            // Elements that are visuals but not UIElements become null here, clearing the
            // selection.
            LastSelectedControl = directlyOver as UIElement;
        }
        private static UIElement _lastSelectedControl = null;
        /// <summary>
        /// Get Or Set the Control on wich the report will be generated
        /// </summary>
        public static UIElement LastSelectedControl
        {
            get
            {
                return _lastSelectedControl;
            }

            set
            {
                // The previous analyzer is cleared before the new one is told, so at most one
                // analyzer shows a selection.
                if (_lastSelectedControl != value)
                {
                    if (_lastSelectedControl != null)
                    {
                        var analyzer = GetAnalyzer(_lastSelectedControl);
                        if (analyzer != null)
                        {
                            analyzer.LastSelectedControl = null;
                        }
                    }

                    _lastSelectedControl = value;

                    if (_lastSelectedControl != null)
                    {
                        var analyzer = GetAnalyzer(_lastSelectedControl);
                        if (analyzer != null)
                        {
                            analyzer.LastSelectedControl = _lastSelectedControl;
                        }
                    }
                }
            }
        }
        #endregion IsActive

        #endregion

        #region Calling Into KeyboardNavigation to get 'next' component

        static KeyboardNavigation _current = null;
        private static KeyboardNavigation Current
        {
            get
            {
                // KeyboardNavigation.Current is internal to WPF, so it is read by reflection and
                // cached for the process lifetime.
                if (_current == null)
                    _current = (KeyboardNavigation)typeof(KeyboardNavigation).GetProperty("Current", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null, null);

                return _current;
            }
        }
        private static DependencyObject GetGroupParent(DependencyObject e, bool includeCurrent)
        {
            // Calls WPF's internal group parent lookup; this depends on WPF internals, and a
            // missing method would throw.
            MethodInfo info = typeof(KeyboardNavigation).GetMethod("GetGroupParent", BindingFlags.NonPublic | BindingFlags.Instance, null,
                new Type[] { typeof(DependencyObject), typeof(bool) }, null);

            return info.Invoke(Current, new object[] { e, includeCurrent }) as DependencyObject;
        }

        /// <summary>
        /// Get The Next Element than the Current that is selectable in tab mode comme si il y avait un tab suppémentaire non modal évidemment
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        internal static DependencyObject GetNextTabLikeKeyTab(DependencyObject e)
        {
            //Attention au role du prochain composant e. Si c'est une Cell, son parent devra être recopié
            //dans le tableau sinon comme on recherche à partir d'un des grantsParent de l'origin ca va pas marcher
            //idem si c'est un Appoint à partir du parent, ca va pas marcher, on ne peut pas savoir que l'appoint est la
            //car on explore via des tree non élémentaires

            FieldInfo fi = typeof(KeyboardNavigation).GetField("_navigationProperty", BindingFlags.NonPublic | BindingFlags.Instance);
            // Forces the shared navigation object into Tab mode before asking for the next tab
            // stop, so the result follows tab order rather than arrow key order.
            fi.SetValue(Current, KeyboardNavigation.TabNavigationProperty);


            DependencyObject nextTabItem = GetNextTab(e, KeyboardNavigationHelper.GetGroupParent(e, true), false);

            ExtendedTabItem nextTabItemTyped = nextTabItem as Lanlavik.Windows.Controls.ExtendedTabItem;
            if (nextTabItemTyped != null)
            {
                // For a tab item, the search restarts from its content so the result is a control
                // inside the page rather than the tab header.
                FrameworkElement child = nextTabItemTyped.Content as FrameworkElement;
                if (child != null)
                {
                    return GetNextTabLikeKeyTab(child);
                }
            }
            Lanlavik.Windows.Controls.DisplayDataControl nextTabDdcTyped = nextTabItem as Lanlavik.Windows.Controls.DisplayDataControl;
            if (nextTabDdcTyped != null)
            {
                // Recursing on the same control repeats the same lookup from it; this ends only
                // when the next item is not a DisplayDataControl.
                return GetNextTabLikeKeyTab(nextTabDdcTyped);
            }
            return nextTabItem;
        }
        private static DependencyObject GetNextTab(DependencyObject e, DependencyObject container, bool goDownOnly)
        {
            // goDownOnly false lets the search climb out of the group when it reaches the last
            // element.
            MethodInfo info = typeof(KeyboardNavigation).GetMethod("GetNextTab", BindingFlags.NonPublic | BindingFlags.Instance);

            return info.Invoke(Current,
                new object[] { e, container, goDownOnly }) as DependencyObject;
        }
        #endregion
    }
}
