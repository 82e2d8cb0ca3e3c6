using System;

namespace Lanlavik.Porc.Common
{
    /// <summary>
    /// Module du produit auquel appartient une classe (service).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class FeatureAttribute : Attribute
    {
        /// <summary>
        /// Marque la classe comme faisant partie du module donné.
        /// </summary>
        public FeatureAttribute(POFriendlyModuleName module)
        {
            Module = module;
        }

        /// <summary>
        /// Module du produit.
        /// </summary>
        public POFriendlyModuleName Module { get; private set; }
    }

    /// <summary>
    /// Modules du produit nommés par FeatureAttribute.
    /// </summary>
    public enum POFriendlyModuleName
    {
        /// <summary>
        /// Aucun.
        /// </summary>
        None = 0,

        /// <summary>
        /// Saisie mobile.
        /// </summary>
        Mobility = 1,
    }
}
