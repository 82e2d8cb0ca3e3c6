/*
 * Shows a localized notice whose text depends on a display mode. Each mode change rebuilds the
 * read-only Information string through UpdateInformation. It then collapses the control for None
 * and shows it for any other mode, through FunctionManager. Information is a label format, looked
 * up by resource key, filled with a button text. The button text is resolved against the framework
 * resources first, and against the application resources if that lookup returns it unchanged.
 * Changing a button text rebuilds Information only while the matching mode is active.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Windows.Controls
{
    public class DataInformationBlock : Control
    {
        /// <summary>
        /// The two label keys choose the format string that UpdateInformation passes to
        /// String.Format; the two button text keys only supply the default values of the button
        /// text properties.
        /// </summary>
        private const string FilterChangeButtonTextKey = "Controls.NotificationBorderFilterChangeButtonText";
        private const string FilterChangedLabelKey = "Controls.NotificationBorderFilterChangedLabel";
        private const string DataChangeButtonTextKey = "Controls.NotificationBorderDataChangeButtonText";
        private const string DataChangedLabelKey = "Controls.NotificationBorderDataChangedLabel";

        static DataInformationBlock()
        {
            // Makes the control look up its default style under its own type instead of inheriting
            // the one keyed on Control.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DataInformationBlock), new FrameworkPropertyMetadata(typeof(DataInformationBlock)));
        }

        #region Mode
        /// <summary>
        /// The default is None, and a change callback does not run for a default value, so this
        /// class sets no override visibility until the mode first changes.
        /// </summary>
        public static readonly DependencyProperty DisplayModeProperty =
            DependencyProperty.Register("DisplayMode", typeof(DataInformationBlockDisplayMode), typeof(DataInformationBlock),
            new UIPropertyMetadata(DataInformationBlockDisplayMode.None, new PropertyChangedCallback(DisplayMode_PropertyChanged)));
        public DataInformationBlockDisplayMode DisplayMode
        {
            get { return (DataInformationBlockDisplayMode)GetValue(DisplayModeProperty); }
            set { SetValue(DisplayModeProperty, value); }
        }

        private static void DisplayMode_PropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            DataInformationBlock control = (DataInformationBlock)obj;
            DataInformationBlockDisplayMode newMode=(DataInformationBlockDisplayMode)e.NewValue;
            // DisplayMode already holds the new value here, which UpdateInformation reads;
            // Information is rebuilt before the visibility is switched.
            control.UpdateInformation();

            // Hide or Show DataInformationBlock
            Visibility newVisibility = newMode == DataInformationBlockDisplayMode.None ? Visibility.Collapsed : Visibility.Visible;
            FunctionManager.SetOverrideVisibility(control, newVisibility);
        }
        #endregion

        #region Information
        /// <summary>
        /// Callers can only read the value; only this class and its subclasses can set it, through
        /// the key.
        /// </summary>
        private static readonly DependencyPropertyKey InformationPropertyKey = DependencyProperty.RegisterReadOnly("Information", typeof(string), typeof(DataInformationBlock),
            new UIPropertyMetadata(string.Empty));

        public static readonly DependencyProperty InformationProperty = InformationPropertyKey.DependencyProperty;

        public string Information
        {
            get { return (string)GetValue(InformationProperty); }
            protected set { SetValue(InformationPropertyKey, value); }
        }
        #endregion

        #region FilterChangeButtonText
        public static readonly DependencyProperty FilterChangeButtonTextProperty =
            DependencyProperty.Register("FilterChangeButtonText", typeof(string), typeof(DataInformationBlock),
            new UIPropertyMetadata(Lanlavik.FrameworkResources.Instance.GetString(FilterChangeButtonTextKey),
                new PropertyChangedCallback(FilterChangeButtonText_PropertyChanged)));

        public string FilterChangeButtonText
        {
            get { return (string)GetValue(FilterChangeButtonTextProperty); }
            set { SetValue(FilterChangeButtonTextProperty, value); }
        }

        private static void FilterChangeButtonText_PropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            DataInformationBlock control = (DataInformationBlock)obj;
            // For the inactive mode the new text is stored but not used until DisplayMode switches
            // to that mode.
            if (control.DisplayMode == DataInformationBlockDisplayMode.FilterChange)
            {
                control.UpdateInformation();
            }            
        }
        #endregion

        #region DataChangeButtonText
        public static readonly DependencyProperty DataChangeButtonTextProperty =
            DependencyProperty.Register("DataChangeButtonText", typeof(string), typeof(DataInformationBlock),
            new UIPropertyMetadata(Lanlavik.FrameworkResources.Instance.GetString(DataChangeButtonTextKey),
                new PropertyChangedCallback(DataChangeButtonText_PropertyChanged)));

        public string DataChangeButtonText
        {
            get { return (string)GetValue(DataChangeButtonTextProperty); }
            set { SetValue(DataChangeButtonTextProperty, value); }
        }

        private static void DataChangeButtonText_PropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            DataInformationBlock control = (DataInformationBlock)obj;
            if (control.DisplayMode == DataInformationBlockDisplayMode.DataChange)
            {
                control.UpdateInformation();
            }
        }
        #endregion

        #region Utilities
        /// <summary>
        /// Update <see cref="Information">Information</see> property value, using <see cref="DataChangeButtonText">DataChangeButtonText</see> or <see cref="FilterChangeButtonText">FilterChangeButtonText</see>
        /// </summary>
        private void UpdateInformation()
        {
            // Both values are assigned in every branch that reaches the format call, because None
            // returns early and any unlisted mode throws.
            string text;
            string labelKey;
            switch (DisplayMode)
            {
                case DataInformationBlockDisplayMode.None:
                    // ClearValue restores the registered default, string.Empty, rather than
                    // storing a local value.
                    ClearValue(InformationPropertyKey);
                    return;
                case DataInformationBlockDisplayMode.DataChange:
                    ProcessInformationUpdate(out text, out labelKey, DataChangeButtonText, DataChangedLabelKey);
                    break;
                case DataInformationBlockDisplayMode.FilterChange:
                    ProcessInformationUpdate(out text, out labelKey, FilterChangeButtonText, FilterChangedLabelKey);
                    break;
                default:
                    // A mode with no case here, such as an out-of-range cast value, throws with
                    // the value as its message.
                    throw new NotImplementedException(DisplayMode.ToString());
            }
            // The label resource is a composite format with the button text as {0}; for example,
            // label "Data changed, click {0}" and text "Reload" give "Data changed, click Reload".
            Information = String.Format(CultureInfo.CurrentCulture, Lanlavik.FrameworkResources.Instance.GetString(labelKey), text);
        }

        /// <summary>
        /// Resolve the button text from the framework resources, then from the application resources
        /// </summary>
        private static void ProcessInformationUpdate(out string text, out string labelKey, string buttonText, string buttonLabelKey)
        {
            // The button text is treated as a resource key. A result equal to the input counts as
            // a miss, and only then are the application resources asked, so plain text that is not
            // a key goes through both lookups.
            text = Lanlavik.FrameworkResources.Instance.GetString(buttonText);
            if (object.Equals(text, buttonText))
            {
                text = Lanlavik.ApplicationResources.Instance.GetString(buttonText);
            }
            labelKey = buttonLabelKey;
        }
        #endregion
    }
}
