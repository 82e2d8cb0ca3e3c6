using System;

namespace Lanlavik.Reflection
{
    /// <summary>
    /// Extensions de Type.
    /// </summary>
    public static class TypeExtensions
    {
        /// <summary>
        /// Nom presque complet d'un type : "Espace.Type, Assembly", sans version ni culture, chargeable par Type.GetType.
        /// </summary>
        public static string GetAlmostFullName(this Type type)
        {
            return type.FullName + ", " + type.Assembly.GetName().Name;
        }
    }
}
