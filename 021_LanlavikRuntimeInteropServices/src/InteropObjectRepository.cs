/*
 * Exposes one native-callable entry point through which native code sends a command and arguments
 * to a registered managed InteropObject, identified by a numeric id. The singleton constructor
 * builds a Unicode or ANSI callback delegate, chosen by DynamicImportDllInterop.UseUnicodeLayer,
 * and publishes its function pointer. Each call goes through the shared implementation, which
 * looks up the provider in the id dictionary and returns its string result as newly allocated
 * global memory. A failing call stores its message, which native code can fetch later with the
 * "GetLastException" command. Providers are registered with increasing ids and freed together in
 * reverse order by ClearNativeObjectHosts.
 */
#region InteropObjectHostRepository
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Diagnostics;
#endregion

namespace Lanlavik.Runtime.InteropServices
{
    public class InteropObjectRepository
    {
        #region Delegate Methods

        // Provider.NativeWorldToManagedObject définition délégué ANSI
        private delegate uint NativeWorldToManagedObjectAnsiDelegate([In]UInt32 nativeObjectHost_UniqueId, [In] StringBuilder command, [In] StringBuilder arguments, [In] StringBuilder inBusinessResult, ref IntPtr result, ref IntPtr outBusinessResult);

        // Provider.NativeWorldToManagedObject définition délégué UNICODE
        private delegate uint NativeWorldToManagedObjectUnicodeDelegate([In]UInt32 nativeObjectHost_UniqueId, [In] StringBuilder command, [In, MarshalAs(UnmanagedType.LPWStr)] StringBuilder arguments, [In, MarshalAs(UnmanagedType.LPWStr)] StringBuilder inBusinessResult, ref IntPtr result, ref IntPtr outBusinessResult);

        #endregion

        #region Members

        /// <summary>
        /// Lazily created by the Instance getter on first access.
        /// </summary>
        private static InteropObjectRepository _instance;
        /// <summary>
        /// Function pointer obtained from whichever delegate field below is set; the delegate stays
        /// referenced by this object so the pointer remains valid while native code holds it.
        /// </summary>
        private readonly IntPtr _nativeWorldToManagedObjectFunction;
        private readonly NativeWorldToManagedObjectAnsiDelegate _nativeWorldToManagedObjectAnsiDelegate;
        private readonly NativeWorldToManagedObjectUnicodeDelegate _nativeWorldToManagedObjectUnicodeDelegate;
        /// <summary>
        /// Maps each id handed out by RegisterNativeObjectHost to its provider; ids are never
        /// reused, so unregistering leaves gaps.
        /// </summary>
        private Dictionary<uint, InteropObject> _providers = new Dictionary<uint, InteropObject>();
        /// <summary>
        /// Starts at 0 and is incremented before use, so the first registered provider gets id 1.
        /// </summary>
        private UInt32 _lastIndex;
        /// <summary>
        /// True only while ClearNativeObjectHosts runs; it makes register and unregister calls made
        /// during freeing do nothing.
        /// </summary>
        private Boolean _clearing;
        /// <summary>
        /// Holds the message of the most recent failed call until native code retrieves it with
        /// "GetLastException".
        /// </summary>
        private string _lastKnownException = "";

        #endregion

        #region Private Methods

        private InteropObjectRepository()
        {
            // Only one of the two delegates is created, matching the string layout the native side
            // uses.
            if (DynamicImportDllInterop.UseUnicodeLayer)
            {
                _nativeWorldToManagedObjectUnicodeDelegate = NativeWorldToManagedObjectUnicode;
                _nativeWorldToManagedObjectFunction = Marshal.GetFunctionPointerForDelegate(_nativeWorldToManagedObjectUnicodeDelegate);
            }
            else
            {
                _nativeWorldToManagedObjectAnsiDelegate = NativeWorldToManagedObjectAnsi;
                _nativeWorldToManagedObjectFunction = Marshal.GetFunctionPointerForDelegate(_nativeWorldToManagedObjectAnsiDelegate);
            }
        }

        /// <summary>
        /// Conversion d'une chaine en HGlobal tenant compte de la version de border/wrapper utilisé.
        /// </summary>
        /// <param name="s">Chaine à convertir</param>
        /// <returns>IntPtr pointant sur la chaine allouée</returns>
        static private IntPtr StringToHGlobal(string s)
        {
            // Uses the same flag as the constructor, so returned strings have the same encoding as
            // the incoming arguments.
            if (DynamicImportDllInterop.UseUnicodeLayer)
            {
                return Marshal.StringToHGlobalUni(s);
            }
            else
            {
                return Marshal.StringToHGlobalAnsi(s);
            }
        }

        private uint NativeWorldToManagedObjectUnicode([In] UInt32 nativeObjectHost_UniqueId, [In] StringBuilder command, [In, MarshalAs(UnmanagedType.LPWStr)] StringBuilder arguments, [In, MarshalAs(UnmanagedType.LPWStr)] StringBuilder inBusinessResult, ref IntPtr result, ref IntPtr outBusinessResult)
        {
            return NativeWorldToManagedObjectImplementation(nativeObjectHost_UniqueId, command, arguments, inBusinessResult, ref result, ref outBusinessResult);
        }
        private uint NativeWorldToManagedObjectAnsi([In] UInt32 nativeObjectHost_UniqueId, [In] StringBuilder command, [In] StringBuilder arguments, [In] StringBuilder inBusinessResult, ref IntPtr result, ref IntPtr outBusinessResult)
        {
            return NativeWorldToManagedObjectImplementation(nativeObjectHost_UniqueId, command, arguments, inBusinessResult, ref result, ref outBusinessResult);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "inBusinessResult", Justification = "Curieusement, personne n'avait remarqué que le inBusinessResult n'était pas exploité dans ce sens de communication.C'est à la faveur de la gestion de l'Unicode que le problème est apparu suite à centralisation vers cette nouvelle méthode des appels des délégués dont le pointeur est transmis à Delphi. La règle indique qu'elle n'est pas regardé sur les délégués.Personne n'a signalé le souci jusqu'à présent. On n'en a pas besoin pour le moment. J'entérine cet état de fait en ignorant cet avertissement...")]
        private uint NativeWorldToManagedObjectImplementation([In] UInt32 nativeObjectHost_UniqueId, [In] StringBuilder command, [In] StringBuilder arguments, [In] StringBuilder inBusinessResult, ref IntPtr result, ref IntPtr outBusinessResult)
        {
            // The stored exception is returned and cleared only when one exists; with none stored,
            // "GetLastException" goes to the provider like any other command.
            if ((!string.IsNullOrEmpty(_lastKnownException)) && command != null && (command.ToString() == "GetLastException"))
            {
                result = StringToHGlobal(_lastKnownException);
                _lastKnownException = "";
                return 0;
            }
            try
            {
                // Null command or arguments become empty strings before dispatch.
                string lResult = ExecuteOnObject(nativeObjectHost_UniqueId, command != null ? command.ToString() : "", arguments != null ? arguments.ToString() : "", ref outBusinessResult);
                // An empty or null result leaves result untouched, so the native side keeps
                // whatever pointer it passed in.
                if (!string.IsNullOrEmpty(lResult))
                    result = StringToHGlobal(lResult);
                return 0;
            }
            catch (Exception e)
            {
                Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Exception : {0}", e.Message));
                _lastKnownException = string.Format(CultureInfo.InvariantCulture, "Exception : {0}", e.Message);
                // Any exception is turned into a non-zero status instead of being thrown across
                // the native boundary, while success is always 0.
                return 0x8000ffff;
            }
        }

        private string ExecuteOnObject(uint id, string command, string arguments, ref IntPtr outBusinessResult)
        {
            InteropObject provider;
            if (_providers.TryGetValue(id, out provider))
                return provider.OnCallFromNativeWorld(command, arguments, ref outBusinessResult);
            // An unknown id is not an error: the text "<id> non référencé" comes back as a normal
            // result with status 0, e.g. "7 non référencé" for id 7.
            return string.Format(CultureInfo.InvariantCulture, "{0} non référencé", id);
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Returns 0 while clearing is in progress, so 0 means the provider was not registered.
        /// Otherwise ids grow by one each time, e.g. three registrations return 1, 2 and 3.
        /// </summary>
        public uint RegisterNativeObjectHost(InteropObject provider)
        {
            if (_clearing)
            {
                return 0;
            }
            _lastIndex++;
            _providers.Add(_lastIndex, provider);
            return _lastIndex;
        }

        internal void UnregisterNativeObjectHost(InteropObject provider)
        {
            // Unregister calls made while freeing are ignored; ClearNativeObjectHosts empties
            // _providers once every object is freed.
            if (_clearing)
            {
                return;
            }
            // The removal uses provider.UniqueId as the key, so the entry goes only when that id
            // is the key the provider was stored under.
            if (_providers.ContainsValue(provider))
            {
                _providers.Remove(provider.UniqueId);
            }
        }

        internal void ClearNativeObjectHosts()
        {
            // Set first so that providers unregistering themselves inside FreeNativeObject do not
            // change the dictionary during the loop.
            _clearing = true;
            try
            {
                var listProvider = from entry in _providers
                                   orderby entry.Key descending // pour ne pas avoir de plantage de IW on détruit les objets dans l'ordre inverse de leur création
                                   select entry.Value;

                // Materializes the ordered snapshot before any provider is freed; with ids 1, 2
                // and 3 the order is 3, 2, 1.
                List<InteropObject> lListProvider = listProvider.ToList();

                foreach(InteropObject provider in lListProvider)
                {
                    provider.FreeNativeObject();
                }
                // Reached only if every FreeNativeObject call succeeds; if one throws, the
                // remaining entries stay registered.
                _providers.Clear();
            }
            finally
            {
                // Resets the flag even after a failure, so later registrations work again.
                _clearing = false;
            }
        }

        #endregion

        #region Properties

        public static InteropObjectRepository Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new InteropObjectRepository();
                }
                return _instance;
            }
        }

        /// <summary>
        /// The address to pass to native code; every native call through it ends up in
        /// NativeWorldToManagedObjectImplementation.
        /// </summary>
        public IntPtr NativeWorldToManagedObjectFunction
        {
            get
            {
                return _nativeWorldToManagedObjectFunction;
            }
        }

        #endregion
    }
}
#endregion
