/*
 * Extends the toolkit DatePicker with a masked text box that carries spin, list and complement
 * buttons, a display mode that controls whether the calendar button is focusable, and read-only
 * and tab-stop wiring. The constructor reads the base class's private calendar through reflection,
 * styles it and tags it with an attached property. OnApplyTemplate then finds the text box and
 * calendar button parts, tags the text box, and attaches any event handlers that callers added
 * before the template existed. When the text box loads, the button corner radii and keypad
 * gestures are set up once and LoadedInternal fires. Spin-button and complement clicks reach the
 * control through class handlers registered in the static constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Microsoft.Windows.Controls;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Themes;
using Lanlavik.Windows.Data.Internal;
using Calendar = Microsoft.Windows.Controls.Calendar;
using DatePicker = Microsoft.Windows.Controls.DatePicker;
using DatePickerFormat = Microsoft.Windows.Controls.DatePickerFormat;
using CalendarItem = Microsoft.Windows.Controls.Primitives.CalendarItem;
using DatePickerTextBox = Microsoft.Windows.Controls.Primitives.DatePickerTextBox;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Functional control which showes date picker
    /// </summary>
    public class ExtendedDatePicker : DatePicker
    {
        /// <summary>
        /// Reads straight from the templated text box, so OnApplyTemplate must have found
        /// PART_TextBox first.
        /// </summary>
        public bool IsDateWithinSpinButtonsRange => TextBox.IsValueWithinSpinButtonsRange;

        #region properties

        // Using a DependencyProperty as the backing store for DisplayMode.
        // This enables animation, styling, binding, etc...   
        /// <summary>
        /// Inits DisplayMode property
        /// </summary>
        public static readonly DependencyProperty DisplayModeProperty = DependencyProperty.Register("DisplayMode", typeof(ExtendedDatePickerDisplayMode), typeof(ExtendedDatePicker), new UIPropertyMetadata(ExtendedDatePickerDisplayMode.Default, DisplayModePropertyChanged));

        /// <summary>
        /// Gets or sets display mode
        /// </summary>
        public ExtendedDatePickerDisplayMode DisplayMode
        {
            get { return (ExtendedDatePickerDisplayMode)GetValue(DisplayModeProperty); }
            set { SetValue(DisplayModeProperty, value); }
        }

        /// <summary>
        /// Makes the calendar button focusable only when display mode is set to ButtonOnly
        /// </summary>
        private static void DisplayModePropertyChanged(DependencyObject component, DependencyPropertyChangedEventArgs e)
        {
            // Runs on every DisplayMode change. Before the template is applied CalendarButton is
            // still null, and OnApplyTemplate sets the same focusability itself. Either order
            // therefore leaves the button focusable only in ButtonOnly mode.
            ExtendedDatePicker datePicker = (ExtendedDatePicker)component;
            ExtendedDatePickerDisplayMode displayMode = (ExtendedDatePickerDisplayMode)e.NewValue;

            if (null != datePicker.CalendarButton)
            {
                datePicker.CalendarButton.Focusable = displayMode == ExtendedDatePickerDisplayMode.ButtonOnly;
            }
        }

        /// <summary>
        /// Inits IsReadOnly property
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
            nameof(IsReadOnly),
            typeof(bool),
            typeof(ExtendedDatePicker),
            new UIPropertyMetadata(false));

        /// <summary>
        /// Gets or sets IsReadOnly
        /// </summary>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        /// <summary>
        /// Coerce callback wired to UIElementUtils.IsReadOnlyHelperProperty in the static
        /// constructor. An unset helper value falls back to this control's own IsReadOnly, and any
        /// other value passes through unchanged.
        /// </summary>
        static object OnIsReadOnlyPropertyCoerce(DependencyObject d, object value) =>
            value == DependencyProperty.UnsetValue
            ? ((ExtendedDatePicker)d).IsReadOnly
            : value;

        /// <summary>
        /// Change callback for the same helper property. It copies the helper's new value into
        /// IsReadOnly, so setting the helper on this control also sets IsReadOnly.
        /// </summary>
        static void OnIsReadOnlyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) =>
            ((ExtendedDatePicker)d).IsReadOnly = (bool)e.NewValue;

        /// <summary>
        /// Defines the ButtonKinds DependecyProperty 
        /// </summary>
        public static readonly DependencyProperty ButtonKindsProperty = DependencyProperty.Register(
            nameof(ButtonKinds),
            typeof(ButtonKinds),
            typeof(ExtendedDatePicker),
            new PropertyMetadata(ButtonKinds.Default));

        /// <summary>
        /// Gets or sets the ButtonKinds
        /// </summary>
        [Category("Buttons")]
        public ButtonKinds ButtonKinds
        {
            get { return (ButtonKinds)GetValue(ButtonKindsProperty); }
            set { SetValue(ButtonKindsProperty, value); }
        }


        /// <summary>
        /// Inits SpinButtonsStep property
        /// </summary>
        public static readonly DependencyProperty SpinButtonsStepProperty = DependencyProperty.Register(
            nameof(SpinButtonsStep),
            typeof(int),
            typeof(ExtendedDatePicker),
            new FrameworkPropertyMetadata(1),
            SpinButtonsStep_ValidateValue);

        /// <summary>
        /// Gets or sets the step for spin buttons
        /// </summary>
        public int SpinButtonsStep
        {
            get { return (int)GetValue(SpinButtonsStepProperty); }
            set { SetValue(SpinButtonsStepProperty, value); }
        }

        /// <summary>
        /// Defines validate function for SpinButtonsStepProperty
        /// </summary>
        /// <param name="value">The object to validate.</param>
        /// <returns>True if the value is a valid value for the property. Otherwise false.</returns>
        private static bool SpinButtonsStep_ValidateValue(object value)
        {
            // Only positive steps pass. Because this is the validate callback, WPF rejects 0 or a
            // negative step with an exception from SetValue; the default of 1 is valid.
            return (int)value > 0;
        }

        /// <summary>
        /// Inits SpinButtonsMinValueProperty
        /// </summary>
        public static readonly DependencyProperty SpinButtonsMinValueProperty = DependencyProperty.Register(
            nameof(SpinButtonsMinValue),
            typeof(object),
            typeof(ExtendedDatePicker),
            new FrameworkPropertyMetadata());

        /// <summary>
        /// Gets or sets spin buttons minimum value
        /// </summary>
        public object SpinButtonsMinValue
        {
            // Typed as object and registered with no default, so it reads null until set.
            get { return GetValue(SpinButtonsMinValueProperty); }
            set { SetValue(SpinButtonsMinValueProperty, value); }
        }

        /// <summary>
        /// Inits SpinButtonsMaxValueProperty
        /// </summary>
        public static readonly DependencyProperty SpinButtonsMaxValueProperty = DependencyProperty.Register(
            nameof(SpinButtonsMaxValue),
            typeof(object),
            typeof(ExtendedDatePicker),
            new FrameworkPropertyMetadata());

        /// <summary>
        /// Gets or sets spin buttons maximum value
        /// </summary>
        public object SpinButtonsMaxValue
        {
            get { return GetValue(SpinButtonsMaxValueProperty); }
            set { SetValue(SpinButtonsMaxValueProperty, value); }
        }

        /// <summary>
        /// Gets a value indicating whether week numbers are visible in the calendar
        /// </summary>
        public bool IsWeekNumbersVisible
        {
            get
            {
                // Walks two template levels: first the calendar's PART_CalendarItem, then that
                // item's PART_WeekNumbersView grid. Both the calendar and its item must have
                // templates applied for this to work.
                var calendarItem = Calendar.Template.FindName("PART_CalendarItem", Calendar) as CalendarItem;
                Grid weekNumbersContainer = calendarItem.Template.FindName("PART_WeekNumbersView", calendarItem) as Grid;
                // Returns true only when the week-number grid exists and the current culture
                // either uses the FirstFourDayWeek rule or has the two-letter language name fr. A
                // culture with neither returns false even when the grid is present.
                return (weekNumbersContainer != null
                    && (CalendarWeekRule.FirstFourDayWeek == CultureInfo.CurrentCulture.DateTimeFormat.CalendarWeekRule
                    || CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "fr"));
            }
        }

        /// <summary>
        /// Gets or sets calendar
        /// </summary>
        internal Calendar Calendar { get; set; }

        /// <summary>
        /// Gets or sets textbox
        /// </summary>
        internal DatePickerTextBox TextBox { get; set; }

        /// <summary>
        /// Gets spin buttons
        /// </summary>
        internal SpinButtons SpinButtons
        {
            get
            {
                // The spin buttons are looked up lazily by the name SpinButtons in the text box
                // template, then cached. The result stays null while TextBox is null, and
                // TextBox_Unloaded clears the cache so the next read searches the template again.
                if (null == _spinButtons && null != TextBox)
                {
                    _spinButtons = TextBox.Template.FindName("SpinButtons", TextBox) as SpinButtons;
                }

                return _spinButtons;
            }
        }
        private SpinButtons _spinButtons;

        // Using a DependencyProperty as the backing store for IsInternal.  This enables animation, styling, binding, etc...
        /// <summary>
        /// Inits IsInternal property
        /// </summary>
        public static readonly DependencyProperty IsInternalProperty = DependencyProperty.Register(nameof(IsInternal), typeof(bool), typeof(ExtendedDatePicker), new UIPropertyMetadata(false));
        /// <summary>
        /// Gets or sets IsInternal
        /// </summary>
        internal bool IsInternal
        {
            // When true at template time and at text box load, the calendar, spin, complement and
            // list buttons get a zero corner radius. The calendar button also gets the DatagridRow
            // size.
            get { return (bool)GetValue(IsInternalProperty); }
            set { SetValue(IsInternalProperty, value); }
        }

        /// <summary>
        /// Gets or sets calendar button
        /// </summary>
        private Button CalendarButton { get; set; }

        #endregion

        #region events

        /// <summary>
        /// Occurs after the DatePicker is loaded and IsInternal property value is not yet set
        /// </summary>
        internal event EventHandler LoadedInternal;

        /// <summary>
        /// Fires Loaded events 
        /// </summary>
        private void OnLoadedInternal()
        {
            // Raised from TextBox_Loaded after the corner radii and key gestures are in place.
            // With no subscribers nothing happens.
            if (null != LoadedInternal)
                LoadedInternal(this, EventArgs.Empty);
        }

        /// <summary>
        /// Occurs when ListButton is clicked
        /// </summary>
        public event RoutedEventHandler ListButtonClick
        {
            add
            {
                // Until OnApplyTemplate has found the text box, handlers wait in
                // listButtonClickHandlers, and one already listed is not added twice.
                // RegiterListButtonHandlers attaches them later. After that point, new handlers go
                // straight to the text box.
                if (null != TextBox)
                {
                    TextBox.ListButtonClick += value;
                }
                else if (!listButtonClickHandlers.Contains(value))
                {
                    listButtonClickHandlers.Add(value);
                }
            }
            remove
            {
                // Removes the handler from both places, because it may sit in the pending list, be
                // attached to the text box, or both once the list has been replayed.
                if (listButtonClickHandlers.Contains(value))
                {
                    listButtonClickHandlers.Remove(value);
                }

                if (null != TextBox)
                {
                    TextBox.ListButtonClick -= value;
                }
            }
        }
        /// <summary>
        /// Pending handlers for ListButtonClick; replaying them onto the text box does not empty
        /// this list.
        /// </summary>
        private List<RoutedEventHandler> listButtonClickHandlers = new List<RoutedEventHandler>();

        /// <summary>
        /// Event is fired for incrementation command
        /// </summary>
        public event IncrementRoutedEventHandler Increment
        {
            add
            {
                // Uses the same deferral as ListButtonClick: pending handlers live in
                // _incrementButtonClickHandlers until RegiterIncrementButtonHandlers copies them
                // onto the text box.
                if (null != TextBox)
                {
                    TextBox.Increment += value;
                }
                else if (!_incrementButtonClickHandlers.Contains(value))
                {
                    _incrementButtonClickHandlers.Add(value);
                }
            }
            remove
            {
                if (_incrementButtonClickHandlers.Contains(value))
                {
                    _incrementButtonClickHandlers.Remove(value);
                }

                if (null != TextBox)
                {
                    TextBox.Increment -= value;
                }
            }
        }
        private List<IncrementRoutedEventHandler> _incrementButtonClickHandlers = new List<IncrementRoutedEventHandler>();

        /// <summary>
        /// Event which is fired when a Add click event occurs 
        /// </summary>
        public event RoutedEventHandler ComplementButtonClick
        {
            // This is a routed event on this control. It is raised by ComplementButton_Click, the
            // class handler for ExtendedTextBox.ComplementButtonClickEvent, which re-raises the
            // template's click from this control.
            add { AddHandler(ComplementButtonClickEvent, value); }
            remove { RemoveHandler(ComplementButtonClickEvent, value); }
        }

        /// <summary>
        /// Delegate which is called when ComplementButton is clicked
        /// </summary>
        private static void ComplementButton_Click(object sender, RoutedEventArgs e)
        {
            ((ExtendedDatePicker)sender).RaiseComplementButtonClickEvent();
        }

        /// <summary>
        /// Raise the ComplementButtonClickEvent
        /// </summary>
        internal void RaiseComplementButtonClickEvent()
        {
            // The args are created without a source, so RaiseEvent reports this control as the
            // source and the event bubbles up from here.
            var args = new RoutedEventArgs(ComplementButtonClickEvent);
            RaiseEvent(args);
        }

        /// <summary>
        /// Define the ComplementButtonClick RoutedEvent
        /// </summary>
        public static readonly RoutedEvent ComplementButtonClickEvent = EventManager.RegisterRoutedEvent(nameof(ComplementButtonClick), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ExtendedDatePicker));

        /// <summary>
        /// Occurs when Increment spin button is clicked but not yet processed
        /// </summary>
        public event PreviewSpinButtonClickEventHandler PreviewIncrementButtonClickEvent
        {
            // A plain delegate field, not a routed event. PreviewIncrementButton_Click invokes it
            // when the spin button's preview event reaches this control.
            add { _previewIncrementButtonClickEventHandler += value; }
            remove { _previewIncrementButtonClickEventHandler -= value; }
        }
        private PreviewSpinButtonClickEventHandler _previewIncrementButtonClickEventHandler;

        /// <summary>
        /// Delegate which is called when IncrementButton is clicked
        /// </summary>
        private static void PreviewIncrementButton_Click(object sender, RoutedEventArgs e)
        {
            ExtendedDatePicker datePicker = sender as ExtendedDatePicker;
            // Subscribers receive fresh event args, and nothing is read back from them. After they
            // run, the routed event is marked handled only when the text box lacks focus, which
            // stops later handlers from seeing it. With focus, the event keeps routing.
            if (null != datePicker._previewIncrementButtonClickEventHandler)
            {
                datePicker._previewIncrementButtonClickEventHandler(sender, new PreviewSpinButtonClickEventArgs());

                if (!datePicker.TextBox.IsFocused)
                    e.Handled = true;
            }
        }

        /// <summary>
        /// Occurs when Decrement spin button is clicked but not yet processed
        /// </summary>
        public event PreviewSpinButtonClickEventHandler PreviewDecrementButtonClickEvent
        {
            add { _previewDecrementButtonClickEventHandler += value; }
            remove { _previewDecrementButtonClickEventHandler -= value; }
        }
        private PreviewSpinButtonClickEventHandler _previewDecrementButtonClickEventHandler;

        /// <summary>
        /// Delegate which is called when DecrementButton is clicked
        /// </summary>
        private static void PreviewDecrementButton_Click(object sender, RoutedEventArgs e)
        {
            // Mirrors PreviewIncrementButton_Click for the decrement button and uses the same
            // focus rule for marking the event handled.
            ExtendedDatePicker datePicker = sender as ExtendedDatePicker;
            if (null != datePicker._previewDecrementButtonClickEventHandler)
            {
                datePicker._previewDecrementButtonClickEventHandler(sender, new PreviewSpinButtonClickEventArgs());

                if (!datePicker.TextBox.IsFocused)
                    e.Handled = true;
            }
        }

        #endregion

        #region commands

        /// <summary>
        /// Gets a DelegateCommand for TodayCommand
        /// </summary>
        public DelegateCommand TodayCommand
        {
            get
            {
                // Created on the first read and reused afterwards; the command's name and owner
                // type are passed to DelegateCommand.
                if (null == _TodayCommand)
                {
                    _TodayCommand = new DelegateCommand("TodayCommand", typeof(ExtendedDatePicker), TodayCommand_Execute);
                }

                return _TodayCommand;
            }
        }
        private DelegateCommand _TodayCommand = null;

        /// <summary>
        /// "Today" command execute handler.
        /// </summary>
        private void TodayCommand_Execute(object parameter)
        {
            // Sets today's date and then goes through the TogglePopUp override. Outside ButtonOnly
            // mode, the popup therefore toggles only if the text box takes focus.
            SelectedDate = DateTime.Today;
            TogglePopUp();
        }


        #endregion

        #region constructors

        /// <summary>
        /// Builds the storage DependencyProperties
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        static ExtendedDatePicker()
        {
            // Reads the base DatePicker's private _calendar field by reflection, once for all
            // instances. If the field is not found, the value stays null and the constructor skips
            // all calendar setup.
            _calendarFieldInfo = typeof(DatePicker).GetField("_calendar", BindingFlags.NonPublic | BindingFlags.Instance);

            Type type = typeof(ExtendedDatePicker);
            // Points the default style lookup at this type, so the theme's style for
            // ExtendedDatePicker applies instead of the base style.
            DefaultStyleKeyProperty.OverrideMetadata(type, new FrameworkPropertyMetadata(type));
            // The default Height comes from ExtendedConst.DefaultHeightLine; local or style values
            // still override it.
            HeightProperty.OverrideMetadata(type, new FrameworkPropertyMetadata(ExtendedConst.DefaultHeightLine));
            // Links the shared read-only helper property to IsReadOnly through the coerce and
            // change callbacks defined above.
            UIElementUtils.IsReadOnlyHelperProperty.OverrideMetadata(type, new FrameworkPropertyMetadata(false, OnIsReadOnlyPropertyChanged, OnIsReadOnlyPropertyCoerce));
            // Makes IsTabStop default to true and passes its values through the UIElementUtils
            // coerce callback.
            Control.IsTabStopProperty.OverrideMetadata(type, new FrameworkPropertyMetadata(true, null, UIElementUtils.IsTabStopCoerceUsedInOverideMetadata));
            // Selected dates use the Short format by default.
            SelectedDateFormatProperty.OverrideMetadata(type,
            new FrameworkPropertyMetadata(DatePickerFormat.Short));
            // Class handlers run on each ExtendedDatePicker the routed event passes through. This
            // is how spin-button preview clicks and complement clicks from the template reach the
            // static handlers in this class.
            EventManager.RegisterClassHandler(type, SpinButtons.PreviewIncrementButtonClickEvent, new RoutedEventHandler(PreviewIncrementButton_Click));
            EventManager.RegisterClassHandler(type, SpinButtons.PreviewDecrementButtonClickEvent, new RoutedEventHandler(PreviewDecrementButton_Click));
            EventManager.RegisterClassHandler(type, ExtendedTextBox.ComplementButtonClickEvent, new RoutedEventHandler(ComplementButton_Click));
        }

        static FieldInfo _calendarFieldInfo;

        public ExtendedDatePicker()
        {
            if (null != _calendarFieldInfo)
            {
                // Tags the calendar with the attached DatePickerForCalendar value, so
                // IsChildOfDatePicker can map the calendar back to this picker.
                this.Calendar = _calendarFieldInfo.GetValue(this) as Calendar;
                Calendar.SetValue(DatePickerForCalendarProperty, this);
                // Builds a hard-edged band. The stops at 0 and 0.15 are both LightGray and the
                // stops at 0.15 and 1 are both White, so at 90 degrees the top 15 percent of the
                // calendar is light gray and the rest is white, with no blend between them.
                GradientStopCollection gradientStopCollection = new GradientStopCollection();
                gradientStopCollection.Add(new GradientStop(Colors.LightGray, 0));
                gradientStopCollection.Add(new GradientStop(Colors.LightGray, 0.15));
                gradientStopCollection.Add(new GradientStop(Colors.White, 0.15));
                gradientStopCollection.Add(new GradientStop(Colors.White, 1));
                Calendar.Background = new LinearGradientBrush(gradientStopCollection, 90);
                // The day-button handler is attached on Loaded and detached on Unloaded, so the
                // calendar holds it only while the picker is loaded.
                Loaded += ExtendedDatePicker_Loaded;
                Unloaded += ExtendedDatePicker_Unloaded;
            }
            // Subscribed whether or not the calendar field was found.
            SelectedDateChanged += ExtendedDatePicker_SelectedDateChanged;
        }

        #endregion

        #region methods

        /// <summary>
        /// Occurs when template is applied
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // If PART_TextBox is missing, no text box handlers are attached and TextBox stays
            // null.
            TextBox = Template.FindName("PART_TextBox", this) as DatePickerTextBox;
            if (null != TextBox)
            {
                // The attached value lets IsChildOfDatePicker recognise the text box. Wiring
                // happens here and not in the constructor because the text box exists only once
                // the template is applied.
                TextBox.SetValue(DatePickerForTextBoxProperty, this);
                TextBox.Loaded += TextBox_Loaded;
                TextBox.Unloaded += TextBox_Unloaded;
                // MaskClearing requests are always cancelled, and LoadDefaultProperties points the
                // text box at SelectedDate.
                TextBox.MaskClearing += TextBox_MaskClearing;
                TextBox.LoadDefaultProperties += TextBox_LoadDefaultProperties;

                // Replays handlers that callers added to ListButtonClick or Increment before
                // TextBox existed.
                RegiterButtonsHandlers(this);
            }

            // This is a direct cast, so a PART_Button of another type throws. A missing part gives
            // null and is skipped.
            ExtendedButton calendarButton = (ExtendedButton)Template.FindName("PART_Button", this);

            if (null != calendarButton)
            {
                #region calendary button
                CalendarButton = calendarButton;

                calendarButton.Focusable = (DisplayMode == ExtendedDatePickerDisplayMode.ButtonOnly);

                // Inside a grid row, the button gets square corners and the DatagridRow size.
                if (IsInternal)
                {
                    calendarButton.CornerRadius = new CornerRadius(0);
                    calendarButton.SizeKind = ExtendedButtonSizeKind.DatagridRow;
                }
                #endregion
            }
        }

        private void ExtendedDatePicker_Loaded(object sender, RoutedEventArgs e)
        {
            if (null != Calendar)
            {
                Calendar.DayButtonMouseUp += Calendar_DayButtonMouseUp;
            }
        }

        private void ExtendedDatePicker_Unloaded(object sender, RoutedEventArgs e)
        {
            if (null != Calendar)
            {
                Calendar.DayButtonMouseUp -= Calendar_DayButtonMouseUp;
            }
        }

        void ExtendedDatePicker_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            var datepicker = (ExtendedDatePicker)sender;

            // Only a cleared selection is handled here. The mask is emptied and Text is re-coerced
            // so the box shows no date. A non-null date needs no action.
            if (datepicker.SelectedDate == null)
            {
                if (null != TextBox)
                {
                    TextBox.MaskProvider.Clear();
                    TextBox.CoerceValue(System.Windows.Controls.TextBox.TextProperty);
                }
                // DisplayDate goes back to today only when it has no binding, because setting a
                // local value on a bound property would replace a one-way binding.
                if ((BindingOperations.GetBinding(datepicker, DisplayDateProperty)) == null) datepicker.DisplayDate = DateTime.Today;
            }
        }

        /// <summary>
        /// Occurs when textbox is loaded
        /// </summary>
        private void TextBox_Loaded(object sender, RoutedEventArgs e)
        {
            DatePickerTextBox textBox = (DatePickerTextBox)sender;

            if (null != textBox)
            {

                // Picks the button corner radii. With IsInternal, every button is squared.
                // Otherwise the spin buttons keep the theme's CornerRadius18 resource only when
                // ShowCalendarButton is false and ButtonKinds lacks Complement. In every other
                // case they are squared, and the complement button is also squared when it is
                // present together with the calendar button.
                if (IsInternal)
                {
                    SpinButtons.CornerRadius = new CornerRadius(0);
                    if (null != TextBox.ComplementButton)
                    {
                        TextBox.ComplementButton.CornerRadius = new CornerRadius(0);
                    }
                    if (null != TextBox.ListButton)
                    {
                        TextBox.ListButton.CornerRadius = new CornerRadius(0);
                    }
                }
                else
                {
                    if (!ShowCalendarButton && (textBox.ButtonKinds & ButtonKinds.Complement) != ButtonKinds.Complement)
                        SpinButtons.CornerRadius = (CornerRadius)ThemeHelper.FindResource("CornerRadius18");
                    else
                    {
                        SpinButtons.CornerRadius = new CornerRadius(0);
                        if (null != TextBox.ComplementButton && (TextBox.ButtonKinds & ButtonKinds.Complement) == ButtonKinds.Complement && ShowCalendarButton)
                            TextBox.ComplementButton.CornerRadius = new CornerRadius(0);
                    }

                }

                // This setup runs once: the handler unsubscribes itself, so reloading the text box
                // neither adds duplicate key bindings nor raises LoadedInternal again.
                AddGesturesForIncrementationCommands();
                textBox.Loaded -= TextBox_Loaded;

                OnLoadedInternal();
            }
        }

        /// <summary>
        /// Add gestures for incrementation commands
        /// </summary>
        private void AddGesturesForIncrementationCommands()
        {
            // The numeric-keypad plus and minus keys run the spin buttons' increment and decrement
            // commands while focus is within the text box. SpinButtons must already be found at
            // this point.
            TextBox.InputBindings.Add(new KeyBinding(SpinButtons.IncrementCommand, new KeyGesture(Key.Add)));
            TextBox.InputBindings.Add(new KeyBinding(SpinButtons.DecrementCommand, new KeyGesture(Key.Subtract)));
        }

        /// <summary>
        /// Occurs when textbox is unloaded
        /// </summary>
        private void TextBox_Unloaded(object sender, RoutedEventArgs e)
        {
            // Dropping the cached reference makes the SpinButtons getter search the text box
            // template again on its next read.
            if (null != _spinButtons)
            {
                _spinButtons = null;
            }
        }

        /// <summary>
        /// Occurs when control is in cleaning
        /// </summary>
        private void TextBox_MaskClearing(object sender, TextActionEventArgs e)
        {
            // Every MaskClearing request from the text box is cancelled. The cleared-selection
            // path in ExtendedDatePicker_SelectedDateChanged empties the mask through
            // MaskProvider.Clear instead.
            e.Cancel = true;
        }

        /// <summary>
        /// Occurs when control needs to set defaults values
        /// </summary>
        private void TextBox_LoadDefaultProperties(object sender, DefaultPropertiesEventArgs e)
        {
            // Tells the text box that its default values come from this control's SelectedDate
            // property.
            e.DependencyObject = this;
            e.DependencyProperty = SelectedDateProperty;
        }

        /// <summary>
        /// Occurs when day button is clicked.
        /// Updates the Text property of TextControl textbox when clicking on the calendar
        /// </summary>      
        private void Calendar_DayButtonMouseUp(object sender, MouseButtonEventArgs e)
        {
            // The owning picker is found through the popup's templated parent rather than this
            // instance. A popup under some other templated parent is ignored.
            Calendar calendar = (Calendar)sender;

            Popup popUp = calendar.Parent as Popup;
            if (null != popUp)
            {
                var picker = popUp.TemplatedParent as ExtendedDatePicker;

                if (null != picker)
                {
                    #region fix bug of DatePicker when user select date in calendar with focus not in editable zone
                    if (picker.SelectedDate.HasValue)
                    {
                        // This applies only when the picker holds a date. The calendar's selected
                        // date is formatted with the current culture's short pattern "d" and
                        // compared culture-sensitively with the text box text. Any difference
                        // overwrites the text, so the box matches the clicked day even when focus
                        // was outside the text box.
                        if (String.Compare(picker.TextBox.Text, picker.Calendar.SelectedDate.Value.ToString("d", CultureInfo.CurrentCulture)) != 0)
                        {
                            picker.TextBox.Text = picker.Calendar.SelectedDate.Value.ToString("d", CultureInfo.CurrentCulture);
                        }
                    }
                    #endregion
                }
            }
        }

        protected override void OnCalendarOpened(RoutedEventArgs e)
        {
            // The error tooltip is turned off before the base opens the calendar and turned back
            // on only after the base has closed it. It therefore stays hidden for as long as the
            // popup is open.
            ErrorToolTip.DisableToolTip();
            base.OnCalendarOpened(e);
        }

        protected override void OnCalendarClosed(RoutedEventArgs e)
        {
            base.OnCalendarClosed(e);
            ErrorToolTip.EnableToolTip();
        }

        /// <summary>
        /// Does not call the base handler. Only F4 toggles the popup, and no key does anything
        /// while IsReadOnly is set.
        /// </summary>
        protected override void DatePicker_KeyDown(object sender, KeyEventArgs e)
        {
            if (IsReadOnly) return;

            if (e.Key == Key.F4) TogglePopUp();
        }

        protected override void TogglePopUp()
        {
            // Outside ButtonOnly mode the popup opens or closes only if the text box accepts
            // focus; Focus returning false cancels the toggle. In ButtonOnly mode focus is not
            // requested at all.
            if (DisplayMode != ExtendedDatePickerDisplayMode.ButtonOnly && !TextBox.Focus())
                return;

            base.TogglePopUp();
        }

        #endregion

        #region helpers

        /// <summary>
        /// Registers buttons handlers
        /// </summary>
        private static void RegiterButtonsHandlers(ExtendedDatePicker datePicker)
        {
            // Called from OnApplyTemplate after TextBox has been set, so the pending handlers have
            // a target.
            RegiterListButtonHandlers(datePicker);
            RegiterIncrementButtonHandlers(datePicker);
        }

        /// <summary>
        /// Registers list button click handlers
        /// </summary>
        private static void RegiterListButtonHandlers(ExtendedDatePicker datePicker)
        {
            foreach (RoutedEventHandler listHandler in datePicker.listButtonClickHandlers)
            {
                datePicker.TextBox.ListButtonClick += listHandler;
            }
        }

        /// <summary>
        /// Registers increments button click handlers
        /// </summary>
        private static void RegiterIncrementButtonHandlers(ExtendedDatePicker datePicker)
        {
            foreach (IncrementRoutedEventHandler incrementHandler in datePicker._incrementButtonClickHandlers)
            {
                datePicker.TextBox.Increment += incrementHandler;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the dependency object has the specified date picker as a parent.
        /// </summary>
        /// <param name="dependencyObject">The dependency object.</param>
        /// <param name="datePicker">The date picker.</param>
        /// <returns>A value indicating whether the dependency object has the specified date picker as a parent.</returns>
        public static bool IsChildOfDatePicker(DependencyObject dependencyObject, ExtendedDatePicker datePicker)
        {
            // Both arguments are required, and null throws ArgumentNullException.
            if (null == dependencyObject)
                throw new ArgumentNullException("dependencyObject");
            if (null == datePicker)
                throw new ArgumentNullException("datePicker");

            // Checks run in this order. A Calendar or DatePickerTextBox matches when its attached
            // owner value equals the given picker. A RepeatButton matches when it is one of that
            // picker's two spin buttons. Any other object returns false, as does a RepeatButton
            // while SpinButtons or either of its buttons is missing.
            Calendar calendar = dependencyObject as Calendar;
            if (null != calendar)
                return datePicker.Equals(calendar.GetValue(DatePickerForCalendarProperty));

            DatePickerTextBox textBox = dependencyObject as DatePickerTextBox;
            if (null != textBox)
                return datePicker.Equals(textBox.GetValue(DatePickerForTextBoxProperty));

            RepeatButton repeatButton = dependencyObject as RepeatButton;
            if (null != repeatButton && null != datePicker.SpinButtons
                && null != datePicker.SpinButtons.IncrementButton && null != datePicker.SpinButtons.DecrementButton)
            {
                return datePicker.SpinButtons.IncrementButton.Equals(repeatButton)
                    || datePicker.SpinButtons.DecrementButton.Equals(repeatButton);
            }

            return false;
        }

        /// <summary>
        /// Defines the DatePickerForCalendar DependecyProperty 
        /// </summary>
        private static readonly DependencyProperty DatePickerForCalendarProperty = DependencyProperty.RegisterAttached(
            "DatePickerForCalendar",
            typeof(ExtendedDatePicker),
            typeof(Calendar),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Defines the DatePickerForTextBox DependecyProperty 
        /// </summary>
        private static readonly DependencyProperty DatePickerForTextBoxProperty = DependencyProperty.RegisterAttached(
            "DatePickerForTextBox",
            typeof(ExtendedDatePicker),
            typeof(DatePickerTextBox),
            new UIPropertyMetadata(null));

        #endregion
    }
}
