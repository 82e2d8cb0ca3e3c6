using System;

namespace Lanlavik.ComponentModel
{
    /// <summary>
    /// Définit un attribut permettant de savoir si la propriété peut être sauvegardée dans un fichier. 
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class SavablePropertyAttribute : Attribute
    { 
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="SavablePropertyAttribute"/>.
        /// </summary>
        public SavablePropertyAttribute()
        {
        }
    }
}
