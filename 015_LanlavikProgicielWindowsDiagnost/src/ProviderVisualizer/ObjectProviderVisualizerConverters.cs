/*
 * WPF value converters for the provider visualizer. The enum converters bind radio buttons to an
 * enum: Convert checks the button whose ConverterParameter names the current value, and
 * ConvertBack writes that member back only when a button becomes checked. The two subclasses only
 * supply the enum type. The commands converter turns an ItemBase into a context menu with one
 * entry per command.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lanlavik.Progiciel.Windows.Diagnostics.ProviderVisualizer
{
    public abstract class EnumToBooleanConverter : IValueConverter
    {
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        protected abstract Type GetEnumType();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter is parsed by name on each call, and Enum.Parse throws when it names no
            // member. The result is compared with the bound value through Equals, so a bound value
            // of another type is never equal.
            return Enum.Parse(this.GetEnumType(), parameter.ToString()).Equals(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A radio button being unchecked returns Binding.DoNothing and not a member; only the
            // checked button sets the source value.
            if ((bool)value)
            {
                return Enum.Parse(this.GetEnumType(), parameter.ToString());
            }

            return Binding.DoNothing;
        }
    }

    public class ObjectProviderVisualizerDescriptionModeConverter : EnumToBooleanConverter
    {
        protected override Type GetEnumType()
        {
            return typeof(ObjectProviderVisualizerDescriptionMode);
        }
    }

    public class ObjectProviderVisualizerContextModeConverter : EnumToBooleanConverter
    {
        protected override Type GetEnumType()
        {
            return typeof(ObjectProviderVisualizerContextMode);
        }
    }

    public class ObjectProviderVisualizerCommandsOnItemConverter : IValueConverter
    {
        /// <summary>
        /// Returns null, not an empty menu, when the value is not an ItemBase or has no commands,
        /// since the menu is created only when the first command is met.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ItemBase item = value as ItemBase;
            ContextMenu cm = null;

            if (item != null)
            {
                foreach (var command in item.Commands)
                {
                    if (cm == null)
                    {
                        cm = new ContextMenu();
                    }
                    var mi = new MenuItem();
                    // Each entry passes the item itself to its command, and its header is the
                    // command's ToString text.
                    mi.CommandParameter = value;
                    mi.Command = command;
                    mi.Header = command.ToString();
                    cm.Items.Add(mi);
                }
            }
            return cm;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
