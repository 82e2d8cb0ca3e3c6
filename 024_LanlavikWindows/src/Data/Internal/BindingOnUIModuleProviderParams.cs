/*
 * Carries the target object and property to IBindingOnUIModuleProvider.GetBindingOnUIModule when
 * DataLink lets a target build its own binding; both are fixed at construction.
 */
using System.Windows;

namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// Is use to pass parameters before create the BindinOnUIModule.
    /// </summary>
    internal class BindingOnUIModuleProviderParams
    {
        /// <summary>
        /// The property is typed object and may be null when DataLink's target property isn't a
        /// DependencyProperty.
        /// </summary>
        public BindingOnUIModuleProviderParams(DependencyObject targetObject, object targetProperty)
        {
            _targetObject = targetObject;
            _targetProperty = targetProperty;
        }

        private readonly DependencyObject _targetObject;
        public DependencyObject TargetObject
        {
            get { return _targetObject; }
        }

        private readonly object _targetProperty;
        public object TargetProperty
        {
            get { return _targetProperty; }
        }
    }
}
