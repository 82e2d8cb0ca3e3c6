/*
 * Creates UI modules through one shared, swappable factory that is built on first use. Every
 * access to the shared instance goes through a single lock, and the instance is filled with the
 * default implementation whenever it is null. So passing null to SetFactory makes the next
 * CreateModule call fall back to the default. The default factory builds the module and, if it
 * implements INotifyInitialized, calls OnInitialized before returning it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// Usine de création de modules pour UI.
    /// </summary>
    public static class UIModuleFactory
    {
        private static readonly object _instanceLock = new object();
        private static IUIModuleFactory _instance;

        /// <summary>
        /// Creates the default factory lazily under the lock, so two threads that create modules at
        /// the same moment end up sharing one instance.
        /// </summary>
        private static IUIModuleFactory Instance
        {
            get
            {
                lock (_instanceLock)
                {
                    if (_instance == null)
                    {
                        SetDefaultFactoryInternal();
                    }

                    return _instance;
                }
            }
        }

        internal static void SetDefaultFactory()
        {
            lock (_instanceLock)
            {
                SetDefaultFactoryInternal();
            }
        }

        /// <summary>
        /// Performs no locking of its own; Instance and SetDefaultFactory call it while they
        /// already hold _instanceLock.
        /// </summary>
        internal static void SetDefaultFactoryInternal()
        {
            _instance = new UIModuleFactoryInternal();
        }

        internal static void SetFactory(IUIModuleFactory factory)
        {
            lock (_instanceLock)
            {
                _instance = factory;
            }
        }

        [SuppressMessage(
            "Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public static T CreateModule<T>() where T : IUIModule, new()
        {
            return Instance.CreateModule<T>();
        }

        [SuppressMessage(
            "Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public static T CreateModule<T>(UIModuleOption[] options)
            where T : IUIModule
        {
            return Instance.CreateModule<T>(options);
        }

        private class UIModuleFactoryInternal : IUIModuleFactory
        {
            public T CreateModule<T>() where T : IUIModule, new()
            {
                T module = new T();

                var moduleInit = module as INotifyInitialized;
                if (moduleInit != null)
                {
                    moduleInit.OnInitialized();
                }

                return module;
            }

            public T CreateModule<T>(UIModuleOption[] options)
                where T : IUIModule
            {
                // Wrapping options in a one-element array passes the whole array as a single
                // constructor argument. T therefore needs a public constructor that takes
                // UIModuleOption[].
                T module = (T)Activator.CreateInstance(typeof(T), new object[] { options });

                // The module is notified only after construction has finished, so OnInitialized
                // sees a fully built instance.
                var moduleInit = module as INotifyInitialized;
                if (moduleInit != null)
                {
                    moduleInit.OnInitialized();
                }

                return module;
            }
        }
    }
}
