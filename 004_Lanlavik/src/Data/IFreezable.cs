namespace Lanlavik.Data
{
    /// <summary>
    /// An object that can be made unmodifiable, and cloned into a modifiable copy.
    /// </summary>
    public interface IFreezable
    {
        /// <summary>A modifiable copy.</summary>
        object Clone();

        /// <summary>Makes the object unmodifiable.</summary>
        void Freeze();

        /// <summary>True once frozen.</summary>
        bool IsFrozen { get; }
    }
}
