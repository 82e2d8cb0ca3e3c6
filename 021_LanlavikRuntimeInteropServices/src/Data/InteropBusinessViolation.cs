/*
 * One business violation as sent across the interop boundary: its string code, its level and its
 * message, serialized in that order.
 */
using System.Runtime.Serialization;

namespace Lanlavik.Runtime.InteropServices.Data
{
    [DataContract(Namespace = "")]
    public class InteropBusinessViolation
    {
        [DataMember(Order = 0)]
        public string ViolationError { get; set; }
 
        [DataMember(Order = 1)]
        public InteropBusinessViolationLevel Level { get; set; }

        [DataMember(Order = 2)]
        public string Message { get; set; }
    }
}
