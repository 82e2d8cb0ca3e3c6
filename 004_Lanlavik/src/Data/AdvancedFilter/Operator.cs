using System.Runtime.Serialization;

namespace Lanlavik.Data.AdvancedFilter
{
    /// <summary>
    /// How a filter element joins the element that follows it.
    /// </summary>
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/AdvancedFilter")]
    public enum Operator
    {
        /// <summary>Both must hold.</summary>
        [EnumMember] And,
        /// <summary>One of the two must hold.</summary>
        [EnumMember] Or,
    }
}
