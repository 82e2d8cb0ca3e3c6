namespace Lanlavik.Windows.Controls
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// A GroupBox with a kind, header font kind, icon and uppercase option, for the theme style to
    /// use.
    /// </summary>
    public class ExtendedGroupBox : GroupBox
    {
        /// <summary>
        /// The property to get/set Kind of GroupBox
        /// </summary>
        public static readonly DependencyProperty GroupBoxKindProperty;

        /// <summary>
        /// The property to get/set Font of Header of GroupBox
        /// </summary>
        public static readonly DependencyProperty GroupBoxFontKindProperty;

        /// <summary>
        /// The property to get/set HeaderIcon of the GroupBox
        /// </summary>
        public static readonly DependencyProperty HeaderIconProperty;

        /// <summary>
        /// The property to know if the header is Uppercase
        /// </summary>
        public static readonly DependencyProperty HeaderUppercaseProperty;

        /// <summary>
        /// Gets or sets the kind of ExtendedGroupBox.
        /// </summary>
        /// <value>
        /// The kind of ExtendedGroupBox.
        /// </value>
        public ExtendedGroupBoxKind GroupBoxKind
        {
            get { return (ExtendedGroupBoxKind)GetValue(GroupBoxKindProperty); }
            set { SetValue(GroupBoxKindProperty, value); }
        }

        /// <summary>
        /// Gets or sets the kind of ExtendedGroupBox font.
        /// </summary>
        /// <value>
        /// The kind of ExtendedGroupBox font.
        /// </value>
        public ExtendedGroupBoxFontKind GroupBoxFontKind
        {
            get { return (ExtendedGroupBoxFontKind)GetValue(GroupBoxFontKindProperty); }
            set { SetValue(GroupBoxFontKindProperty, value); }
        }

        /// <summary>
        /// Initializes static members of the <see cref="ExtendedGroupBox"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        static ExtendedGroupBox()
        {
            // The properties are registered inside the static constructor and not inline, so the
            // DefaultStyleKey override runs in the same place.
            GroupBoxKindProperty = DependencyProperty.Register("GroupBoxKind", typeof(ExtendedGroupBoxKind), typeof(ExtendedGroupBox), new UIPropertyMetadata(ExtendedGroupBoxKind.Standard));
            GroupBoxFontKindProperty = DependencyProperty.Register("GroupBoxFontKind", typeof(ExtendedGroupBoxFontKind), typeof(ExtendedGroupBox), new UIPropertyMetadata(ExtendedGroupBoxFontKind.Light));
            HeaderIconProperty = DependencyProperty.Register("HeaderIcon", typeof(ImageSource), typeof(ExtendedGroupBox), new UIPropertyMetadata(null));
            // HeaderUppercase is false by default, so header text is shown as given unless the
            // option is set.
            HeaderUppercaseProperty = DependencyProperty.Register("HeaderUppercase", typeof(bool), typeof(ExtendedGroupBox), new PropertyMetadata(false));

            // The theme must supply a style keyed on ExtendedGroupBox, or the control is drawn
            // with no template.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ExtendedGroupBox), new FrameworkPropertyMetadata(typeof(ExtendedGroupBox)));
        }

        /// <summary>
        /// Gets or sets the GroupBox header icon.
        /// </summary>
        /// <value>
        /// The header icon.
        /// </value>
        public ImageSource HeaderIcon
        {
            get { return (ImageSource)GetValue(HeaderIconProperty); }
            set { SetValue(HeaderIconProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating if the header is in Uppercase.
        /// </summary>
        /// <value>
        /// If the header is uppercase.
        /// </value>
        public bool HeaderUppercase
        {
            get { return (bool)GetValue(HeaderUppercaseProperty); }
            set { SetValue(HeaderUppercaseProperty, value); }
        }
    }
}
