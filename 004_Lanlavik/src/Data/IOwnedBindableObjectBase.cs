using System.ComponentModel;

namespace Lanlavik.Data
{
    /// <summary>
    /// A bindable object held by an owner (through one of its properties) and owning children.
    /// </summary>
    public interface IOwnedBindableObjectBase : INotifyPropertyChanged
    {
        /// <summary>The owner, or null.</summary>
        IOwnedBindableObjectBase Owner { get; }

        /// <summary>Name of the owner's property holding this object.</summary>
        string OwnerPropertyName { get; }

        /// <summary>Number of owned children.</summary>
        int ChildrenCount { get; }

        /// <summary>The owned child at <paramref name="index"/>.</summary>
        IOwnedBindableObjectBase GetChildren(int index);

        /// <summary>True if <paramref name="item"/> is owned by this object.</summary>
        bool IsOwnerOf(object item);
    }
}
