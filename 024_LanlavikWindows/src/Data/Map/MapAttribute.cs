using System;

namespace Lanlavik.Windows.Data.Map
{
    /// <summary>
    /// Direction a view member is mapped to its entity in.
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// Read from the entity and written to it.
        /// </summary>
        InOut,

        /// <summary>
        /// Written to the entity only.
        /// </summary>
        Out,
    }

    /// <summary>
    /// How a view member is mapped to its entity (a view data description, read by no code at run time).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class MapAttribute : Attribute
    {
        public Direction Direction { get; set; }
    }
}
