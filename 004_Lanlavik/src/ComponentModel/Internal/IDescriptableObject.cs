/*
 * Lets an object hold its description; ObjectFactory sets it after creating the instance.
 */
namespace Lanlavik.ComponentModel.Internal
{
    public interface IDescriptableObject
    {
        IObjectDescription AssociatedDescription { get;}
        void SetAssociatedDescription(IObjectDescription associatedDescription);
    }
}
