using System;
using System.Runtime.Serialization;

namespace Lanlavik.Data
{
    /// <summary>
    /// A business result holding one page of values and the key from which the next page is read.
    /// </summary>
    /// <typeparam name="TKey">Type of the key of the next page (null when there is none).</typeparam>
    /// <typeparam name="T">Type of the value.</typeparam>
    [Serializable]
    [DataContract(Name = "PaginatedBusinessResultOf{0}{1}", Namespace = "http://schemas.lanlavik.com/Data")]
    public class PaginatedBusinessResult<TKey, T> : BusinessResult<T>
    {
        /// <summary>
        /// Gets or sets the key of the first item of the next page.
        /// </summary>
        [DataMember]
        public TKey NextKey { get; set; }
    }
}
