using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Controls.Internal
{
    /// <summary>
    /// Coerces the evaluated properties of an element from the descriptor of the property it is bound to.
    /// </summary>
    internal abstract class InternalElementValuesConfiguratorHelper
    {
        private BindingExpression _bindingExpression;
        private IValuePropertyDescriptor _valuePropertyDescriptor;
        private bool _isDescriptorResolved;

        protected InternalElementValuesConfiguratorHelper(DependencyObject visualComponent)
        {
            VisualComponent = visualComponent;
        }

        /// <summary>
        /// The configured element.
        /// </summary>
        protected internal DependencyObject VisualComponent { get; private set; }

        /// <summary>
        /// True while <see cref="CoerceProperties"/> runs.
        /// </summary>
        protected internal bool InCoerceProperties { get; private set; }

        /// <summary>
        /// The binding giving the described property; by default the binding of the element's <see cref="IInternalElementValuesConfigurator.BindinExpressionProperty"/>.
        /// </summary>
        protected internal BindingExpression BindingExpression
        {
            get
            {
                var configurator = VisualComponent as IInternalElementValuesConfigurator;
                if (_bindingExpression == null && configurator != null && configurator.BindinExpressionProperty != null)
                    _bindingExpression = BindingOperations.GetBindingExpression(VisualComponent, configurator.BindinExpressionProperty);
                return _bindingExpression;
            }
            set
            {
                _bindingExpression = value;
                _isDescriptorResolved = false;
            }
        }

        /// <summary>
        /// The value descriptor of the bound property, or null.
        /// </summary>
        protected internal IValuePropertyDescriptor ValuePropertyDescriptor
        {
            get
            {
                if (!_isDescriptorResolved && BindingExpression != null && BindingExpression.DataItem != null)
                {
                    InputPropertyDescriptor descriptor;
                    InputPropertyDescriptor.TryGetPropertyDescriptorFromBindingExpression(BindingExpression, out descriptor);
                    _valuePropertyDescriptor = descriptor as IValuePropertyDescriptor;
                    _isDescriptorResolved = true;
                }
                return _valuePropertyDescriptor;
            }
        }

        /// <summary>
        /// Forgets the binding and descriptor found before.
        /// </summary>
        internal void ClearContext()
        {
            _bindingExpression = null;
            _valuePropertyDescriptor = null;
            _isDescriptorResolved = false;
        }

        /// <summary>
        /// Coerces again every evaluated property of the element.
        /// </summary>
        internal void CoerceProperties()
        {
            var configurator = VisualComponent as IInternalElementValuesConfigurator;
            if (configurator == null || configurator.EvaluatedProperties == null)
                return;
            InCoerceProperties = true;
            try
            {
                foreach (DependencyProperty property in configurator.EvaluatedProperties)
                    VisualComponent.CoerceValue(property);
            }
            finally
            {
                InCoerceProperties = false;
            }
            AfterCoerces();
        }

        /// <summary>
        /// Coerces the evaluated properties once the pending bindings are resolved.
        /// </summary>
        internal void CoercePropertiesAsync()
        {
            VisualComponent.Dispatcher.BeginInvoke(new Action(CoerceProperties), DispatcherPriority.Loaded);
        }

        /// <summary>
        /// A new data context brings a new bound item: the descriptor is looked up again.
        /// </summary>
        internal void OnDataContextChanged(DependencyPropertyChangedEventArgs e)
        {
            ClearContext();
            CoercePropertiesAsync();
        }

        /// <summary>
        /// Whether the property may take its value from the descriptor: an evaluated property not set locally on the element.
        /// </summary>
        protected internal virtual bool ShouldPropertyApplyPropertyDescriptorValue(DependencyProperty property)
        {
            var configurator = VisualComponent as IInternalElementValuesConfigurator;
            return configurator != null && configurator.EvaluatedProperties != null && configurator.EvaluatedProperties.Contains(property)
                && DependencyPropertyHelper.GetValueSource(VisualComponent, property).BaseValueSource != BaseValueSource.Local;
        }

        /// <summary>
        /// Called when a coerce pass is over.
        /// </summary>
        protected virtual void AfterCoerces()
        {
        }

        /// <summary>
        /// Gives the value of a property of the element.
        /// </summary>
        protected internal abstract object CoerceProperty(DependencyProperty property, object baseValue);
    }
}
