using System.Windows;

namespace Lanlavik.Windows.Rights
{
    /// <summary>
    /// Helper of object
    /// </summary>
    public static class RightTypeHelper
    {
        #region Methods

        /// <summary>
        /// VisibilityToRightType
        /// </summary>
        /// <param name="visibility">visibility</param>
        /// <returns>RightType</returns>
        public static Lanlavik.Rights.RightType VisibilityToRightType(Visibility visibility)
        {
            // Only Visible counts as allowed (All); Hidden and Collapsed both map to None.
            return VisibilityToRightType(visibility.Equals(Visibility.Visible));
        }

        /// <summary>
        /// VisibilityToRightType
        /// </summary>
        /// <param name="visibility">visibility</param>
        /// <returns>RightType</returns>
        public static Lanlavik.Rights.RightType VisibilityToRightType(this bool visibility)
        {
            // False maps to None, never to ReadOnly; visibility alone cannot express a
            // read-only state.
            if (!visibility) return Lanlavik.Rights.RightType.None;
            else return Lanlavik.Rights.RightType.All;
        }

        /// <summary>
        /// ReadOnlyToRightType
        /// </summary>
        /// <param name="isReadOnly">isReadOnly</param>
        /// <returns>RightType</returns>
        public static Lanlavik.Rights.RightType ReadOnlyToRightType(this bool isReadOnly)
        {
            // Counterpart of the visibility mapping: this never yields None, only All or
            // ReadOnly.
            if (!isReadOnly) return Lanlavik.Rights.RightType.All;
            else return Lanlavik.Rights.RightType.ReadOnly;
        }

        /// <summary>
        /// EnableToRightType: an enabled item is All, a disabled one ReadOnly.
        /// </summary>
        /// <param name="isEnabled">isEnabled</param>
        /// <returns>RightType</returns>
        public static Lanlavik.Rights.RightType EnableToRightType(bool isEnabled)
        {
            return ReadOnlyToRightType(!isEnabled);
        }

        /// <summary>
        /// GetMoreRestritive
        /// </summary>
        /// <param name="right1">right1</param>
        /// <param name="right2">right2</param>
        /// <returns>RightType</returns>
        public static Lanlavik.Rights.RightType GetMoreRestritive(Lanlavik.Rights.RightType right1, Lanlavik.Rights.RightType right2)
        {
            // Order matters: None outranks ReadOnly, which outranks All. Checking
            // ReadOnly first would let a hidden item come back as read-only.
            if (right1 == Lanlavik.Rights.RightType.None || right2 == Lanlavik.Rights.RightType.None)
                return Lanlavik.Rights.RightType.None;
            if (right1 == Lanlavik.Rights.RightType.ReadOnly || right2 == Lanlavik.Rights.RightType.ReadOnly)
                return Lanlavik.Rights.RightType.ReadOnly;
            // Only reached when neither input is None or ReadOnly, so the result is
            // symmetric in its arguments.
            return Lanlavik.Rights.RightType.All;
        }

        #endregion

    }
}
