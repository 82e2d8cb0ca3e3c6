/*
 * Object description that creates its instances late-bound from an assembly name and a type name,
 * so the implementing type need not be referenced at compile time. Creation goes through Activator
 * using the type's public parameterless constructor, and the result is cast to
 * TDescriptableObject.
 */
namespace Lanlavik.ComponentModel
{
    using System;
    using Lanlavik.ComponentModel.Internal;

    public class ReflectionTypeDescription<TDescriptableObject> : ObjectDescriptionBase<TDescriptableObject> 
        where TDescriptableObject: class
    {
        #region Champs

        private readonly String _assemblyName;
        private readonly String _typeName;

        #endregion

        #region Constructeurs

        public ReflectionTypeDescription(ObjectScope scope, String assemblyName, String typeName)
            : base(scope)
        {
            // Names that are only whitespace are rejected as well.
            if (String.IsNullOrWhiteSpace(assemblyName))
            {
                throw new ArgumentNullException("assemblyName", "assemblyName can't be null or empty");
            }
            if (String.IsNullOrWhiteSpace(typeName))
            {
                throw new ArgumentNullException("typeName", "typeName can't be null or empty");
            }

            _assemblyName = assemblyName;
            _typeName = typeName;
        }

        #endregion

        #region TypeDescriptor

        protected override TDescriptableObject CreateInstance()
        {
            // Unwrap returns the created object from the handle; the cast throws
            // InvalidCastException if the loaded type is not a TDescriptableObject.
            return (TDescriptableObject)Activator.CreateInstance(_assemblyName, _typeName).Unwrap();
        }

        #endregion
    }
}
