using System;
using System.Text;
using System.ComponentModel;
using System.Runtime.Remoting;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Input;
using System.IO;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.ComponentModel;
using Lanlavik.Deployment;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Help;
using Lanlavik.Windows.Controls;
using System.Runtime.InteropServices;
using System.Globalization;

namespace Lanlavik.Runtime.InteropServices
{
    #region NativeApllication
    /// <summary>
    /// Interop native application class
    /// </summary>
    public class NativeApplication
    {
        /// <summary>
        /// Single instance per process: the static message filter and WndProc forward to this
        /// instance.
        /// </summary>
        internal static NativeApplication _instance = null;

        private const char ParametersSeparator = ';';
        private static readonly char[] _parametersSeparator = new char[] { ParametersSeparator };

        private HwndSource _source;
        private InteropObject _nativeApplicationObject;

        [DllImport("user32.dll", EntryPoint = "GetAsyncKeyState")]
        private static extern ushort GetAsyncKeyState(int vKey);         

        /// <summary>
        /// Initializes a new instance of the <see cref="NativeApplication"/> class.
        /// </summary>
        public NativeApplication()
        {
            // A second construction throws, so the static handlers always have one target; note
            // that _instance is never cleared.
            if (_instance != null)
                throw new NotImplementedException("Only one instance of Lanlavik.Runtime.InteropServices.NativeApplication is allowed");
            _instance = this;

            // MDI Host Support
            if (System.Windows.Application.Current.MainWindow != null)
            {
                WindowInteropHelper interopHelper = new WindowInteropHelper(System.Windows.Application.Current.MainWindow);
                IntPtr handle = interopHelper.Handle;
                // The hook goes on the main window only if it already exists and has a handle when
                // this object is built; otherwise _source stays null and RemoveHook does nothing.
                _source = HwndSource.FromHwnd(handle);
                if (_source != null)
                    _source.AddHook(new HwndSourceHook(WndProc));
            }
        }


        #region Windows forms Support
        /// <summary>
        /// The handler delegates are static and shared across threads, while the count is per
        /// thread; each thread's first Enable replaces these references.
        /// </summary>
        static ThreadMessageEventHandler _myThreadFilterMessageHandler;
        static EventHandler _myThreadIdleHandler;
        /// <summary>
        /// Per-thread reference count: handlers are attached at the 0→1 step and removed at the 1→0
        /// step, so Enable and Disable calls must be paired.
        /// </summary>
        [ThreadStatic()] static int _messageFilterInstalledOnThread = 0;

        // In a native Windows Forms WM_MOUSEMOVE is send too often. A better option is to call
        // MSG_Process() in the bussy wait loop. So the filtering of WM_MOUSEMOVE in
        // ThreadMessageFilter() is optional and on by default.
        static bool _filterMouseMove = true;

        private static IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case (int)WinMsg.WM_NCLBUTTONDOWN:
                case (int)WinMsg.WM_ENTERMENULOOP:
                    // WPF does not send forms interop anything when you carefully put the mouse on the titlebar/form menu
                    // and then you select an item of this menu using the mouse
                    // and when this item is to change the tab on a child... this throw an exception!
                    // the real cause ?? WtPF call outer class then current things...
                    // So we check the menu command (WM_NCLBUTTONDOWN and WM_ENTERMENULOOP)
                    // and if the current form is a child with focus, we make a forward to the windows forms world event
                    UserControlInterop windowsFocused = UIManager.Instance.CurrentForm as UserControlInterop;
                    // The message is forwarded only when keyboard focus is inside the hosted forms
                    // control of the current form.
                    if (windowsFocused != null && ((IKeyboardInputSink)windowsFocused.ControlHost).HasFocusWithin())
                    {
                        MSG txMsg = new MSG();
                        txMsg.hwnd = windowsFocused.ControlHost.Handle;
                        // A synthetic message is passed through the regular filter so the native
                        // side can sync focus; the original lParam and wParam are kept.
                        txMsg.message = (int)WinMsg.WM_DUMMYFOCUS;
                        txMsg.lParam = lParam;
                        txMsg.wParam = wParam;
                        ThreadMessageFilter(ref txMsg, ref handled);
                    }
                    break;
                case (int)WinMsg.WM_SETFOCUS:
                    // do not work in WPF forms when set the recieving focus from mouse...
                    if (UIManager.Instance.CurrentForm != null && UIManager.Instance.CurrentForm.IsDialogShowing)
                    {
                        // Focus goes back to the dialog-showing form only when it is visible;
                        // otherwise the message is left to normal handling.
                        if (((UIElement)UIManager.Instance.CurrentForm).IsVisible)
                        {
                            // set the last windows form dialog focus
                            ((UIElement)UIManager.Instance.CurrentForm).Focus();
                            handled = true;
                        }
                    }
                    break;
            }
            // Returning zero with handled unchanged lets WPF keep processing the message.
            return IntPtr.Zero;
        }

        /// <summary>
        /// Initializes the Native Application
        /// </summary>
        /// <param name="dllName">Name of the DLL.</param>
        /// <param name="applicationHandle">The application handle.</param>
        public void Initialize(string dllName, IntPtr applicationHandle)
        {
            _nativeApplicationObject = new InteropObject();
            _nativeApplicationObject.DllName = dllName;
            _nativeApplicationObject.TypeName = "TNativeFormManager";
            _nativeApplicationObject.CallFromNativeWorld += new EventHandler<CallBackEventArgs>(_nativeApplicationObject_CallFromNativeWorld);
            _nativeApplicationObject.Load();
            // The handle is sent as a 32-bit decimal string; ToInt32 throws OverflowException on
            // 64-bit for handles above the int range.
            _nativeApplicationObject.ExecuteToNativeWorld("SetApplicationHandle", applicationHandle.ToInt32().ToString(CultureInfo.InvariantCulture));
            // The native manager must know the application handle before Initialize runs, so these
            // two calls stay in this order.
            _nativeApplicationObject.ExecuteToNativeWorld("Initialize", "");
        }

        /// <summary>
        /// Start the ThreadMessageEvent Interop Service, You must call this Method when
        /// you use NativeControlHost and UserControlInterop
        /// </summary>
        internal static void EnableWindowsFormsInterop()
        {
            // We only need to setup our hook function once.
            if (_messageFilterInstalledOnThread == 0)
            {
                // ThreadMessageFilter is attached together with ThreadIdle so idle time also
                // produces a call into the native loop.
                _myThreadFilterMessageHandler = new ThreadMessageEventHandler(ThreadMessageFilter);
                ComponentDispatcher.ThreadFilterMessage += _myThreadFilterMessageHandler;

                _myThreadIdleHandler = new EventHandler(ThreadIdle);
                ComponentDispatcher.ThreadIdle += _myThreadIdleHandler;
            }

            _messageFilterInstalledOnThread++;
        }

        /// <summary>
        /// Stop the ThreadMessageEvent Interop Service when you don't use anymore
        /// NativeControlHost and UserControlInterop
        /// </summary>
        internal static void DisableWindowsFormsInterop()
        {
            // Calling Disable more often than Enable makes the count negative, and then later
            // Enable calls never attach the handlers again.
            _messageFilterInstalledOnThread--;

            if (_messageFilterInstalledOnThread == 0)
            {
                // Cleanup: Remove our hook from WPF's event.
                ComponentDispatcher.ThreadFilterMessage -= _myThreadFilterMessageHandler;
                ComponentDispatcher.ThreadIdle -= _myThreadIdleHandler;
            }
        }

        /// <summary>
        /// Threads the idle.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private static void ThreadIdle(object sender, EventArgs e)
        {
            // not use a Win32 peekmessage...
            MSG msg = new MSG();
            bool dummy = false;
            // WM_DUMMY gives the native side a chance to run its idle work through the normal
            // message path without calling PeekMessage.
            msg.message = (int)WinMsg.WM_DUMMY;
            ThreadMessageFilter(ref msg, ref dummy);
        }

        /// <summary>
        /// Threads the message filter.
        /// </summary>
        /// <param name="msg">The MSG.</param>
        /// <param name="outHandled">The out handled.</param>
        internal static void ThreadMessageFilter(ref MSG msg, ref bool outHandled)
        {
            // by supressing moves we don't capture registered windows were other windows are on top
            if ((
                  // No moves (check this for WM_MOUSE MOVE is really important, in the inverse case this freeze the interop)
                  msg.message == (int)WinMsg.WM_MOUSEMOVE && _filterMouseMove == true)
                // No paint (check this for WM_PAINT is really important, in the inverse case this freeze the interop)                
                 || msg.message == (int)WinMsg.WM_PAINT)
            {
                // Mouse moves (while filtering is on) and paints are never sent to the native side
                // and are always left unhandled for WPF.
                outHandled = false;
                return;
            }
            // then go the real treatment
            _instance.EffectiveThreadMessageFilter(ref msg, ref outHandled);            
        }

        /// <summary>
        /// Return true if key is pushed down
        /// </summary>
        /// <param name="vKey"></param>
        /// <returns></returns>
        private static bool IsKeyPushedDown(Int32 vKey)
        {
            // The high bit (0x8000) of GetAsyncKeyState means the key is down right now, whatever
            // the message queue holds.
            return (0 != (GetAsyncKeyState(vKey) & 0x8000));
        }

        /// <summary>
        /// Manage the Windows message loop
        /// </summary>
        /// <param name="msg">The MSG.</param>
        /// <param name="outHandled">The out handled.</param>
        internal void EffectiveThreadMessageFilter(ref MSG msg, ref bool outHandled)
        {
            int returnValue = 0;
            // The native side decides first; a return value of exactly 1 marks the message
            // handled, and any other value leaves it to the rules below.
            _nativeApplicationObject.ExecuteWin32MsgToNativeWorld(msg.hwnd, msg.message,
                                                msg.lParam, msg.wParam, ref returnValue);
            outHandled = returnValue == 1;

            // manage forwarding of keydown,keyup and char
            if (!outHandled && msg.message >= (int)WinMsg.WM_KEYDOWN && msg.message <= (int)WinMsg.WM_KEYLAST)
            {
                // forward the key strokes except the ones that get interpreted by WPF for
                // the main menu.
                if (((msg.message == (int)WinMsg.WM_SYSKEYDOWN || msg.message == (int)WinMsg.WM_SYSKEYUP)
                     && (msg.wParam.ToInt32() == (int)VirtualKeyStates.VK_MENU || msg.wParam.ToInt32() == (int)VirtualKeyStates.VK_F10))
                   || msg.message == (int)WinMsg.WM_SYSCHAR)
                    // When a MenuItem has a shortcut on WPF, a Alt key shortcut for this item
                    // get into a WPF loop and when the c# event finish, in some PC the application
                    // get "something wrong happen"... by doing this we fix the problem that the 
                    // component Developer could have before seeing item of native world...
                    return;

                // this is to manage the tab control and my control with a tab control
                if (msg.message == (int)WinMsg.WM_KEYDOWN && msg.wParam.ToInt32() == (int)VirtualKeyStates.VK_TAB
                   && IsKeyPushedDown((int)VirtualKeyStates.VK_CONTROL))
                {
                    NativeControlHost nv = System.Windows.Input.FocusManager.GetFocusedElement(System.Windows.Application.Current.MainWindow) as NativeControlHost;
                    if (IsKeyPushedDown((int)VirtualKeyStates.VK_SHIFT))
                        ExtendedTabControl.PreviousExternalTabCommand.Execute(null, nv);
                    else
                        ExtendedTabControl.NextExternalTabCommand.Execute(null, nv);
                    outHandled = true;
                    return;
                }

                UserControlInterop windowsFocused = UIManager.Instance.CurrentForm as UserControlInterop;
                if (windowsFocused != null && ((IKeyboardInputSink)windowsFocused.ControlHost).HasFocusWithin())
                {
                    // Only when focus is inside the hosted forms control are keys translated and
                    // dispatched directly to it, bypassing WPF input.
                    NativeMethods.TranslateMessage(ref msg);
                    NativeMethods.DispatchMessage(ref msg);
                    outHandled = true;
                }
            }
        }
        #endregion

        #region NativeApplication Methods

        /// <summary>
        /// Opens the child.
        /// </summary>
        /// <param name="formClassName">Name of the form class.</param>
        public void OpenChild(string formClassName)
        {
            _nativeApplicationObject.ExecuteToNativeWorld("OpenChild", formClassName);
        }

        /// <summary>
        /// Opens the child.
        /// </summary>
        /// <param name="formClassName">Name of the form class.</param>
        /// <param name="param">form dialog parameter (to convert on your own with a special overide ToString() on ClassName)</param>
        public void OpenChild(string formClassName, object param)
        {
            // A null param falls back to the single-argument call, so no trailing separator is
            // sent.
            if (param == null)
            {
                OpenChild(formClassName);
                return;
            }
            // Parameters are joined as "class;param", so a param whose ToString contains ';' will
            // break the native parsing.
            _nativeApplicationObject.ExecuteToNativeWorld("OpenChild", formClassName + ParametersSeparator + param.ToString());
        }


        /// <summary>
        /// Shows a dialog
        /// </summary>
        /// <param name="formClassName">Name of the form class.</param>
        /// <returns>true if OK button clicked</returns>
        public bool ShowDialog(string formClassName)
        {
            string response = "";
            _nativeApplicationObject.ExecuteToNativeWorld("ShowDialog", formClassName, ref response);
            // Any non-empty response from the native side counts as not OK; an empty or null
            // response means OK.
            if (String.IsNullOrEmpty(response))
                return true;
            return false;
        }

        /// <summary>
        /// Shows a dialog
        /// </summary>
        /// <param name="formClassName">Name of the form class.</param>
        /// <param name="param">form dialog parameter (to convert on your own with a special overide ToString() on ClassName)</param>
        /// <returns>true if OK button clicked</returns>
        public bool ShowDialog(string formClassName, object param)
        {
            if (param == null)
                return ShowDialog(formClassName);

            string response = "";
            _nativeApplicationObject.ExecuteToNativeWorld("ShowDialog", formClassName + ParametersSeparator + param.ToString(), ref response);
            if (String.IsNullOrEmpty(response))
                return true;
            return false;
        }

        /// <summary>
        /// Terminates this instance.
        /// </summary>
        public void Terminate()
        {
            _nativeApplicationObject.ExecuteToNativeWorld("NativeTerminate", "");
        }

        /// <summary>
        /// Show the Mdi Tree Menu
        /// </summary>
        public void ShowMdiMenu()
        {
            _nativeApplicationObject.ExecuteToNativeWorld("ShowMdiMenu", "");
        }

        /// <summary>
        /// Show the Mdi Tree Menu
        /// </summary>
        /// <param name="arguments">arguments of the native mdi menu</param>
        public void ShowMdiMenu(string arguments)
        {
            _nativeApplicationObject.ExecuteToNativeWorld("ShowMdiMenu", arguments);
        }

        /// <summary>
        /// Closes the query.
        /// </summary>
        /// <returns></returns>
        public bool CloseQuery()
        {
            // In TApplicationObject, CloseQuery maybe call native CloseAll wich can call back managed CloseAllChild
            // to close MDI chiled, if the native CloseAll is canceled (by the managed CloseAllChild), CloseQuery must return false (stop native close)
            // So we must return value returned by ExecuteToNativeWorld
            string result = "";
            _nativeApplicationObject.ExecuteToNativeWorld("CloseQuery", "", ref result);
            // Only the exact "0" stops the close; an empty or other result allows it.
            return result != "0";
        }

        /// <summary>
        /// Closes this instance.
        /// </summary>
        public bool Close()
        {
            // In TApplicationObject, CloseQuery maybe call native CloseAll wich can call back managed CloseAllChild
            // to close MDI chiled, if the native CloseAll is canceled (by the managed CloseAllChild), CloseQuery must return false (stop native close)
            // So we must return value returned by ExecuteToNativeWorld
            string result = "";
            _nativeApplicationObject.ExecuteToNativeWorld("Close", "", ref result);
            return result != "0";
        }
        public void MainWindowClosing(bool closing)
        {
            string result = "";
            string closingValue = "";
            if (closing)
                closingValue = "1";
            else
                closingValue = "0";
            _nativeApplicationObject.ExecuteToNativeWorld("MainWindowClosing", closingValue, ref result);
        }

        /// <summary>
        /// Called when on menu click.
        /// </summary>
        /// <param name="menuItemId">The menu item id.</param>
        public void OnClickMenu(int controlId, int menuItemId)
        {
            // Both ids are sent invariant-culture as "controlId,itemId".
            _nativeApplicationObject.ExecuteToNativeWorld("ClickMenu", controlId.ToString(CultureInfo.InvariantCulture) + "," + menuItemId.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Called when on tool buton click.
        /// </summary>
        /// <param name="buttonCommandId">The button command id.</param>
        public void OnClickToolButton(int controlId, int buttonCommandId)
        {            
            _nativeApplicationObject.ExecuteToNativeWorld("ClickToolButton", controlId.ToString(CultureInfo.InvariantCulture) + "," + buttonCommandId.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Remove the hook for messages (application termination)
        /// </summary>
        public void RemoveHook()
        {
            if (_source != null)
                _source.RemoveHook(new HwndSourceHook(WndProc));

        }

        /// <summary>
        /// Releases the native application object.
        /// </summary>
        public void Dispose()
        {
            if (_nativeApplicationObject != null)
                _nativeApplicationObject.Dispose();
        }
        #endregion

        #region NativeApplication Event related
        public event EventHandler<CreateHostEventArgs> CreateHost;

        private void OnCreateHost(CreateHostEventArgs e)
        {
            if (CreateHost != null)
                CreateHost(this, e);
        }

        public event EventHandler<SetMenuEventArgs> SetMenu;

        private void OnSetMenu(SetMenuEventArgs e)
        {
            if (SetMenu != null)
                SetMenu(this, e);
        }

        public event EventHandler<SetMenuEventArgs> SetPopupMenu;

        private void OnSetPopupMenu(SetMenuEventArgs e)
        {
            if (SetPopupMenu != null)
                SetPopupMenu(this, e);
        }

        public event EventHandler<SetToolBarEventArgs> SetToolBar;

        private void OnSetToolBar(SetToolBarEventArgs e)
        {
            // Toolbar requests arriving before the main window exists are dropped without raising
            // the event.
            if (System.Windows.Application.Current.MainWindow == null)
                return;
            if (SetToolBar != null)
                SetToolBar(this, e);
        }

        public event EventHandler<CancelEventArgs> CloseAllChild;

        private void OnCloseAllChild(CancelEventArgs e)
        {
            if (CloseAllChild != null)
                CloseAllChild(this, e);
        }

        public event EventHandler<SetIdDomainEventArgs> SetIdDomain;

        private void OnSetIdDomain(SetIdDomainEventArgs e)
        {
            if (SetIdDomain != null)
                SetIdDomain(this, e);
        }

        public event EventHandler<GetServicesParameterEventArgs> GetServicesParameterEventArgs;

        private void OnGetServicesParameterEventArgs(GetServicesParameterEventArgs e)
        {
            if (GetServicesParameterEventArgs != null)
                GetServicesParameterEventArgs(this, e);
        }

        public event EventHandler<GetServicesParameterEventArgs> GetServicesConnectionStringEventArgs;

        private void OnGetServicesConnectionStringEventArgs(GetServicesParameterEventArgs e)
        {
            if (GetServicesConnectionStringEventArgs != null)
                GetServicesConnectionStringEventArgs(this, e);
        }

        public event EventHandler<GetCountryAndLanguageEventArgs> GetCountryAndLanguageEventArgs;

        private void OnGetCountryAndLanguageEventArgs(GetCountryAndLanguageEventArgs e)
        {
            if (GetCountryAndLanguageEventArgs != null)
                GetCountryAndLanguageEventArgs(this, e);
        }
        #endregion

        #region NativeApllication Delegate related
        internal event EventHandler PrepareApplicationTerminate;
        internal event EventHandler CheckApplicationTerminate;

        internal void OnCheckApplicationTerminate()
        {
            if (CheckApplicationTerminate != null)
                CheckApplicationTerminate(this, EventArgs.Empty);
        }

        public event EventHandler BeforeApplicationTerminate;
        
        internal void OnBeforeTerminate()
        {
            if (BeforeApplicationTerminate != null)
                BeforeApplicationTerminate(this, EventArgs.Empty);
        }

        /// <summary>
        /// Red from native world
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.ComponentModel.CallBackEventArgs"/> instance containing the event data.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        void _nativeApplicationObject_CallFromNativeWorld(object sender, CallBackEventArgs e)
        {
            #region CreateHost
            // Commands are matched by exact, case-sensitive string; the first match returns, and
            // any command not listed falls through to the ArgumentException at the end, so a new
            // native command needs its own branch here.
            if (e.Command == "CreateHost")
            {
                XmlSerializer xser = new XmlSerializer(typeof(CreateHostEventArgs));
                // The native side sends a serialized CreateHostEventArgs; after the handlers run,
                // the same object is serialized back into e.Result, so any field a handler sets
                // travels back to the native caller.
                CreateHostEventArgs ca = (CreateHostEventArgs)xser.Deserialize(new StringReader(e.Arguments));
                // DllName is overwritten with this module's DLL after deserialization, so a
                // DllName in the incoming XML never reaches the handlers.
                ca.DllName = _nativeApplicationObject.DllName;
                OnCreateHost(ca);
                StringBuilder sb = new StringBuilder();
                xser.Serialize(new StringWriter(sb, CultureInfo.InvariantCulture), ca);
                e.Result = sb.ToString();
                return;
            }
            #endregion

            #region SetMenu
            if (e.Command == "SetMenu")
            {
                OnSetMenu(new SetMenuEventArgs(e.Arguments));
                return;
            }
            #endregion

            #region SetPopupMenu
            if (e.Command == "SetPopupMenu")
            {
                OnSetPopupMenu(new SetMenuEventArgs(e.Arguments));
                return;
            }
            #endregion

            #region SetToolBar
            if (e.Command == "SetToolBar")
            {
                OnSetToolBar(new SetToolBarEventArgs(e.Arguments));
                return;
            }
            #endregion

            #region CloseAllChild
            if (e.Command == "CloseAllChild")
            {
                CancelEventArgs ca = new CancelEventArgs();
                OnCloseAllChild(ca);
                // The native caller reads "1" as "all children closed" and "0" as "cancelled";
                // CloseQuery and Close depend on this through their "0" check.
                if (ca.Cancel == false)
                {
                    e.Result = "1";
                    return;
                }
                else
                {
                    e.Result = "0";
                    return;
                }
            }
            #endregion

            #region CloseAllButCurrentForm
            if (e.Command == "CloseAllButCurrent")
            {
                // With no current form there is nothing to keep, so the result is "0", the same as
                // a failed close.
                if (UIManager.Instance.CurrentForm != null)
                {
                    if (UIManager.CloseAllButCurrentForm())
                    {
                        e.Result = "1";
                        return;
                    }
                    else
                    {
                        e.Result = "0";
                        return;
                    }
                }
                else
                {
                    e.Result = "0";
                    return;
                }
            }
            #endregion

            #region Help
            if (e.Command == "Help")
            {
                ApplicationCommands.Help.Execute(e.Arguments, System.Windows.Application.Current.MainWindow);
                return;
            }
            #endregion

            #region SetHelpFile
            if (e.Command == "SetHelpFile")
            {
                // An empty argument leaves the current help file unchanged.
                if (String.IsNullOrEmpty(e.Arguments) == false)
                   HelpProvider.HelpFile = e.Arguments;
                return;
            }
            #endregion

            #region SetDefaultHelpPage
            if (e.Command == "SetDefaultHelpPage")
            {
                if (String.IsNullOrEmpty(e.Arguments) == false)
                    HelpProvider.DefaultPage = e.Arguments;
                return;
            }
            #endregion

            #region Terminate
            if (e.Command == "Terminate")
            {
                // The flag is set before PrepareApplicationTerminate is raised, so handlers
                // already see that native termination has started.
                Lanlavik.Windows.ApplicationBase.NativeTerminateStarted = true;
                if (PrepareApplicationTerminate != null)
                    PrepareApplicationTerminate(this, EventArgs.Empty);
                return;
            }
            #endregion

            #region CreateManagedObject
            if (e.Command == "CreateManagedObject")
            {
                // Expected layout is assembly;type;connectorPointer;objectPointer. Fewer than four
                // parts throws IndexOutOfRangeException, and the pointers must parse as 32-bit
                // unsigned decimal values.
                string[] exploded = e.Arguments.Split(_parametersSeparator);
                InteropObject io = new InteropObject();
                io.NativeObjectConnectorPointer = Convert.ToUInt32(exploded[2], CultureInfo.InvariantCulture);
                io.NativeObjectPointer = new UIntPtr(Convert.ToUInt32(exploded[3], CultureInfo.InvariantCulture));
                io.DllName = _nativeApplicationObject.DllName;
                // The object is created from the assembly and type names sent by the native side;
                // a type that does not implement INativeAware throws below, after the
                // InteropObject has already been filled in.
                ObjectHandle handle = Activator.CreateInstance(exploded[0], exploded[1]);
                INativeAware aware = handle.Unwrap() as INativeAware;
                if (aware == null)
                    throw new ArgumentException("TypeName " + exploded[1] + " must implement INativeAware");
                aware.SetNativeWorldConnector(io);
                // Destroying clears the native pointer and unregisters the host, so the repository
                // drops the object when the native side goes away.
                io.Destroying += new EventHandler(NativeObjectDestroying);
                // The native caller gets back two strings: the new object's unique id and the
                // managed entry point it uses to call into this object.
                e.SetResult(new String[] { io.UniqueId.ToString(CultureInfo.InvariantCulture), InteropObjectRepository.Instance.NativeWorldToManagedObjectFunction.ToString() });
                return;
            }
            #endregion

            #region Destroy
            if (e.Command == "Destroy")
            {
                // For Destroy the sender is the InteropObject being destroyed, not the application
                // object; the pointer is zeroed before FreeNativeObject.
                InteropObject io = (InteropObject)sender;
                io.NativeObjectPointer = UIntPtr.Zero;
                io.FreeNativeObject();
                InteropObjectRepository.Instance.UnregisterNativeObjectHost(io);
                e.Result = String.Empty;
                return;
            }
            #endregion

            #region SetIdDomain
            if (e.Command == "SetIdDomain")
            {
                SetIdDomainEventArgs ca = new SetIdDomainEventArgs(int.Parse(e.Arguments, CultureInfo.InvariantCulture));
                OnSetIdDomain(ca);
                return;
            }
            #endregion

            #region GetServicesParameter
            if (e.Command == "GetServicesParameter")
            {
                GetServicesParameterEventArgs ca = new GetServicesParameterEventArgs(e.Arguments);
                OnGetServicesParameterEventArgs(ca);
                e.Result = ca.Value;
                return;
            }
            #endregion

            #region GetServicesConnectionString
            if (e.Command == "GetServicesConnectionString")
            {
                GetServicesParameterEventArgs ca = new GetServicesParameterEventArgs(e.Arguments);
                OnGetServicesConnectionStringEventArgs(ca);
                e.Result = ca.Value;
                return;
            }
            #endregion

            #region GetServicesConnectionStringForDbName
            if (e.Command == "GetServicesConnectionStringForDbName")
            {
                // The database name is optional: "id" alone gives a null name, while "id;name"
                // passes both. An empty Arguments string still gives one empty id.
                string[] parameters = e.Arguments.Split(_parametersSeparator);
                string dbId = parameters[0];
                string dbName = parameters.Length > 1 ? parameters[1] : null;
                GetServicesParameterEventArgs ca = new GetServicesParameterEventArgs(dbId, dbName);
                OnGetServicesConnectionStringEventArgs(ca);
                e.Result = ca.Value;
                return;
            }
            #endregion

            #region GetCountryAndLanguage
            if (e.Command == "GetCountryAndLanguage")
            {
                GetCountryAndLanguageEventArgs ca = new GetCountryAndLanguageEventArgs();
                OnGetCountryAndLanguageEventArgs(ca);
                e.SetResult(new String[] { ca.Country, ca.Language });
                return;
            }
            #endregion
            
            if (e.Command == "ChangeMouseMoveFilter")
            {
                // Only the exact string "0" turns mouse-move filtering off; any other argument,
                // including an empty one, turns it on.
                if (e.Arguments == "0")
                {
                    _filterMouseMove = false;
                    return;
                }
                else
                {
                    _filterMouseMove = true;
                    return;
                }                
            }

            // An unknown command throws back to the native caller instead of being ignored.
            throw new ArgumentException(e.Command + " is unknown");
        }

        private void NativeObjectDestroying(object sender, EventArgs e)
        {
            InteropObject io = (InteropObject)sender;
            io.NativeObjectPointer = UIntPtr.Zero;
            InteropObjectRepository.Instance.UnregisterNativeObjectHost(io);
        }
        #endregion

        #region Public Message Method
        /// <summary>
        /// Application model changed
        /// </summary>
        /// <param name="applicationModel">The application model.</param>
        public void ApplicationModelChanged(string applicationModel)
        {
            _nativeApplicationObject.ExecuteToNativeWorld("ApplicationModelChanged", applicationModel);
        }

        /// <summary>
        /// Sets the type of the current form.
        /// </summary>
        /// <param name="currentFormType">Type of the current form.</param>
        public void SetCurrentFormType(string currentFormType)
        {
            _nativeApplicationObject.ExecuteToNativeWorld("SetCurrentFormType", currentFormType);
        }

        /// <summary>
        /// Id Domain has changed
        /// </summary>
        /// <param name="idDomain">Id Domain</param>
        public void IdDomainChanged(int idDomain)
        {
            _nativeApplicationObject.ExecuteToNativeWorld("IdDomainChanged", idDomain.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Problems're in remote client module or not.
        /// </summary>
        /// <param name="isRemoting"></param>
        public void SetIsRemoting(bool isRemoting)
        {
            string strIsRemoting = isRemoting ? "1" : "0";
            _nativeApplicationObject.ExecuteToNativeWorld("SetIsRemoting", strIsRemoting);
        }

        /// <summary>
        /// Sets the type of the identification.
        /// </summary>
        /// <param name="identificationKind">Kind of the identification.</param>
        public void SetIdentificationKind(IdentificationKind identificationKind)
        {
            // The enum name, not its number, is sent; a value with no defined name gives null.
            string strIdentificationKind = Enum.GetName(typeof(IdentificationKind), identificationKind);
            _nativeApplicationObject.ExecuteToNativeWorld("SetIdentificationKind", strIdentificationKind);
        }

        /// <summary>
        /// Sets the name of the application.
        /// </summary>
        /// <param name="applicationName">Name of the application.</param>
        public void SetApplicationName(string applicationName)
        {
            _nativeApplicationObject.ExecuteToNativeWorld("SetApplicationName", applicationName);
        }

        /// <summary>
        /// Sets employee machine
        /// </summary>
        /// <param name="isEmployeeMachine"></param>
        public void SetIsEmployeeMachine(bool isEmployeeMachine)
        {
            string strIsEmployeeMachine = isEmployeeMachine ? "1" : "0";
            _nativeApplicationObject.ExecuteToNativeWorld("SetIsEmployeeMachine", strIsEmployeeMachine);
        }

        /// <summary>
        /// Sets the client id.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        public void SetClientId(string clientId)
        {
            _nativeApplicationObject.ExecuteToNativeWorld("SetClientId", clientId);
        }

		/// <summary>
        /// Sets the state of date peremption.
        /// </summary>
        /// <param name="datePeremp">The state of the peremption date.</param>
        public void SetStatePeremption(DatePeremp datePeremp)
        {
            // As above, the member name (e.g. "DP_Expired") is sent, so renaming members changes
            // what the native side receives.
            string strDatePeremp = Enum.GetName(typeof(DatePeremp), datePeremp);
            _nativeApplicationObject.ExecuteToNativeWorld("SetStatePeremption", strDatePeremp);
        }
        #endregion

		public enum DatePeremp : int
		{
			[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
			[EnumMember]
			DP_Valid = 0,
			[EnumMember]
			[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
			DP_Nearexpire = 1,
			[EnumMember]
			[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
			DP_Expired = 2
		}
	}

    #endregion
}
