using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Windows.Controls.Internal
{
    /// <summary>
    /// Represents the helper that is in charge of getting default values for lookup.
    /// </summary>
    internal class InternalLookupValuesConfiguratorHelper : InternalElementValuesConfiguratorHelper
    {
        /// <summary>
        /// Cached on first access to Lookup.
        /// </summary>
        private Lookup _lookup;

        /// <summary>
        /// Initializes a new instance of the <see cref="InternalLookupValuesConfiguratorHelper"/> class.
        /// </summary>
        internal InternalLookupValuesConfiguratorHelper(DependencyObject component)
            : base(component)
        {
        }


        /// <summary>
        /// Gets the instance of the lookup control.
        /// </summary>
        protected Lookup Lookup
        {
            get
            {
                // A null result is not cached, so the cast is retried on every access until it
                // succeeds.
                if (_lookup == null)
                {
                    _lookup = VisualComponent as Lookup;
                }

                return _lookup;
            }
        }

        /// <summary>
        /// Sets the default values to the lookup control.
        /// </summary>
        internal void SetDefaultProperties()
        {
            // Values are applied through the base coercion pass rather than assigned directly.
            CoercePropertiesAsync();
        }

        /// <summary>
        /// When overridden in a derived class, coerced a property of the lookup control.
        /// </summary>
        /// <param name="property">The property to coerce.</param>
        /// <param name="baseValue">The base value of the propety to coerce</param>
        /// <returns>The coerced new value.</returns>
        protected internal override object CoerceProperty(DependencyProperty property, object baseValue)
        {
            object value = baseValue;

            // Properties the base class does not let the descriptor drive keep their base value.
            if (ShouldPropertyApplyPropertyDescriptorValue(property))
            {
                switch (property.Name)
                {
                    case "MaxLength":
                        // A positive descriptor length wins; otherwise the kind default applies,
                        // and without a kind the base value is kept. For example 0 with a kind
                        // default of 20 gives 20.
                        value = (ValuePropertyDescriptor != null && ValuePropertyDescriptor.MaxLength > 0) ? 
                            ValuePropertyDescriptor.MaxLength :
                            Lookup.Kind != null ? Lookup.Kind.DefaultMaxLength : value;
                        break;
                    case "CharacterCasing":
                        // Normal casing in the descriptor counts as unset and falls back to the
                        // kind default.
                        value = (ValuePropertyDescriptor != null && ValuePropertyDescriptor.CharacterCasing != CharacterCasing.Normal) ?
                            ValuePropertyDescriptor.CharacterCasing :
                            Lookup.Kind != null ? Lookup.Kind.DefaultCharacterCasing : value;
                        break;
                    case "FilterChar":
                        value = (ValuePropertyDescriptor != null && !String.IsNullOrEmpty(ValuePropertyDescriptor.FilterChar)) ?
                            ValuePropertyDescriptor.FilterChar :
                            Lookup.Kind != null ? Lookup.Kind.DefaultFilterChar : value;
                        break;
                    case "FilterCharMode":
                        // The mode follows the descriptor only when the descriptor also sets a
                        // filter char, so char and mode come from the same source.
                        value = (ValuePropertyDescriptor != null && !String.IsNullOrEmpty(ValuePropertyDescriptor.FilterChar)) ?
                            ValuePropertyDescriptor.FilterCharMode :
                            Lookup.Kind != null ? Lookup.Kind.DefaultFilterCharMode : value;
                        break;
                    case "IsVirtualizing":
                        // No descriptor value exists for these; only the kind supplies a default.
                        value = (Lookup.Kind != null) ? Lookup.Kind.DefaultIsVirtualizing : value;
                        break;
                    case "DisplayMode":
                        // Only a UILookupKind defines a display mode; other kinds keep the base
                        // value.
                        var uiLookupKind = Lookup.Kind as UILookupKind;
                        value = (uiLookupKind != null) ? uiLookupKind.DefaultDisplayMode : value;
                        break;
                    case "Information":
                        value = Lookup.Kind != null ? Lookup.Kind.DefaultInformation : value;
                        break;
                }
            }

            return value;
        }
    }
}
