using System;

namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// How an entity view loads its properties: <see cref="DeferredLoad"/> false loads them with the view.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class PropertyLoadPolicyAttribute : Attribute
    {
        /// <summary>
        /// True when the properties are loaded on first read rather than with the view.
        /// </summary>
        public bool DeferredLoad { get; set; }
    }
}
