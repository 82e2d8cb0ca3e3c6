using System.Runtime.Serialization;

namespace Lanlavik.Data.FormatState
{
    /// <summary>
    /// The direction of a sorted column in the grid settings.
    /// </summary>
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/FormatState")]
    public enum SortDirection
    {
        /// <summary>Ascending.</summary>
        [EnumMember] Ascending,
        /// <summary>Descending.</summary>
        [EnumMember] Descending,
    }
}
