/*
 * Extension methods that compare GUIDs and test them for emptiness, treating a null Guid? as
 * Guid.Empty through GetValueOrDefault.
 */
using System;

namespace Lanlavik
{
    public static class GuidHelper
    {
        /// <summary>
        /// Because null becomes Guid.Empty, two nulls are equal, and null compared with Guid.Empty
        /// also returns true.
        /// </summary>
        public static bool IsEqual(this Guid? value1, Guid? value2)
        {
            return value1.GetValueOrDefault().Equals(value2.GetValueOrDefault());
        }
        public static bool IsEqual(this Guid value1, Guid value2)
        {
            return value1.Equals(value2);
        }
        public static bool IsEqual(this Guid value1, Guid? value2)
        {
            return value1.Equals(value2.GetValueOrDefault());
        }
        public static bool IsEqual(this Guid? value1, Guid value2)
        {
            return value1.GetValueOrDefault().Equals(value2);
        }
        public static bool IsNullOrEmpty(this Guid? value)
        {
            // Returns true for both null and Guid.Empty.
            return !value.HasValue || value.Equals(Guid.Empty);
        }
        public static bool IsNullOrEmpty(this Guid value)
        {
            return value.Equals(Guid.Empty);
        }
    }
}
