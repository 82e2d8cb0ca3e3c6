/*
 * Moves keyboard focus between WPF elements and hosted native controls in the main window.
 * DelayedFocus queues the focus change at Background priority, then prefers the native host that
 * already holds logical focus in the main window; when a native host receives focus it also posts
 * a message to its window and asks for a toolbar refresh. The other helpers find the first
 * matching control in the main window's visual tree and focus it.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Input;
using Lanlavik.Windows.Media;
using Lanlavik.Windows.Controls;
using Lanlavik.Win32;
using Lanlavik.Windows.Controls.Primitives;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Runtime.InteropServices
{
    public static class FocusHelper
    {
        public static void DelayedFocus(this UIElement uiElement)
        {
            if (uiElement == null)
                return;

            // Background priority lets work queued at higher priority, such as input and layout,
            // run first, so the visibility checks see the updated tree.
            uiElement.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (Application.Current.MainWindow == null)
                        return;

                    DependencyObject dependencyObject = Keyboard.FocusedElement as DependencyObject;
                    Window window;
                    // When keyboard focus sits inside a visible DialogHost window, the request is
                    // dropped so the dialog keeps focus.
                    if (dependencyObject != null)
                    {
                        window = Window.GetWindow(dependencyObject) as Lanlavik.Windows.Host.DialogHost;

                        if (window != null && window.IsVisible)
                            return;
                    }

                    NativeControlHost nativeControlHost = FocusManager.GetFocusedElement((DependencyObject)Application.Current.MainWindow) as NativeControlHost;

                    // The captured uiElement is replaced by the focused native host, so that host
                    // wins over the element the caller passed.
                    if (nativeControlHost != null && nativeControlHost.IsVisible)
                        uiElement = nativeControlHost;

                    if (uiElement != null &&
                        uiElement.IsVisible)
                    {
                        Window owner = uiElement.GetParentByType<Window>();

                        // Focus is taken only when the element's parent window is the active one;
                        // Focusable is forced to true first so Focus can succeed.
                        if (owner != null && owner.IsActive)
                        {
                            uiElement.Focusable = true;
                            uiElement.Focus();

                            NativeControlHost uiElementNativeControlHost = uiElement as NativeControlHost;
                            if (uiElementNativeControlHost != null)
                            {
                                // Message 1383 is posted only when the Win32 focus is neither on
                                // the host window nor on one of its children.
                                if (uiElementNativeControlHost.Handle != NativeMethods.GetFocus() && !NativeMethods.IsChild(uiElementNativeControlHost.Handle, NativeMethods.GetFocus()))
                                    NativeMethods.PostMessage(uiElementNativeControlHost.Handle, 1383, uiElementNativeControlHost.Handle, IntPtr.Zero);

                                UpdateToolBar(uiElementNativeControlHost);
                            }
                        }
                    }
                }
            ), DispatcherPriority.Background);
        }

        public static void UpdateToolBar(NativeControlHost myNativeControlHost)
        {
            IntPtr applicationWindow = IntPtr.Zero;

            if (myNativeControlHost != null)
                applicationWindow = myNativeControlHost.Handle;

            // With no host, the message is posted with a zero window handle.
            NativeMethods.PostMessage(applicationWindow, 1386, IntPtr.Zero, IntPtr.Zero);
        }

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "WPF")]
        public static void SetFocusToWPF()
        {
            ToolBarActionControl toolBarActionControl = ExtendedVisualTreeHelper.GetChildByType(typeof(ToolBarActionControl), Application.Current.MainWindow) as ToolBarActionControl;

            if (toolBarActionControl != null)
                toolBarActionControl.Focus();
        }

        public static void SetFocusToInterop()
        {
            ItemsSwapper itemsSwapper = ExtendedVisualTreeHelper.GetChildByType(typeof(ItemsSwapper), Application.Current.MainWindow) as ItemsSwapper;
            if (itemsSwapper != null)
            {
                // Only the native host under the swapper's active item is searched.
                NativeControlHost nativeControlHost = ExtendedVisualTreeHelper.GetChildByType(typeof(NativeControlHost), itemsSwapper.ActiveItem) as NativeControlHost;
                if (nativeControlHost != null)
                    nativeControlHost.Focus();
            }
        }
    }
}
