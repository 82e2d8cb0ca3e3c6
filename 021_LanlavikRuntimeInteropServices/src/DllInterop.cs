/*
 * Keeps one static cache of loaded native libraries, keyed by name, and hands them out on request;
 * the class itself cannot be instantiated. Lookups throw once Terminate has run, Unload disposes
 * and forgets every cached library, and Terminate forwards to the native application only once.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Lanlavik.Runtime.InteropServices
{
    public class DllInterop
    {
        private DllInterop()
        {
        }

        private static Dictionary<string, DynamicImportDllInterop> _instances = new Dictionary<string, DynamicImportDllInterop>();

        private static bool _inUnload = false;

        private static bool _terminating = false;

        internal static DynamicImportDllInterop GetByDllName(string dllName)
        {
            if (_terminating)
                throw new Exception("Fermeture Appli: Cette erreur ne sera pas affichée car appli déjà en fermeture");
            
            DynamicImportDllInterop dll = null;

            if (dllName == null)
                throw new Exception("Le nom de la dll est vide ! Vérifier dans le fichier de configuration que l'attribut Key contient le nom du répertoire où se trouve la dll à charger");

            // The name is tried as given, then by file name alone, so a request with a full path
            // ending in a.dll finds an entry cached as a.dll. A newly loaded library is cached
            // under the name exactly as passed.
            _instances.TryGetValue(dllName, out dll);

            if (dll == null)
                _instances.TryGetValue(Path.GetFileName(dllName), out dll);

            if (dll == null)
            {
                // When loading yields null, nothing is cached and null is returned.
                DynamicImportDllInterop.SetLibraryByName(out dll, dllName);

                if (dll != null)
                {
                    _instances.Add(dllName, dll);
                }
            }

            return dll;
        }      
        
        public static void Unload()
        {
            // The flag turns a re-entrant call made while libraries are being disposed into a
            // no-op. It is reset in finally even if a Dispose throws, though the remaining
            // libraries then stay cached.
            if (!_inUnload)
            {
                _inUnload = true;
                try
                {
                    foreach (var kvp in _instances)
                        kvp.Value.Dispose();

                    _instances.Clear();
                }
                finally
                {
                    _inUnload = false;
                }
            }
        }

        public static void Terminate()
        {
            // Only the first call reaches the native application; the flag also makes GetByDllName
            // throw from then on.
            if (!_terminating)
            {
                _terminating = true;
                NativeApplication._instance.Terminate();
            }
        }
    }
}
