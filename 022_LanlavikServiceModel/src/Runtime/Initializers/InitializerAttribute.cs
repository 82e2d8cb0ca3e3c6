using System;
using System.Reflection;

namespace Lanlavik.Runtime
{
    /// <summary>
    /// Attribut d'assembly dont l'initialisation est lancée une fois par InitializerManager.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public abstract class InitializerAttribute : Attribute
    {
        public abstract void Initialize(Assembly assembly);
    }
}
