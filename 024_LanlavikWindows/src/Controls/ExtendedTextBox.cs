using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Text box of the framework: typed text (<see cref="TextType"/>) shown with a format, optional spin,
    /// list and complement buttons (<see cref="ButtonKinds"/>).
    /// </summary>
    public class ExtendedTextBox : TextBox, Internal.IInternalElementValuesConfigurator
    {
        /// <summary>The kind of value typed in the box.</summary>
        public static readonly DependencyProperty TextTypeProperty =
            DependencyProperty.Register("TextType", typeof(TextType), typeof(ExtendedTextBox), new PropertyMetadata(TextType.Default, null, (d, v) => CoerceEvaluatedProperty(d, TextTypeProperty, v)));

        /// <summary>The extra buttons shown beside the text.</summary>
        public static readonly DependencyProperty ButtonKindsProperty =
            DependencyProperty.Register("ButtonKinds", typeof(ButtonKinds), typeof(ExtendedTextBox), new PropertyMetadata(ButtonKinds.Default));

        /// <summary>The format the value is shown and typed with.</summary>
        public static readonly DependencyProperty FormatTextProperty =
            DependencyProperty.Register("FormatText", typeof(string), typeof(ExtendedTextBox), new PropertyMetadata(null, null, (d, v) => CoerceEvaluatedProperty(d, FormatTextProperty, v)));

        /// <summary>Whether the whole text is selected when the box gets the keyboard focus.</summary>
        public static readonly DependencyProperty SelectAllOnFocusProperty =
            DependencyProperty.Register("SelectAllOnFocus", typeof(bool), typeof(ExtendedTextBox), new PropertyMetadata(true));

        /// <summary>Whether the decimal part is always shown with the digits of the format.</summary>
        public static readonly DependencyProperty FixedDecimalProperty =
            DependencyProperty.Register("FixedDecimal", typeof(bool), typeof(ExtendedTextBox), new PropertyMetadata(false, null, (d, v) => CoerceEvaluatedProperty(d, FixedDecimalProperty, v)));

        /// <summary>Whether the integer part is always shown with the digits of the format.</summary>
        public static readonly DependencyProperty FixedIntegerProperty =
            DependencyProperty.Register("FixedInteger", typeof(bool), typeof(ExtendedTextBox), new PropertyMetadata(false, null, (d, v) => CoerceEvaluatedProperty(d, FixedIntegerProperty, v)));

        /// <summary>The time typed in the box, in minutes; the text shows it in the time format.</summary>
        public static readonly DependencyProperty TimeProperty =
            DependencyProperty.Register("Time", typeof(decimal?), typeof(ExtendedTextBox), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnTimeChanged));

        /// <summary>The object whose property (<see cref="Property"/>) the text shows and updates.</summary>
        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source", typeof(object), typeof(ExtendedTextBox), new PropertyMetadata(null, OnSourceOrPropertyChanged));

        /// <summary>The descriptor of the property of <see cref="Source"/> the text shows and updates.</summary>
        public static readonly DependencyProperty PropertyProperty =
            DependencyProperty.Register("Property", typeof(Markup.PropertyDescriptor), typeof(ExtendedTextBox), new PropertyMetadata(null, OnSourceOrPropertyChanged));

        /// <summary>Whether the property of <see cref="Source"/> is updated at each change of the text, else when the box loses the focus.</summary>
        public static readonly DependencyProperty UpdateDataSourceOnValidValueChangeProperty =
            DependencyProperty.Register("UpdateDataSourceOnValidValueChange", typeof(bool), typeof(ExtendedTextBox), new PropertyMetadata(true, OnSourceOrPropertyChanged));

        /// <summary>The object whose property (<see cref="Property"/>) the text shows and updates.</summary>
        public object Source
        {
            get { return GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        /// <summary>The descriptor of the property of <see cref="Source"/> the text shows and updates.</summary>
        public Markup.PropertyDescriptor Property
        {
            get { return (Markup.PropertyDescriptor)GetValue(PropertyProperty); }
            set { SetValue(PropertyProperty, value); }
        }

        /// <summary>Whether the property of <see cref="Source"/> is updated at each change of the text, else when the box loses the focus.</summary>
        public bool UpdateDataSourceOnValidValueChange
        {
            get { return (bool)GetValue(UpdateDataSourceOnValidValueChangeProperty); }
            set { SetValue(UpdateDataSourceOnValidValueChangeProperty, value); }
        }

        private static void OnSourceOrPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var textBox = (ExtendedTextBox)d;
            if (textBox.Source != null && textBox.Property != null)
            {
                textBox.SetBinding(TextProperty, new System.Windows.Data.Binding(textBox.Property.GetBindingPath(null))
                {
                    Source = textBox.Source,
                    UpdateSourceTrigger = textBox.UpdateDataSourceOnValidValueChange ? System.Windows.Data.UpdateSourceTrigger.PropertyChanged : System.Windows.Data.UpdateSourceTrigger.LostFocus
                });
            }
        }

        /// <summary>Raised when the complement button is clicked.</summary>
        public static readonly RoutedEvent ComplementButtonClickEvent = EventManager.RegisterRoutedEvent(
            "ComplementButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ExtendedTextBox));

        /// <summary>The kind of value typed in the box.</summary>
        public TextType TextType
        {
            get { return (TextType)GetValue(TextTypeProperty); }
            set { SetValue(TextTypeProperty, value); }
        }

        /// <summary>The extra buttons shown beside the text.</summary>
        public ButtonKinds ButtonKinds
        {
            get { return (ButtonKinds)GetValue(ButtonKindsProperty); }
            set { SetValue(ButtonKindsProperty, value); }
        }

        /// <summary>The format the value is shown and typed with.</summary>
        public string FormatText
        {
            get { return (string)GetValue(FormatTextProperty); }
            set { SetValue(FormatTextProperty, value); }
        }

        /// <summary>The format in force for the value (the one set in <see cref="FormatText"/>).</summary>
        internal string FormatTextInternal
        {
            get { return FormatText; }
        }

        /// <summary>Whether the whole text is selected when the box gets the keyboard focus.</summary>
        public bool SelectAllOnFocus
        {
            get { return (bool)GetValue(SelectAllOnFocusProperty); }
            set { SetValue(SelectAllOnFocusProperty, value); }
        }

        /// <summary>Whether the decimal part is always shown with the digits of the format.</summary>
        public bool FixedDecimal
        {
            get { return (bool)GetValue(FixedDecimalProperty); }
            set { SetValue(FixedDecimalProperty, value); }
        }

        /// <summary>Whether the integer part is always shown with the digits of the format.</summary>
        public bool FixedInteger
        {
            get { return (bool)GetValue(FixedIntegerProperty); }
            set { SetValue(FixedIntegerProperty, value); }
        }

        /// <summary>
        /// Gets whether the text box holds some text.
        /// </summary>
        public bool HasText
        {
            get { return !string.IsNullOrEmpty(Text); }
        }

        private bool _isTimeFromText;

        private string TimeFormatText
        {
            get { return string.IsNullOrEmpty(FormatText) ? StringFormatHelper.DefaultTimeFormatText : FormatText; }
        }

        private static void OnTimeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var textBox = (ExtendedTextBox)d;
            if (!textBox._isTimeFromText)
            {
                textBox.Text = StringFormatHelper.GetFormatedStringFromMinutes((decimal?)e.NewValue, textBox.TimeFormatText);
            }
        }

        /// <summary>A bound <see cref="TimeProperty"/> takes the time the text reads as (an unreadable text leaves it).</summary>
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (System.Windows.Data.BindingOperations.IsDataBound(this, TimeProperty))
            {
                decimal? minutes = StringFormatHelper.ParseTimeText(Text, TimeFormatText);
                if (minutes == null || minutes >= 0)
                {
                    _isTimeFromText = true;
                    try
                    {
                        SetCurrentValue(TimeProperty, minutes);
                    }
                    finally
                    {
                        _isTimeFromText = false;
                    }
                }
            }
        }

        /// <summary>Selects the whole text on focus when <see cref="SelectAllOnFocus"/> is set.</summary>
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);
            if (SelectAllOnFocus && ReferenceEquals(e.NewFocus, this))
            {
                SelectAll();
            }
        }

        /// <summary>Raised when the complement button is clicked.</summary>
        public event RoutedEventHandler ComplementButtonClick
        {
            add { AddHandler(ComplementButtonClickEvent, value); }
            remove { RemoveHandler(ComplementButtonClickEvent, value); }
        }

        /// <summary>
        /// Occurs when the increment spin button is clicked, before the text is incremented; handling it stops the
        /// increment.
        /// </summary>
        public event PreviewSpinButtonClickEventHandler PreviewIncrementButtonClickEvent
        {
            add { _previewIncrementButtonClickEventHandler += value; }
            remove { _previewIncrementButtonClickEventHandler -= value; }
        }
        private PreviewSpinButtonClickEventHandler _previewIncrementButtonClickEventHandler;

        /// <summary>
        /// Occurs when the decrement spin button is clicked, before the text is decremented; handling it stops the
        /// decrement.
        /// </summary>
        public event PreviewSpinButtonClickEventHandler PreviewDecrementButtonClickEvent
        {
            add { _previewDecrementButtonClickEventHandler += value; }
            remove { _previewDecrementButtonClickEventHandler -= value; }
        }
        private PreviewSpinButtonClickEventHandler _previewDecrementButtonClickEventHandler;

        private static void OnPreviewSpinButtonClick(PreviewSpinButtonClickEventHandler handler, object sender, RoutedEventArgs e)
        {
            if (handler != null)
            {
                var args = new PreviewSpinButtonClickEventArgs();
                handler(sender, args);
                e.Handled = args.Handled;
            }
        }

        static ExtendedTextBox()
        {
            EventManager.RegisterClassHandler(typeof(ExtendedTextBox), CommandManager.PreviewExecutedEvent, new ExecutedRoutedEventHandler(OnPreviewCommandExecuted));
            EventManager.RegisterClassHandler(typeof(ExtendedTextBox), SpinButtons.PreviewIncrementButtonClickEvent, new RoutedEventHandler((sender, e) => OnPreviewSpinButtonClick(((ExtendedTextBox)sender)._previewIncrementButtonClickEventHandler, sender, e)));
            EventManager.RegisterClassHandler(typeof(ExtendedTextBox), SpinButtons.PreviewDecrementButtonClickEvent, new RoutedEventHandler((sender, e) => OnPreviewSpinButtonClick(((ExtendedTextBox)sender)._previewDecrementButtonClickEventHandler, sender, e)));
            MaxLengthProperty.OverrideMetadata(typeof(ExtendedTextBox), new FrameworkPropertyMetadata(0, null, (d, v) => CoerceEvaluatedProperty(d, MaxLengthProperty, v)));
            CharacterCasingProperty.OverrideMetadata(typeof(ExtendedTextBox), new FrameworkPropertyMetadata(CharacterCasing.Normal, null, (d, v) => CoerceEvaluatedProperty(d, CharacterCasingProperty, v)));
        }

        // Gives the properties their default values from the descriptor of the bound property.
        private Internal.InternalTextBoxValuesConfiguratorHelper _configuratorHelper;
        private bool _isDefaultPropertiesInformed;

        private Internal.InternalTextBoxValuesConfiguratorHelper ConfiguratorHelper
        {
            get { return _configuratorHelper ?? (_configuratorHelper = new Internal.InternalTextBoxValuesConfiguratorHelper(this)); }
        }

        private static object CoerceEvaluatedProperty(DependencyObject d, DependencyProperty property, object baseValue)
        {
            var textBox = (ExtendedTextBox)d;
            return textBox._configuratorHelper == null ? baseValue : textBox._configuratorHelper.CoerceProperty(property, baseValue);
        }

        /// <summary>Raised when the default properties are set, to tell which bound property gives them (by default <see cref="TextBox.Text"/> of this box).</summary>
        public event EventHandler<DefaultPropertiesEventArgs> LoadDefaultProperties;

        /// <summary>Gives the properties the defaults described for the bound property.</summary>
        /// <param name="hasDelayedAssignment">true if the binding source may not be resolved yet</param>
        internal void SetDefaultProperties(bool hasDelayedAssignment)
        {
            var e = new DefaultPropertiesEventArgs { DependencyObject = this, DependencyProperty = TextProperty };
            if (LoadDefaultProperties != null)
                LoadDefaultProperties(this, e);
            ConfiguratorHelper.SetDefaultProperties(System.Windows.Data.BindingOperations.GetBindingExpression(e.DependencyObject, e.DependencyProperty), hasDelayedAssignment);
        }

        /// <summary>In a dynamic control the defaults only fill what the dynamic cell left unset.</summary>
        internal void SwitchToDynamicControlValuesConfigurator()
        {
            _configuratorHelper = new Internal.InternalTextBoxForDynamicControlValuesConfiguratorHelper(this);
        }

        DependencyProperty[] Internal.IInternalElementValuesConfigurator.EvaluatedProperties
        {
            get { return new[] { TextTypeProperty, MaxLengthProperty, CharacterCasingProperty, FormatTextProperty, FixedDecimalProperty, FixedIntegerProperty }; }
        }

        DependencyProperty Internal.IInternalElementValuesConfigurator.BindinExpressionProperty
        {
            get { return TextProperty; }
        }

        bool Internal.IInternalElementValuesConfigurator.IsDefaultPropertiesInformed
        {
            get { return _isDefaultPropertiesInformed; }
            set { _isDefaultPropertiesInformed = value; }
        }

        /// <summary>Raised before the selected text is cut; a handler can cancel the cut.</summary>
        public event EventHandler<TextActionEventArgs> CutText;

        /// <summary>Raised before the clipboard text is pasted; a handler can cancel the paste.</summary>
        public event EventHandler<TextActionEventArgs> PasteText;

        private static void OnPreviewCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var textBox = (ExtendedTextBox)sender;
            EventHandler<TextActionEventArgs> handler = e.Command == ApplicationCommands.Cut ? textBox.CutText
                : e.Command == ApplicationCommands.Paste ? textBox.PasteText : null;
            if (handler != null)
            {
                var args = new TextActionEventArgs();
                handler(textBox, args);
                e.Handled = args.Cancel;
            }
        }

        /// <summary>Whether the text can stand in the box: within <see cref="TextBox.MaxLength"/> and readable as a value of <see cref="TextType"/>.</summary>
        internal bool IsTextComplyingWithFormat(string text)
        {
            if (string.IsNullOrEmpty(text))
                return true;
            if (MaxLength > 0 && text.Length > MaxLength)
                return false;
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            switch (TextType)
            {
                case TextType.Integer:
                    long integer;
                    return long.TryParse(text, System.Globalization.NumberStyles.Integer, culture, out integer);
                case TextType.Double:
                    double real;
                    return double.TryParse(text, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, culture, out real);
                case TextType.Decimal:
                case TextType.Financial:
                    decimal number;
                    return decimal.TryParse(text, System.Globalization.NumberStyles.Number, culture, out number);
                case TextType.Date:
                case TextType.Time:
                    DateTime date;
                    return DateTime.TryParse(text, culture, System.Globalization.DateTimeStyles.None, out date);
                default:
                    return true;
            }
        }
    }
}
