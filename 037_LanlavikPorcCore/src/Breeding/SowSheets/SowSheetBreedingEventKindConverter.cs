using System;
using System.Windows.Data;
using System.Globalization;
using Lanlavik.Porc.Core.Breeding.SowSheets;
using Lanlavik.Porc.Core.Breeding;


namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    /// <summary>
    /// Class converting a BreedingEventKind to a boolean.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(string))]
    public class SowSheetBreedingEventKindConverter : IValueConverter
    {
        /// <summary>
        /// Cast a BreedingEventKind into a boolean.
        /// </summary>
        /// <param name="value">BreedingEventKind to be converted.</param>
        /// <param name="targetType">.</param>
        /// <param name="parameter">Parameter passed to the TargetBinding used in the View.</param>
        /// <param name="culture">Culture in which to convert. Not used in this converter.</param>
        /// <returns>Boolean which indicates whether or not the BreedingEventKind expects to be the one provided by the given parameter.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                // A null value gives null rather than false, so an unset event kind leaves the
                // bound check state undetermined instead of unchecked.
                return null;
            }

            if (!(value is BreedingEventKind))
            {
                // Any non-null value of another type is rejected outright rather than treated as
                // no match.
                throw new ArgumentException("Value must be a BreedingEventKind", "value");
            }

            if (!(parameter is BreedingEventKind))
            {
                // The parameter must be the BreedingEventKind itself; a string written in XAML
                // fails this check.
                throw new ArgumentException("Parameter must be a BreedingEventKind", "parameter");
            }

            // Example: value Covering with parameter Covering gives true; with parameter Abortion
            // it gives false.
            return ((BreedingEventKind)value) == ((BreedingEventKind)parameter);
        }

        /// <summary>
        /// Cast a radiobutton's checked state into a BreedingEventKind.
        /// </summary>
        /// <param name="value">radiobutton's checked state as a boolean.</param>
        /// <param name="targetType">.</param>
        /// <param name="parameter">Parameter passed to the TargetBinding used in the View.</param>
        /// <param name="culture">Culture in which to convert. Not used in this converter.</param>
        /// <returns>If the radiobutton's checked state is true, the BreedingEventKind indicated by the parameter, else Binding.DoNothing, so the source keeps its kind.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Same rule as Convert: the parameter must already be a BreedingEventKind.
            if (!(parameter is BreedingEventKind))
            {
                throw new ArgumentException("Parameter must be a BreedingEventKind", "parameter");
            }

            // A true check state returns the parameter's kind; false, null or a non-bool value all
            // return Binding.DoNothing, so unchecking a button leaves the newly checked kind in place.
            return value is bool && (bool)value ? ((BreedingEventKind)parameter) : Binding.DoNothing;
        }
    }
}
