/*
 * Fills in a text box's formatting and input settings from the bound property's descriptor when
 * the text box sits inside a DynamicControl whose cell implements IDynamicCellBaseInternal. During
 * a coercion pass, each recognised property name is replaced by the matching descriptor value.
 * MaxLength, FormatText, FixedDecimal, FixedInteger and PasteOnlyNumericCharacters are replaced
 * only while the cell reports its own value as default. This override does not call the base
 * CoerceProperty, so the base class's binding-source check and its applied flag play no part here.
 */
using System.Windows.Controls;
using Lanlavik.Windows.Controls.Internal;

namespace Lanlavik.Windows.Controls.Internal
{
    /// <summary>
    /// Assistant of configuration of internal element values for a text box for dynamic control
    /// </summary>
    internal class InternalTextBoxForDynamicControlValuesConfiguratorHelper : InternalTextBoxValuesConfiguratorHelper
    {
        #region Constructors

        /// <summary>
        /// Constructs an instanciate of this class
        /// </summary>
        /// <param name="targetTextBox">target text box</param>
        public InternalTextBoxForDynamicControlValuesConfiguratorHelper(System.Windows.DependencyObject targetTextBox) :
            base(targetTextBox)
        {
        }

        #endregion Constructors

        #region Events of parent class override

        /// <summary>
        /// Coerce a property
        /// </summary>
        /// <param name="property">property to coerce</param>
        /// <param name="baseValue">base value</param>
        /// <returns>Returns the new property value</returns>
        protected internal override object CoerceProperty(System.Windows.DependencyProperty property, object baseValue)
        {
            object result = baseValue;

            // The enclosing DynamicControl, if one is found above the visual component, supplies
            // the cell whose default flags gate several cases below; without one, dynamicCell
            // stays null.
            var parentDynamicControl = Lanlavik.Windows.Media.ExtendedVisualTreeHelper.GetParentByType<Lanlavik.Windows.Controls.DynamicControl>(this.VisualComponent);
            Lanlavik.Windows.Data.Internal.IDynamicCellBaseInternal dynamicCell = null;
            if (parentDynamicControl != null)
                dynamicCell = parentDynamicControl.DynamicCell as Lanlavik.Windows.Data.Internal.IDynamicCellBaseInternal;

            // Outside a coercion pass, or without a dynamic cell, the base value is returned
            // unchanged for every property.
            if (this.InCoerceProperties && dynamicCell != null)
            {
                switch (property.Name)
                {
                    case "TextType":
                        // TextType comes from the binding expression alone and is replaced even
                        // when no descriptor is available.
                        result = Lanlavik.Windows.Data.Internal.VisualStringFormatHelper.GetTextType(this.BindingExpression);
                        break;
                    case "MaxLength":
                        // A descriptor MaxLength of 0 or less counts as unset; for example, a cell
                        // at default with descriptor MaxLength 20 yields 20, while a descriptor
                        // value of 0 keeps the base value.
                        if (dynamicCell.IsMaxLengthDefault && this.ValuePropertyDescriptor != null && this.ValuePropertyDescriptor.MaxLength > 0)
                        {
                            result = this.ValuePropertyDescriptor.MaxLength;
                        }
                        break;
                    case "CharacterCasing":
                        // A descriptor casing of Normal is treated as no preference, so an
                        // explicit casing on the text box is kept.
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
                        // The mode is only imposed when the descriptor also has a non-empty
                        // FilterChar, so the filter and its mode are taken together.
                        if (this.ValuePropertyDescriptor != null && !string.IsNullOrEmpty(this.ValuePropertyDescriptor.FilterChar))
                        {
                            result = this.ValuePropertyDescriptor.FilterCharMode;
                        }
                        break;
                    case "FormatText":
                        // An empty or null descriptor format leaves the base value, even when the
                        // cell's format is at default.
                        if (dynamicCell.IsFormatTextDefault && this.ValuePropertyDescriptor != null && !string.IsNullOrEmpty(this.ValuePropertyDescriptor.FormatText))
                        {
                            result = this.ValuePropertyDescriptor.FormatText;
                        }
                        break;
                    case "FormatProvider":
                        if (this.ValuePropertyDescriptor != null && this.ValuePropertyDescriptor.FormatProvider != null)
                        {
                            result = this.ValuePropertyDescriptor.FormatProvider;
                            break;
                        }
                        break;
                    case "InputFormatText":
                        if (this.ValuePropertyDescriptor != null && !string.IsNullOrEmpty(this.ValuePropertyDescriptor.InputFormatText))
                        {
                            result = this.ValuePropertyDescriptor.InputFormatText;
                        }
                        break;
                    case "FixedDecimal":
                        // Unlike MaxLength, any descriptor value applies here, including 0, as
                        // long as the cell's value is at default.
                        if (dynamicCell.IsFixedDecimalDefault && this.ValuePropertyDescriptor != null)
                        {
                            result = this.ValuePropertyDescriptor.FixedDecimal;
                        }
                        break;
                    case "FixedInteger":
                        if (dynamicCell.IsFixedIntegerDefault && this.ValuePropertyDescriptor != null)
                        {
                            result = this.ValuePropertyDescriptor.FixedInteger;
                        }
                        break;
                    case "SpinButtonsStep":
                        // The three spin-button settings ignore the cell's default flags and are
                        // taken whenever a descriptor exists.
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
                        // Gated on the cell's default flag, like MaxLength and the fixed digit
                        // counts.
                        if (dynamicCell.IsPasteOnlyNumericCharactersDefault && this.ValuePropertyDescriptor != null)
                        {
                            result = this.ValuePropertyDescriptor.PasteOnlyNumericCharacters;
                        }
                        break;
                    // Any other property name keeps its base value.
                    default:
                        break;
                }
            }
            return result;
        }

        #endregion Events of parent class override
    }
}
