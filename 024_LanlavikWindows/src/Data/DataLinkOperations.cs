using System.Windows;
using System.Windows.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Controls.Internal;

namespace Lanlavik.Windows.Data
{
    public static class DataLinkOperations
    {
        /// <summary>
        /// Permet d'associer une DataLink à une DependencyProperty.
        /// </summary>
        /// <param name="target">Element associé.</param>
        /// <param name="property">Propriété de l'element à associer.</param>
        /// <param name="dataLink">DataLink à associer à la DependencyProperty.</param>
        public static BindingExpressionBase SetBinding(DependencyObject target, DependencyProperty property, DataLink dataLink)
        {
            // Initialize must run before the binding is set. In design mode it does nothing, and
            // only the plain binding is applied.
            Initialize(target, property, dataLink);
            return BindingOperations.SetBinding(target, property, dataLink.GetBinding(target, property));
        }

        internal static void Initialize(DependencyObject target, DependencyProperty property, DataLink dataLink)
        {
            // Nothing is attached in the designer; no deferred loading and no behaviours.
            if (DesignModeHelper.IsInDesignMode)
            {
                return;
            }
            if (target is FrameworkElement)
            {
                FrameworkElement frameworkElement = (FrameworkElement)target;
                // A LoadOnVisible value already on the element is kept. The link sets it only when
                // it is unset and the link asks for deferred loading. The bound property is
                // recorded at the same moment.
                if (!((bool?)frameworkElement.GetValue(FrameworkElementBindingBehavior.LoadOnVisibleProperty)).HasValue && dataLink.LoadOnVisible)
                {
                    target.SetValue(FrameworkElementBindingBehavior.LoadOnVisibleProperty, dataLink.LoadOnVisible);
                    target.SetValue(FrameworkElementBindingBehavior.DependencyPropertyBindedProperty, property);
                }
                // Runs for every FrameworkElement, whether or not loading is deferred.
                UIElementUtils.CreateIsReadOnlyBinding(frameworkElement);
                BindingBehaviorFactory.AttachBehavior((FrameworkElement)target);
            }
            else
            {
                // A target that is not a FrameworkElement gets only the deferred flag, and only
                // when it implements IDataLinkTransmitter.
                IDataLinkTransmitter dataLinkTransmitter = target as IDataLinkTransmitter;
                if (dataLinkTransmitter != null && dataLink != null && dataLink.LoadOnVisible)
                {
                    // On applique la notion de chargement différé au IDataLinkTransmitter qui ne sont pas des FrameworkElements
                    dataLinkTransmitter.LoadOnVisible = dataLink.LoadOnVisible;
                }
            }
        }

        /// <summary>
        /// Permet de supprimer l'association entre une DataLink et une DependencyProperty.
        /// </summary>
        /// <param name="target">Element associé.</param>
        /// <param name="property">Propriété de l'element à associer.</param>
        public static void ClearBinding(DependencyObject target, DependencyProperty property)
        {
            // Clearing both attached values lets a later SetBinding treat LoadOnVisible as unset
            // again.
            if (target is FrameworkElement)
            {
                target.ClearValue(FrameworkElementBindingBehavior.LoadOnVisibleProperty);
                target.ClearValue(FrameworkElementBindingBehavior.DependencyPropertyBindedProperty);
            }
            BindingOperations.ClearBinding(target, property);
        }
    }
}
