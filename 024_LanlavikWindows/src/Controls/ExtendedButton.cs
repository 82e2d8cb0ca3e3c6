using System; 
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Lanlavik;
using Lanlavik.Windows.Commands;
using Lanlavik.Windows.Controls.Primitives;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Media;
using Lanlavik.Windows.Themes;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Represents a standard Windows Button control.
    /// </summary>
    public class ExtendedButton : Button
    {
        #region Dependencies

        /// <summary>
        /// Identifies the <see cref="Icon"/> dependency property.
        /// This field is read-only.
        /// </summary>
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(ImageSource), typeof(ExtendedButton), new UIPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="IconPlacement"/> dependency property.
        /// This field is read-only.
        /// </summary>
        public static readonly DependencyProperty IconPlacementProperty =
            DependencyProperty.Register("IconPlacement", typeof(ExtendedButtonIconPlacement), typeof(ExtendedButton), new UIPropertyMetadata(ExtendedButtonIconPlacement.Left));

        /// <summary>
        /// Identifies the <see cref="Type"/> dependency property.
        /// This field is read-only.
        /// </summary>
        public static readonly DependencyProperty TypeProperty =
            DependencyProperty.Register("Type", typeof(ExtendedButtonType), typeof(ExtendedButton), new UIPropertyMetadata(ExtendedButtonType.CustomButton));

        /// <summary>
        /// Identifies the <see cref="CornerRadius"/> dependency property.
        /// This field is read-only.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(ExtendedButton), new UIPropertyMetadata(ThemeHelper.FindResource("CornerRadius13")));

        /// <summary>
        /// Identifies the <see cref="SizeKind"/> dependency property.
        /// This field is read-only.
        /// </summary>
        /// <remarks>By default, the <see cref="ExtendedButton"/> is <see cref="ExtendedButtonSizeKind.Big"/>.</remarks>
        public static readonly DependencyProperty SizeKindProperty =
            DependencyProperty.Register("SizeKind", typeof(ExtendedButtonSizeKind), typeof(ExtendedButton), new UIPropertyMetadata(ExtendedButtonSizeKind.Big,
                (sender, e) =>
                {
                    // Changing the size kind sets an explicit Height from the theme resources.
                    // Values not listed leave Height unchanged.
                    ExtendedButton self = (ExtendedButton)sender;
                    switch ((ExtendedButtonSizeKind)e.NewValue)
                    {
                        case ExtendedButtonSizeKind.DatagridRow:
                            self.Height = (double)ThemeHelper.FindResource("Height15");
                            break;
                        case ExtendedButtonSizeKind.Small:
                            self.Height = (double)ThemeHelper.FindResource("Height16");
                            break;
                        case ExtendedButtonSizeKind.Big:
                            self.Height = (double)ThemeHelper.FindResource("Height17");
                            break;
                    }
                }
        ));
        #endregion

        #region Attributes

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes static members of the ExtendedButton class.
        /// </summary>
        static ExtendedButton()
        {
            // Makes the theme look up the style keyed by this type instead of the Button style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ExtendedButton), new FrameworkPropertyMetadata(typeof(ExtendedButton)));
            
            // Only the changed callback is added; the other metadata comes from Button.
            System.Windows.Controls.Primitives.ButtonBase.CommandProperty.OverrideMetadata(typeof(ExtendedButton), 
                new FrameworkPropertyMetadata(
                    OnCommandPropertyChanged
                ));
        }

        /// <summary>
        /// The refresh runs only when the button sits inside a template, where the command is often
        /// replaced by a template binding.
        /// </summary>
        private static void OnCommandPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ExtendedButton thisButton = (ExtendedButton)d;
            if (thisButton.TemplatedParent != null)
            {
                // Defer the refresh action, in order to refresh the command once the previous 
                // command has been removed (OldValue.CommandSource not nulled at this time) 
                // and the new one has been set (NewValue.CommandSource not nulled at this time).
                thisButton.Dispatcher.BeginInvoke((System.Action)(() =>
                {
                    ExtendedCommand aec = e.NewValue as ExtendedCommand;
                    if (aec != null)
                    {
                        aec.Refresh();
                    }
                    else
                    {
                        System.Windows.Input.RoutedCommand rc = e.NewValue as System.Windows.Input.RoutedCommand;
                        if (rc != null)
                        {
                            // Routed commands have no refresh of their own, so every command
                            // source is asked to requery.
                            System.Windows.Input.CommandManager.InvalidateRequerySuggested();
                        }
                    }
                }), System.Windows.Threading.DispatcherPriority.Loaded);
            }
        }
        #endregion

        #region Accessors

        /// <summary>
        /// Gets or sets the <see cref="ImageSource"/> displayed in the Button.
        /// </summary>
        /// <value>
        /// The Button displayed icon.
        /// </value>
        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        /// <summary>
        /// Gets or sets the placement of the <see cref="Icon"/>.
        /// </summary>
        /// <value>The placement of the <see cref="Icon"/>.</value>
        public ExtendedButtonIconPlacement IconPlacement
        {
            get { return (ExtendedButtonIconPlacement)GetValue(IconPlacementProperty); }
            set { SetValue(IconPlacementProperty, value); }
        }

        /// <summary>
        /// Gets or sets the type of the <see cref="ExtendedButton"/>.
        /// </summary>
        /// <value>The type of the <see cref="ExtendedButton"/>.</value>
        public ExtendedButtonType Type
        {
            get { return (ExtendedButtonType)GetValue(TypeProperty); }
            set { SetValue(TypeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the corner radius of <see cref="ExtendedButton"/>.
        /// </summary>
        /// <value>the corner radius of <see cref="ExtendedButton"/>.</value>
        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        /// <summary>
        /// Gets or sets the size kind of the <see cref="ExtendedButton"/>.
        /// </summary>
        /// <value>The size kind of the <see cref="ExtendedButton"/>.</value>
        public ExtendedButtonSizeKind SizeKind
        {
            get { return (ExtendedButtonSizeKind)GetValue(SizeKindProperty); }
            set { SetValue(SizeKindProperty, value); }
        }

        /// <summary>
        /// Null means no explicit choice was made. The getter then decides from whether the command
        /// is a cancel command.
        /// </summary>
        private bool? _canClickOnError = null;
        /// <summary>
        /// Gets or sets whether or not the <see cref="ExtendedButton"/> can be clicked when a field has an error.
        /// </summary>
        /// <value>
        /// <c>true</c> if the <see cref="ExtendedButton"/> can be clicked when a field has an error; otherwise <c>false</c>.
        /// If the value isn't set, <see cref="CommandSourceHelper.IsCancelCommand(IExtendedCommandSource)"/> is used. 
        /// </value>
        public bool CanClickOnError
        {
            get { return _canClickOnError ?? CommandSourceHelper.IsCancelCommand(this); }
            set { _canClickOnError = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Invoked whenever an unhandled <see cref="E:System.Windows.Controls.Button.Click"/> routed event reaches
        /// this class in its route. Implement this method to add class handling for this event.
        /// </summary>
        protected override void OnClick()
        {
            // A click goes ahead when this button already holds focus, when errors are allowed, or
            // when the focused field pushes its value to the source successfully.
            Control focusComponent = BindingHelper.GetFocusComponent() as Control;
            if (focusComponent == ExtendedVisualTreeHelper.GetRealComponent(this) ||
                CanClickOnError || BindingHelper.UpdateSourceFromFocusedElement())
            {
                // Make sure the Action has the Focus when clicking on a button that cannot have focus
                if (!CanClickOnError && Focusable && !IsKeyboardFocusWithin && !Focus())
                {
                    // There was something wrong and focus could not be set
                    return;
                }

                base.OnClick();
            }
        }
        #endregion
    }
}
