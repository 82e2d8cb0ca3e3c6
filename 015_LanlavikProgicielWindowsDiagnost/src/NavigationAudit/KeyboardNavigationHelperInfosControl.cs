/*
 * Shows keyboard-navigation details for one attached WPF element and lets the user change its
 * TabIndex from buttons. Setting AttachedControl triggers a property-changed callback that
 * rebuilds the description text. Every edit handler goes through UpdateOwner, which refreshes the
 * last-action time and asks the owning analyzer to update. A DispatcherTimer runs only while the
 * control is loaded and raises Closing once no action has happened for the timer's 20-second
 * interval. Static members supply the mode list and the TabIndex converter for markup bindings
 * against this control.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Data;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Globalization;
using System.Windows.Threading;

namespace Lanlavik.Progiciel.Windows.Diagnostics.NavigationAudit
{
    /// <summary>
    /// Quick Helper to display element infos
    /// </summary>
    public partial class KeyboardNavigationHelperInfosControl : UserControl
    {
        #region properties

        // -----------------------------------------    _allModes
        private static Collection<KeyboardNavigationMode> _allModes;
        /// <summary>
        /// Available values for KeyboardNavigationMode
        /// </summary>
        public static Collection<KeyboardNavigationMode> AllModes
        {
            get { return _allModes; }
        }

        /// <summary>
        /// Builds the static converter, both dependency properties and the mode list once per type,
        /// before any instance exists, so the static readonly fields are set before their first
        /// use.
        /// </summary>
        static KeyboardNavigationHelperInfosControl()
        {
            _allModes = new Collection<KeyboardNavigationMode>();

            _tabIndexConverter = new TabIndexConvertClass();

            AttachedControlDescriptionProperty = DependencyProperty.Register("AttachedControlDescription", typeof(string), typeof(KeyboardNavigationHelperInfosControl), new UIPropertyMetadata(string.Empty));
            // The changed callback runs on each new AttachedControl value and rebuilds
            // AttachedControlDescription from it.
            AttachedControlProperty = DependencyProperty.Register("AttachedControl", typeof(DependencyObject), typeof(KeyboardNavigationHelperInfosControl), new UIPropertyMetadata(null, delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
                                                                                                                                                                        {
                                                                                                                                                                            (sender as KeyboardNavigationHelperInfosControl).AttachedControlDescriptionUpdate();
                                                                                                                                                                        }));

            // These six modes are added in this order, so any list bound to AllModes shows them in
            // this sequence.
            _allModes.Add(KeyboardNavigationMode.Contained);
            _allModes.Add(KeyboardNavigationMode.Continue);
            _allModes.Add(KeyboardNavigationMode.Cycle);
            _allModes.Add(KeyboardNavigationMode.Local);
            _allModes.Add(KeyboardNavigationMode.Once);
            _allModes.Add(KeyboardNavigationMode.None);
        }

        /// <summary>
        /// Set once by the constructor; it receives every Update call and the visibility toggle.
        /// </summary>
        private KeyboardNavigationAnalyzer _owner;

        #endregion properties

        #region events

        /// <summary>
        /// Raised when user wants to close control.
        /// </summary>
        public event EventHandler Closing;


        #endregion events

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public KeyboardNavigationHelperInfosControl(KeyboardNavigationAnalyzer owner)
        {
            InitializeComponent();
            _owner = owner;
            // Bindings in markup resolve against this control's own properties, including the
            // static ones.
            this.DataContext = this;

            // The first idle window counts from construction, so an untouched control closes about
            // one interval after it loads.
            _lastActionTime = DateTime.Now;
            _autoCloseTimer = new System.Windows.Threading.DispatcherTimer();
            // This interval is both how often the timer ticks and the idle limit checked in the
            // Tick handler.
            _autoCloseTimer.Interval = new TimeSpan(0, 0, 20);
            _autoCloseTimer.Tick += new EventHandler(_autoCloseTimer_Tick);
            this.Loaded += new RoutedEventHandler(KeyboardNavigationHelperInfosControl_Loaded);
            this.Unloaded += new RoutedEventHandler(KeyboardNavigationHelperInfosControl_Unloaded);
        }

        void KeyboardNavigationHelperInfosControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Stops ticking while the control is out of the visual tree; Loaded turns it back on.
            _autoCloseTimer.IsEnabled = false;
        }
        void KeyboardNavigationHelperInfosControl_Loaded(object sender, RoutedEventArgs e)
        {
            _autoCloseTimer.IsEnabled = true;
        }

        private void _autoCloseTimer_Tick(object sender, EventArgs e)
        {
            // Example: last action at 0 s, tick at 20 s gives 20 s elapsed, so Closing is raised;
            // an action at 15 s leaves 5 s at that tick, and closing waits until the 40 s tick
            // sees 25 s.
            if (DateTime.Now - _lastActionTime >= _autoCloseTimer.Interval)
            {
                OnClosing();
            }
        }
        #endregion constructors

        #region TabIndex

        private static IValueConverter _tabIndexConverter;
        /// <summary>
        /// TabIndex converter service
        /// </summary>
        public static IValueConverter TabIndexConverter
        {
            get { return _tabIndexConverter; }
        }

        private class TabIndexConvertClass : IValueConverter
        {
            #region IValueConverter Members

            /// <summary>
            /// WPF's default TabIndex is int.MaxValue, which shows as "~"; any other int passes
            /// through unchanged, and a value that is not an int is returned as it is.
            /// </summary>
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                if (value is int)
                {
                    int iVal = (int)value;
                    if (iVal == int.MaxValue)
                    {
                        return "~";
                    }
                    else
                    {
                        return iVal;
                    }
                }
                return value;
            }

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // The converter is one-way; a binding that writes back through it throws.
                throw new NotSupportedException();
            }

            #endregion
        }

        #endregion TabIndex

        #region AttachedControl

        /// <summary>
        /// The attached control to display in details
        /// </summary>
        public DependencyObject AttachedControl
        {
            get { return (DependencyObject)GetValue(AttachedControlProperty); }
            set { SetValue(AttachedControlProperty, value); }
        }

        /// <summary>
        /// The registered dependency property
        /// </summary>
        public static readonly DependencyProperty AttachedControlProperty;

        /// <summary>
        /// The attached control description to display in details
        /// </summary>
        public string AttachedControlDescription
        {
            get { return (string)GetValue(AttachedControlDescriptionProperty); }
            set { SetValue(AttachedControlDescriptionProperty, value); }
        }

        /// <summary>
        /// The registered dependency property
        /// </summary>
        public static readonly DependencyProperty AttachedControlDescriptionProperty;

        /// <summary>
        /// Example: a FrameworkElement of type Button named okButton gives "Button='okButton'",
        /// while an element that is not a FrameworkElement gives its type name followed by ''.
        /// </summary>
        private void AttachedControlDescriptionUpdate()
        {
            //Specific dependance FrameworkElement.Name.
            AttachedControlDescription = string.Format(CultureInfo.CurrentCulture, "{0}='{1}'",
                                                        AttachedControl.GetType().Name,
                                                        AttachedControl is FrameworkElement ? (AttachedControl as FrameworkElement).Name : string.Empty);
        }
        #endregion AttachedControl

        #region Updates

        /// <summary>
        /// Resetting the last-action time here is what lets any edit postpone auto-close before the
        /// owner refreshes.
        /// </summary>
        private void UpdateOwner()
        {
            _lastActionTime = DateTime.Now;
            _owner.Update();
        }

        /// <summary>
        /// Never goes below 0: 0 stays 0, the default int.MaxValue jumps to 0, 5 becomes 4, and a
        /// negative value such as -3 is raised to 0.
        /// </summary>
        private void xTabIndexDec_Click(object sender, RoutedEventArgs e)
        {
            int idx = KeyboardNavigation.GetTabIndex(AttachedControl);
            switch (idx)
            {
                case 0:
                    break;
                case int.MaxValue:
                    KeyboardNavigation.SetTabIndex(AttachedControl, 0);
                    break;
                default:
                    if (idx >= 0)
                    {
                        idx--; KeyboardNavigation.SetTabIndex(AttachedControl, idx);
                    }
                    else
                    {
                        KeyboardNavigation.SetTabIndex(AttachedControl, 0);
                    }
                    break;
            }
            UpdateOwner();
        }

        /// <summary>
        /// The int.MaxValue check keeps the increment from overflowing; the default goes to 1, 4
        /// becomes 5, and -3 becomes -2.
        /// </summary>
        private void xTabIndexInc_Click(object sender, RoutedEventArgs e)
        {
            int idx = KeyboardNavigation.GetTabIndex(AttachedControl);
            if (idx != int.MaxValue)
            {
                idx++; KeyboardNavigation.SetTabIndex(AttachedControl, idx);
            }
            else
            {
                KeyboardNavigation.SetTabIndex(AttachedControl, 1);
            }
            UpdateOwner();
        }

        private void xTabIndexDefault_Click(object sender, RoutedEventArgs e)
        {
            // Removing the local value lets TabIndex fall back to its default of int.MaxValue,
            // which the converter shows as "~".
            AttachedControl.ClearValue(KeyboardNavigation.TabIndexProperty);
            UpdateOwner();
        }

        /// <summary>
        /// Changes no value itself; it only resets the idle clock and refreshes the owner, like the
        /// two handlers below.
        /// </summary>
        private void xAcceptReturn_Click(object sender, RoutedEventArgs e)
        {
            UpdateOwner();
        }

        private void xIsTabStop_Click(object sender, RoutedEventArgs e)
        {
            UpdateOwner();
        }

        private void xMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateOwner();
        }

        private void xClose_Click(object sender, RoutedEventArgs e)
        {
            OnClosing();
        }

        /// <summary>
        /// With no subscribers nothing happens; both the close button and the idle timer come
        /// through here.
        /// </summary>
        private void OnClosing()
        {
            if (Closing != null)
            {
                Closing(this, EventArgs.Empty);
            }
        }

        #endregion Updates

        /// <summary>
        /// Shared by the constructor, the Loaded and Unloaded handlers, the Tick handler and
        /// UpdateOwner.
        /// </summary>
        private DispatcherTimer _autoCloseTimer;
        private DateTime _lastActionTime;

        /// <summary>
        /// Toggles the owner's IsVisible directly, without UpdateOwner, so this click does not
        /// reset the idle clock.
        /// </summary>
        private void xShow_Click(object sender, RoutedEventArgs e)
        {
            _owner.IsVisible = !_owner.IsVisible;
        }
    }
}
