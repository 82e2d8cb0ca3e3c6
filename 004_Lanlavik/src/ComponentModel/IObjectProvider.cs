/*
 * Gets an instance from a typed description and links one description to another through
 * TranslateFor.
 */
namespace Lanlavik.ComponentModel
{
    public interface IObjectProvider
    {
        TDescriptableObject InstanceFor<TDescriptableObject>(IObjectDescription<TDescriptableObject> description)
                where TDescriptableObject : class;
        void TranslateFor(IObjectDescription refDescription, IObjectDescription bindedDescription);
    }
}
