/*
 * A WPF navigation bar control that decides which record buttons are offered and allowed, and
 * answers keyboard command queries from its enclosing form. Two masks drive it. Buttons says which
 * buttons exist; its AllButtons defaults are coerced to 511 or 4095, depending on whether a
 * LinkedDataGrid is set. The private AcceptButton says which buttons are allowed, and it is set
 * from access rights or from the inherited read-only flag. CanDoAction and the visibility
 * converter accept a button only when its bit is in both masks. On first load the control
 * registers itself with the nearest UIFormBase ancestor, and DataContext changes rewire the
 * read-only binding and recompute the Previous and Next tooltips.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using Lanlavik.ComponentModel;
using Lanlavik.Rights;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Media;
using Lanlavik.Windows.Rights;
using Microsoft.Win32;

namespace Lanlavik.Windows.Controls
{
    public class Navigator : Control, IComponentFunction, IViewKeyGesture
    {
        static Navigator()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Navigator), new FrameworkPropertyMetadata(typeof(Navigator)));

            // Every DataContext change goes through DataContext_PropertyChanged, which wires the
            // read-only binding and refreshes the shortcut-aware tooltips.
            DataContextProperty.OverrideMetadata(typeof(Navigator), new FrameworkPropertyMetadata(DataContext_PropertyChanged));

            // The change callback turns the read-only state into the AcceptButton mask; the coerce
            // callback derives read-only from AcceptButton when no value is supplied.
            UIElementUtils.IsReadOnlyHelperProperty.OverrideMetadata(typeof(Navigator),
                new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsReadOnlyPropertyChanged), new CoerceValueCallback(OnIsReadOnlyPropertyCoerce)));

            // For this control, the visibility FunctionManager uses by default when the right type
            // is none is Collapsed.
            FunctionManager.DefaultVisibilityWithRightTypeNoneProperty.OverrideMetadata(typeof(Navigator),
                new FrameworkPropertyMetadata(Visibility.Collapsed));

            // Dev mode is mirrored into DebugMode and forces a redraw.
            DevModeHelper.IsDevModeProperty.OverrideMetadata(typeof(Navigator), new FrameworkPropertyMetadata(OnIsDevModePropertyChanged));
        }

        public Navigator()
        {
            Loaded += Navigator_Loaded;
        }

        /// <summary>
        /// Registers the navigator as an IViewKeyGesture with the nearest UIFormBase ancestor so
        /// the form can ask it about and hand it key commands. The handler detaches itself
        /// afterwards, so unloading and reloading the control does not register it a second time.
        /// </summary>
        void Navigator_Loaded(object sender, RoutedEventArgs e)
        {
            UIFormBase uiForm = ExtendedVisualTreeHelper.GetParentByType(typeof(UIFormBase), this) as UIFormBase;
            // Without a UIFormBase ancestor no registration happens here.
            if (uiForm != null)
            {
                uiForm.RegisterViewKeyGesture(this);
            }
            Loaded -= Navigator_Loaded;
        }

        #region IsDevMode

        private static void OnIsDevModePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            Navigator navigator = sender as Navigator;
            if (navigator != null)
            {
                navigator.DebugMode = (bool)e.NewValue;
                navigator.InvalidateVisual();
            }
        }

        #endregion

        #region IsReadOnly

        /// <summary>
        /// Used when no read-only value is supplied: the navigator counts as read-only exactly when
        /// AcceptButton equals NavigateButtons, which is the mask the Read right assigns.
        /// </summary>
        private static object OnIsReadOnlyPropertyCoerce(DependencyObject d, object value)
        {
            if (value == DependencyProperty.UnsetValue)
                return ((Navigator)d).AcceptButton == NavigatorButtons.NavigateButtons;
            else
                return value;
        }

        private static void OnIsReadOnlyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Navigator navigator = (Navigator)d;
            // Read-only narrows AcceptButton to the mask 15; otherwise it widens it to 511 without
            // a linked grid or 4095 with one, the same two masks Buttons_Coerce and the All right
            // use. Example: a navigator with a LinkedDataGrid becoming editable gets 4095.
            NavigatorButtons buttons = (NavigatorButtons)((bool)e.NewValue ? 15 : navigator.LinkedDataGrid == null ? 511 : 4095);
            (navigator).AcceptButton = buttons;
        }

        private static void DataContext_PropertyChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            // Only a non-null context gets the read-only binding; a null context changes no
            // binding here.
            if (e.NewValue != null)
            {
                UIElementUtils.CreateIsReadOnlyBinding(element);
            }
            // Both tooltips are derived from the DataContext's module key bindings, so they are
            // recomputed on every change, including to null, which yields the plain texts.
            element.CoerceValue(Navigator.PreviousToolTipProperty);
            element.CoerceValue(Navigator.NextToolTipProperty);
        }

        #endregion

        #region Buttons

        /// <summary>
        /// Buttons selects which buttons the control offers; the default AllButtons is turned into
        /// a concrete mask by Buttons_Coerce.
        /// </summary>
        public static readonly DependencyProperty ButtonsProperty =
            DependencyProperty.Register("Buttons", typeof(NavigatorButtons), typeof(Navigator), new UIPropertyMetadata(NavigatorButtons.AllButtons, null, Buttons_Coerce));

        public NavigatorButtons Buttons
        {
            get { return (NavigatorButtons)GetValue(ButtonsProperty); }
            set { SetValue(ButtonsProperty, value); }
        }

        private static object Buttons_Coerce(DependencyObject obj, object value)
        {
            Navigator navigator = (Navigator)obj;
            NavigatorButtons buttons = (NavigatorButtons)value;
            if (buttons == NavigatorButtons.AllButtons || buttons == NavigatorButtons.AllButtonsForDataGrid)
            {
                // The replacement happens only when there is no local value, so an AllButtons
                // coming from the default or a style is resolved, while a locally set AllButtons
                // is kept as is. Example: the default with no grid becomes 511; once
                // LinkedDataGrid is set, LinkedDataGrid_Changed re-coerces it to 4095.
                if (navigator.ReadLocalValue(ButtonsProperty) == DependencyProperty.UnsetValue)
                {
                    value = (NavigatorButtons)(navigator.LinkedDataGrid == null ? 511 : 4095);
                }
            }

            return value;
        }
        #endregion

        #region IViewKeyGesture
        object IViewKeyGesture.DataContext
        {
            get { return DataContext; }
        }

        /// <summary>
        /// Record commands need their bit in both Buttons and AcceptButton. With Buttons 4095 and
        /// AcceptButton 15, Next gives 4095 &amp; 15 = 15 and 15 &amp; 4 = 4, so true, while Append
        /// gives 15 &amp; 16 = 0, so false. Unlisted commands return false.
        /// </summary>
        bool IViewKeyGesture.CanDoAction(ICommand command)
        {
            if (command == UIModuleManager.AppendCommand)
            {
                return ((((int)Buttons) & ((int)AcceptButton)) & 16) == 16;
            }
            else if (command == UIModuleManager.DeleteCommand)
            {
                return ((((int)Buttons) & ((int)AcceptButton)) & 32) == 32;
            }
            else if (command == UIModuleManager.NextCommand)
            {
                return ((((int)Buttons) & ((int)AcceptButton)) & 4) == 4;
            }
            else if (command == UIModuleManager.PreviousCommand)
            {
                return ((((int)Buttons) & ((int)AcceptButton)) & 2) == 2;
            }
            else if (command == UIModuleManager.PostCommand)
            {
                return ((((int)Buttons) & ((int)AcceptButton)) & 64) == 64;
            }
            else if (command == UIModuleManager.RefreshCommand)
            {
                return ((((int)Buttons) & ((int)AcceptButton)) & 256) == 256;
            }
            else if (command == UIModuleManager.PasteInExcelCommand)
            {
                // Paste-in-Excel ignores both masks and defers entirely to OfficeHelper.
                return OfficeHelper.PasteInExcelCanExecute(this, LinkedDataGrid, DataContext);
            }
            else if (command == UIModuleManager.GroupedTypingCommand)
            {
                // Grouped typing only needs a linked grid, whatever the masks hold.
                return LinkedDataGrid != null;
            }
            return false;
        }

        /// <summary>
        /// Only the two grid-related commands are carried out here; any other command does nothing
        /// in this method.
        /// </summary>
        void IViewKeyGesture.Action_Execute(ICommand command, object parameter)
        {
            if (command == UIModuleManager.PasteInExcelCommand)
            {
                OfficeHelper.PasteInExcelExecute(this, LinkedDataGrid, DataContext);
            }
            else if (command == UIModuleManager.GroupedTypingCommand)
            {
                if (LinkedDataGrid != null)
                {
                    // Toggles the grid first and then copies the grid's resulting state back, so
                    // the navigator's flag follows the grid rather than the reverse.
                    LinkedDataGrid.IsGroupedTypingEnabled = !LinkedDataGrid.IsGroupedTypingEnabled;
                    IsGroupedTypingEnabled = LinkedDataGrid.IsGroupedTypingEnabled;
                }
            }
        }
        #endregion

        #region ButtonsSizeKind

        #region Dependency property

        public static readonly DependencyProperty ButtonsSizeKindProperty =
            DependencyProperty.Register("ButtonsSizeKind", typeof(ExtendedButtonSizeKind), typeof(Navigator), new UIPropertyMetadata(ExtendedButtonSizeKind.Small, ButtonSizeKindPropertyChanged));

        public ExtendedButtonSizeKind ButtonsSizeKind
        {
            get { return (ExtendedButtonSizeKind)GetValue(ButtonsSizeKindProperty); }
            set { SetValue(ButtonsSizeKindProperty, value); }
        }

        /// <summary>
        /// Pushes the size into an inheriting attached property so descendants of the navigator
        /// pick it up from their place in the tree.
        /// </summary>
        private static void ButtonSizeKindPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SetInheritedButtonSizeKind(d, (ExtendedButtonSizeKind)e.NewValue);
        }
        #endregion
        #endregion

        #region AcceptButton
        /// <summary>
        /// Mask of the buttons allowed by rights or read-only state; it stays at
        /// AllButtonsForDataGrid until rights or the read-only flag change it, and CanDoAction
        /// intersects it with Buttons.
        /// </summary>
        private static readonly DependencyProperty AcceptButtonProperty =
            DependencyProperty.Register("AcceptButton", typeof(NavigatorButtons), typeof(Navigator), new UIPropertyMetadata(NavigatorButtons.AllButtonsForDataGrid));

        internal NavigatorButtons AcceptButton
        {
            get { return (NavigatorButtons)GetValue(AcceptButtonProperty); }
            set { SetValue(AcceptButtonProperty, value); }
        }
        #endregion

        #region DebugMode
        public static readonly DependencyProperty DebugModeProperty =
            DependencyProperty.Register("DebugMode", typeof(bool), typeof(Navigator), new UIPropertyMetadata(false));

        public bool DebugMode
        {
            get { return (bool)GetValue(DebugModeProperty); }
            set { SetValue(DebugModeProperty, value); }
        }
        #endregion

        #region Orientation

        #region Dependency property
        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.Register("Orientation", typeof(Orientation), typeof(Navigator), new UIPropertyMetadata(Orientation.Horizontal, OrientationPropertyChanged));

        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        /// <summary>
        /// Like the size kind, orientation is copied into an inheriting attached property for
        /// descendants to read.
        /// </summary>
        private static void OrientationPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SetInheritedOrientation(d, (Orientation)e.NewValue);
        }
        #endregion
        #endregion

        #region SpaceAfterNavigate
        public static readonly DependencyProperty SpaceAfterNavigateProperty =
            DependencyProperty.Register("SpaceAfterNavigate", typeof(double), typeof(Navigator), new UIPropertyMetadata(5.0));

        public double SpaceAfterNavigate
        {
            get { return (double)GetValue(SpaceAfterNavigateProperty); }
            set { SetValue(SpaceAfterNavigateProperty, value); }
        }
        #endregion

        #region SpaceBetweenNavigate
        public static readonly DependencyProperty SpaceBetweenNavigateProperty =
            DependencyProperty.Register("SpaceBetweenNavigate", typeof(double), typeof(Navigator), new UIPropertyMetadata(0.0, SpaceBetweenNavigatePropertyChanged));

        public double SpaceBetweenNavigate
        {
            get { return (double)GetValue(SpaceBetweenNavigateProperty); }
            set { SetValue(SpaceBetweenNavigateProperty, value); }
        }

        /// <summary>
        /// Recomputes HasSpaceBetweenNavigate, whose coerce ignores its base value and derives it
        /// from this property and UIBetweenNavigate.
        /// </summary>
        private static void SpaceBetweenNavigatePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            Navigator navigator = sender as Navigator;
            navigator.CoerceValue(HasSpaceBetweenNavigateProperty);
        }
        #endregion

        #region UIAfterNavigate
        public static readonly DependencyProperty UIAfterNavigateProperty =
            DependencyProperty.Register("UIAfterNavigate", typeof(UIElement), typeof(Navigator), new UIPropertyMetadata());

        public UIElement UIAfterNavigate
        {
            get { return (UIElement)GetValue(UIAfterNavigateProperty); }
            set { SetValue(UIAfterNavigateProperty, value); }
        }
        #endregion

        #region UIBetweenNavigate

        #region Dependency property
        public static readonly DependencyProperty UIBetweenNavigateProperty =
            DependencyProperty.Register("UIBetweenNavigate", typeof(UIElement), typeof(Navigator), new UIPropertyMetadata(null, UIBetweenNavigatePropertyChanged));

        public UIElement UIBetweenNavigate
        {
            get { return (UIElement)GetValue(UIBetweenNavigateProperty); }
            set { SetValue(UIBetweenNavigateProperty, value); }
        }

        /// <summary>
        /// Same recomputation as for SpaceBetweenNavigate, since the presence of an element also
        /// counts as a gap.
        /// </summary>
        private static void UIBetweenNavigatePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            Navigator navigator = sender as Navigator;
            navigator.CoerceValue(HasSpaceBetweenNavigateProperty);
        }
        #endregion

        #endregion

        #region HasSpaceBetweenNavigate
        public static readonly DependencyProperty HasSpaceBetweenNavigateProperty =
            DependencyProperty.Register("HasSpaceBetweenNavigate", typeof(bool), typeof(Navigator), new UIPropertyMetadata(false, null, HasSpaceBetweenNavigate_PropertyCoerce));

        public bool HasSpaceBetweenNavigate
        {
            get { return (bool)GetValue(HasSpaceBetweenNavigateProperty); }
            set { SetValue(HasSpaceBetweenNavigateProperty, value); }
        }

        /// <summary>
        /// Any value set on HasSpaceBetweenNavigate is overridden: it is true when
        /// SpaceBetweenNavigate is non-zero or UIBetweenNavigate is set. Example: spacing 0 and no
        /// element gives false; spacing 0 with an element gives true.
        /// </summary>
        private static object HasSpaceBetweenNavigate_PropertyCoerce(DependencyObject d, object baseValue)
        {
            Navigator navigator = d as Navigator;
            return (navigator.SpaceBetweenNavigate != 0) || (navigator.UIBetweenNavigate != null) ? true : false;
        }
        #endregion

        #region UILastContent

        #region Dependency Property
        public static readonly DependencyProperty UILastContentProperty =
            DependencyProperty.Register("UILastContent", typeof(UIElement), typeof(Navigator), new UIPropertyMetadata());

        public UIElement UILastContent
        {
            get { return (UIElement)GetValue(UILastContentProperty); }
            set { SetValue(UILastContentProperty, value); }
        }
        #endregion

        #endregion

        #region LinkedDataGrid

        #region Dependency Property
        public static readonly DependencyProperty LinkedDataGridProperty =
            DependencyProperty.Register("LinkedDataGrid", typeof(ExtendedDataGrid), typeof(Navigator), new UIPropertyMetadata(null, LinkedDataGrid_Changed));

        public ExtendedDataGrid LinkedDataGrid
        {
            get { return (ExtendedDataGrid)GetValue(LinkedDataGridProperty); }
            set { SetValue(LinkedDataGridProperty, value); }
        }

        /// <summary>
        /// Buttons depends on whether a grid is linked, so it is re-coerced whenever the grid
        /// changes.
        /// </summary>
        private static void LinkedDataGrid_Changed(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            obj.CoerceValue(Navigator.ButtonsProperty);
        }
        #endregion
        #endregion

        #region Inherited DependencyProperty
        /// <summary>
        /// Inheriting attached copies of Orientation and ButtonsSizeKind; the public properties
        /// write them on the navigator, and descendants read the inherited value with the Get
        /// accessors.
        /// </summary>
        internal static readonly DependencyProperty InheritedOrientationProperty =
            DependencyProperty.RegisterAttached("InheritedOrientation", typeof(Orientation), typeof(Navigator),
            new FrameworkPropertyMetadata(Orientation.Horizontal, FrameworkPropertyMetadataOptions.Inherits));

        internal static Orientation GetInheritedOrientation(DependencyObject obj)
        {
            return (Orientation)obj.GetValue(InheritedOrientationProperty);
        }

        internal static void SetInheritedOrientation(DependencyObject obj, Orientation value)
        {
            obj.SetValue(InheritedOrientationProperty, value);
        }

        internal static readonly DependencyProperty InheritedButtonSizeKindProperty =
            DependencyProperty.RegisterAttached("InheritedButtonSizeKind", typeof(ExtendedButtonSizeKind), typeof(Navigator),
            new FrameworkPropertyMetadata(ExtendedButtonSizeKind.Small, FrameworkPropertyMetadataOptions.Inherits));

        internal static ExtendedButtonSizeKind GetInheritedButtonSizeKind(DependencyObject obj)
        {
            return (ExtendedButtonSizeKind)obj.GetValue(InheritedButtonSizeKindProperty);
        }

        internal static void SetInheritedButtonSizeKind(DependencyObject obj, ExtendedButtonSizeKind value)
        {
            obj.SetValue(InheritedButtonSizeKindProperty, value);
        }
        #endregion

        #region ToolTip

        #region FirstToolTip

        /// <summary>
        /// Default tooltip texts are read from the framework resources once, when the static field
        /// is initialised, and are shared by every instance.
        /// </summary>
        public static readonly DependencyProperty FirstToolTipProperty =
            DependencyProperty.Register("FirstToolTip", typeof(string), typeof(Navigator), new UIPropertyMetadata(FrameworkResources.Instance.GetString("Controls.NavigatorFirst")));

        public string FirstToolTip
        {
            get { return (string)GetValue(FirstToolTipProperty); }
            set { SetValue(FirstToolTipProperty, value); }
        }
        #endregion

        #region PreviousToolTip

        /// <summary>
        /// There is no stored default; the coerce callback always supplies the text.
        /// </summary>
        public static readonly DependencyProperty PreviousToolTipProperty =
            DependencyProperty.Register("PreviousToolTip", typeof(string), typeof(Navigator), new UIPropertyMetadata(null, null, PreviousToolTip_Coerce));

        public string PreviousToolTip
        {
            get { return (string)GetValue(PreviousToolTipProperty); }
            set { SetValue(PreviousToolTipProperty, value); }
        }
        /// <summary>
        /// Ignores the incoming value, so a set PreviousToolTip does not survive coercion. It picks
        /// the shortcut variant only when the DataContext is an IUIModule whose manager's first
        /// user interface holds a KeyBinding for PreviousCommand; any other case yields the plain
        /// text.
        /// </summary>
        private static object PreviousToolTip_Coerce(DependencyObject obj, object value)
        {
            Navigator navigator = (Navigator)obj;
            string key = "Controls.NavigatorPrevious";

            IUIModule uiModule = navigator.DataContext as IUIModule;
            if (uiModule != null)
            {
                // Only the first user interface is inspected, and only KeyBinding entries among
                // its input bindings are considered.
                UserControl userControl = uiModule.Manager.UserInterfaces.FirstOrDefault();
                if (userControl != null)
                {
                    foreach (object item in userControl.InputBindings)
                    {
                        KeyBinding keyBinding = item as KeyBinding;
                        if (keyBinding != null)
                        {
                            if (keyBinding.Command == UIModuleManager.PreviousCommand)
                            {
                                key = "Controls.NavigatorPreviousWithShortcut";
                                break;
                            }
                        }
                    }
                }
            }

            return FrameworkResources.Instance.GetString(key);
        }
        #endregion

        #region NextToolTip

        public static readonly DependencyProperty NextToolTipProperty =
            DependencyProperty.Register("NextToolTip", typeof(string), typeof(Navigator), new UIPropertyMetadata(null, null, NextToolTip_Coerce));

        public string NextToolTip
        {
            get { return (string)GetValue(NextToolTipProperty); }
            set { SetValue(NextToolTipProperty, value); }
        }

        /// <summary>
        /// Same lookup as PreviousToolTip_Coerce, matching NextCommand and switching to the
        /// next-with-shortcut text.
        /// </summary>
        private static object NextToolTip_Coerce(DependencyObject obj, object value)
        {
            Navigator navigator = (Navigator)obj;
            string key = "Controls.NavigatorNext";

            IUIModule uiModule = navigator.DataContext as IUIModule;
            if (uiModule != null)
            {
                UserControl userControl = uiModule.Manager.UserInterfaces.FirstOrDefault();
                if (userControl != null)
                {
                    foreach (object item in userControl.InputBindings)
                    {
                        KeyBinding keyBinding = item as KeyBinding;
                        if (keyBinding != null)
                        {
                            if (keyBinding.Command == UIModuleManager.NextCommand)
                            {
                                key = "Controls.NavigatorNextWithShortcut";
                                break;
                            }
                        }
                    }
                }
            }

            return FrameworkResources.Instance.GetString(key);
        }
        #endregion

        #region LastToolTip

        public static readonly DependencyProperty LastToolTipProperty =
            DependencyProperty.Register("LastToolTip", typeof(string), typeof(Navigator), new UIPropertyMetadata(FrameworkResources.Instance.GetString("Controls.NavigatorLast")));

        public string LastToolTip
        {
            get { return (string)GetValue(LastToolTipProperty); }
            set { SetValue(LastToolTipProperty, value); }
        }
        #endregion

        #region AppendToolTip

        public static readonly DependencyProperty AppendToolTipProperty =
            DependencyProperty.Register("AppendToolTip", typeof(string), typeof(Navigator), new UIPropertyMetadata(FrameworkResources.Instance.GetString("Controls.NavigatorAppend")));

        public string AppendToolTip
        {
            get { return (string)GetValue(AppendToolTipProperty); }
            set { SetValue(AppendToolTipProperty, value); }
        }
        #endregion

        #region DeleteToolTip

        public static readonly DependencyProperty DeleteToolTipProperty =
            DependencyProperty.Register("DeleteToolTip", typeof(string), typeof(Navigator), new UIPropertyMetadata(FrameworkResources.Instance.GetString("Controls.NavigatorDelete")));

        public string DeleteToolTip
        {
            get { return (string)GetValue(DeleteToolTipProperty); }
            set { SetValue(DeleteToolTipProperty, value); }
        }
        #endregion

        #region RefreshToolTip

        public static readonly DependencyProperty RefreshToolTipProperty =
            DependencyProperty.Register("RefreshToolTip", typeof(string), typeof(Navigator), new UIPropertyMetadata(FrameworkResources.Instance.GetString("Controls.NavigatorRefresh")));

        public string RefreshToolTip
        {
            get { return (string)GetValue(RefreshToolTipProperty); }
            set { SetValue(RefreshToolTipProperty, value); }
        }
        #endregion

        #region PostToolTip

        public static readonly DependencyProperty PostToolTipProperty =
            DependencyProperty.Register("PostToolTip", typeof(string), typeof(Navigator), new UIPropertyMetadata(FrameworkResources.Instance.GetString("Controls.NavigatorPost")));

        public string PostToolTip
        {
            get { return (string)GetValue(PostToolTipProperty); }
            set { SetValue(PostToolTipProperty, value); }
        }
        #endregion

        #region CancelToolTip

        public static readonly DependencyProperty CancelToolTipProperty =
            DependencyProperty.Register("CancelToolTip", typeof(string), typeof(Navigator), new UIPropertyMetadata(FrameworkResources.Instance.GetString("Controls.NavigatorCancel")));

        public string CancelToolTip
        {
            get { return (string)GetValue(CancelToolTipProperty); }
            set { SetValue(CancelToolTipProperty, value); }
        }
        #endregion

        #region CopyToolTip

        public static readonly DependencyProperty CopyToolTipProperty =
            DependencyProperty.Register("CopyToolTip", typeof(string), typeof(Navigator), new UIPropertyMetadata(FrameworkResources.Instance.GetString("Controls.NavigatorCopy")));

        public string CopyToolTip
        {
            get { return (string)GetValue(CopyToolTipProperty); }
            set { SetValue(CopyToolTipProperty, value); }
        }
        #endregion

        #region PasteInExcelToolTip

        public static readonly DependencyProperty PasteInExcelToolTipProperty =
            DependencyProperty.Register("PasteInExcelToolTip", typeof(string), typeof(Navigator), new UIPropertyMetadata(FrameworkResources.Instance.GetString("Controls.NavigatorPasteInExcel")));

        public string PasteInExcelToolTip
        {
            get { return (string)GetValue(PasteInExcelToolTipProperty); }
            set { SetValue(PasteInExcelToolTipProperty, value); }
        }
        #endregion

        #region GroupedTypingToolTip

        public static readonly DependencyProperty GroupedTypingToolTipProperty =
            DependencyProperty.Register("GroupedTypingToolTip", typeof(string), typeof(Navigator), new UIPropertyMetadata(FrameworkResources.Instance.GetString("Controls.NavigatorGroupedTyping")));

        public string GroupedTypingToolTip
        {
            get { return (string)GetValue(GroupedTypingToolTipProperty); }
            set { SetValue(GroupedTypingToolTipProperty, value); }
        }
        #endregion

        #endregion

        #region Commands
        /// <summary>
        /// Created lazily on first access and shared by all navigators; the command parameter
        /// carries the specific navigator.
        /// </summary>
        private static UIDelegateCommand _navigatorCopyCommand;
        public static UIDelegateCommand NavigatorCopyCommand
        {
            get
            {
                if (_navigatorCopyCommand == null)
                {
                    _navigatorCopyCommand = new UIDelegateCommand("NavigatorCopyCommand",
                             typeof(Navigator),
                             NavigatorCopyCommand_Execute, NavigatorCopyCommand_CanExecute);
                }
                return _navigatorCopyCommand;
            }
        }

        /// <summary>
        /// Enabled only when the parameter is a navigator with a linked grid that ClipboardHelper
        /// can copy in full and on which the standard Copy command can execute. A non-null
        /// parameter that is not a Navigator makes the cast throw.
        /// </summary>
        private static bool NavigatorCopyCommand_CanExecute(object parameter)
        {
            if (parameter == null)
            {
                return false;
            }
            Navigator navigator = (Navigator)parameter;

            if (navigator.LinkedDataGrid == null)
                return false;

            if (!ClipboardHelper.CanCopyAll(navigator.LinkedDataGrid))
                return false;

            return ApplicationCommands.Copy.CanExecute(null, navigator.LinkedDataGrid);
        }

        private static void NavigatorCopyCommand_Execute(object parameter)
        {
            // The as-cast turns a parameter that is not a Navigator into a no-op here.
            Navigator navigator = parameter as Navigator;
            if (navigator != null)
            {
                ClipboardHelper.CopyAll(navigator.LinkedDataGrid);
            }
        }
        #endregion

        #region IsGroupedTypingEnabled
        public static readonly DependencyProperty IsGroupedTypingEnabledProperty =
            DependencyProperty.Register("IsGroupedTypingEnabled", typeof(bool?), typeof(Navigator), new UIPropertyMetadata(true));

        public bool IsGroupedTypingEnabled
        {
            get { return (bool)GetValue(IsGroupedTypingEnabledProperty); }
            set { SetValue(IsGroupedTypingEnabledProperty, value); }
        }
        #endregion

        #region IComponentFunction
        /// <summary>
        /// Permet de gérer les visibilités des controls utilisant FunctionManager
        /// </summary>
        Visibility IComponentFunction.Visibility
        {
            get { return Visibility; }
            set { Visibility = value; }
        }

        /// <summary>
        /// Permet de mettre l'état du composant à l'état par défaut
        /// </summary>
        void IComponentFunction.SetDefaultState()
        {

        }

        /// <summary>
        /// Changes visual states based on right type.
        /// </summary>
        /// <param name="rightType">type of rights</param>
        void IComponentFunction.UpdatedVisualRights(RightType rightType)
        {
            // Maps rights onto AcceptButton: no access allows nothing, read allows the navigation
            // mask, and full rights allow 511 or 4095 depending on whether a grid is linked. Any
            // other RightType throws.
            switch (rightType)
            {
                case RightType.NoAccess:
                    AcceptButton = NavigatorButtons.None;
                    break;
                case RightType.Read:
                    AcceptButton = NavigatorButtons.NavigateButtons;
                    break;
                case RightType.All:
                    AcceptButton = (NavigatorButtons)(LinkedDataGrid == null ? 511 : 4095);
                    break;
                default:
                    throw new NotImplementedException("The RightType does not exist");
            }
        }
        #endregion
    }
}
