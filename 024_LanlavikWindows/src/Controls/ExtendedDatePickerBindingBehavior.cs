/*
 * Keeps an ExtendedDatePicker's typed text, its SelectedDate and the SelectedDate binding in step,
 * and blocks edits that the shared binding logic refuses. OnAttach hooks keyboard, spin button,
 * drag and drop, clipboard command and calendar mouse events; each handler asks
 * EditOnBindingExpression first and marks the event handled when it returns false, so the change
 * never reaches the control. Text is turned into SelectedDate through TryToSynchronizeDatePicker,
 * which is guarded by the _isSynchronizing flag. Before the source is written, BeforeUpdateSource
 * checks the date for format, required value, SQL date validity and spin range, and puts the
 * binding in error on failure. OnDetach must undo every subscription that OnAttach made.
 */
using Microsoft.Windows.Controls;
using Microsoft.Windows.Controls.Primitives;
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Binding behavior for ExtendedDatePicker; the base ControlBindingBehavior calls the protected
    /// overrides below at focus loss, update and cancel time.
    /// </summary>
    internal class ExtendedDatePickerBindingBehavior : ControlBindingBehavior
    {

        /// <summary>
        /// Set only while Synchronize runs, so a nested TryToSynchronizeDatePicker call returns
        /// false instead of parsing the text a second time.
        /// </summary>
        private bool _isSynchronizing;

        /// <summary>
        /// Ties this behavior to ExtendedDatePicker; OnAttach, OnDetach and the handlers rely on
        /// this and cast the element to it without a check.
        /// </summary>
        protected override Type InternalGetType()
        {
            return typeof(ExtendedDatePicker);
        }

        /// <summary>
        /// SelectedDate is the only property whose binding this behavior manages, and it is the
        /// binding that GetBinding and FindBindingExpression look up later.
        /// </summary>
        protected override DependencyProperty[] MainBindingProperties
        {
            get
            {
                return new DependencyProperty[] {
                    DatePicker.SelectedDateProperty
                };
            }
        }

        protected override void OnAttach(FrameworkElement frameworkElement)
        {
            // Calls the base first so its own hooks are in place before the picker-specific ones.
            base.OnAttach(frameworkElement);
            ExtendedDatePicker datePicker = (ExtendedDatePicker)frameworkElement;
            datePicker.PreviewKeyDown += this.ExtendedDatePicker_PreviewKeyDown;
            datePicker.PreviewLostKeyboardFocus += this.ExtendedDatePicker_PreviewLostKeyboardFocus;
            datePicker.PreviewDecrementButtonClickEvent += this.ExtendedDatePicker_PreviewSpinButtonClickEvent;
            datePicker.PreviewIncrementButtonClickEvent += this.ExtendedDatePicker_PreviewSpinButtonClickEvent;
            datePicker.PreviewDrop += this.ExtendedDatePicker_PreviewDrop;

            // The calendar handlers are hooked only when the picker already has a Calendar at
            // attach time.
            if (datePicker.Calendar != null)
            {
                datePicker.Calendar.PreviewMouseDown += this.Calendar_PreviewMouseDown;
                // Passing true for handledEventsToo makes the handler run even after the
                // calendar's buttons have marked the mouse-up as handled.
                datePicker.Calendar.AddHandler(UIElement.MouseLeftButtonUpEvent, new RoutedEventHandler(this.Calendar_MouseLeftButtonUp), true);
            }

            // Registered with handledEventsToo so Cut, Paste, Undo and Redo coming from the inner
            // text box are still seen when handled earlier in the route.
            datePicker.AddHandler(CommandManager.PreviewExecutedEvent, new RoutedEventHandler(this.ExtendedDatePicker_PreviewCommandExecuted), true);
        }

        /// <summary>
        /// Mirrors OnAttach exactly; any handler added there must be removed here, or the picker
        /// keeps this behavior alive after detach.
        /// </summary>
        protected override void OnDetach(FrameworkElement frameworkElement)
        {
            base.OnDetach(frameworkElement);
            ExtendedDatePicker datePicker = (ExtendedDatePicker)frameworkElement;
            datePicker.PreviewKeyDown -= this.ExtendedDatePicker_PreviewKeyDown;
            datePicker.PreviewLostKeyboardFocus -= this.ExtendedDatePicker_PreviewLostKeyboardFocus;
            datePicker.PreviewDecrementButtonClickEvent -= this.ExtendedDatePicker_PreviewSpinButtonClickEvent;
            datePicker.PreviewIncrementButtonClickEvent -= this.ExtendedDatePicker_PreviewSpinButtonClickEvent;
            datePicker.PreviewDrop -= this.ExtendedDatePicker_PreviewDrop;

            if (datePicker.Calendar != null)
            {
                datePicker.Calendar.PreviewMouseDown -= this.Calendar_PreviewMouseDown;
                // A new delegate for the same target and method compares equal, so RemoveHandler
                // removes the one added in OnAttach.
                datePicker.Calendar.RemoveHandler(UIElement.MouseLeftButtonUpEvent, new RoutedEventHandler(this.Calendar_MouseLeftButtonUp));
            }

            datePicker.RemoveHandler(CommandManager.PreviewExecutedEvent, new RoutedEventHandler(this.ExtendedDatePicker_PreviewCommandExecuted));
        }

        /// <summary>
        /// Handles keys typed in the inner DatePickerTextBox, and Enter pressed on a calendar day
        /// button.
        /// </summary>
        private void ExtendedDatePicker_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            Microsoft.Windows.Controls.Primitives.DatePickerTextBox textBox = e.OriginalSource as Microsoft.Windows.Controls.Primitives.DatePickerTextBox;
            ExtendedDatePicker datePicker = (ExtendedDatePicker)sender;
            if (textBox != null)
            {
                // Only keys that really change the text count as an edit: a digit, Backspace with
                // text before the caret or a selection, Delete with text after the caret or a
                // selection. For example Backspace with the caret at index 0 and nothing selected
                // changes nothing, so it skips this branch.
                if (KeyboardHelper.IsNumericKeyPress(e) || (e.Key == Key.Back && (textBox.CaretIndex > 0 || textBox.SelectionLength > 0))
                    || (e.Key == Key.Delete && (textBox.CaretIndex < textBox.Text.Length || textBox.SelectionLength > 0)))
                {
                    // When editing is refused, the key is swallowed so the text stays as it is.
                    if (!this.EditOnBindingExpression(datePicker))
                    {
                        e.Handled = true;
                        return;
                    }

                    Binding datePickerBinding = BindingOperations.GetBinding(datePicker, DatePicker.SelectedDateProperty);

                    // With UpdateSourceTrigger.PropertyChanged the value should follow typing, so
                    // a synchronization is queued; other triggers wait for focus loss or Enter.
                    if (datePickerBinding != null && datePickerBinding.UpdateSourceTrigger == UpdateSourceTrigger.PropertyChanged)
                    {
                        // PreviewKeyDown runs before the key changes the text, so the check is
                        // deferred at Background priority until the input has been applied.
                        Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                        {
                            // Synchronizes only when the mask display string has no underscore
                            // left, so half-typed dates are not parsed.
                            if (datePicker.TextBox != null && datePicker.TextBox.MaskProvider != null && !datePicker.TextBox.MaskProvider.ToDisplayString().Contains("_"))
                            {
                                this.TryToSynchronizeDatePicker(datePicker);
                            }
                        }), System.Windows.Threading.DispatcherPriority.Background);
                    }

                    // Returns here so an edit key never reaches the Enter handling below.
                    return;
                }

                // Plain Enter, with no modifier, validates and commits; a failed
                // BeforeUpdateSource marks the key handled so Enter goes no further.
                if (e.Key == Key.Enter && e.KeyboardDevice.Modifiers == ModifierKeys.None)
                {
                    BindingExpression[] bindingExpressions = this.GetInternalBindingExpressions(datePicker);
                    if (bindingExpressions != null && bindingExpressions.Length > 0)
                    {
                        e.Handled = !this.BeforeUpdateSource(bindingExpressions, datePicker);
                        return;
                    }
                }
            }
            else if ((e.Key == Key.Enter) && (e.OriginalSource is Microsoft.Windows.Controls.Primitives.CalendarDayButton))
            {
                Microsoft.Windows.Controls.Primitives.CalendarDayButton calendarDayButton = e.OriginalSource as Microsoft.Windows.Controls.Primitives.CalendarDayButton;

                // Enter on a day that is already the SelectedDate changes nothing, so no edit
                // check is made for it.
                if (!System.Nullable<System.DateTime>.Equals(datePicker.SelectedDate, calendarDayButton.DataContext as System.Nullable<System.DateTime>))
                {
                    // Executer l'update du composant pour afficher le message d'erreur
                    if (!this.EditOnBindingExpression(datePicker))
                    {
                        e.Handled = true;
                        return;
                    }
                }

            }
        }

        /// <summary>
        /// One handler serves both the increment and the decrement spin buttons; the click is
        /// cancelled when editing is refused.
        /// </summary>
        private void ExtendedDatePicker_PreviewSpinButtonClickEvent(object sender, PreviewSpinButtonClickEventArgs e)
        {
            ExtendedDatePicker datePicker = (ExtendedDatePicker)sender;
            if (!this.EditOnBindingExpression(datePicker))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Focus moving from one calendar day button to another is treated as an edit, because it
        /// can move the selection.
        /// </summary>
        private void ExtendedDatePicker_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            ExtendedDatePicker datePicker = (ExtendedDatePicker)sender;

            if (e.OldFocus is CalendarDayButton && e.NewFocus is CalendarDayButton)
            {
                if (!this.EditOnBindingExpression(datePicker))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Only clipboard and undo commands raised by the inner text box are checked; the edit
        /// check runs on the box's TemplatedParent, which is the picker.
        /// </summary>
        private void ExtendedDatePicker_PreviewCommandExecuted(object sender, RoutedEventArgs e)
        {
            DatePickerTextBox textBox = e.OriginalSource as DatePickerTextBox;
            ExecutedRoutedEventArgs executedRoutedEventArgs = e as ExecutedRoutedEventArgs;
            if (textBox != null && executedRoutedEventArgs != null)
            {
                if (executedRoutedEventArgs.Command == ApplicationCommands.Cut
					|| executedRoutedEventArgs.Command == ApplicationCommands.Paste
					|| executedRoutedEventArgs.Command == ApplicationCommands.Undo 
					|| executedRoutedEventArgs.Command == ApplicationCommands.Redo)
                {
                    if (!this.EditOnBindingExpression(textBox.TemplatedParent))
                    {
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// A drop would replace the text, so it is cancelled when editing is refused.
        /// </summary>
        private void ExtendedDatePicker_PreviewDrop(object sender, DragEventArgs e)
        {
            ExtendedDatePicker datePicker = (ExtendedDatePicker)sender;
            if (!this.EditOnBindingExpression(datePicker))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Runs before the calendar acts on the press, so marking it handled stops a day or Today
        /// click from selecting a date.
        /// </summary>
        private void Calendar_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Controls.Button calendarChildButton;
            // The out button is not used here; only the yes or no answer matters.
            if (IsCalendarMouseEventSourceCanChangeSelectedDate(e.OriginalSource as FrameworkElement, out calendarChildButton))
            {
                Calendar datePickerCalendar = (Calendar)sender;
                // The calendar sits in a Popup whose TemplatedParent is the owning DatePicker, and
                // that picker is what the binding checks use.
                System.Windows.Controls.Primitives.Popup popup = datePickerCalendar.Parent as System.Windows.Controls.Primitives.Popup;
                DatePicker datePicker = popup.TemplatedParent as DatePicker;
                if (!this.EditOnBindingExpression(datePicker))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// After a permitted click has changed the selection, the value is pushed to the source at
        /// once instead of waiting for focus loss.
        /// </summary>
        private void Calendar_MouseLeftButtonUp(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.Button calendarChildButton;
            if (IsCalendarMouseEventSourceCanChangeSelectedDate(e.OriginalSource as FrameworkElement, out calendarChildButton))
            {
                Calendar datePickerCalendar = (Calendar)sender;
                System.Windows.Controls.Primitives.Popup popup = datePickerCalendar.Parent as System.Windows.Controls.Primitives.Popup;
                DatePicker datePicker = popup.TemplatedParent as DatePicker;
                if (this.EditOnBindingExpression(datePicker))
                {
                    BindingExpression[] bindingExpressions = this.GetInternalBindingExpressions(datePicker);
                    this.UpdateSourceOfBindingExpression(bindingExpressions, datePicker);
                }
            }
        }

        /// <summary>
        /// Synchronise la DateTime en Binding avec le composant d'affichage suite à un KeyBoardFocus pour un composant DateTime
        /// </summary>
        /// <param name="sender">ExtendedDatePicker</param>
        /// <param name="e">KeyboardFocusChangedEventArgs</param>
        /// <returns>True si le focus quitte le composant et que la synchronisation a réussi, false sinon</returns>
        protected override bool AcceptUpdateByLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // The base check must pass first; a false from it ends the process here without any
            // synchronization.
            if (!base.AcceptUpdateByLostKeyboardFocus(sender, e))
            {
                return false;
            }
            ExtendedDatePicker datePicker = (ExtendedDatePicker)sender;
            DependencyObject newFocus = e.NewFocus as DependencyObject;
            DependencyObject oldFocus = e.OldFocus as DependencyObject;

            // When focus is on a calendar button, it is swapped for that button's Owner so the
            // child test below sees the calendar rather than a button inside it.
            SearchCalendarComponent(e.NewFocus, ref newFocus);
            SearchCalendarComponent(e.OldFocus, ref oldFocus);

            // Focus that stays inside the picker (text box, calendar) is not a real loss of focus,
            // so nothing is updated.
            if (newFocus != null)
            {
                if (ExtendedDatePicker.IsChildOfDatePicker(newFocus, datePicker))
                {
                    // C'est un component enfant, ne rien faire
                    return false;
                }
            }
            // Synchronizes only when focus leaves from inside this picker; focus changes that
            // started elsewhere return false.
            if (ExtendedDatePicker.IsChildOfDatePicker(oldFocus, datePicker))
            {
                // Synchroniser le Text de DatePicker avec SelectedDate
                bool result = this.TryToSynchronizeDatePicker(datePicker);
                if (result == false)
                {
                    // Marking the event handled on a failed parse keeps the bad text from being
                    // committed.
                    e.Handled = true; // Annuler la maj du DataContext
                }
                return result;
            }
            return false;
        }

        /// <summary>
        /// Performe des vérifications sur le binding des KeyBoardFocus et PreviewMouseEvent (IUpdate.Update())
        /// </summary>
        /// <param name="bindingExpressions">Bindings sur ExtendedDatePicker</param>
        /// <param name="sender">ExtendedDatePicker</param>
        /// <returns>False si Format invalid ou si valeur en Binding invalid</returns>
        protected override bool BeforeUpdateSource(BindingExpression[] bindingExpressions, object sender)
        {
            // Text is turned into SelectedDate before any check, so the checks below see the typed
            // value.
            ExtendedDatePicker datePicker = (ExtendedDatePicker)sender;
            bool isValid = this.TryToSynchronizeDatePicker(datePicker);
            if (isValid == false)
                return false;

            if (bindingExpressions != null && bindingExpressions.Length > 0)
            {
                // Vérifier si SourceItem est null
                DateTime? selectedDate = datePicker.SelectedDate;
                // An empty date is only an error when the source cannot hold null; a null result
                // from SourcePropertyIsNullable skips this check.
                if (!selectedDate.HasValue)
                {
                    // Vérifier si la source est nullable ou non
                    // Indépendamment de la sérialisation de la source, on doit connaître sa nullité pour permettre le traitement validant du champ
                    bool? isSourceNullable = SourcePropertyIsNullable(bindingExpressions);

                    // Gérer le cas ou la valeur n'est pas nullable
                    if (isSourceNullable.HasValue && isSourceNullable.Value == false)
                    {
                        // Example: a DateTime property whose text was cleared gets the required
                        // error and the update is refused.
                        string error = Lanlavik.FrameworkResources.Instance.GetString("Errors.DataRequiredException");
                        
                        // The error is always put on the first binding expression.
                        this.PutBindingExpressionInError(error, bindingExpressions[0]);
                        return false;
                    }
                }

                // The SQL validity and spin range checks run only when the source actually needs
                // an update.
                if (Lanlavik.Windows.Data.BindingHelper.NeedUpdateSource(bindingExpressions, false) == true)
                {
                    // A date that Lanlavik.DateHelper.SqlDateTimeValidate rejects is flagged as
                    // invalid, not written.
                    if (datePicker.SelectedDate != null
                        && !Lanlavik.DateHelper.SqlDateTimeValidate(datePicker.SelectedDate.Value))
                    {
                        this.PutBindingExpressionInError(Lanlavik.FrameworkResources.Instance.GetString("Errors.DateNotValidException"), bindingExpressions[0]);
                        return false;
                    }

                    // Once the checks pass, the result is whether the date lies within the spin
                    // buttons' range, and the base check is not called.
                    return datePicker.IsDateWithinSpinButtonsRange;
                }

            }

            // Reached when there are no binding expressions or no update is needed.
            return base.BeforeUpdateSource(bindingExpressions, sender);

        }

        /// <summary>
        /// Obtient la nullité de la source
        /// </summary>
        private bool? SourcePropertyIsNullable(BindingExpression[] bindingExpressions)
        {
            // BindingExpression
            BindingExpression bindingExpression = bindingExpressions[0];

            // Obtient la source de l'item en Binding
            object itemSource = BindingHelper.GetSourceItem(bindingExpression);

            // Obtenir la nullité de IDynamicCellBase
            if (itemSource is Lanlavik.Windows.Data.Internal.IDynamicCellBase)
            {
                // Dynamic cell sources always count as nullable.
                return true;
            }

            // A null source item gives null, meaning the nullability is unknown.
            if (!BindingHelper.SourceItemIsNull(itemSource))
            {
                // obtention du type cible
                Type targetType = BindingHelper.GetSourceType(bindingExpression);

                // obtenir le descripteur de clé
                Lanlavik.Windows.Data.PropertyDescription.InputPropertyDescriptor descriptor = null;
                // The return value is ignored; descriptor stays null when no descriptor is found.
                Lanlavik.Windows.Data.PropertyDescription.InputPropertyDescriptor.TryGetPropertyDescriptorFromBindingExpression(bindingExpression, out descriptor);

                // descripteur personnalisé
                Lanlavik.Windows.Data.PropertyDescription.IValuePropertyDescriptor customDescriptor = descriptor as Lanlavik.Windows.Data.PropertyDescription.IValuePropertyDescriptor;
                // A custom descriptor decides over the declared type when one exists.
                if (customDescriptor != null)
                {
                    return customDescriptor.IsNullable;
                }

                // Example: a property typed DateTime? gives true; DateTime, or a type that cannot
                // be found, gives false.
                return targetType != null && targetType.Equals(typeof(DateTime?));
            }
            return null;
        }


        /// <summary>
        /// Parses the current text before the base cancel logic runs, so SelectedDate is up to
        /// date.
        /// </summary>
        protected override void BeforeCancelOnBindingExpression(object sender)
        {
            base.BeforeCancelOnBindingExpression(sender);
            this.TryToSynchronizeDatePicker((ExtendedDatePicker)sender);
        }

        /// <summary>
        /// Rewrites the text from SelectedDate, so a cancelled edit shows the restored value rather
        /// than what was typed.
        /// </summary>
        protected override void AfterCancelOnBindingExpression(IInputElement target)
        {
            base.AfterCancelOnBindingExpression(target);
            ExtendedDatePicker datePicker = (ExtendedDatePicker)target;

            // Mettre à jour le texte du composant coté UI avec la SelectedDate
            if (datePicker.SelectedDate != null)
            {
                // Formats other than Short and Long keep the current text.
                string formattedDate = datePicker.Text;

                // The date is formatted with the short or long pattern from
                // DateTimeHelper.GetCurrentDateFormat, matching SelectedDateFormat.
                System.Globalization.DateTimeFormatInfo currentDateFormat = DateTimeHelper.GetCurrentDateFormat();
                switch (datePicker.SelectedDateFormat)
                {
                    case DatePickerFormat.Short:
                        formattedDate = string.Format(System.Globalization.CultureInfo.CurrentCulture, datePicker.SelectedDate.Value.ToString(currentDateFormat.ShortDatePattern, currentDateFormat));
                        break;
                    case DatePickerFormat.Long:
                        formattedDate = string.Format(System.Globalization.CultureInfo.CurrentCulture, datePicker.SelectedDate.Value.ToString(currentDateFormat.LongDatePattern, currentDateFormat));
                        break;
                }

                datePicker.Text = formattedDate;
            }
            else
            {
                datePicker.Text = string.Empty;
            }
        }

        /// <summary>
        /// Finds the picker's first binding expression and puts it in error; it does nothing when
        /// the picker has no binding expressions.
        /// </summary>
        private void PutBindingExpressionInError(string exceptionMessage, DatePicker datePicker)
        {
            BindingExpression bindingExpression = FindBindingExpression(datePicker);
            if (bindingExpression != null)
            {
                this.PutBindingExpressionInError(exceptionMessage, bindingExpression);
            }
        }

        /// <summary>
        /// Returns true when the text was applied or nothing needed applying, and false on
        /// unparsable text or a nested call.
        /// </summary>
        private bool TryToSynchronizeDatePicker(ExtendedDatePicker datePicker)
        {
            bool synchronizedWithSuccess = true;

            if (this._isSynchronizing)
            {
                synchronizedWithSuccess = false;
            }
            else
            {
                // The flag is reset in finally, so an exception thrown by Synchronize does not
                // leave it set and block later calls.
                this._isSynchronizing = true;
                try
                {
                    // The incoming value is always true here, so the result is false only on a
                    // FormatException.
                    synchronizedWithSuccess = Synchronize(datePicker, synchronizedWithSuccess);
                }
                finally
                {
                    this._isSynchronizing = false;
                }
            }
            return synchronizedWithSuccess;
        }

        

        /// <summary>
        /// Non-empty text is parsed with the current culture and written to SelectedDate when it
        /// differs; empty text clears SelectedDate.
        /// </summary>
        private bool Synchronize(ExtendedDatePicker datePicker, bool synchronizedWithSuccess)
        {
            if (IsTextDifferentFromEmptyProvider(datePicker))
            {
                try
                {
                    // Convert.ToDateTime throws FormatException on text it cannot parse; that case
                    // alone is caught below and turned into a binding error.
                    DateTime dateTimeFromDatePickerText = Convert.ToDateTime(datePicker.Text, System.Globalization.CultureInfo.CurrentCulture);

                    if (ShouldSynchronize(datePicker, dateTimeFromDatePickerText))
                    {
                        datePicker.SelectedDate = dateTimeFromDatePickerText;
                    }
                }
                catch (FormatException)
                {
                    // The date-not-valid message goes onto the first binding expression, and
                    // SelectedDate keeps its previous value.
                    this.PutBindingExpressionInError(Lanlavik.FrameworkResources.Instance.GetString("Errors.DateNotValidException"), datePicker);
                    synchronizedWithSuccess = false;
                }
            }
            else if (datePicker.SelectedDate != null)
            {
                // Empty text, or text equal to the empty mask, clears a non-null SelectedDate.
                datePicker.SelectedDate = null;
            }
            return synchronizedWithSuccess;
        }

        /// <summary>
        /// Uses a clone so the picker's own mask provider is not reset. Setting the clone to an
        /// empty string gives the text the mask shows with nothing typed; text equal to that counts
        /// as empty.
        /// </summary>
        private static bool IsTextDifferentFromEmptyProvider(ExtendedDatePicker datePicker)
        {
            System.ComponentModel.MaskedTextProvider maskProvider = datePicker.DateMaskProvider.Clone() as System.ComponentModel.MaskedTextProvider;
            maskProvider.Set(string.Empty);
            return !string.IsNullOrEmpty(datePicker.Text) && datePicker.Text != maskProvider.ToString();
        }

        /// <summary>
        /// Parsed text with a different short date, or a null SelectedDate, always leads to
        /// synchronizing; the same short date is decided by the next method.
        /// </summary>
        private static bool ShouldSynchronize(ExtendedDatePicker datePicker, DateTime dateTimeFromDatePickerText)
        {
            bool shouldSynchronize = true;
            DateTime selectedDateValue;
            if (datePicker.SelectedDate != null)
            {
                selectedDateValue = (DateTime)datePicker.SelectedDate.Value;
                if (DateTimeHelper.AreShortDatesSame(dateTimeFromDatePickerText, selectedDateValue))
                {
                    shouldSynchronize = ShouldSynchronizeInCaseOfSameShortDates(datePicker, selectedDateValue);
                }
            }
            return shouldSynchronize;
        }

        /// <summary>
        /// Called only when the parsed text and SelectedDate have the same short date.
        /// </summary>
        private static bool ShouldSynchronizeInCaseOfSameShortDates(ExtendedDatePicker datePicker, DateTime selectedDateValue)
        {
            bool shouldSynchronize = true;
            BindingExpression datePickerBindingExpression = FindBindingExpression(datePicker);
            // SelectedDate is formatted with the current culture's short date pattern ("d") so it
            // can be compared with the raw text.
            string selectedDateStringValue = selectedDateValue.ToString("d", System.Globalization.CultureInfo.CurrentCulture);
            // Text that matches the formatted SelectedDate exactly means there is nothing to
            // write.
            if (selectedDateStringValue == datePicker.Text)
            {
                shouldSynchronize = false;
            }
            else if (datePickerBindingExpression != null && (!Lanlavik.Windows.Data.BindingHelper.NeedUpdate(datePickerBindingExpression)))
            {
                // Same date but different text, with a binding that needs no update, means
                // SelectedDate is left unchanged.
                shouldSynchronize = false;
                // This case happens only for DateTime? binding
                if (datePickerBindingExpression.TargetProperty.Name == DatePicker.SelectedDateProperty.Name)
                {
                    // Sinon le input en erreur ne revient pas à sa valeur d'origine
                    datePicker.Text = selectedDateStringValue;
                }
            }
            return shouldSynchronize;
        }

		/// <summary>
		/// Returns the first binding expression registered for the picker through BindingBehavior,
		/// or null when the list is empty.
		/// </summary>
		private static BindingExpression FindBindingExpression(DatePicker datePicker)
		{
			BindingExpression bindingExpressionFound = null;
			BindingExpression[] availableBindingExpressions = Lanlavik.Windows.BindingBehavior.GetBindingExpressions(datePicker);
			if (availableBindingExpressions.Any())
			{
				bindingExpressionFound = availableBindingExpressions[0];
			}
			return bindingExpressionFound;
		}

        /// <summary>
        /// Leaves resultObject unchanged when the component is neither kind of calendar button.
        /// </summary>
        private void SearchCalendarComponent(IInputElement component, ref DependencyObject resultObject)
        {
            if (component is Microsoft.Windows.Controls.Primitives.CalendarDayButton)
            {
                // CalendarDayButton and CalendarButton expose Owner only as a non-public instance
                // property, so reflection is used to reach the owning element.
                resultObject = this.CalendarDayButtonOwnerProperty.GetValue(component, null) as DependencyObject;
            }
            else if (component is Microsoft.Windows.Controls.Primitives.CalendarButton)
            {
                resultObject = this.CalendarButtonOwnerProperty.GetValue(component, null) as DependencyObject;
            }
        }

        /// <summary>
        /// Filled on the first read and then reused by this behavior instance.
        /// </summary>
        System.Reflection.PropertyInfo _calendarButtonOwnerProperty;
        /// <summary>
        /// Reflection lookup of CalendarButton's non-public Owner property, done once and cached.
        /// </summary>
        private System.Reflection.PropertyInfo CalendarButtonOwnerProperty
        {
            get
            {
                if (this._calendarButtonOwnerProperty == null)
                {
                    this._calendarButtonOwnerProperty = typeof(Microsoft.Windows.Controls.Primitives.CalendarButton).GetProperty("Owner", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                }
                return this._calendarButtonOwnerProperty;
            }
        }

        /// <summary>
        /// Filled on the first read and then reused by this behavior instance.
        /// </summary>
        System.Reflection.PropertyInfo _calendarDayButtonOwnerProperty;
        /// <summary>
        /// Same caching as CalendarButtonOwnerProperty, but for CalendarDayButton.
        /// </summary>
        private System.Reflection.PropertyInfo CalendarDayButtonOwnerProperty
        {
            get
            {
                if (this._calendarDayButtonOwnerProperty == null)
                {
                    this._calendarDayButtonOwnerProperty = typeof(Microsoft.Windows.Controls.Primitives.CalendarDayButton).GetProperty("Owner", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                }
                return this._calendarDayButtonOwnerProperty;
            }
        }

        /// <summary>
        /// Walks up the visual tree from the element that was clicked and stops at the first Button
        /// it reaches. It returns true and outputs that button only for a day button that is not
        /// blacked out, or an ExtendedButton named "PART_TodayButton".
        /// </summary>
        private static bool IsCalendarMouseEventSourceCanChangeSelectedDate(FrameworkElement calendarChildFrameworkElement, out System.Windows.Controls.Button calendarChildButton)
        {
            var couldBeCalendarDayButton = calendarChildFrameworkElement;
            System.Windows.Controls.Button asButton = null;
            calendarChildButton = null;

            do
            {
                // Each pass tests the current element; a non-button moves the walk to its visual
                // parent.
                asButton = couldBeCalendarDayButton as System.Windows.Controls.Button;

                if (asButton == null)
                {
                    couldBeCalendarDayButton = VisualTreeHelper.GetParent(couldBeCalendarDayButton) as FrameworkElement;
                }
                else if (asButton is CalendarDayButton)
                {
                    // A blacked-out day gives false, because finding a button ends the loop.
                    if (!((CalendarDayButton)asButton).IsBlackedOut)
                    {
                        calendarChildButton = asButton;
                        return true;
                    }
                }
                else if (asButton is ExtendedButton && asButton.Name == "PART_TodayButton")
                {
                    calendarChildButton = asButton;
                    return true;
                }
                else
                {
                    // Any other button also ends the loop, because the while condition fails once
                    // asButton is set, so false is returned.
                    couldBeCalendarDayButton = VisualTreeHelper.GetParent(couldBeCalendarDayButton) as FrameworkElement;
                }
            } while (asButton == null && couldBeCalendarDayButton != null);

            // Also reached when the walk runs out of FrameworkElement parents without finding a
            // button.
            return false;
        }

    }
}
