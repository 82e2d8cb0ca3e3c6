/*
 * Fills a text box's formatting and input settings from the bound property's descriptor.
 * SetDefaultProperties clears the context, stores the binding expression and then runs the
 * coercion pass, either directly or through the async variant. During that pass, CoerceProperty
 * swaps each recognised property's base value for the descriptor's value, but only when the
 * binding has resolved to a source object and property name and the base class's check also
 * agrees. If any property passed that check, AfterCoerces sets IsDefaultPropertiesInformed on the
 * visual component, provided it implements IInternalElementValuesConfigurator.
 */
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls.Internal
{
    /// <summary>
    /// Assistant of configuration of internal element values for a text box
    /// </summary>
    internal class InternalTextBoxValuesConfiguratorHelper : InternalElementValuesConfiguratorHelper
    {
        #region Fields

        /// <summary>
        /// Set when CoerceProperty passes the descriptor check for at least one property, and read
        /// by AfterCoerces. The code here only ever sets it to true, so once raised it stays raised
        /// for this helper.
        /// </summary>
        private bool _propertyDescriptorValueIsApplied;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs an instanciate of this class
        /// </summary>
        /// <param name="targetTextBox">target text box</param>
        internal InternalTextBoxValuesConfiguratorHelper(System.Windows.DependencyObject targetTextBox) : base(targetTextBox) { }

        #endregion Constructors

        #region Public methods

        /// <summary>
        /// Configures the behavior of the internal element
        /// </summary>
        /// <param name="bindingExpression">binding expression</param>
        /// <param name="hasDelayedAssignment">true if the binding works with a delayed assignment</param>
        internal void SetDefaultProperties(System.Windows.Data.BindingExpression bindingExpression, bool hasDelayedAssignment)
        {
            // The context is cleared before the binding is stored, so the expression assigned next
            // is the one the coercion pass reads.
            ClearContext();
            BindingExpression = bindingExpression;

            // With a delayed assignment, coercion goes through the async variant; otherwise it
            // runs before this method returns.
            if (hasDelayedAssignment)
            {
                CoercePropertiesAsync();
            }
            else
            {
                CoerceProperties();
            }
        }

        #endregion

        #region Events of parent class override

        /// <summary>
        /// Indicates if the property should take value from the associated property descriptor value or from base value
        /// </summary>
        /// <param name="property">the property to verify</param>
        /// <returns>Returns true if the binding is build on a business object and if the parent class verification is true</returns>
        protected internal override bool ShouldPropertyApplyPropertyDescriptorValue(System.Windows.DependencyProperty property)
        {
            // The binding must have resolved both a source object and a source property name. For
            // example, a binding whose source is still unresolved returns false here, so every
            // property keeps its base value. The base check is consulted only after this one
            // passes.
            bool shouldPropertyApplyPropertyDescriptorValue = this.BindingExpression != null && this.BindingExpression.ResolvedSource != null && this.BindingExpression.ResolvedSourcePropertyName != null;
            if (shouldPropertyApplyPropertyDescriptorValue)
            {
                shouldPropertyApplyPropertyDescriptorValue = base.ShouldPropertyApplyPropertyDescriptorValue(property);
            }
            return shouldPropertyApplyPropertyDescriptorValue;
        }

        /// <summary>
        /// Finish to coerce properties
        /// </summary>
        protected override void AfterCoerces()
        {
            // The flag reflects whether any coerced property passed the descriptor check, not
            // whether a value actually changed.
            if (this._propertyDescriptorValueIsApplied)
            {
                var internalElementValuesConfigurator = this.VisualComponent as IInternalElementValuesConfigurator;
                if (internalElementValuesConfigurator != null)
                {
                    internalElementValuesConfigurator.IsDefaultPropertiesInformed = true;
                }
            }
            // The base completion step runs in every case, after the component has been marked.
            base.AfterCoerces();
        }

        /// <summary>
        /// Coerce a property
        /// </summary>
        /// <param name="property">property to coerce</param>
        /// <param name="baseValue">base value</param>
        /// <returns>Returns the new property value</returns>
        protected internal override object CoerceProperty(System.Windows.DependencyProperty property, object baseValue)
        {
            object result = baseValue;
            // When the check fails, the flag is left as it was and the base value is returned
            // untouched.
            if (this.ShouldPropertyApplyPropertyDescriptorValue(property))
            {
                // The flag is raised before the switch, so it becomes true even when no case
                // changes the value, for example when the descriptor is null or the property name
                // is not listed.
                this._propertyDescriptorValueIsApplied = true;
                switch (property.Name)
                {
                    case "TextType":
                        // TextType is derived from the binding expression alone, with no
                        // descriptor lookup.
                        if (this.BindingExpression != null)
                        {
                            result = Lanlavik.Windows.Data.Internal.VisualStringFormatHelper.GetTextType(this.BindingExpression);
                        }
                        break;
                    case "MaxLength":
                        // A descriptor MaxLength of 0 or less counts as unset and keeps the base
                        // value.
                        if (this.ValuePropertyDescriptor != null && this.ValuePropertyDescriptor.MaxLength > 0)
                        {
                            result = this.ValuePropertyDescriptor.MaxLength;
                        }
                        break;
                    case "CharacterCasing":
                        if (this.ValuePropertyDescriptor != null && this.ValuePropertyDescriptor.CharacterCasing != CharacterCasing.Normal)
                        {
                            result = this.ValuePropertyDescriptor.CharacterCasing;
                        }
                        break;
                    case "FilterChar":
                        if (this.ValuePropertyDescriptor != null && !string.IsNullOrEmpty(this.ValuePropertyDescriptor.FilterChar))
                        {
                            result = this.ValuePropertyDescriptor.FilterChar;
                        }
                        break;
                    case "FilterCharMode":
                        // The mode is applied only when a non-empty FilterChar exists, so the
                        // filter and its mode come together.
                        if (this.ValuePropertyDescriptor != null && !string.IsNullOrEmpty(this.ValuePropertyDescriptor.FilterChar))
                        {
                            result = this.ValuePropertyDescriptor.FilterCharMode;
                        }
                        break;
                    case "FormatText":
                        if (this.ValuePropertyDescriptor != null && !string.IsNullOrEmpty(this.ValuePropertyDescriptor.FormatText))
                        {
                            result = this.ValuePropertyDescriptor.FormatText;
                        }
                        break;
                    case "FormatProvider":
                        if (this.ValuePropertyDescriptor != null && this.ValuePropertyDescriptor.FormatProvider != null)
                        {
                            result = this.ValuePropertyDescriptor.FormatProvider;
                        }
                        break;
                    case "InputFormatText":
                        if (this.ValuePropertyDescriptor != null && !string.IsNullOrEmpty(this.ValuePropertyDescriptor.InputFormatText))
                        {
                            result = this.ValuePropertyDescriptor.InputFormatText;
                        }
                        break;
                    case "FixedDecimal":
                        // From here down, any descriptor value is applied as long as a descriptor
                        // exists, including 0 or false.
                        if (this.ValuePropertyDescriptor != null)
                        {
                            result = this.ValuePropertyDescriptor.FixedDecimal;
                        }
                        break;
                    case "FixedInteger":
                        if (this.ValuePropertyDescriptor != null)
                        {
                            result = this.ValuePropertyDescriptor.FixedInteger;
                        }
                        break;
                    case "SpinButtonsStep":
                        if (this.ValuePropertyDescriptor != null)
                        {
                            result = this.ValuePropertyDescriptor.IncrementStep;
                        }
                        break;
                    case "SpinButtonsMinValue":
                        if (this.ValuePropertyDescriptor != null)
                        {
                            result = this.ValuePropertyDescriptor.MinValue;
                        }
                        break;
                    case "SpinButtonsMaxValue":
                        if (this.ValuePropertyDescriptor != null)
                        {
                            result = this.ValuePropertyDescriptor.MaxValue;
                        }
                        break;
                    case "PasteOnlyNumericCharacters":
                        if (this.ValuePropertyDescriptor != null)
                        {
                            result = this.ValuePropertyDescriptor.PasteOnlyNumericCharacters;
                        }
                        break;
                    // Other property names pass through unchanged, though the applied flag was
                    // already raised above.
                    default:
                        break;
                }
            }
            return result;
        }

        #endregion Events of parent class override
    }
}
