using System;
using System.Runtime.Serialization;

namespace Lanlavik.Data
{
    /// <summary>
    /// A business result that also carries the value the operation produced.
    /// </summary>
    /// <typeparam name="T">Type of the value.</typeparam>
    [Serializable]
    [DataContract(Name = "BusinessResultOf{0}", Namespace = "http://schemas.lanlavik.com/Data")]
    public class BusinessResult<T> : BusinessResult
    {
        /// <summary>
        /// Gets or sets the value produced.
        /// </summary>
        [DataMember]
        public T Value { get; set; }
    }
}
