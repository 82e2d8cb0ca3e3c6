using Lanlavik.Windows.Input.Primitives;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;


namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// The toggle button shown in column headers of an
    /// <see cref="ExtendedDataGrid"/> to edit column settings.
    /// </summary>
    public class ExtendedDataGridSettingToggleButton : ToggleButton
    {
        /// <summary>
        /// Identifies the dependency property <see cref="Actions"/>.
        /// </summary>
        public static readonly DependencyProperty ActionsProperty =
            DependencyProperty.Register(
                "Actions",
                typeof(System.Collections.ObjectModel.ObservableCollection<ActionBase>),
                typeof(ExtendedDataGridSettingToggleButton),
                new PropertyMetadata(null, OnActionsPropertyChanged));

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedDataGridSettingToggleButton"/> class.
        /// </summary>
        public ExtendedDataGridSettingToggleButton()
        {
            // Binding sources the current Actions instance, not the property, so
            // OnActionsPropertyChanged must rebind whenever a new collection is assigned.
            this.ApplyVisibilityBinding();

            // Executing the primary action when using the
            // Setting / Action feature
            this.Click += new RoutedEventHandler(this.ExtendedDataGridSettingToggleButton_Click);
        }

        /// <summary>
        /// The IsChecked override below is what lets the Click handler run a single setting action
        /// without leaving the button checked.
        /// </summary>
        static ExtendedDataGridSettingToggleButton()
        {
            // Default style.
            //
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(ExtendedDataGridSettingToggleButton),
                new FrameworkPropertyMetadata(typeof(ExtendedDataGridSettingToggleButton)));

            // Preventing the primary action to toggle IsChecked property
            IsCheckedProperty.OverrideMetadata(
                typeof(ExtendedDataGridSettingToggleButton),
                new FrameworkPropertyMetadata((PropertyChangedCallback)null, OnIsCheckedPropertyCoerce));
        }

        // To prevent ToggleButton to toggle IsChecked state when using the primary action of
        // the Setting / Action feature
        private static object OnIsCheckedPropertyCoerce(DependencyObject d, object baseValue)
        {
            var extendedDataGridSettingToggleButton = (ExtendedDataGridSettingToggleButton)d;

            // The single-setting-action case is detected here and in the Click handler alike; both
            // tests must stay in step, or the button toggles while the command also runs.
            var mustNotChangeIsChecked =
                extendedDataGridSettingToggleButton.Actions != null &&
                extendedDataGridSettingToggleButton.Actions.Count == 1 &&
                extendedDataGridSettingToggleButton.Actions[0].Name == ExtendedDataGrid.SettingActionName;

            // Forcing false keeps the button unchecked in that case; any other action list (null,
            // several actions, another name) toggles normally.
            return mustNotChangeIsChecked ? false : baseValue;
        }

        private void ExtendedDataGridSettingToggleButton_Click(object sender, RoutedEventArgs e)
        {
            // Executes the primary action when there is the Setting / Action feature in use
            if (this.Actions != null &&
                this.Actions.Count == 1 &&
                this.Actions[0].Name == ExtendedDataGrid.SettingActionName)
            {
                // Marking the click handled stops it from routing further once the primary action
                // has run.
                this.Actions[0].Command.Execute(this.Actions[0].CommandParameter);
                e.Handled = true;
            }
        }


        /// <summary>
        /// Binds the visibility of this control to the number of actions.
        /// </summary>
        private void ApplyVisibilityBinding()
        {
            Binding b = new Binding("Count");
            // Count on ObservableCollection raises change notification, so visibility follows adds
            // and removes without rebinding.
            b.Source = this.Actions;
            b.Converter = new CountToVisibilityConverter();
            this.SetBinding(VisibilityProperty, b);
        }


        /// <summary>
        /// Gets or sets all <see cref="ActionBase"/>s to be shown in the setting popup.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<ActionBase> Actions
        {
            get { return (ObservableCollection<ActionBase>)this.GetValue(ActionsProperty); }
            set { this.SetValue(ActionsProperty, value); }
        }

        private static void OnActionsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ExtendedDataGridSettingToggleButton self = (ExtendedDataGridSettingToggleButton)d;
            // Replacing the collection leaves the old binding pointing at the previous instance,
            // hence the rebind.
            self.ApplyVisibilityBinding();
        }
    }
}
