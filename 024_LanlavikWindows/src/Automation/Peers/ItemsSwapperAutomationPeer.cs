/*
 * Supplies the UI Automation peer for the ItemsSwapper control. The peer reports the control as a
 * custom control with the class name ItemsSwapper. It leaves the clickable point and all other
 * behaviour to DoubleSelectorAutomationPeer.
 */
using System.Windows;
using System.Windows.Automation.Peers;

namespace Lanlavik.Windows.Automation.Peers
{
    public class ItemsSwapperAutomationPeer : DoubleSelectorAutomationPeer
    {
        public ItemsSwapperAutomationPeer(Controls.ItemsSwapper owner)
            : base(owner)
        {
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Custom;
        }

        protected override string GetClassNameCore()
        {
            return "ItemsSwapper";
        }

        protected override Point GetClickablePointCore()
        {
            return base.GetClickablePointCore();
        }
    }
}
