using System;

namespace Lanlavik.ComponentModel
{
    /// <summary>
    /// Description of an object whose instances are of type TDescriptableObject.
    /// </summary>
    public interface IObjectDescription<TDescriptableObject> : IObjectDescription
    {
    }
}
