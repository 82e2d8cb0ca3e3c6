using System;

namespace Lanlavik.ComponentModel
{
    /// <summary>
    /// Définit un attribut permettant de définir dans une propriété l'endroit où se trouve les méthodes d'essais
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class TestMethodsProviderPropertyAttribute : System.Attribute
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="TestMethodsProviderPropertyAttribute"/>.
        /// </summary>
        public TestMethodsProviderPropertyAttribute()
        {
        }
    }
}
