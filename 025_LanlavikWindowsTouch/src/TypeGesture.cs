using System;

namespace Lanlavik.Windows.Touch
{
    /// <summary>
    /// Direction of a simple gesture; an element's TypeGesture is a set of the gestures it accepts.
    /// </summary>
    [Flags]
    public enum TypeGesture
    {
        /// <summary>No gesture.</summary>
        NONE = 0,

        /// <summary>No gesture (same value as <see cref="NONE"/>).</summary>
        None = NONE,

        /// <summary>From left to right.</summary>
        LeftRight = 1,

        /// <summary>From right to left.</summary>
        RightLeft = 2,

        /// <summary>From top to bottom.</summary>
        TopBottom = 4,

        /// <summary>From bottom to top.</summary>
        BottomTop = 8,
    }
}
