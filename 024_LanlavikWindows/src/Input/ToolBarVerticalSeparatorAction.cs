using System;
using Lanlavik.Windows.Input.Primitives;
using Microsoft.Windows.Controls.Ribbon;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// Toolbar action that produces a ToolBarVerticalSeparator in the ribbon and a separate
    /// separator instance for the minimized toolbar.
    /// </summary>
    public class ToolBarVerticalSeparatorAction : ToolBarControlActionBase, IMinimizedToolBarControlAction
    {
        #region Refresh method
        /// <summary>
        /// Refresh the separator state.
        /// </summary>
        public override void Refresh()
        {
            // Calls base refresh method.
            base.Refresh();
            
            // Update ribbon button state.
            PartialRefresh();
        }
        #endregion

        #region GetRibbonElementType override
        /// <summary>
        /// Gets the UI Element type that corresponds to the current action. This ribbon element is stored by the action.
        /// </summary>
        /// <returns>Ribbon element type.</returns>
        internal override Type GetRibbonElementType()
        {
            // Gives the element type that GenerateRibbonElement is expected to create for this
            // action.
            return typeof(ToolBarVerticalSeparator);
        }
        #endregion

        #region InitializeRibbonElement override
        /// <summary>
        /// Initializes specified visual instance.
        /// </summary>
        /// <param name="element">FrameworkElement to initialize.</param>
        internal override void InitializeRibbonElement(FrameworkElement element)
        {
            // Argument checking.
            if (element == null)
                throw new ArgumentNullException("element");

            // Any element other than a ToolBarVerticalSeparator is rejected, before the base
            // initialisation runs.
            ToolBarVerticalSeparator control = element as ToolBarVerticalSeparator;

            if (control == null)
                throw new ArgumentException("element should be of type ToolBarVerticalSeparator");

            base.InitializeRibbonElement(element);
        }
        #endregion

        #region MinimizedToolBarVerticalSeparator property support
        // Using a DependencyProperty as the backing store for MinimizedToolBarVerticalSeparator.  This enables animation, styling, binding, etc...
        internal static readonly DependencyProperty MinimizedToolBarVerticalSeparatorProperty = System.Windows.DependencyProperty.Register("MinimizedToolBarVerticalSeparator", typeof(Lanlavik.Windows.Controls.ToolBarVerticalSeparator), typeof(ToolBarVerticalSeparatorAction), new System.Windows.UIPropertyMetadata(null));

        /// <summary>
        /// Gets the minimized visual element.
        /// </summary>
        internal Lanlavik.Windows.Controls.ToolBarVerticalSeparator MinimizedToolBarVerticalSeparator { get { return (Lanlavik.Windows.Controls.ToolBarVerticalSeparator)GetValue(MinimizedToolBarVerticalSeparatorProperty); } set { SetValue(MinimizedToolBarVerticalSeparatorProperty, value); } }
        #endregion

        #region IMinimizedToolBarControlAction Members
        /// <summary>
        /// The minimized separator is created lazily on first request and the same instance is
        /// returned afterwards, so it can only have a single visual parent.
        /// </summary>
        FrameworkElement IMinimizedToolBarControlAction.GetMinimizedRibbonControl()
        {
            if (MinimizedToolBarVerticalSeparator == null)
                MinimizedToolBarVerticalSeparator = new ToolBarVerticalSeparator();

            return MinimizedToolBarVerticalSeparator;
        }
        #endregion

        #region PartialRefresh method
        /// <summary>
        /// Updates ribbon separator state.
        /// </summary>
        private void PartialRefresh()
        {

        }
        #endregion

    }
}
