/*
 * Supplies a window automation peer with no real window behind it: the base peer wraps one shared
 * Window, created and closed on first use, and reports no child peers.
 */
namespace Lanlavik.Windows
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;

    public class FakeWindowAutomationPeer : WindowAutomationPeer
    {
        private static Window _fakeWindowInstance;

        internal static Window FakeWindowInstance
        {
            get { 
            
				// On the first read a Window is created and closed at once; every later read
				// returns that same closed instance.
				if (_fakeWindowInstance == null)
                {
                    _fakeWindowInstance = new Window();
					_fakeWindowInstance.Close();
                }

                return _fakeWindowInstance;
            }
        }

        public FakeWindowAutomationPeer() : base(FakeWindowInstance)
        {
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        protected override List<AutomationPeer> GetChildrenCore()
        {
            return null;
        }
    }
}
