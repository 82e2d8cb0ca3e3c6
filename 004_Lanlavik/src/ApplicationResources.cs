using Lanlavik.Resources;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik
{
    /// <summary>
    /// Represents a viewer of application resources.
    /// </summary>
    public class ApplicationResources
    {
        /// <summary>
        /// Represents a singleton (single instance) to be used in all that application.
        /// </summary>
        [ThreadStatic]
        private static ResourceHelper _instance;

        /// <summary>
        /// First instance of ResourceHelper created in the current application.
        /// </summary>
        private static ResourceHelper _firstInstance;

        /// <summary>
        /// Used to make the instance of the class thread safe.
        /// </summary>
        private static readonly object thisLock = new object();

        /// <summary>
        /// Initializes an instance of <code>ResourceWrapper</code> class.
        /// </summary>
        private ApplicationResources()
        {
        }

        /// <summary>
        /// Gets unique instance of <code>ResourceWrapper</code> class.
        /// </summary>
        public static ResourceHelper Instance
        {
            // Each thread gets its own ResourceHelper because the field is thread-static. Only the
            // first thread's instance keeps the assemblies registered on it; every later thread's
            // instance copies that registration list when it is created.
            get
            {
                if (_instance == null)
                {
                    // Create a new instance of the ResourceHelper.
                    _instance = new ResourceHelper();

                    // Set thread safe.
                    lock (thisLock)
                    {
                        // The lock only guards the shared first-instance reference. An assembly
                        // registered on the first instance after another thread has copied the
                        // list does not reach that other thread.
                        if (_firstInstance == null)
                        {
                            // Keep the first instance created.
                            _firstInstance = _instance;
                        }
                        else
                        {
                            // For all the next lanuages, we need to add all resource assemblies.
                            foreach (ResourceHelper.ResourcesAssemblyHandler resAssembly in _firstInstance._resourcesAssemblyHandlers)
                            {
                                // Later instances are seeded with the same path and namespace
                                // pairs, so every thread resolves resources from the same
                                // assemblies.
                                _instance.RegisterAssembly(resAssembly._dllPath, resAssembly._dllNameSpace);
                            }
                        }
                    }
                }
                return _instance;
            }
        }
    }
}
