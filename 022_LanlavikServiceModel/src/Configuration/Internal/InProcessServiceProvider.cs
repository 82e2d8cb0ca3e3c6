using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using Lanlavik.ServiceModel.Runtime;
using Lanlavik.ServiceModel.Runtime.Proxies;

namespace Lanlavik.ServiceModel.Configuration.Internal
{
    /// <summary>
    /// Fournisseur de services en appel direct (DirectCall) : un contrat est servi par sa classe d'implémentation,
    /// instanciée dans le processus par un InProcessContract, sans canal WCF. Installé comme fournisseur de
    /// ServiceProviderHelperBase, il répond aux ServiceProviderHelper&lt;T&gt; et au ServiceProvider ; sans
    /// implémentation chargée, il lève ImplementationNotExistException.
    /// </summary>
    internal class InProcessServiceProvider : IServiceProvider
    {
        private readonly Dictionary<Type, InProcessContract> _contracts = new Dictionary<Type, InProcessContract>();
        private readonly ClientContextBase _context = new ClientContextBase();

        public TService GetService<TService>()
        {
            InProcessContract contract;
            lock (_contracts)
            {
                if (!_contracts.TryGetValue(typeof(TService), out contract))
                {
                    Type implementation = FindImplementation(typeof(TService));
                    if (implementation == null)
                    {
                        throw new ImplementationNotExistException(string.Format(CultureInfo.InvariantCulture, "Aucune implémentation du contrat '{0}' n'est chargée pour un appel direct.", typeof(TService).FullName));
                    }

                    contract = new InProcessContract(new AssemblyContracts(new Uri(implementation.Assembly.CodeBase).LocalPath), implementation);
                    _contracts.Add(typeof(TService), contract);
                }
            }

            return contract.GetService<TService>(_context, null);
        }

        /// <summary>
        /// Les services enregistrés par l'application de services passent d'abord ; sinon la classe concrète qui
        /// implémente le contrat dans les assemblies chargées (proxies et clients WCF exclus).
        /// </summary>
        private static Type FindImplementation(Type contract)
        {
            IEnumerable<Type> candidates = AssemblyServicesAttribute.RegisterServicesList != null
                ? AssemblyServicesAttribute.RegisterServicesList.Select(info => Type.GetType(info.AlmostFullNameType, false)).Where(t => t != null)
                : Enumerable.Empty<Type>();
            candidates = candidates.Concat(AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic && !a.ReflectionOnly).SelectMany(LoadableTypes));

            return candidates.FirstOrDefault(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters
                && Implements(contract, t)
                && !typeof(ProxyBase).IsAssignableFrom(t)
                && !IsWcfClient(t)
                && t.GetConstructor(Type.EmptyTypes) != null);
        }

        /// <summary>A type whose fields need an assembly that cannot load here (WPF under Mono) implements nothing.</summary>
        private static bool Implements(Type contract, Type type)
        {
            try
            {
                return contract.IsAssignableFrom(type);
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }

        private static bool IsWcfClient(Type type)
        {
            for (Type current = type; current != null; current = current.BaseType)
            {
                if (current.IsGenericType && current.GetGenericTypeDefinition() == typeof(ClientBase<>))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>The types of the assembly that load (under Mono, the library's WPF types do not).</summary>
        internal static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(t => t != null);
            }
        }
    }
}
