using System;
using System.Runtime.Serialization;

namespace Lanlavik.Data
{
    /// <summary>
    /// A plain business result for contracts shared with other programs: one error id and message.
    /// It succeeds while neither is set.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data")]
    public class SimpleBusinessResult
    {
        /// <summary>
        /// Gets or sets the id of the error (0 when none).
        /// </summary>
        [DataMember]
        public int ErrorId { get; set; }

        /// <summary>
        /// Gets or sets the message of the error (null when none).
        /// </summary>
        [DataMember]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets whether no error is set.
        /// </summary>
        public bool IsSuccess
        {
            get { return ErrorId == 0 && ErrorMessage == null; }
        }
    }
}
