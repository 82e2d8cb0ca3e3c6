/*
 * Serializes an interop business result's violations as one ordered list of
 * InteropBusinessViolation items.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Runtime.InteropServices.Data
{
    /// <summary>
    /// The serialized holder of an interop business result's violations.
    /// </summary>
    [DataContract(Namespace = "")]
    public class InteropBusinessViolationCollectionContainer
    {
        /// <summary>
        /// Starts as an empty list, so a newly built container has Items to add to.
        /// </summary>
        private List<InteropBusinessViolation> _items = new List<InteropBusinessViolation>();

        /// <summary>
        /// Order 0 puts Items first among the serialized members.
        /// </summary>
        [DataMember(Order = 0)]
        public List<InteropBusinessViolation> Items
        {
            get { return _items; }
            set { _items = value; }
        }
    }
}
