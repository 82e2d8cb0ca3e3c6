using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Media;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Singleton responsible to manage control validation.
    /// </summary>
    public class ValidationScopeManager : DependencyObject
    {
        // Note : ThreadStatic pour supprimer les problèmes en multi-thread
        [ThreadStatic]
        private static ValidationScopeManager _instance;    // Instance singleton

        /// <summary>
        /// One lock shared by all threads guards a field that is per thread, so it only serialises
        /// creation; each UI thread gets its own manager.
        /// </summary>
        private static readonly object thisLock = new object();

        // Initialise une nouvelle instance de la classe ValidationScopeManager
        private ValidationScopeManager()
        {
        }

        // Obtient l'instance singleton de Manager.
        internal static ValidationScopeManager Instance
        {
            get
            {
                // The field is thread-static, so this double check is per thread and every
                // thread's first read builds a fresh instance.
                if (_instance == null)
                {
                    lock (thisLock)
                    {
                        if (_instance == null)
                            _instance = new ValidationScopeManager();
                    }
                }
                return _instance;
            }
        }

        // Attached DependencyProperty maintenu par les container, utilisé par le ContainerForm pour connaître son Form actif
        // Warning: Attached DependencyProperty must be a static.
        internal static readonly DependencyProperty CurrentFormWithKeyboardFocusWithinProperty = DependencyProperty.RegisterAttached(
            "CurrentFormWithKeyboardFocusWithin",
            typeof(UIFormBase),
            typeof(ValidationScopeManager),
            new UIPropertyMetadata(null,
                new PropertyChangedCallback(CurrentFormWithKeyboardFocusWithin_PropertyChanged)));

        // PropertyChanged de Attached DependencyProperty doit être static.
        private static void CurrentFormWithKeyboardFocusWithin_PropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // The direct cast relies on this property only ever being set on the manager itself,
            // as SetActiveForm does; set on any other object it throws.
            ValidationScopeManager instance = (ValidationScopeManager)obj;
            object newValue = e.NewValue;   // Note: newValue contient la valeur de UIForm actif (Possiblement le ContainerForm)

            UIFormBase form = newValue as UIFormBase;
            UIFormBase containerFormParent = null;

            // Si le UIForm est un contenu, recherche s'il est encapsulé dans un ContainerForm
            if (form != null)
            {
                // The highest enclosing form wins, so with nested container forms the outermost
                // becomes active.
                containerFormParent = ExtendedVisualTreeHelper.GetHigtestParentByType<UIFormBase>(form);
                if (containerFormParent != null)
                {
                    // Le Container devient actif on cache le child form (Mais il reste ValidationScope actif)
                    SetIsValidationScope(form, false);
                }
            }

            // Si le container n'existe pas, maintiens comme UIFormBase actif
            instance.ActiveForm = (containerFormParent != null) ? containerFormParent : form;
        }

        // Propriété Non attachée, décrivant le UIFormBase actif
        // Permet de connaître le UIForm actif (Possiblement un ContainerForm)
        internal UIFormBase ActiveForm
        {
            get
            {
                UIFormBase activeForm = (UIFormBase)GetValue(ActiveFormProperty);

                // Force Intialiser le Form actif
                // Force Méthode Workaround dans le cas ou un UIControl (UIControl étant un DependencyObjet (un Visuel) sans parent direct)
                // sont actifs dans une fenêtre. Le ValidationScopeManager memorise l'action courante sur le UIFormBase mais ne trouve
                // pas le form de Validation à valider. Cette méthode force à Get le MainForm comme UIFormBase actif.

                if (activeForm == null)
                {
                    // Only the getter falls back; the stored value stays null, so a later set
                    // still wins over the current form.
                    activeForm = UIManager.Instance.CurrentForm;
                }

                return activeForm;
            }
            set
            {
                SetValue(ActiveFormProperty, value);
            }
        }

        // Maintained by the attached CurrentFormWithKeyboardFocusWithinProperty on each container
        private static readonly DependencyProperty ActiveFormProperty = DependencyProperty.Register(
            "ActiveForm",
            typeof(UIFormBase),
            typeof(ValidationScopeManager),
            new UIPropertyMetadata(null));

        // Met à jour le validation scope lorsque la form a le focus
        /// <summary>
        /// Set the form spécifique pour la validation scope. Non attached DependencyProerty.
        /// </summary>
        /// <param name="callingForm"></param>
        /// <param name="newForm"></param>
        public static void SetActiveForm(UserControl callingForm, UserControl newForm)
        {
            // callingForm is not used; only the new form is stored, which fires the
            // property-changed handler above.
            Instance.SetValue(CurrentFormWithKeyboardFocusWithinProperty, newForm);
        }

        // Maintained by the user setting IsValidationScope to true
        // Note the value is inherited. You can add this to an item on a TreeView for example
        // The ValidationScope work really well with Visuals. But when get more away from this,
        // (for example Popup, ListViewItem as Command target ... for example in menu item) we
        // are no more in the same VisualTree.
        // Warning : attached DependencyProperty must be a static
        /// <summary>
        /// Sets the IsValidationScope.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">true if validation scope; false otherwise.</param>
        public static void SetIsValidationScope(DependencyObject obj, bool value)
        {
            obj.SetValue(IsValidationScopeProperty, value);
        }

        // Attached DependencyProperty
        /// <summary>
        /// Identifies the IsValidationScope DependencyProperty
        /// </summary>
        public static readonly DependencyProperty IsValidationScopeProperty = DependencyProperty.RegisterAttached("IsValidationScope", typeof(bool), typeof(ValidationScopeManager), new UIPropertyMetadata(false));

        /// <summary>
        /// Gets the IsValidationScope value
        /// </summary>
        /// <param name="obj"></param>
        public static bool GetIsValidationScope(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsValidationScopeProperty);
        }

        /// <summary>
        /// Can force the execute of the command even if the form is not in the validation state.
        /// Show a confirmation dialog and accept the validation
        /// </summary>
        public bool CanForceValidationActiveForm
        {
            // Defaults to true through the property metadata.
            get { return (bool)GetValue(CanForceValidationActiveFormProperty); }
            set { SetValue(CanForceValidationActiveFormProperty, value); }
        }
        // Using a DependencyProperty as the backing store for CanForceValidationActiveForm.  This enables animation, styling, binding, etc...
        /// <summary>
        /// Identifies the CanForceValidationActiveForm DependencyProperty
        /// </summary>
        public static readonly DependencyProperty CanForceValidationActiveFormProperty = DependencyProperty.Register("CanForceValidationActiveForm", typeof(bool), typeof(ValidationScopeManager), new UIPropertyMetadata(true));

        /// <summary>
        /// Gets the validation scope.
        /// </summary>
        /// <param name="element">Either a UIElement or an ContentElement.</param>
        /// <returns>The validation scope of a specified element.</returns>
        public static DependencyObject GetValidationScope(DependencyObject element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            // The public entry throws on null, while the internal walk returns null, since a popup
            // or menu item can lead it to a null placement target or parent.
            return GetValidationScopeInternal(element);
        }

        private static DependencyObject GetValidationScopeInternal(DependencyObject component)
        {
            // Null reaches here only from within the walk and is passed back up as the scope.
            if (component == null) { return null; }

            // Traverse the element tree to find a scope specifier and fall back to the
            // visual or logical root when none is found. A popup is followed through
            // its placement target as popups live in another visual tree.
            if (!GetIsValidationScope(component))
            {
                // Si le component Popup, Le validation scope est l'objet du PlacementTarget
                Popup popup = component as Popup;
                if (popup != null)
                {
                    // A popup lives in its own visual tree, so the walk jumps to its placement
                    // target instead of the popup root.
                    return GetValidationScopeInternal(popup.PlacementTarget);
                }
                else
                {
                    // Si le component est un UIElement, descend le tree parent

                    MenuItem menuItem = component as MenuItem;
                    if (menuItem != null)
                    {

                        DependencyObject parent = menuItem.Parent;

                        // A menu item generated from items has no logical parent, so its items
                        // control is used in its place.
                        if (parent == null)     // Contextual submenu
                        {
                            parent = ItemsControl.ItemsControlFromItemContainer(menuItem);
                        }

                        return GetValidationScopeInternal(parent);
                    }

                    FrameworkElement fe = component as FrameworkElement;
                    if (fe != null)
                    {
                        // The logical parent is tried before the visual parent, so templated parts
                        // follow their logical owner.
                        DependencyObject parent = fe.Parent;
                        if (parent != null)
                        {
                            return GetValidationScopeInternal(parent);
                        }
                    }

                    // Elements that are neither visuals nor have a logical parent end here and
                    // become their own scope.
                    if (component is Visual ||
                        component is Visual3D)
                    {
                        // Visuals are in a visual tree so recurse up it to find a scope
                        // or the root.
                        DependencyObject parent = VisualTreeHelper.GetParent(component);
                        if (parent != null)
                        {
                            return GetValidationScopeInternal(parent);
                        }
                    }
                }
            }

            // Found the root or a scope specification
            return component;
        }

        // Valide les erreurs en fonction de l'objet courant [INotifyDataErrorInfo]
        // (ById,ByType)
        // Précise false s'il exite une validation en cours (ce qui empêche l'exécution le traitement en cours)
        /// <summary>
        /// Ensures the specified active form has no outstanding errors. Gives chance for them to be fixed prior to proceeding..
        /// </summary>
        public static bool CheckValidationScope(UserControl newUserControl)
        {
            bool ensure = true;

            UIFormBase uiForm = Instance.ActiveForm;

            // Si la form n'est pas le new, valide le form dans le context courant
            if (uiForm != null && !uiForm.Equals(newUserControl))
            {
                var containerForm = uiForm as IContainerForm;
                if (containerForm != null && containerForm.InnerForm != null)
                {
                    // The inner form of a container is checked first; if it refuses, the container
                    // itself is not checked.
                    ensure = ValidationScopeManager.CheckValidationForm(containerForm.InnerForm, newUserControl);
                }

                if (ensure)
                {
                    ensure = ValidationScopeManager.CheckValidationForm(uiForm, newUserControl);
                }
            }

            return ensure;
        }

        // Valide le UIFormBase en fonction de l'etat
        private static bool CheckValidationForm(UIFormBase uiForm, UserControl newUserControl)
        {
            IUIModuleInternal uiModuleInternal = uiForm.InternalModule as IUIModuleInternal;
            if (uiModuleInternal != null && uiModuleInternal.IsEditing)
            {
                // La validation doit avoir lieu quand uniquement dans le cas où l'user change de control (Ex: ContainerForm)
                if (newUserControl == null || !ValidationScopeManager.CompareValidationScope(uiForm, newUserControl))
                {
                    // Returns false so the caller stops moving focus while the module reports
                    // unresolved edits.
                    if (!uiModuleInternal.CheckValidationScope())
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        // Returns true when both DependencyObjects share the same validation scope.
        internal static bool CompareValidationScope(DependencyObject componentA, DependencyObject componentB)
        {
            // Reference comparison of the scope roots; two elements with no scope in the same tree
            // share the root and so compare equal.
            return ValidationScopeManager.GetValidationScope(componentA) == ValidationScopeManager.GetValidationScope(componentB);
        }
    }
}
