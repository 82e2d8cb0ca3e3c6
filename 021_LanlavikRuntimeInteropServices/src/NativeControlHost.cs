using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows;
using System.Windows.Input;
using System.Security.Permissions;

namespace Lanlavik.Runtime.InteropServices
{
    /// <summary>
    /// Contrôle hôte des contrôle natifs
    /// </summary>
    public sealed class NativeControlHost : HwndHost, IKeyboardInputSink
    {
        // Messages traités par l'hôte
        private const int WM_SETFOCUS = 0x0007;
        private const int WM_ACTIVATEAPP = 0x001C;
        private const int WM_MOUSEACTIVATE = 0x0021;
        private const int WM_CHILDACTIVATE = 0x0022;
        private const int WM_GETOBJECT = 0x003D;
        private const int WM_KEYFIRST = 0x0100;
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_SYSKEYUP = 0x0105;
        private const int WM_SYSCHAR = 0x0106;
        private const int WM_SYSDEADCHAR = 0x0107;
        private const int WM_KEYLAST = 0x0108;
        private const int WM_HOSTKILLFOCUS = 0x0565;
        private const int WM_FINALMOUSEACTIVATE = 0x0567;
        private const int WM_HASFOCUS = 0xBC00;
        private const int MA_ACTIVATE = 1;

        private InteropObject _nativeObjectHost;
        private ActivateWindowListener _activateWindowListener;
        private IntPtr _focusedChild;

        /// <summary>
        /// Constructeur
        /// </summary>
        public NativeControlHost()
        {
            _nativeObjectHost = new InteropObject();
            // Native callbacks and destruction are relayed through the host's own events, with
            // this host as the sender.
            _nativeObjectHost.CallFromNativeWorld += new EventHandler<Lanlavik.ComponentModel.CallBackEventArgs>(_nativeObject_CallFromNativeWorld);
            _nativeObjectHost.Destroying += new EventHandler(_nativeObject_Destroying);
        }

        /// <summary>
        /// Assembly abritant le contrôle natif à hébergeur
        /// </summary>
        public String DllName
        {
            get { return _nativeObjectHost.DllName; }
            set { _nativeObjectHost.DllName = value; }
        }

        /// <summary>
        /// Nom de la classe implémentant le contrôle natíf
        /// </summary>
        public String TypeName
        {
            get { return _nativeObjectHost.TypeName; }
            set { _nativeObjectHost.TypeName = value; }
        }

        /// <summary>
        /// Pointeur du connecteur du contrôle natif
        /// </summary>
        public uint NativeObjectConnectorPointer
        {
            get { return _nativeObjectHost.NativeObjectConnectorPointer; }
            set { _nativeObjectHost.NativeObjectConnectorPointer = value; }
        }

        /// <summary>
        /// Pointeur du contrôle natif
        /// </summary>
        public UIntPtr NativeObjectPointer
        {
            get { return _nativeObjectHost.NativeObjectPointer; }
            set { _nativeObjectHost.NativeObjectPointer = value; }
        }

        /// <summary>
        /// Identifiant unique du contrôle natif
        /// </summary>
        public uint NativeObjectHostUniqueId
        {
            get { return _nativeObjectHost.UniqueId; }
        }

        /// <summary>
        /// Exécution synchrone d'une commande sur le contrôle natif
        /// </summary>
        /// <param name="command">Commande</param>
        /// <param name="arguments">Arguments</param>
        /// <param name="result">Résultat</param>
        public void ExecuteToNativeWorld(String command, String arguments, ref String result)
        {
            _nativeObjectHost.ExecuteToNativeWorld(command, arguments, ref result);
        }

        private void _nativeObject_CallFromNativeWorld(object sender, Lanlavik.ComponentModel.CallBackEventArgs e)
        {
            // Nothing is raised when no handler is subscribed.
            if (CallFromNativeWorld != null)
            {
                CallFromNativeWorld(this, e);
            }
        }

        private void _nativeObject_Destroying(object sender, EventArgs e)
        {
            if (Destroying != null)
            {
                Destroying(this, e);
            }
        }

        /// <summary>
        /// Event de callback depuis le contrôle natif
        /// </summary>
        public event EventHandler<Lanlavik.ComponentModel.CallBackEventArgs> CallFromNativeWorld;

        /// <summary>
        /// Event destoy du contrôle natif
        /// </summary>
        public event EventHandler Destroying;

        #region IKeyboardInputSink interface


        //
        // Summary:
        //     Obtient le premier conteneur d'étendue de focus parmi l'élément et ses parents.
        //
        // Returns:
        //     Le conteneur d'étendue de focus, ou null si aucun n'est trouvé.
        static DependencyObject GetFocusScopeForElement(DependencyObject element)
        {
            // Walks the visual parents and returns the first focus scope found, the element itself
            // included, or null once the root is passed.
            while (element != null)
            {
                if (FocusManager.GetIsFocusScope(element))
                {
                    break;
                }
                element = System.Windows.Media.VisualTreeHelper.GetParent(element);
            }
            return element;
        }

        /// <summary>
        /// Traite les messages de focus et d'activation de la fenêtre hébergée.
        /// </summary>
        protected override IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam,
                                          IntPtr lParam, ref bool handled)
        {
            IntPtr result = IntPtr.Zero;

            switch (msg)
            {
                case WM_CHILDACTIVATE:
                    HandleChildActivate();
                    break;

                // Respond to this message by assigning focus to
                // the HwndHost child.
                case WM_FINALMOUSEACTIVATE:
                    // wParam holds this.Handle, as posted from the WM_MOUSEACTIVATE branch.
                    NativeMethods.SetFocus(wParam);
                    handled = true;
                    result = IntPtr.Zero;
                    break;

                case WM_SETFOCUS:
                    NotifyFocusWithinHost();
                    result = IntPtr.Zero;
                    break;

                // When focus is outside the host, give the WPF focus to the
                // host and post a message that moves the native focus into it.
                case WM_MOUSEACTIVATE:
                    IntPtr focusHwnd = NativeMethods.GetFocus();

                    if (focusHwnd != IntPtr.Zero)
                    {
                        // No work required if the host already has focus
                        if (focusHwnd != this.Handle
                            && !NativeMethods.IsChild(this.Handle, focusHwnd))
                        {
                            NotifyFocusWithinHost();

                            // This will detect whether the focus change has been
                            // overridden; if the native focus did not move, the
                            // host takes it later.
                            if (focusHwnd == NativeMethods.GetFocus())
                            {
                                NativeMethods.PostMessage(
                                    this.Handle,
                                    WM_FINALMOUSEACTIVATE,
                                    this.Handle,
                                    IntPtr.Zero);
                            }
                        }
                    }
                    else
                    {
                        NotifyFocusWithinHost();
                    }
                    // MA_ACTIVATE lets the click activate the window and still reach the control,
                    // instead of being discarded.
                    handled = true;
                    result = (IntPtr)MA_ACTIVATE;
                    break;

                // Marked handled with a zero result, so accessibility queries never reach the
                // default processing.
                case WM_GETOBJECT:
                    handled = true;
                    result = IntPtr.Zero;
                    break;

            }
            // Messages not handled above, including WM_SETFOCUS, which leaves handled unchanged,
            // fall through to the base HwndHost.
            if (!handled)
            {
                result = base.WndProc(hwnd, msg, wParam, lParam, ref handled);
            }

            return result;
        }

        /// <summary>
        /// Handles parent window ativation.
        /// </summary>
        private void HandleChildActivate()
        {
        }

        //
        // Summary:
        //     Mémorise la fenêtre native focalisée lors de la désactivation de l'application
        //     et lui redonne le focus lors de sa réactivation.
        internal void NotifyActivateApp(bool isActive)
        {
            // On reactivation, focus goes back to the window remembered at deactivation. The call
            // is deferred through the dispatcher because focus set while activation is still in
            // progress may not hold. The field is then cleared, so each saved focus is restored
            // only once.
            if (isActive)
            {
                if (_focusedChild != IntPtr.Zero)
                {
                    // Call this method at a bit later time when we're really activate.
                    Dispatcher.BeginInvoke(new Action(delegate
                    {
                        NativeMethods.SetFocus(_focusedChild);
                        _focusedChild = IntPtr.Zero;
                    }));
                }
            }
            else
            {
                // On deactivation, the focused window is remembered only if it is the host or one
                // of its descendants.
                IntPtr sourceHwnd = NativeMethods.GetFocus();
                if (sourceHwnd == Handle || NativeMethods.IsChild(Handle, sourceHwnd))
                {
                    _focusedChild = sourceHwnd;
                }
            }
        }

        /// <summary>
        /// Gives the WPF focus to this host within its focus scope.
        /// (See WM_SETFOCUS and WM_MOUSEACTIVATE handling in WndProc()).
        /// </summary>
        private void NotifyFocusWithinHost()
        {
            // Without a focus scope among its ancestors, the host does not claim logical focus and
            // the current form is left unchanged.
            DependencyObject focusScope = GetFocusScopeForElement(this);
            if (focusScope != null)
            {
                //si on trouve un conteneur parent on prend le focus
                //si l'hôte est dans un formulaire, ce formulaire devient le formulaire courant
                Lanlavik.Windows.UIFormBase uiform = this.Parent as Lanlavik.Windows.UIFormBase;
                // Only a direct parent of type UIFormBase becomes the current form; deeper
                // ancestors are not searched.
                if (uiform != null)
                {
                    Lanlavik.Windows.Host.UIManager.Instance.CurrentForm = uiform;
                }

                FocusManager.SetFocusedElement(focusScope, this);
            }
        }

        /// <summary>
        /// Sets focus into the HwndHost child.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        bool IKeyboardInputSink.TabInto(TraversalRequest request)
        {
            NativeMethods.SetFocus(this.Handle);
            return true;
        }

        private bool _inTranslateAccelerator = false;

        /// <summary>
        /// Implementation of IKeyboardInputSink.TranslateAccelerator.
        /// </summary>
        /// <SecurityNote>
        ///   Critical - this calls a critical method SendMessage
        /// </SecurityNote>
        /// 
        [UIPermissionAttribute(SecurityAction.LinkDemand, Unrestricted = true)]
        bool IKeyboardInputSink.TranslateAccelerator(ref MSG msg,
                                                     ModifierKeys modifiers)
        {
            // Guards against reentrancy, since the SendMessage calls below can route the same key
            // back into this method; a nested call returns false so it is not translated twice.
            if (_inTranslateAccelerator)
            {
                return false;
            }
            try
            {
                _inTranslateAccelerator = true;

                // Only key messages from WM_KEYFIRST to WM_KEYLAST are considered. System key
                // messages return false so that Alt combinations and menu keys stay with the
                // hosting UI.
                if (msg.message >= WM_KEYFIRST &&
                    msg.message <= WM_KEYLAST)
                {
                    if (msg.message == WM_SYSKEYDOWN ||
                        msg.message == WM_SYSKEYUP ||
                        msg.message == WM_SYSCHAR ||
                        msg.message == WM_SYSDEADCHAR)
                    {
                        return false;
                    }
                    if (msg.message == WM_KEYDOWN ||
                        msg.message == WM_KEYUP)
                    {
                        IntPtr wParam = msg.wParam;

                        // continue only for Tab, Home, End or a function key
                        if (wParam.ToInt32() != KeyInterop.VirtualKeyFromKey(Key.Tab)
                            && wParam.ToInt32() != KeyInterop.VirtualKeyFromKey(Key.Home)
                            && wParam.ToInt32() != KeyInterop.VirtualKeyFromKey(Key.End)
                            && (wParam.ToInt32() < KeyInterop.VirtualKeyFromKey(Key.F1)
                                || msg.wParam.ToInt32() > KeyInterop.VirtualKeyFromKey(Key.F24)))
                        {
                            return false;
                        }

                        // Asks the native window whether its control has focus, using a private
                        // message computed from WM_HASFOCUS plus the key message, for example
                        // 0xBC00 + 0x0100 = 0xBD00 for WM_KEYDOWN. A zero reply means the key was
                        // not consumed, so the original message is sent on directly and still
                        // reported as handled.
                        if (NativeMethods.SendMessage(
                                msg.hwnd,
                                WM_HASFOCUS + msg.message,
                                msg.wParam,
                                msg.lParam) == IntPtr.Zero)
                        {
                            NativeMethods.SendMessage(
                                msg.hwnd,
                                msg.message,
                                msg.wParam,
                                msg.lParam);
                            return true;
                        }
                        // Control had focus and is done handling the key
                        else
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            finally
            {
                _inTranslateAccelerator = false;
            }

        }

        #endregion





        /// <summary>
        /// Called to create the child HWND for this control.
        /// </summary>
        /// <param name="hwndParent">HWND wrapper of the parent window.</param> 
        protected override HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            // The native control creates its own window; its handle is returned.

            IntPtr hwnd = _nativeObjectHost.GetHwndOfNativeControl(hwndParent.Handle);
            // Windows Forms interop is enabled here for each window built, and disabled again in
            // DestroyWindowCore, so each build is paired with one teardown.
            NativeApplication.EnableWindowsFormsInterop();


            // Add an activate listener and attach it to the parent
            _activateWindowListener = new ActivateWindowListener(this);
            _activateWindowListener.AssignHandle(hwndParent.Handle);

            return new HandleRef(this, hwnd);
        }


        #region OnGotFocus

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);

            NativeMethods.SetFocus(this.Handle);

            e.Handled = true;
        }
        #endregion
        #region OnGotKeyboardFocus

        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);

            // OldFocus is null when focus arrives from outside WPF, in which case the native
            // window is assumed to have set focus itself and the call is skipped.
            if (e.OldFocus != null)
            {
                // Note: this is where the actual focus per the WPF FocusManager changes.  For the 
                // HwndHost, we must give the keyboard focus to the Hwnd child.
                NativeMethods.SetFocus(this.Handle);
            }

            e.Handled = true;
        }

        #endregion

        #region OnLostKeyboardFocus

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);

            bool isKeyboardMessage = false;

            // The loss of focus is passed to the thread message filter as a synthetic
            // WM_HOSTKILLFOCUS aimed at the host window; the event is marked handled only if the
            // filter treats it as keyboard input.
            MSG msg = new MSG();
            msg.hwnd = this.Handle;
            msg.message = WM_HOSTKILLFOCUS;
            msg.lParam = IntPtr.Zero;
            msg.wParam = IntPtr.Zero;

            NativeApplication.ThreadMessageFilter(ref msg, ref isKeyboardMessage);

            e.Handled = isKeyboardMessage;
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            try
            {
                base.Dispose(disposing);
            }
            finally
            {
                if (disposing)
                {
                    if (_activateWindowListener != null)
                    {
                        ((IDisposable)_activateWindowListener).Dispose();
                        _activateWindowListener = null;
                    }
                    if (_nativeObjectHost != null)
                    {
                        _nativeObjectHost.Dispose();
                        _nativeObjectHost = null;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Destroth hwnd
        /// </summary>
        /// <param name="hwnd"></param>
        protected override void DestroyWindowCore(HandleRef hwnd)
        {
            // Interop is disabled before the native object is freed, mirroring the order used in
            // BuildWindowCore.
            NativeApplication.DisableWindowsFormsInterop();
            _nativeObjectHost.FreeNativeObject();
        }

        /// <summary>
        /// Class to listen WM_ACTIVATEAPP on the parent window
        /// </summary>
        private class ActivateWindowListener : System.Windows.Forms.NativeWindow, IDisposable
        {
            private NativeControlHost _host;
            public ActivateWindowListener(NativeControlHost host)
            {
                _host = host;
            }

            public void Dispose()
            {
                // Only detaches from the parent window; the parent window itself is not destroyed.
                ReleaseHandle();
            }

            protected override void WndProc(ref System.Windows.Forms.Message m)
            {
                bool handled = false;
                switch (m.Msg)
                {
                    case WM_ACTIVATEAPP:
                        IntPtr focusedHwnd = NativeMethods.GetFocus();
                        // The host is told of every activation, and of a deactivation only when the
                        // focused window is the host or one of its descendants. A wParam other than
                        // zero means the application is becoming active.
                        if (m.WParam != IntPtr.Zero || focusedHwnd == _host.Handle
                            || NativeMethods.IsChild(_host.Handle, focusedHwnd))
                        {
                            _host.NotifyActivateApp(m.WParam != IntPtr.Zero);
                        }
                        break;

                    default:
                        handled = false;

                        break;
                }
                if (!handled)
                {
                    base.WndProc(ref m);
                }
            }
        }





    }
}
