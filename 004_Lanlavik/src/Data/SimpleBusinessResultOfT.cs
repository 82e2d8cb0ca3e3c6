using System;
using System.Runtime.Serialization;

namespace Lanlavik.Data
{
    /// <summary>
    /// A plain business result that also carries a value.
    /// </summary>
    /// <typeparam name="T">Type of the value.</typeparam>
    [Serializable]
    [DataContract(Name = "SimpleBusinessResultOf{0}", Namespace = "http://schemas.lanlavik.com/Data")]
    public class SimpleBusinessResult<T> : SimpleBusinessResult
    {
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        [DataMember]
        public T Value { get; set; }
    }
}
