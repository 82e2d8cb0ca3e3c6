/*
 * Hosts the screen for breeding preference limits: it creates an InputPreferenceLimitModule
 * through the module factory and keeps it in the base class's InternalModule, which the Module
 * property exposes typed. The constructor loads the XAML, creates the module, then replaces the
 * grouping of the xBreedingPreferenceLimit list with the style defined in the form's resources.
 * PreferenceKindToStringConverter turns a PreferenceLimitKind into its resource string for
 * display.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.Preferences
{
    /// <summary>
    ///   Interaction logic for InputPreferenceLimitForm.xaml
    /// </summary>
    public partial class InputPreferenceLimitForm
    {
        #region Module injection

        #region Instance Creation

        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<InputPreferenceLimitModule>();
        }

        #endregion
        #region Read/Write properties

        #region Module

        /// <summary>
        ///   Gets or 
        ///   sets module associated to the current instance.
        /// </summary>
        /// <value>Module associated to the current instance.</value>
        public InputPreferenceLimitModule Module
        {
            get
            {
                // The cast throws InvalidCastException if InternalModule holds any other module
                // type.
                return (InputPreferenceLimitModule)InternalModule;
            }
            set
            {
                InternalModule = value;
            }
        }

        #endregion 
        public override bool IsScrollableDefault
        {
            // Always false, so this form does not use the default scrolling.
            get { return false; }
        }
        #endregion

       #endregion     
        /// <summary>
        /// Constructor
        /// </summary>
        public InputPreferenceLimitForm()
        {
            // Loads the XAML content.
            this.InitializeComponent();

            // Intanciate module UI 
            InitializeModule();

            // This lookup must follow InitializeComponent, because the resource dictionary is
            // loaded from the XAML.
            var groupStyle = this.Resources["PreferenceKindGroupStyle"] as GroupStyle;
            // Clearing first leaves the list with exactly this one group style.
            this.xBreedingPreferenceLimit.GroupStyle.Clear();
            this.xBreedingPreferenceLimit.GroupStyle.Add(groupStyle);
        }

    }

 
    [ValueConversion(typeof(PreferenceLimitKind), typeof(string))]
    public class PreferenceKindToStringConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unboxes the value as PreferenceLimitKind, so a value of any other type throws
            // InvalidCastException.
            return EnumHelper.GetResourceString(((PreferenceLimitKind)value));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
