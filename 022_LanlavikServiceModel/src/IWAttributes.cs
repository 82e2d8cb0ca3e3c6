/*
 * Assembly-level marker attributes, plus a small record used to locate WCF service types by name.
 * AssemblyContractsAttribute carries no data. AssemblyServicesAttribute can record a contract
 * assembly name, and it exposes a static list of RegisterClassInfo entries. Each entry pairs a
 * type's namespace-qualified name with its assembly-qualified name.
 */
using System;
using System.Collections.Generic;
using Lanlavik.ServiceModel;
namespace Lanlavik.ServiceModel
{

    /// <summary>
    /// Assure que le contrat de l'assembly est déclaré public
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = false)]
    public sealed class AssemblyContractsAttribute : System.Attribute
    {
    }

    /// <summary>
    /// Structure de stockage des Architypes du vocabulaire wcf contenus dans des assemblys.
    /// </summary>
    [Serializable]
    internal struct RegisterClassInfo
    {
        /// <summary>
        /// <para>Permet d'acceder à la propriété 'AlmostFullNameTypeProperty'</para>
        /// <para>Indique le nom complet de la classe wcf à partir du namespace. Sans le nom de l'assembly</para>
        /// </summary>
        public string AlmostFullNameType
        {
            // RegisterClassInfo is a struct, so an item read from a list is a copy, and setting
            // its properties does not change the stored entry.
            get;
            set;
        }
        /// <summary>
        /// <para>Permet d'acceder à la propriété 'FullNameType'</para>
        /// <para>Indique le nom complet de la classe wcf à partir du namespace et du nom de l'assembly</para>
        /// </summary>
        public string FullNameType
        {
            get;
            set;
        }

    }

    /// <summary>
    /// Indique les assemblys à publier. Contient la liste des services d'une d'application.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = false)]
    public sealed class AssemblyServicesAttribute : System.Attribute
    {

        private readonly string _AssemblyContractName;

        /// <summary>
        /// Contient le liste des RegisterClassInfo nécessaire à la recherche de Types à partir de leur FullName
        /// </summary>
        internal static System.Collections.Generic.List<RegisterClassInfo> RegisterServicesList
        {
            // This static property has no initializer, so it stays null until something assigns
            // it, and all instances share the same list.
            get;
            set;
        }

        /// <summary>
        /// Accede au nom de l'assembly du contrat.
        /// </summary>
        public string AssemblyContractName
        {
            // Null when the parameterless constructor was used.
            get { return _AssemblyContractName; }
        }

        /// <summary>
        /// Constructeur Vide.
        /// </summary>
        public AssemblyServicesAttribute()
        {
        }

        /// <summary>
        /// Constructeur avec le nom de l'assembly du contrat.
        /// </summary>
        public AssemblyServicesAttribute(string assemblyContractName)
        {
            this._AssemblyContractName = assemblyContractName;
        }
    }


}
