/*
 * Wraps one native library that exposes exports for creating native objects, passing commands and
 * Win32 messages to them, fetching their window handles, freeing them, reporting the last native
 * exception, and initializing and finalizing the library. LoadFunctions binds each export to a
 * typed delegate, and the optional CanHandleUnicode export decides whether strings use wide or
 * ANSI marshalling. Native calls return an int status, and Check turns a non-zero status into a
 * managed exception built from the XML that GetLastException returns. FreeLibrary finalizes the
 * library on the WPF dispatcher and clears the native object hosts before unloading.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using Lanlavik.Win32;
using Lanlavik.Windows.Controls;
using System.Text;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using System.IO;

namespace Lanlavik.Runtime.InteropServices
{
    public class DynamicImportDllInterop : UnmanagedLibrary
    {
        internal delegate bool CanHandleUnicodeDelegate();

        internal static bool UseUnicodeLayer => _useUnicodeLayer;

        /// <summary>
        /// Static, so the choice made by the most recently loaded library applies to every instance
        /// and to the static PtrToString.
        /// </summary>
        private static bool _useUnicodeLayer = false;
        /// <summary>
        /// Gates the finalize step in FreeLibrary; it is cleared there whether or not finalizing
        /// succeeds.
        /// </summary>
        private bool _initialized;

        private delegate void BdeExitCallbackDelegate();

        private BdeExitCallbackDelegate _bdeExitCallbackDelegate;

        /// <summary>
        /// The native side writes the connector and object pointers back through the ref
        /// parameters; the int return is a status for Check.
        /// </summary>
        internal delegate int CreateNativeObjectDelegate(
            string typeName,
            UInt32 nativeObjectHostUniqueId,
            IntPtr NativeWorldToManagedWorldFunction,
            ref UInt32 nativeObjectConnectorPointer,
            ref UIntPtr nativeObjectPointer);
        internal delegate int FreeNativeObjectDelegate(
            UIntPtr nativeControlPointer);
        /// <summary>
        /// ANSI form of the command export, with every string marshalled as LPStr; result strings
        /// come back as native pointers in the two ref IntPtr parameters.
        /// </summary>
        internal delegate int ManagedWorldToNativeObjectAnsiDelegate(UInt32 Id,
            [MarshalAs(UnmanagedType.LPStr)] String Command,
            [MarshalAs(UnmanagedType.LPStr)] String Arguments,
            [MarshalAs(UnmanagedType.LPStr)] String inBusinessResult,
            ref IntPtr Result,
            ref IntPtr outBusinessResult);

        /// <summary>
        /// Wide form of the same export: the command name stays LPStr while the arguments and
        /// incoming business result are marshalled as LPWStr.
        /// </summary>
        internal delegate int ManagedWorldToNativeObjectUnicodeDelegate(UInt32 Id,
            [MarshalAs(UnmanagedType.LPStr)] String Command,
            [MarshalAs(UnmanagedType.LPWStr)] String Arguments,
            [MarshalAs(UnmanagedType.LPWStr)] String inBusinessResult,
            ref IntPtr Result,
            ref IntPtr outBusinessResult);
        /// <summary>
        /// The native side writes its handled flag back through the ref parameter.
        /// </summary>
        internal delegate int Win32MsgManagedWorldToNativeObjectDelegate(UInt32 Id, IntPtr hwnd, int message,
            IntPtr lParam, IntPtr wParam, ref int handled);

        /// <summary>
        /// Fills the builder with the XML text that Check deserializes.
        /// </summary>
        internal delegate int GetLastExceptionDelegate(
            ref StringBuilder Result);

        internal delegate int GetHwndOfNativeControlDelegate(UIntPtr nativeControlPointer, IntPtr parentHandle,
            ref IntPtr hwndOfNativeControl);

        internal delegate int InitializeLibraryDelegate();

        /// <summary>
        /// Variant taking a finalization callback pointer; it is bound only when the export exists.
        /// </summary>
        internal delegate int InitializeLibraryDelegateEx(IntPtr bdeFinalizationCallback);

        internal delegate int FinalizeLibraryDelegate();

        internal delegate int HideWelcomeDelegate();

        private CreateNativeObjectDelegate _createNativeObject;
        private ManagedWorldToNativeObjectAnsiDelegate _managedWorldToNativeObjectAnsi;
        private ManagedWorldToNativeObjectUnicodeDelegate _managedWorldToNativeObjectUnicode;
        private DynamicImportDllInterop.Win32MsgManagedWorldToNativeObjectDelegate _win32MsgManagedWorldToNativeObject;
        private GetLastExceptionDelegate _getLastException;
        private GetHwndOfNativeControlDelegate _getHwndOfNativeControl;
        private FreeNativeObjectDelegate _freeNativeObject;
        private InitializeLibraryDelegate _initializeLibrary;
        private InitializeLibraryDelegateEx _initializeLibraryEx;
        private FinalizeLibraryDelegate _finalizeLibrary;
        private HideWelcomeDelegate _hideWelcome;
        private CanHandleUnicodeDelegate _canHandleUnicode;

        /// <summary>
        /// Order matters here: the unicode flag must be known before ManagedWorldToNativeObject is
        /// bound, because that one export is bound to one of two delegate types with different
        /// string marshalling. A missing required export lets the exception from
        /// SetDelegateForFunction propagate.
        /// </summary>
        protected override void LoadFunctions()
        {
            try
            {
                // CanHandleUnicode is optional: when binding or calling it throws Win32Exception,
                // the library is treated as ANSI only.
                base.SetDelegateForFunction(out _canHandleUnicode, "CanHandleUnicode");

                _useUnicodeLayer = _canHandleUnicode.Invoke();
            }
            catch (Win32Exception)
            {
                _useUnicodeLayer = false;
                _canHandleUnicode = null;
            }

            base.SetDelegateForFunction(out _createNativeObject, "CreateNativeObject");

            if (UseUnicodeLayer)
            {
                base.SetDelegateForFunction(out _managedWorldToNativeObjectUnicode, "ManagedWorldToNativeObject");
                _managedWorldToNativeObjectAnsi = null;
            }
            else
            {
                base.SetDelegateForFunction(out _managedWorldToNativeObjectAnsi, "ManagedWorldToNativeObject");
                _managedWorldToNativeObjectUnicode = null;
            }

            base.SetDelegateForFunction(out _win32MsgManagedWorldToNativeObject, "Win32MsgManagedWorldToNativeObject");
            base.SetDelegateForFunction(out _getLastException, "GetLastException");
            base.SetDelegateForFunction(out _getHwndOfNativeControl, "GetHwndOfNativeControl");
            base.SetDelegateForFunction(out _freeNativeObject, "FreeNativeObject");
            base.SetDelegateForFunction(out _initializeLibrary, "InitializeLibrary");
            base.SetDelegateForFunction(out _finalizeLibrary, "FinalizeLibrary");


            // InitializeLibraryEx is optional too and stays null when binding it throws
            // Win32Exception.
            try
            {
                base.SetDelegateForFunction(out _initializeLibraryEx, "InitializeLibraryEx");
            }
            catch (Win32Exception)
            {
                _initializeLibraryEx = null;
            }

            // HideWelcome is bound lazily on first use rather than here.
            _hideWelcome = null;
        }

        protected virtual void HideWelcome()
        {
            // Binds the export on the first call; later calls reuse the delegate, and
            // FreeFunctions resets it so a reloaded library binds it again.
            if (_hideWelcome == null)
                base.SetDelegateForFunction(out _hideWelcome, "HideWelcome");

            Check(_hideWelcome());
        }

        /// <summary>
        /// Zero means success and returns at once. For non-zero, the last native exception is
        /// fetched as XML and deserialized; if that fetch itself fails, an ExternalException names
        /// the library and the fetch's own code. With Abort false, an already shown native error
        /// box gives ExceptionQuitNow and anything else an ExternalException with library name,
        /// status, class name and message; with Abort true, Check returns without throwing.
        /// </summary>
        public void Check(int hResult)
        {
            if (hResult != 0)
            {
                var exceptionStringBuilder = new StringBuilder();

                int hdlResult = GetLastException(ref exceptionStringBuilder);

                if (hdlResult != 0)
                    throw new ExternalException(String.Format(CultureInfo.InvariantCulture, "Exception in {0} n° {1} during the research of previous exception", FileName, hdlResult));
                
                // XmlSerializer expects a root element named ExternalExceptionFromNativeWorld
                // carrying the four values as XML attributes.
                var ser = new XmlSerializer(typeof(ExternalExceptionFromNativeWorld));
                var reader = new StringReader(exceptionStringBuilder.ToString());

                var exceptionDetail = (ExternalExceptionFromNativeWorld)ser.Deserialize(reader);
                if (!exceptionDetail.Abort)
                {
                    if (exceptionDetail.NativeErrorBoxAlreadyShown)
                        throw new ExceptionQuitNow();

                    throw new ExternalException(String.Format(CultureInfo.InvariantCulture, "Exception {0} n° {1}, ClassName : {2}, Message : {3}", FileName, hResult, exceptionDetail.ClassName, exceptionDetail.Message));
                }
            }
        }

        /// <summary>
        /// Finalization runs only for a loaded, initialized library, synchronously on the WPF
        /// dispatcher thread, and is skipped when no Application exists. If it throws, the
        /// exception escapes after _initialized is cleared, so ClearNativeObjectHosts and
        /// base.FreeLibrary are not reached.
        /// </summary>
        protected override void FreeLibrary()
        {
            if (IsLoaded && _initialized)
            {
                try
                {
                    if (_finalizeLibrary != null && Application.Current != null)
                        Application.Current.Dispatcher.Invoke(
                        (Action)(() => Check(_finalizeLibrary())));
                }
                finally
                {
                    _initialized = false;
                }

                // Native object hosts are dropped from the repository once the library has been
                // finalized.
                InteropObjectRepository.Instance.ClearNativeObjectHosts();
            }

            base.FreeLibrary();
        }

        internal CreateNativeObjectDelegate CreateNativeObject
        {
            get { return _createNativeObject; }
        }

        /// <summary>
        /// Picks the wide or ANSI delegate from the shared unicode flag; only the one matching the
        /// flag is bound, the other is null.
        /// </summary>
        internal int ManagedWorldToNativeObject(UInt32 Id,
            [MarshalAs(UnmanagedType.LPStr)] String Command,
            [MarshalAs(UnmanagedType.LPStr)] String Arguments,
            [MarshalAs(UnmanagedType.LPStr)]  String inBusinessResult,
            ref IntPtr Result,
            ref IntPtr outBusinessResult)
        {
            if (UseUnicodeLayer)
                return _managedWorldToNativeObjectUnicode(Id, Command, Arguments, inBusinessResult, ref Result, ref outBusinessResult);

            return _managedWorldToNativeObjectAnsi(Id, Command, Arguments, inBusinessResult, ref Result, ref outBusinessResult);
        }

        /// <summary>
        /// Strings must be read with the same flag they were produced under: wide when the unicode
        /// layer is in use, ANSI otherwise.
        /// </summary>
        internal static string PtrToString(IntPtr ptr)
        {
            if (UseUnicodeLayer)
                return Marshal.PtrToStringUni(ptr);

            return Marshal.PtrToStringAnsi(ptr);
        }

        /// <summary>
        /// Releases with Marshal.FreeHGlobal, so returned strings must be allocated in a way that
        /// FreeHGlobal can release.
        /// </summary>
        internal static void FreeString(IntPtr ptr)
        {
                Marshal.FreeHGlobal(ptr);
        }

        internal Win32MsgManagedWorldToNativeObjectDelegate Win32MsgManagedWorldToNativeObject
        {
            get { return _win32MsgManagedWorldToNativeObject; }
        }

        internal GetLastExceptionDelegate GetLastException
        {
            get { return _getLastException; }
        }

        internal GetHwndOfNativeControlDelegate GetHwndOfNativeControl
        {
            get { return _getHwndOfNativeControl; }
        }

        internal FreeNativeObjectDelegate FreeNativeObject
        {
            get { return _freeNativeObject; }
        }

        /// <summary>
        /// Drops the delegates listed here once the library is released; HideWelcome will be bound
        /// again on its next use.
        /// </summary>
        protected override void FreeFunctions()
        {
            _createNativeObject = null;
            _managedWorldToNativeObjectAnsi = null;
            _managedWorldToNativeObjectUnicode = null;
            _win32MsgManagedWorldToNativeObject = null;
            _getLastException = null;
            _getHwndOfNativeControl = null;
            _freeNativeObject = null;
            _initializeLibrary = null;
            _finalizeLibrary = null;
            _hideWelcome = null;
        }
    }
}
