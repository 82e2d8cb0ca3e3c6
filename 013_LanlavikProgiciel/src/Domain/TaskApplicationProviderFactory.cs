namespace Lanlavik.Progiciel.Domain
{
    using System;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Fournit le <see cref="ITaskApplicationProvider"/> de l'application hôte : la première classe concrète qui
    /// l'implémente parmi les assemblages chargés, ou null s'il n'y en a pas.
    /// </summary>
    public class TaskApplicationProviderFactory
    {
        private static readonly TaskApplicationProviderFactory _instance = new TaskApplicationProviderFactory();

        /// <summary>
        /// Instance unique de la fabrique.
        /// </summary>
        public static TaskApplicationProviderFactory Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Crée le fournisseur de l'application, ou retourne null si aucune application n'en fournit.
        /// </summary>
        public ITaskApplicationProvider CreateInstance()
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    // Types that fail to load (e.g. WPF ones under Mono) are skipped.
                    types = ex.Types.Where(t => t != null).ToArray();
                }

                Type providerType = types.FirstOrDefault(t => typeof(ITaskApplicationProvider).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null);
                if (providerType != null)
                {
                    return (ITaskApplicationProvider)Activator.CreateInstance(providerType);
                }
            }

            return null;
        }
    }
}
