/*
 * Runs each assembly's InitializerAttribute initializers once, both for assemblies already loaded
 * in the AppDomain and for those loaded afterwards. Initialize subscribes to AssemblyLoad a single
 * time, guarded by _listening, then walks the current assemblies. Both paths go through
 * InitializeAssembly, which records handled assemblies in a set shared under one lock.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Lanlavik.Runtime
{
    /// <summary>
    /// Lance les initialisations déclarées par les attributs InitializerAttribute des assemblies chargées,
    /// une seule fois par assembly, y compris pour celles chargées plus tard.
    /// </summary>
    public static class InitializerManager
    {
        private static readonly object _lock = new object();
        private static readonly HashSet<Assembly> _initialized = new HashSet<Assembly>();
        private static bool _listening;

        public static void Initialize()
        {
            lock (_lock)
            {
                if (!_listening)
                {
                    // Subscribing before the scan means an assembly loaded during the scan is
                    // still handled; the set drops the duplicate when both paths see it.
                    AppDomain.CurrentDomain.AssemblyLoad += (sender, args) => InitializeAssembly(args.LoadedAssembly);
                    _listening = true;
                }
            }

            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                InitializeAssembly(assembly);
            }
        }

        private static void InitializeAssembly(Assembly assembly)
        {
            if (assembly.ReflectionOnly || assembly.IsDynamic)
            {
                return;
            }

            lock (_lock)
            {
                // An assembly is marked before its initializers run, and they run outside the
                // lock, so a failing initializer is not retried and another thread can return
                // while they are still running.
                if (!_initialized.Add(assembly))
                {
                    return;
                }
            }

            foreach (InitializerAttribute initializer in assembly.GetCustomAttributes(typeof(InitializerAttribute), false))
            {
                initializer.Initialize(assembly);
            }
        }
    }
}
