namespace Lanlavik.Porc.Common
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Input;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Input;
    using Lanlavik.Progiciel.Windows.Host;
    using Microsoft.Windows.Controls;
    using Lanlavik.Porc.UIContracts.Menus;
    using System.Globalization;
    using System.Diagnostics;
    /// <summary>
    /// Class containing all commands of application.
    /// </summary>
    /// <remarks>
    /// Typically you are writting here your commands, just put them inside a new property.
    /// </remarks>
    public static class POCommands
    {
        /// <summary>
        /// Command to defined for changing level of reporting.
        /// </summary>
        public static UIDelegateCommand ChangeLevelCommand { get; set; }
        /// <summary>
        /// Command to update Contact and Partner Licence.
        /// </summary>
        public static UIDelegateCommand UpdatePartnersLicenceCommand { get; set; }
        /// <summary>
        /// Command to transfer to breeding application
        /// </summary>
        public static UIDelegateCommand BreedingShowCommand { get; set; }
        /// <summary>
        /// Command to transfer to breeding covering application
        /// </summary>
        public static UIDelegateCommand BreedingCoveringShowCommand { get; set; }
        /// <summary>
        /// Command to print breeding reports.
        /// </summary>
        public static UIDelegateCommand SelectBreedingReportCommand { get; set; }
        /// <summary>
        /// Command to set Printer
        /// </summary>
        public static UIDelegateCommand SetPrinterSettingsCommand { get; set; }
        /// <summary>
        /// Command to delete Printer
        /// </summary>
        public static UIDelegateCommand DeletePrinterSettingsCommand { get; set; }
        /// <summary>
        /// Command to transfer to assistance application
        /// </summary>
        public static UIDelegateCommand AssistanceShowCommand { get; set; }
        /// <summary>
        /// Show date calculator.
        /// </summary>
        public static UIDelegateCommand DateCalculatorShowCommand { get; set; }

        #region MaintenanceCommand

        /// <summary>
        /// Created lazily on first access and then reused, so every binding shares one command
        /// instance.
        /// </summary>
        private static UIDelegateCommand _maintenanceCommand;

        /// <summary>
        /// Launch maintenance application.
        /// </summary>
        public static UIDelegateCommand MaintenanceCommand
        {
            get
            {
                if (_maintenanceCommand == null)
                {
                    _maintenanceCommand = new UIDelegateCommand("MaintenanceCommand", typeof(object), MaintenanceCommandExecuted);
                }
                return _maintenanceCommand;
            }
        }
        private static void MaintenanceCommandExecuted(object parameter)
        {
            // UseShellExecute must be true, because the runas verb is honoured only through the
            // shell.
            var startInfo = new ProcessStartInfo();
            startInfo.FileName = "IM.Application.exe";
            // The path is built from the current directory, so the launch depends on where the
            // process was started and fails if that directory changes.
            startInfo.WorkingDirectory = Environment.CurrentDirectory + @"\..\IM.Application\";
            startInfo.UseShellExecute = true;
            //il faut toujours redemander les droits admin
            startInfo.Verb = "runas";
            // Passes the UI culture name, such as fr-FR, so the maintenance application opens in
            // the same language.
            startInfo.Arguments = String.Format("/IP.Localization.Language=\"{0}\"", CultureInfo.CurrentCulture.Name);

            // If the user refuses elevation or the executable is missing, Process.Start throws,
            // and nothing here catches it.
            Process.Start(startInfo);
        }
        #endregion

        #region ShowListCommand

        private static UIDelegateCommand _showListCommand;

        /// <summary>
        ///Show form with list of ManagedListAction
        /// </summary>
        public static UIDelegateCommand ShowListCommand
        {
            get
            {
                if (_showListCommand == null)
                {
                    // Created lazily on first access and reused, so bindings share one instance.
                    _showListCommand = new UIDelegateCommand("ShowListCommand", typeof(object), ShowListCommand_Executed, ShowListCommand_CanExecute);
                }
                return _showListCommand;
            }
        }

        private static void ShowListCommand_Executed(object parameter)
        {

            // The list action is created through Activator, so ListAction needs a public
            // parameterless constructor.
            using (TaskBarManagerForm form = new TaskBarManagerForm((Lanlavik.Windows.Input.Action)Activator.CreateInstance(typeof(ListAction))))
            {
                form.MinHeight = 400;
                form.MinWidth = 700;
                // The width of 900 is above the 700 minimum, so the window opens wider than it can
                // be shrunk.
                form.Width = 900;
                form.TitleBase = ApplicationResources.Instance.GetString("Core.Common.Messages.UpdateList");
                // The command parameter is passed straight to the dialog, and the using block
                // disposes the form once it closes.
                form.ShowDialog(parameter);
            }
        }

        private static bool ShowListCommand_CanExecute(object parameter)
        {
            // Always true, so the command is never disabled.
            return true;
        }
        #endregion

        #region ManageCommand

        private static UIDelegateCommand _manageCommand;

        /// <summary>
        /// Command for show Manage forms
        /// </summary>
        public static UIDelegateCommand ManageCommand
        {
            get
            {
                if (_manageCommand == null)
                {
                    // Created lazily on first access and reused, so bindings share one instance.
                    _manageCommand = new UIDelegateCommand("ManageCommand", typeof(object), ManageCommand_Executed, ManageCommand_CanExecute);
                }
                return _manageCommand;
            }
        }

        private static void ManageCommand_Executed(object parameter)
        {
            // Any other parameter type, including null, makes the command do nothing.
            ManageCommandParameter manageCommandParameter = parameter as ManageCommandParameter;
            if (manageCommandParameter != null)
            {
                // FormType must have a parameterless constructor; a null FormType makes Activator
                // throw, and a type that is not a UIFormBase yields null, which is skipped.
                using (UIFormBase showForm = Activator.CreateInstance(manageCommandParameter.FormType) as UIFormBase)
                {
                    if (showForm != null)
                    {
                        // The parameter is forwarded unchanged; its expected shape is described on
                        // ManageCommandParameter.
                        showForm.ShowDialog(false, manageCommandParameter.Parameter);
                    }
                }
            }
        }

        private static bool ManageCommand_CanExecute(object parameter)
        {
            return true;
        }
        #endregion

        #region ExpectedDate Property
        /// <summary>
        /// Attached property for retrieving or setting the ExpectedDate binded value.
        /// </summary>
        public static readonly DependencyProperty ExpectedDateProperty =
            DependencyProperty.RegisterAttached("ExpectedDate", typeof(DateTime?), typeof(POCommands));

        /// <summary>
        /// Static method used to retrieve and set (DependencyProperty ExpectedDate)
        /// </summary>
        /// <param name="component">DependencyObject.</param>
        /// <returns> Nullable&lt;DateTime&gt; of ExpectedDateProperty.</returns>
        public static DateTime? GetExpectedDate(DependencyObject component)
        {
            // Checked explicitly so a null component raises ArgumentNullException instead of a
            // NullReferenceException.
            if (component == null)
            {
                throw new ArgumentNullException("component");
            }
            return (DateTime?)component.GetValue(ExpectedDateProperty);
        }

        /// <summary>
        /// Static method used to retrieve and set (DependencyProperty ExpectedDate)
        /// </summary>
        /// <param name="component">DependencyObject.</param>
        /// <param name="expectedDate">DateTime?</param>
        public static void SetExpectedDate(DependencyObject component, DateTime? expectedDate)
        {
            if (component == null)
            {
                throw new ArgumentNullException("component");
            }
            component.SetValue(ExpectedDateProperty, expectedDate);
        }
        #endregion

        #region Default Value Date Picker Command
        /// <summary>
        /// Command in order to set default't date value of an extended date picker.
        /// </summary>
        public static readonly DelegateCommand DefaultValueDatePickerCommand = new DelegateCommand(DefaultValueDatePickerCommand_Execute, new ExtendedKeyGesture(Key.F9));

        /// <summary>
        /// Command to be executed in order to set default't date value of an extended date picker.
        /// </summary>
        /// <param name="parameter">command parameter</param>
        private static void DefaultValueDatePickerCommand_Execute(object parameter)
        {
            // Works on whichever control has focus, so F9 does something only while an
            // ExtendedDatePicker is focused.
            ExtendedDatePicker focusedDatePicker = BindingHelper.GetFocusComponent() as ExtendedDatePicker;
            if (focusedDatePicker != null)
            {
                // Only an empty picker is filled, so a date the user has already entered is never
                // overwritten.
                if (focusedDatePicker.SelectedDate.HasValue == false)
                {
                    IUpdatableBindingBehavior updatableBindingBehavior = updatableBindingBehavior = BindingBehavior.GetBindingBehavior(focusedDatePicker);
                    if (updatableBindingBehavior != null)
                    {
                        // Puts the binding into edit mode first, so the default date set next goes
                        // through the binding's update path.
                        updatableBindingBehavior.EditOnBindingExpression(focusedDatePicker);
                        // If no expected date is bound, this sets null, which leaves the picker
                        // empty.
                        focusedDatePicker.SetValue(DatePicker.SelectedDateProperty, GetExpectedDate(focusedDatePicker));
                    }
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Initialize ExpectedDate bindind on DatePicker cell editing element
        /// </summary>
        /// <param name="element">Framework element</param>
        /// <param name="expectedDatePropertyName">Expected date property name</param>
        public static void InitializeDataGridDatePickerColumnExpectedDateBinding(FrameworkElement element, string expectedDatePropertyName)
        {
            // Other element types are ignored, so the binding is attached only to extended date
            // pickers.
            if (element is ExtendedDatePicker)
            {
                // The path is resolved against the element's DataContext, normally the row item in
                // a data grid.
                Binding expectedDateBinding = new Binding(expectedDatePropertyName);
                BindingOperations.SetBinding(element, POCommands.ExpectedDateProperty, expectedDateBinding);
            }
        }
        #endregion

        #region NotImplementedCommand

        private static UIDelegateCommand _notImplementedCommand = null;

        /// <summary>
        /// Command for menus not implemented in V1.0
        /// </summary>
        public static UIDelegateCommand NotImplementedCommand
        {
            get
            {
                if (_notImplementedCommand == null)
                {
                    // Created lazily on first access and reused, so bindings share one instance.
                    _notImplementedCommand = new UIDelegateCommand("NotImplementedCommand", typeof(object), NotImplementedCommand_Executed);
                }
                return _notImplementedCommand;
            }
        }

        private static void NotImplementedCommand_Executed(object parameter)
        {
            DialogBox.ShowInformation("Disponible en Avril 2019");
        }
        #endregion
    }
}
