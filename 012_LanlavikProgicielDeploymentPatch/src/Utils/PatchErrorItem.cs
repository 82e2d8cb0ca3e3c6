/*
 * One entry of the patch error report, serializable both as XML elements and as a data contract.
 * The loggers write it to log files. Its ApplicationPath selects the log directory it goes to,
 * unless ErrorType is Generic.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.Progiciel.Deployment.Patch.Utils
{
    /// <summary>
    /// Bean de données d'une ligne de rapport d'erreur pour le patch
    /// </summary>
    [Serializable]
    [DataContract]
    public class PatchErrorItem
    {
        /// <summary>
        /// Must equal one of the error manager's log directory keys, or a non-Generic item is not
        /// logged anywhere.
        /// </summary>
        [XmlElement]
        [DataMember]
        public string ApplicationPath { get; set; }
        [XmlElement]
        [DataMember]
        public string ApplicationName { get; set; }
        [XmlElement]
        [DataMember]
        public string ApplicationVersion { get; set; }
        [XmlElement]
        [DataMember]
        public string Message { get; set; }
        /// <summary>
        /// Serialized as-is; the text logger stamps lines with the time of writing instead.
        /// </summary>
        [XmlElement]
        [DataMember]
        public DateTime TimeStamp { get; set; }
        [XmlElement]
        [DataMember]
        public int ClientRevision { get; set; }
        [XmlElement]
        [DataMember]
        public int ServiceRevision { get; set; }
        /// <summary>
        /// Generic items are copied into the log of every known directory, whatever their
        /// ApplicationPath.
        /// </summary>
        [XmlElement]
        [DataMember]
        public PatchErrorType ErrorType { get; set; }
    }
}
