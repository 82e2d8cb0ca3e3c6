using System;

namespace Lanlavik.Data
{
    /// <summary>
    /// Base of the classes of business error ids. An id range (a base) is cut from a parent base; ids
    /// are numbered inside their base.
    /// </summary>
    public class BusinessErrorKinds
    {
        /// <summary>
        /// Initializes a new instance (for derived classes).
        /// </summary>
        protected BusinessErrorKinds()
        {
        }

        /// <summary>
        /// No error kind.
        /// </summary>
        public static readonly int Empty = 0;

        /// <summary>
        /// Base of the framework's errors.
        /// </summary>
        public static readonly int FrameworkBase = 0;

        /// <summary>
        /// Base of the applications' errors.
        /// </summary>
        public static readonly int ApplicationBase = 100000000;

        /// <summary>
        /// Cuts a base of <paramref name="size"/> ids starting at <paramref name="offset"/> inside <paramref name="parentBase"/>.
        /// </summary>
        public static int GetNewBaseId(int parentBase, int offset, int size)
        {
            if (offset < 0 || size <= 0)
            {
                throw new ArgumentOutOfRangeException(offset < 0 ? "offset" : "size");
            }
            return checked(parentBase + offset);
        }

        /// <summary>
        /// Gets the id numbered <paramref name="number"/> inside <paramref name="baseId"/>.
        /// </summary>
        public static int GetNewId(int baseId, int number)
        {
            return checked(baseId + number);
        }
    }
}
