/*
 * Base for native form managers: Initialize subscribes to the CreateHost event of
 * NativeFormManagers.DelphiDll, and the static command handlers gate and forward menu and toolbar
 * clicks carrying a NativeAction to that same object. Each Initialize call adds another
 * subscription, so calling it twice creates two hosts per event.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Primitives;

namespace Lanlavik.Runtime.InteropServices
{
    public class NativeFormManagersBase
    {
        public virtual string DllName
        {
            get { return ""; }
        }

        public virtual void Initialize()
        {
            NativeFormManagers.DelphiDll.CreateHost += new EventHandler<CreateHostEventArgs>(iwToolsTest_CreateHost);
        }

        internal static bool InteropCallCommand_CanExecute(Object parameter)
        {
            if (parameter is NativeAction)
            {
                NativeAction nativeAction = parameter as NativeAction;
                // An action with control address 0 can always run; any other defers to
                // NativeFormManagers.CanExecutePopupAction. Parameters that are not a NativeAction
                // are allowed.
                return (nativeAction.AddressOfControl == 0) || NativeFormManagers.CanExecutePopupAction();
            }
            else
                return true;
        }

        internal static void InteropCallCommand_Executed(Object parameter)
        {
            if (parameter is NativeAction)
            {
                NativeAction nativeAction = parameter as NativeAction;
                NativeFormManagers.DelphiDll.OnClickMenu(nativeAction.AddressOfControl, nativeAction.CallBackId);
            }
        }

        internal static bool InteropToolBarCallCommand_CanExecute(Object parameter)
        {
            // Toolbar commands follow the action's Enabled flag, and any other parameter type is
            // disabled.
            if (parameter is NativeAction)
            {
                NativeAction nativeAction = parameter as NativeAction;
                return nativeAction.Enabled;
            }
            else
                return false;
        }

        internal static void InteropToolBarCallCommand_Executed(Object parameter)
        {
            if (parameter is NativeAction)
            {
                NativeAction nativeAction = parameter as NativeAction;
                NativeFormManagers.DelphiDll.OnClickToolButton(nativeAction.AddressOfControl, nativeAction.CallBackId);
            }
        }

        private void iwToolsTest_CreateHost(object sender, CreateHostEventArgs e)
        {
            var userControlInterop = new UserControlInterop(e);

            // The destination swapper is assigned before Show.
            DoubleSelector.SetSelector(userControlInterop, e.DestinationSwapper);
            userControlInterop.Show();

            EventHandler job = (EventHandler)delegate (Object obj, EventArgs evnt)
                {
                };

            // Invoking an empty delegate synchronously at Input priority makes the dispatcher run
            // work queued at Input priority or above, such as the layout and rendering caused by
            // Show, before the handler returns.
            userControlInterop.Dispatcher.Invoke(DispatcherPriority.Input, job, this, EventArgs.Empty);

        }
    }
}
