using Lanlavik.ComponentModel;
using Lanlavik.Progiciel.PostalAddress;

namespace Lanlavik.Progiciel.Windows.Controls.PostalAddress
{
    /// <summary>
    /// The location provider the postal address lookups ask: the application registers its own at startup.
    /// </summary>
    public static class LocationHelper
    {
        /// <summary>
        /// The description the lookups get their provider through; it stands for the registered one.
        /// </summary>
        internal static readonly RefObjectDescription<ILocationDataProviderBase> LocationDataProviderDescriptionInternal = new RefObjectDescription<ILocationDataProviderBase>();

        /// <summary>
        /// Makes the provider of <paramref name="description"/> (an <see cref="ILocationDataProviderBase"/>) the one the lookups use.
        /// </summary>
        public static void RegisterLocationDataProvider(IObjectDescription description)
        {
            LocationDataProviderDescriptionInternal.TranslateFor(description);
        }
    }
}
