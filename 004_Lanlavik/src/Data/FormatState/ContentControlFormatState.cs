using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Data.FormatState
{
    /// <summary>
    /// The saved layout of a content control: the states of the elements of its content.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/FormatState")]
    public class ContentControlFormatState : FormatStateElementBase
    {
        /// <summary>Gets or sets the states of the elements inside.</summary>
        [DataMember]
        public List<FormatStateElementBase> ChildrenFormatState { get; set; }
    }
}
