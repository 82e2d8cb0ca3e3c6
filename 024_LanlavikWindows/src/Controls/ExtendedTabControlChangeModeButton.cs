/*
 * A tab control button whose icon, hover icon and tooltip follow the mode of the nearest
 * ItemsSwapper ancestor. Linking to that swapper is queued on the dispatcher after construction.
 * If no swapper is found then, the link is retried on every Loaded until one is found. Once
 * linked, ModeChanged and OrientationChanged events keep the button updated.
 */
using System.Windows;
using Lanlavik.Windows.Media;
using System.Windows.Media;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Represents the control used to change mode of a TabControl.
    /// </summary>
    internal class ExtendedTabControlChangeModeButton : ExtendedButton
    {
        #region Dependancies

        /// <summary>
        /// Backs IconHover, which has a null default and is filled from the swapper's
        /// NextModeIconHover.
        /// </summary>
        public static readonly DependencyProperty IconHoverProperty =
            DependencyProperty.Register("IconHover", typeof(ImageSource), typeof(ExtendedTabControlChangeModeButton), new UIPropertyMetadata(null));

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the ExtendedTabControlChangeModeButton class.
        /// </summary>
        public ExtendedTabControlChangeModeButton()
        {
            // Initialize the button state in the message queue in order to wait for the parent childs generation 
            // and to let some time to the TabControl to docked if needed
            if (Dispatcher != null)
            {
                // The constructor runs before the button sits in a visual tree. Queuing the lookup
                // lets it run after the parent has generated its children.
                Dispatcher.BeginInvoke(new System.Action<ExtendedTabControlChangeModeButton>(InitializeButton), this);
            }
        }

        private static void InitializeButton(ExtendedTabControlChangeModeButton b)
        {
            if (b != null)
            {
                // Searches the visual ancestors; a null result means the button is not yet under a
                // swapper.
                var swapper = b.GetParentByType<ItemsSwapper>();
                if (swapper != null)
                {
                    RegisterToSwapper(swapper, b);
                }
                else
                {
                    // Retries on Loaded, since the button may be attached to a swapper's tree
                    // later.
                    b.Loaded += DifferRegistration;
                }
            }
        }

        private static void RegisterToSwapper(ItemsSwapper swapper, ExtendedTabControlChangeModeButton button)
        {
            // Mode changes refresh both the icon and the tooltip. Orientation changes refresh only
            // the icon, because the tooltip depends on Mode alone.
            swapper.ModeChanged += button.OnUpdateIcon;
            swapper.ModeChanged += button.OnUpdateTooltip;
            swapper.OrientationChanged += button.OnUpdateIcon;

            // Syncs once immediately, so the button is correct before any change event fires.
            button.UpdateIcon(swapper);
            button.UpdateToolTip(swapper);
        }

        private static void DifferRegistration(object sender, RoutedEventArgs e)
        {
            var button = sender as ExtendedTabControlChangeModeButton;
            var swapper = button.GetParentByType<ItemsSwapper>();
            if (swapper != null)
            {
                // The handler is removed only on success, so later Loaded events do not register
                // the button with the swapper a second time.
                button.Loaded -= DifferRegistration;
                RegisterToSwapper(swapper, button);
            }
        }

        #endregion

        #region Methods

        private void OnUpdateIcon(object sender, ValueChangedEventArgs e)
        {
            UpdateIcon(sender as ItemsSwapper);
        }

        private void UpdateIcon(ItemsSwapper swapper)
        {
            // The "as" casts turn a value that is not an ImageSource into null, which clears the
            // icon.
            Icon = swapper.NextModeIcon as ImageSource;
            IconHover = swapper.NextModeIconHover as ImageSource;
        }

        private void OnUpdateTooltip(object sender, ValueChangedEventArgs e)
        {
            UpdateToolTip(sender as ItemsSwapper);
        }

        private void UpdateToolTip(ItemsSwapper swapper)
        {
            // DoublePanel or FloatingPanel selects the "SimpleFolderToolTip" resource; every other
            // mode selects "DoubleFolderToolTip".
            if (swapper.Mode == SwapperMode.DoublePanel || swapper.Mode == SwapperMode.FloatingPanel)
            {
                ToolTip = Themes.ThemeHelper.FindResource("SimpleFolderToolTip");
            }
            else
            {
                ToolTip = Themes.ThemeHelper.FindResource("DoubleFolderToolTip");
            }
        }

        #endregion

        #region Accessors

        ///<summary>The hover icon.</summary>
        public ImageSource IconHover
        {
            get { return (ImageSource)GetValue(IconHoverProperty); }
            set { SetValue(IconHoverProperty, value); }
        }

        #endregion
    }
}
