using System;

namespace Lanlavik.Data
{
    /// <summary>
    /// Gives an enum the resource context under which the labels of its values are found.
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum, AllowMultiple = false, Inherited = false)]
    public sealed class EnumDescriptionAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the EnumDescriptionAttribute class.
        /// </summary>
        /// <param name="resourceContext">Resource context (prefix of the value resource ids).</param>
        public EnumDescriptionAttribute(string resourceContext)
        {
            ResourceContext = resourceContext;
        }

        /// <summary>
        /// Gets the resource context of the enum.
        /// </summary>
        public string ResourceContext { get; private set; }
    }
}
