using System;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Marks a property descriptor field of an entity view whose instance property the entity view code generator
    /// writes; the descriptor works the same without it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public sealed class EntityViewPropertyCodeDomGeneratorAttribute : Attribute
    {
    }
}
