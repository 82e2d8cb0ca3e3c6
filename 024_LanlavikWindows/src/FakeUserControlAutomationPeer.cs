/*
 * Gives a user control an automation peer that reports no child peers: GetChildrenCore returns
 * null, so the control's content is left out of the automation tree.
 */
namespace Lanlavik.Windows
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;

    public class FakeUserControlAutomationPeer : UserControlAutomationPeer
    {
        public FakeUserControlAutomationPeer(UserControl userControl) : base(userControl)
        {
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        protected override List<AutomationPeer> GetChildrenCore()
        {
            return null;
        }
    }
}
