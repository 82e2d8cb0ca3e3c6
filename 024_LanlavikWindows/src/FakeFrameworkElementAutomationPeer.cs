/*
 * Gives a framework element an automation peer whose GetChildrenCore returns null, so UI
 * Automation sees the element with no child peers.
 */
namespace Lanlavik.Windows
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Automation.Peers;

    public class FakeFrameworkElementAutomationPeer : FrameworkElementAutomationPeer
    {
        public FakeFrameworkElementAutomationPeer(FrameworkElement frameworkElement)
            : base(frameworkElement)
        {
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        protected override List<AutomationPeer> GetChildrenCore()
        {
            // Null, not an empty list, is returned for every element.
            return null;
        }
    }
}
