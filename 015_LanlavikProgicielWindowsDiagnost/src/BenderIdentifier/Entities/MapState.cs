using System.Diagnostics.CodeAnalysis;
namespace Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.Entities
{
    /// <summary>
    /// Gets the Mapping state of the control.
    /// </summary>
    public enum MapState
    {
        /// <summary>
        /// Element can be mapped.
        /// </summary>
        CanBeMapped,

        /// <summary>
        /// Element is mapped.
        /// </summary>
        IsMapped,

        /// <summary>
        /// Error a map.
        /// </summary>
        MapError,

        /// <summary>
        /// Element is not mappable.
        /// </summary>
        NotMappable

    }

}
