/*
 * Creates an instance from a description that must implement IObjectFactory, as
 * ObjectDescriptionBase does. If the instance implements IDescriptableObject, the same description
 * is attached to it before it is returned.
 */
using Lanlavik.ComponentModel;

namespace Lanlavik.ComponentModel.Internal
{
    internal static class ObjectFactory
    {
        internal static object InstanceFor(IObjectDescription objectDescription, IObjectProvider objectProvider)
        {
            object instance = (objectDescription as IObjectFactory).CreateInstance(objectProvider);
            IDescriptableObject instanceAsDescribable = instance as IDescriptableObject;
            if (instanceAsDescribable != null)
            {
                instanceAsDescribable.SetAssociatedDescription(objectDescription);
            }
            return instance;
        }
    }
}
