using System;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Media;

namespace Lanlavik.Windows.Lookups.Managers
{
    /// <summary>
    /// Creates the manager of a lookup kind and the module of a manager, tying each one's object context to the
    /// context of its owner, and hands a lookup's bound property over to its manager.
    /// </summary>
    internal static class LookupManagerHelper
    {
        /// <summary>
        /// A new manager of the kind's manager type; its objects are resolved through the given module's context
        /// when there is one.
        /// </summary>
        internal static LookupManagerBase GetManager(LookupKindBase kind, IObjectProviderOwner module)
        {
            LookupManagerBase manager = (LookupManagerBase)Activator.CreateInstance(kind.ManagerType, true);
            if (module != null)
            {
                ((IObjectProviderOwner)manager).Context.SetParentContext(module.Context);
            }

            manager.Kind = kind;
            return manager;
        }

        /// <summary>
        /// A new module of the kind, attached to the manager, whose objects are resolved through the manager's
        /// context.
        /// </summary>
        internal static ILookupModule GetModule(ILookupKindWithModule kind, LookupManagerBase manager)
        {
            ILookupModule module = kind.CreateModule();
            module.CurrentManager = manager;
            module.Context.SetParentContext(((IObjectProviderOwner)manager).Context);
            return module;
        }

        /// <summary>
        /// The module of the form that holds the element, or null outside a form.
        /// </summary>
        internal static IObjectProviderOwner GetEditableModule(FrameworkElement element)
        {
            if (element == null)
            {
                return null;
            }

            IUIModuleSource source = element as IUIModuleSource ?? ExtendedVisualTreeHelper.GetParentByType(typeof(IUIModuleSource), element) as IUIModuleSource;
            return source != null ? source.Module as IObjectProviderOwner : null;
        }

        /// <summary>
        /// Gives the manager the property its lookup is bound to, the source of that property and the selection mode.
        /// </summary>
        internal static void SetManagerSelectionProperty(LookupManagerBase manager, InputPropertyDescriptor property, SelectionPropertySourceDelegate sourceChooser, bool isMultiSelection)
        {
            if (manager == null)
            {
                return;
            }

            manager.IsMultiSelection = isMultiSelection;
            manager.SelectionPropertySourceChooser = sourceChooser;
            manager.SelectionProperty = property;
        }
    }
}
