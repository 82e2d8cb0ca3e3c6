/*
 * Shows a column filter as a popup. The form takes its DataContext from the param passed through
 * ParamChanged, focuses the element named PART_FocusOnOpen when loaded, and closes by setting the
 * param's IsOpen to false. The popup hosts such a form at its placement target and binds its
 * IsOpen two-way to the param's IsOpen. It scales with ScalingHelper and offsets itself from the
 * target's and the form's sizes through two converters. Its IsOpen coercion reapplies the scale on
 * opening and then delegates to Popup's non-public CoerceIsOpen through reflection.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Reflection;
using Lanlavik.Windows.Scaling;
using Lanlavik.Windows.Media;
using System.Diagnostics.CodeAnalysis;


namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Interaction logic for ExtendedDataGridColumnParamForm.xaml
    /// </summary>
    public partial class ExtendedDataGridColumnParamForm : UIFormBase
    {
        #region Constructor
        public ExtendedDataGridColumnParamForm()
            : base()
        {
            InitializeComponent();
            // ParamChanged is subscribed here, so any param handed to the form becomes its
            // DataContext.
            this.Presenter = ExtendedDataGridColumnParamPresenter.Instance;
            base.ParamChanged += ExtendedDataGridColumnParamForm_ParamChanged;
            this.Loaded += ExtendedDataGridColumnParamForm_Loaded;
        }

        /// <summary>
        /// The placement target must be given before a popup is built for this form, since the
        /// popup constructor throws when it is null.
        /// </summary>
        public ExtendedDataGridColumnParamForm(UIElement placementTarget) : this()

        {
            _placementTarget = placementTarget;
        }

        #endregion Constructor

        #region Properties

        private ExtendedDataGridColumnParam _param;
        private void ExtendedDataGridColumnParamForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            // A param of another type yields null, which also clears the DataContext.
            _param = e.Param as ExtendedDataGridColumnParam;
            DataContext = _param;
        }

        /// <summary>
        /// Get the param for this popup.
        /// </summary>
        internal ExtendedDataGridColumnParam Param { get { return _param; } }

        private UIElement _placementTarget;
        /// <summary>
        /// The element which will be use to know where to place this popup.
        /// </summary>
        internal UIElement PlacementTarget
        {
            get { return _placementTarget; }
            // Moves an already created popup as well, if the presenter has one for this form.
            set
            {
                if (_placementTarget != value)
                {
                    _placementTarget = value;
                    ExtendedDataGridColumnParamPopup popup = ExtendedDataGridColumnParamPresenter.GetPopup(this);
                    if (popup != null)
                        popup.PlacementTarget = _placementTarget;
                }
            }
        }

        #endregion Properties

        #region Events

        private void ExtendedDataGridColumnParamForm_Loaded(object sender, RoutedEventArgs e)
        {
            FocusFirstInputElement();
        }

        /// <summary>
        /// Also called from the param when IsOpen turns false. Nothing is focused when no element
        /// named PART_FocusOnOpen exists.
        /// </summary>
        internal void FocusFirstInputElement()
        {
            IInputElement inputElement = ExtendedVisualTreeHelper.GetChildByName<FrameworkElement>(this, "PART_FocusOnOpen");
            if (inputElement != null)
                Keyboard.Focus(inputElement);
        }

        #endregion Events

        #region Actions

        /// <summary>
        /// Handles the MouseLeftButtonUp event of the ButtonBorder control.
        /// </summary>
        private void ButtonBorder_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Closing goes through the param's IsOpen, which the popup mirrors through its two-way
            // binding. The form's DialogResult is not changed here.
            if (Param != null)
                Param.IsOpen = false;
        }

        #endregion Actions
    }

    public class ExtendedDataGridColumnParamPopup : Popup
    {
        #region Static Constructor

        static ExtendedDataGridColumnParamPopup()
        {
            // Quick fix for the lose of popup child focus when switching top parent window. Need to revert to prev framework version when fixed.
            // https://connect.microsoft.com/VisualStudio/feedback/details/790542/popup-losing-child-focus-on-deactivating-top-parent-window
            IsOpenProperty.OverrideMetadata(typeof(ExtendedDataGridColumnParamPopup), new FrameworkPropertyMetadata(false, null, new CoerceValueCallback(OnIsOpenPropertyCoerce)));
        }

        /// <summary>
        /// When the popup goes from closed to open, it refreshes an existing ScaleTransform with
        /// the current TotalScaleFactor. It then returns whatever Popup's own CoerceIsOpen returns,
        /// or the base value when that method is not found.
        /// </summary>
        private static object OnIsOpenPropertyCoerce(DependencyObject d, object baseValue)
        {
            ExtendedDataGridColumnParamPopup popup = (ExtendedDataGridColumnParamPopup)d;
            bool isOpen = (bool)baseValue;
            if (!popup.IsOpen && isOpen)
            {
                ScaleTransform scaleTransform = popup.LayoutTransform as ScaleTransform;
                if (scaleTransform != null)
                {
                    scaleTransform.ScaleX = ScalingHelper.TotalScaleFactor;
                    scaleTransform.ScaleY = ScalingHelper.TotalScaleFactor;
                }
            }

            // The reflected method is cached in a static field. The lookup repeats only while the
            // field is still null.
            if (_isOpenPropertyCoerceMethodInfo == null)
                _isOpenPropertyCoerceMethodInfo = typeof(Popup).GetMethod("CoerceIsOpen", BindingFlags.Static | BindingFlags.NonPublic);
            if (_isOpenPropertyCoerceMethodInfo != null)
                return _isOpenPropertyCoerceMethodInfo.Invoke(null, new object[] { d, baseValue });

            return baseValue;
        }
        private static MethodInfo _isOpenPropertyCoerceMethodInfo;

        #endregion Static Constructor

        #region Constructors

        /// <summary>
        /// Throws ArgumentNullException for a null form. A form of any other type gets none of the
        /// setup below, leaving an empty popup.
        /// </summary>
        public ExtendedDataGridColumnParamPopup(UIFormBase form)
        {
            if (form == null)
                throw new ArgumentNullException("form");

            ExtendedDataGridColumnParamForm nativeForm = form as ExtendedDataGridColumnParamForm;
            if (nativeForm != null)
            {
                Placement = PlacementMode.Bottom;
                // PlacementTarget is assigned before the null check, and a null target raises
                // InvalidOperationException.
                PlacementTarget = nativeForm.PlacementTarget;
                if (nativeForm.PlacementTarget == null)
                    throw new InvalidOperationException("The child UIForm should have a PlacementTarget !");
                // With StaysOpen false, a click outside the popup closes it, which flows back to
                // the param's IsOpen.
                StaysOpen = false;
                AllowsTransparency = true;
                _uiForm = form;
                _uiForm.ParamChanged += _uiForm_ParamChanged;

                Child = form;
                // This property demand that a popup has only one child visual which accept focus
                // (can be change with WPF 4.5)
                FocusManager.SetIsFocusScope(this, true);

                if (ScalingHelper.IsInitialized)
                {
                    // The scale transform is added only when ScalingHelper is initialized, so the
                    // coerce callback has nothing to refresh otherwise.
                    ScaleTransform scaleTransform = new ScaleTransform(ScalingHelper.TotalScaleFactor, ScalingHelper.TotalScaleFactor);
                    LayoutTransform = scaleTransform;
                }

                // VerticalOffset is minus the target's height, which cancels Bottom placement. For
                // a 24-unit-high target, bottom placement adds 24 and the offset subtracts 24, so
                // the popup's top lines up with the target's top.
                Binding binding = new Binding("ActualHeight") { Source = nativeForm.PlacementTarget, Converter = new InversionConverter() };
                BindingOperations.SetBinding(this, Popup.VerticalOffsetProperty, binding);

                // HorizontalOffset is the target width minus the form width, which right-aligns
                // them. A 20-wide target and a 200-wide form give -180.
                MultiBinding multiBinding = new MultiBinding();
                multiBinding.Bindings.Add(new Binding("ActualWidth") { Source = nativeForm.PlacementTarget });
                multiBinding.Bindings.Add(new Binding("ActualWidth") { Source = _uiForm });
                multiBinding.Converter = new HorizontalPopupPlacementConverter();
                BindingOperations.SetBinding(this, Popup.HorizontalOffsetProperty, multiBinding);

                // Sizes the form's button border to the target, so the part of the popup lying
                // over the target matches it.
                binding = new Binding("ActualHeight") { Source = nativeForm.PlacementTarget };
                BindingOperations.SetBinding(nativeForm.xButtonBorder, Control.HeightProperty, binding);
                binding = new Binding("ActualWidth") { Source = nativeForm.PlacementTarget };
                BindingOperations.SetBinding(nativeForm.xButtonBorder, Control.WidthProperty, binding);
            }
        }

        /// <summary>
        /// Rebinds IsOpen each time the form receives a new param, so the popup follows the current
        /// param.
        /// </summary>
        private void _uiForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            ExtendedDataGridColumnParam param = e.Param as ExtendedDataGridColumnParam;
            if (param != null)
            {
                Binding isOpenBinding = new Binding("IsOpen") { Source = param, Mode = BindingMode.TwoWay };
                BindingOperations.SetBinding(this, Popup.IsOpenProperty, isOpenBinding);
            }
        }

        #endregion Constructor


        private UIFormBase _uiForm;
    }
    #region Converters

    /// <summary>
    /// Negates the value in both directions, so a 24 becomes -24. Any value that is not a double
    /// fails the cast.
    /// </summary>
    public class InversionConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Invert((double)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Invert((double)value);
        }

        #endregion

        private static double Invert(double value)
        {
            return -value;
        }
    }

    public class HorizontalPopupPlacementConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        /// <summary>
        /// Returns target width minus form width, and 0 when no values are given.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
                return 0;
            double dgWidth = (double)values[0];
            double formWidth = (double)values[1];
            return dgWidth - formWidth;
        }

        /// <summary>
        /// Only one-way use is supported.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }

        #endregion
    }

    #endregion
}
