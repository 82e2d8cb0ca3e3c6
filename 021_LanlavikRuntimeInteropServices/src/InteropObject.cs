using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Runtime.InteropServices.Data;
using Lanlavik.Runtime.InteropServices.Serialization;

namespace Lanlavik.Runtime.InteropServices
{
    /// <summary>
    ///	Constitue une passerelle (proxy) vers un object .NET distant instancié dans la dll .NET Win32 .
    /// </summary>
    /// <remarks>
    ///	<para>
    ///	C'est le pont qui est utilise pour appeler un object .NET distant.
    ///	Il agit comme le pont entre le message pump du Nativ World et l'application .NET dans la Win32 Dll.
    ///	</para>
    ///	<para>
    ///	Cet objet ne doit pas être instancie directement depuis l'application native mais via @Lanlavik.Runtime.InteropServices.DynamicImportDllInterop.CreateNativeObject
    ///	</para>
    /// </remarks>
    public class InteropObject : DisposableBase, INativeWorldConnector
    {
        /// <summary>
        /// Désinstancie en natif avant de passer dans  @DisposableBase.DisposeUnmanagedResources
        /// </summary>
        internal void FreeNativeObject()
        {
            // Delegates to the override below, so the native release, repository unregistration
            // and handler detachment all happen there; calling it twice does nothing because the
            // first call zeroes the native pointer.
            DisposeUnmanagedResources();
        }

        /// <summary>
        ///	@DisposableBase.DisposeUnmanagedResources
        /// </summary>
        protected override void DisposeUnmanagedResources()
        {

            //si le connecteur est libere, on ne peut plus rien faire avec en natif
            if (_dllInterop != null && _dllInterop.FreeNativeObject != null && _nativeObjectPointer != UIntPtr.Zero)
            {
                // The pointer is copied and the field zeroed before the native free, so a
                // destruction callback arriving during FreeNativeObject sees a zero pointer and
                // skips this block instead of freeing the same object twice.
                UIntPtr ptr;
                //On met tout de suite _nativeObjectPointer a null pour comme ca on sera plus jamais re-entrant
                ptr = _nativeObjectPointer;
                _nativeObjectPointer = UIntPtr.Zero;
                // Check is applied to the native return code; if it throws, the repository
                // unregistration and handler removal below are skipped while the pointer is
                // already zero.
                _dllInterop.Check(_dllInterop.FreeNativeObject(ptr));
                InteropObjectRepository.Instance.UnregisterNativeObjectHost(this);
                // Every subscriber is removed one by one, so handlers from the application no
                // longer hold this bridge alive and cannot be raised after the native object is
                // gone.
                if (Destroying != null)
                {
                    foreach (Delegate d in this.Destroying.GetInvocationList())
                    {
                        EventHandler feventHandler = (EventHandler)d;
                        this.Destroying -= feventHandler;
                    }
                }
                if (this.CallFromNativeWorld != null)
                {
                    foreach (Delegate d in this.CallFromNativeWorld.GetInvocationList())
                    {
                        EventHandler<CallBackEventArgs> fEventHandler = (EventHandler<CallBackEventArgs>)d;
                        this.CallFromNativeWorld -= fEventHandler;
                    }
                }

                // Only the object whose id is 1 drops its reference to the DLL wrapper; any other
                // id keeps _dllInterop, so later calls still find the connector.
                if (_uniqueId == (uint)1)            //evite que des unloading interops resettent l'objet
                    _dllInterop = null;          //normalement plus besoin de cette dll?
            }

            // The base cleanup always runs, even when the guard above skipped the native release
            // because the DLL was never loaded or the pointer was already zero.
            base.DisposeUnmanagedResources();
        }

        private UIntPtr _nativeObjectPointer = UIntPtr.Zero;
        /// <summary>
        /// Reading the id loads the DLL, registers this object and creates the native object on
        /// first access, so a plain read has those side effects.
        /// </summary>
        internal uint UniqueId
        {
            get
            {
                if (_dllInterop == null)
                    getDllInterop();
                return _uniqueId;
            }
        }

        private uint _uniqueId;

        private string _dllName;
        private DynamicImportDllInterop _dllInterop;

        private string _typeName;

        private uint _nativeObjectConnectorPointer;

        #region private

        /// <summary>
        /// Lazy initialization: the DLL wrapper is resolved from _dllName, this object is
        /// registered to receive an id, and the native object is created with that id and the
        /// repository callback. DllName and TypeName must be set before the first call.
        /// </summary>
        private DynamicImportDllInterop getDllInterop()
        {
            //On évite de recharger inutilement la DLL
            if (_dllInterop == null)
            {
                _dllInterop = DllInterop.GetByDllName(_dllName);
                // The id is obtained before CreateNativeObject because the native side receives it
                // and uses it to route callbacks through NativeWorldToManagedObjectFunction.
                _uniqueId = InteropObjectRepository.Instance.RegisterNativeObjectHost(this);

                // Skipped when a native pointer was already assigned through NativeObjectPointer,
                // so an existing native object is not created a second time.
                if (_nativeObjectPointer == UIntPtr.Zero)
                {
                    // Both the connector and the object pointer are written back by reference; the
                    // connector is used for commands and window messages, the object pointer for
                    // freeing and for fetching the control's HWND.
                    _dllInterop.Check(_dllInterop.CreateNativeObject(_typeName, _uniqueId, InteropObjectRepository.Instance.NativeWorldToManagedObjectFunction, ref _nativeObjectConnectorPointer, ref _nativeObjectPointer));
                }

            }
            return _dllInterop;
        }
        #endregion


        /// <summary>
        /// Charge la DLL Win32 permettant d'instancier l'objet .NET distant
        /// et instancie l'objet distant.
        /// </summary>
        public void Load()
        {
            // Calling Load again after success does nothing, because getDllInterop returns early
            // once _dllInterop is set.
            this.getDllInterop();
        }

        /// <summary>
        /// Nom de la dll .NET Win32 où doit être instancié l'objet
        /// </summary>
        public string DllName
        {
            get { return _dllName; }
            set { _dllName = value; }
        }

        /// <summary>
        /// Reference .NET (namespace qualified) du type d'objet à importer coté .NET Win32
        /// </summary>
        public string TypeName
        {
            get { return _typeName; }
            set { _typeName = value; }
        }


        /// <summary>
        ///	Pointeur .NET Win32 vers l'objet competent pour gerer les messages entre les deux mondes
        /// </summary>
        internal UInt32 NativeObjectConnectorPointer
        {
            get { return _nativeObjectConnectorPointer; }
            set { _nativeObjectConnectorPointer = value; }
        }

        /// <summary>
        ///	Pointeur .NET Win32 vers l'objet distant administre Interops (@Lanlavik.Runtime.InteropServices.INativeObjectHost )
        /// </summary>
        internal UIntPtr NativeObjectPointer
        {
            get { return _nativeObjectPointer; }
            set { _nativeObjectPointer = value; }
        }

        /// <summary>
        /// Permet d'exécuter une commande depuis .NET
        /// </summary>
        /// <remarks>
        /// Appelle l'objet .NET distant par appel successif des fonctions
        /// des natives wrappers dans les dll respectives de l'UI et .NET .
        /// </remarks>
        /// <param name="command">La commande à passer (etre compatible avec le coté réceptioniste)</param>
        /// <param name="arguments">Arguments propres à la commande</param>
        public void ExecuteToNativeWorld(String command, String arguments)
        {
            String result = String.Empty;
            ExecuteToNativeWorld(command, arguments, ref result);
        }

        /// <summary>
        /// Transmet un message Win32 du monde managé au monde natif
        /// Utilisation originelle : transmettre les messages WM_MOUSEMOVE pour permettre la transmission du hint du TextBox bilingue
        /// </summary>
        public void ExecuteWin32MsgToNativeWorld(IntPtr hwnd, Int32 message, IntPtr lParam, IntPtr wParam, ref Int32 handled)
        {
            // Sent only when the DLL is loaded and exports this entry point; otherwise the message
            // is dropped and handled keeps its incoming value.
            if (_dllInterop != null && _dllInterop.Win32MsgManagedWorldToNativeObject != null)
            {
                _dllInterop.Check(_dllInterop.Win32MsgManagedWorldToNativeObject(this._nativeObjectConnectorPointer,
                                                                                 hwnd, message, lParam, wParam, ref handled));
            }
        }

        /// <summary>
        /// Permet d'exécuter une commande depuis .NET
        /// </summary>
        /// <remarks>
        /// Appelle l'objet .NET distant par appel successif des fonctions
        /// des natives wrappers dans les dll respectives de l'UI et .NET .
        /// </remarks>
        /// <param name="command">La commande à passer (etre compatible avec le coté réceptioniste)</param>
        /// <param name="arguments">Arguments propres à la commande</param>
        /// <param name="result">Resultat de la commande</param>
        public void ExecuteToNativeWorld(String command, String arguments, ref String result)
        {
            String stringBusinessResult = String.Empty;
            String outBusinessResult = String.Empty;
            ExecuteToNativeWorld(command, arguments, stringBusinessResult, ref result, ref outBusinessResult);
        }

        /// <summary>
        /// Permet d'exécuter une commande depuis .NET
        /// </summary>
        /// <remarks>
        /// Appelle l'objet .NET distant par appel successif des fonctions
        /// des natives wrappers dans les dll respectives de l'UI et .NET .
        /// </remarks>
        /// <param name="command">La commande à passer (etre compatible avec le coté réceptioniste)</param>
        /// <param name="arguments">Arguments propres à la commande</param>
        /// <param name="result">Resultat de la commande</param>
        public void ExecuteToNativeWorld(String command, String arguments, ref String result, out Object businessResult)
        {
            // An empty outgoing business result is sent; only the returned XML is used.
            String stringBusinessResult = String.Empty;
            String outBusinessResult = String.Empty;
            ExecuteToNativeWorld(command, arguments, stringBusinessResult, ref result, ref outBusinessResult);
            // An empty reply yields a new BusinessResult rather than null, so callers always
            // receive an object.
            if (outBusinessResult != String.Empty)
            {
                // The SOAP text is turned into UTF-8 bytes to feed the deserializer; it is then
                // converted from the interop shape to the business shape.
                MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(outBusinessResult));
                InteropBusinessResult iResult;
                SoapFormater.Deserialize(stream, out iResult);
                businessResult = InteropBusinessResultConvertor.ConvertToBR(iResult);
            }
            else
            {
                businessResult = new BusinessResult();
            }
        }

        /// <summary>
        /// Permet d'exécuter une commande depuis .NET
        /// </summary>
        /// <remarks>
        /// Appelle l'objet .NET distant par appel successif des fonctions
        /// des natives wrappers dans les dll respectives de l'UI et .NET .
        /// </remarks>
        /// <param name="command">La commande à passer (etre compatible avec le coté réceptioniste)</param>
        /// <param name="arguments">Arguments propres à la commande</param>
        /// <param name="inBusinessResult">Résultat métier transmis vers le monde natif sous forme sérialisée XML</param>
        /// <param name="result">Résultat de la commande</param>
        /// <param name="outBusinessResult">Résultat métier provenant du monde natif sous forme sérialisée XML</param>
        public void ExecuteToNativeWorld(String command, String arguments, String inBusinessResult, ref String result, ref String outBusinessResult)
        {
            // Both pointers start at zero, so if the DLL is not loaded, PtrToString and FreeString
            // receive zero and the call returns without contacting the native side.
            IntPtr resultPointer = IntPtr.Zero;
            IntPtr outBusinessResultPointer = IntPtr.Zero;

            Trace.WriteLine("ExecuteToNativeWorld (.Net); " + command);
            try
            {
                // When Load was never called, the command is silently not sent and the results
                // come from zero pointers.
                if (_dllInterop != null)
                {
                    _dllInterop.Check(_dllInterop.ManagedWorldToNativeObject(this._nativeObjectConnectorPointer,
                                                                            command, arguments, inBusinessResult,
                                                                            ref resultPointer, ref outBusinessResultPointer));
                }
                // The strings are copied into managed memory before the finally block releases the
                // native buffers; the order must stay copy first, then free.
                result = DynamicImportDllInterop.PtrToString(resultPointer);
                outBusinessResult = DynamicImportDllInterop.PtrToString(outBusinessResultPointer);
            }
            finally
            {
                // Frees run even if Check throws, so native buffers returned by the call are not
                // leaked.
                DynamicImportDllInterop.FreeString(resultPointer);
                DynamicImportDllInterop.FreeString(outBusinessResultPointer);
            }

            //Le système de pompage des messages ne fonctionne pas.
            //L'officiel Win32 mets à jour l'état CurrentThreadExcecutingInNativeDll aurait dû se charger de ca.
            //Ce mécanisme ne fonctionne pas bien pour l'instant et c'est un hack provisoire.
            if (NativeFormManagers.Active)
            {
                // After every command the native application is asked whether it should terminate,
                // because that notice is not otherwise delivered while control is inside the DLL.
                NativeFormManagers.DelphiDll.OnCheckApplicationTerminate();
            }
        }

        /// <summary>
        /// Returns the HWND of the wrapped native control
        /// </summary>
        /// <param name="parentHandle">Owner HWND</param>
        /// <returns>Handle</returns>
        internal IntPtr GetHwndOfNativeControl(IntPtr parentHandle)
        {
            IntPtr handle = IntPtr.Zero;

            // Requires a loaded DLL; unlike the command methods, there is no null check here.
            _dllInterop.Check(_dllInterop.GetHwndOfNativeControl(_nativeObjectPointer, parentHandle, ref handle));
            return handle;
        }

        /// <summary>
        /// Entry point for callbacks routed from the repository. The Destroy command tears the
        /// bridge down; any other command is raised as CallFromNativeWorld, and a business result
        /// set by a handler is returned serialized in outBusinessResult.
        /// </summary>
        internal string OnCallFromNativeWorld(String command, String argument, ref IntPtr outBusinessResult)
        {
            // Destroy is handled as teardown only when someone listens to Destroying; without
            // listeners the native pointer is zeroed, since the native object is going away,
            // and the command falls through to CallFromNativeWorld like any command.
            if (this.Destroying == null && command == InteropCmds.Destroy)
                this.NativeObjectPointer = UIntPtr.Zero;
            if (this.Destroying != null && command == InteropCmds.Destroy)
            {
                // Listeners are notified before the pointer is cleared and handlers are detached,
                // so they can still read the bridge's state.
                this.Destroying(this, EventArgs.Empty);
                // The native side is already destroying itself, so the pointer is zeroed first and
                // FreeNativeObject then skips the native free.
                this.NativeObjectPointer = UIntPtr.Zero;
                FreeNativeObject();
                InteropObjectRepository.Instance.UnregisterNativeObjectHost(this);
                if (Destroying != null)
                {
                    foreach (Delegate d in this.Destroying.GetInvocationList())
                    {
                        EventHandler feventHandler = (EventHandler)d;
                        this.Destroying -= feventHandler;
                    }
                }
                if (this.CallFromNativeWorld != null)
                {
                    foreach (Delegate d in this.CallFromNativeWorld.GetInvocationList())
                    {
                        EventHandler<CallBackEventArgs> fEventHandler = (EventHandler<CallBackEventArgs>)d;
                        DisposableBase db;
                        // Handler targets that are DisposableBase are disposed after being
                        // detached, so views tied to this bridge are torn down with it.
                        db = fEventHandler.Target as DisposableBase;
                        this.CallFromNativeWorld -= fEventHandler;
                        if (db != null)
                        {
                            db.Dispose();
                        }
                    }
                }
                return string.Empty;

            }
            if (CallFromNativeWorld != null)
            {
                var arguments = new CallBackEventArgs(command, argument);
                CallFromNativeWorld(this, arguments);
                // A handler supplies a business result by setting it on the event arguments; it is
                // serialized to SOAP and placed in ANSI global memory for the native side to read.
                if (arguments.BusinessResult != null)
                {

                    BusinessResult businessResult = arguments.BusinessResult as BusinessResult;
                    Lanlavik.Runtime.InteropServices.Data.InteropBusinessResult pResult = InteropBusinessResultConvertor.ConvertToInteropBR(businessResult);
                    MemoryStream stream = new MemoryStream();
                    // The pointer comes from StringToHGlobalAnsi, so whoever receives it must free
                    // it with the matching HGlobal release.
                    outBusinessResult = Marshal.StringToHGlobalAnsi(SoapFormater.Serialize(pResult));
                }
                return arguments.Result;
            }
            
            // Without subscribers, every command, including unhandled Destroy, returns an empty
            // string.
            return String.Empty;
        }

        /// <summary>
        ///	Évènement déclenché par le coté .NET Win32 dll à l'intention du consommateur applicatif .NET objet distant
        /// </summary>
        public event EventHandler<CallBackEventArgs> CallFromNativeWorld;

        /// <summary>
        ///	Notification of the native destruction
        /// </summary>
        public event EventHandler Destroying;
    }
}
