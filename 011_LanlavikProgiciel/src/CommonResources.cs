using Lanlavik.Data.Internal;

namespace Lanlavik.Progiciel
{
    /// <summary>
    /// Sources of the progiciel's common resources.
    /// </summary>
    public static class CommonResources
    {
        /// <summary>
        /// The common resource sets.
        /// </summary>
        public static class Resource
        {
            /// <summary>Key words of the application (backup messages among them).</summary>
            public const ResourceTypes KeyWord = ResourceTypes.ApplicationResources;
        }
    }
}
