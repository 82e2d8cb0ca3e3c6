/*
 * Attribute that carries a resource path. When Initialize is called with an assembly, it registers
 * that assembly together with the path with LookupKindsManagerInternal.
 */
using System;
using System.Reflection;
using Lanlavik.Runtime;

namespace Lanlavik.Windows.Lookups.Internal.LookupKinds {
    /// <summary>
    /// Initialiseur global UI des lookups
    /// </summary>
    public sealed class InitializerLookupAttribute : InitializerAttribute {

        private readonly String _ressourcePath;

        public String RessourcePath {
            get {
                return _ressourcePath;
            }
        }

        /// <summary>
        /// The path is stored as given, without any checks.
        /// </summary>
        public InitializerLookupAttribute(String ressourcePath) {
            _ressourcePath = ressourcePath;
        }

        public override void Initialize(Assembly assembly) {
            LookupKindsManagerInternal.Register(assembly,_ressourcePath);
        }
    }
}
