/*
 * Refreshes the ribbon's contextual tab group for one swapper selector. The group comes from the
 * given form, and is null when there is no form. The first ItemsSwapper found under the main
 * window decides where that group goes in UIManager.
 */
using System.Windows;

using Lanlavik.Windows.Input;
using Lanlavik.Windows.Themes;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Media;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Non documenté.
    /// </summary>
    public static class RibbonContextualTabHelper
    {
        /// <summary>
        /// Non documenté.
        /// </summary>
        /// <param name="currentSelector">Non documenté.</param>
        /// <param name="currentUIForm">Non documenté.</param>
        public static void UpdateRibbonContextualTab(SwapperSelector currentSelector, UIFormBase currentUIForm)
        {
            // When currentUIForm is null, the group stays null and is still passed on to
            // UIManager.
            ToolBarContextualTabGroupAction group = null;

            if (currentUIForm != null)
            {
                group = currentUIForm.EffectiveContextualTabGroup;
            }

            // The search starts at Application.Current.MainWindow. If no ItemsSwapper is found, no
            // tab is updated at all.
            ItemsSwapper swapper = ExtendedVisualTreeHelper.GetChildByType<ItemsSwapper>(Application.Current.MainWindow);

            if (swapper != null)
            {
                if (swapper.Mode == SwapperMode.FloatingPanel)
                {
                    // In floating-panel mode each selector owns its own tab. Any selector other
                    // than Primary or Secondary changes nothing.
                    if (currentSelector == SwapperSelector.Primary)
                        UIManager.Instance.UpdatePrimaryContextualTab(group);
                    else if (currentSelector == SwapperSelector.Secondary)
                        UIManager.Instance.UpdateSecondaryContextualTab(group);
                }
                else if (currentSelector == swapper.ActiveSwapper)
                {
                    // In the other modes, a call for a selector that is not the active swapper is
                    // ignored, and the active one always updates the primary tab.
                    UIManager.Instance.UpdatePrimaryContextualTab(group);
                }
            }
        }
    }
}
