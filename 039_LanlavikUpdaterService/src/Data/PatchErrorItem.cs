using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.UpdaterService.Data
{
    /// <summary>
    /// This enum is used to identify the type of error written in the xml log file containing the result of patching application during setup install.
    /// </summary>
    [DataContract(Namespace = "Lanlavik.Progiciel.Deployment.Patch.Utils")]
    public enum PatchErrorType
    {
        /// <summary>
        /// Not intended to be used
        /// </summary>
        Generic,
        /// <summary>
        /// An application error item.
        /// </summary>
        Application,
        /// <summary>
        /// A success application during setup installation.
        /// </summary>
        ApplicationSuccess
    }

    /// <summary>
    /// This class is used to contains xml Info of an execution of a patch
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "Lanlavik.Progiciel.Deployment.Patch.Utils")]
    public class PatchErrorItem
    {
        /// <summary>
        /// Application path of a failed/successfuly patched ps5 applicaiton.
        /// </summary>
        [XmlElement]
        [DataMember]
        public string ApplicationPath { get; set; }

        /// <summary>
        /// Name of application patched
        /// </summary>
        [XmlElement]
        [DataMember]
        public string ApplicationName { get; set; }

        /// <summary>
        /// application version of the patched application
        /// </summary>
        [XmlElement]
        [DataMember]
        public string ApplicationVersion { get; set; }


        /// <summary>
        /// Error Message explaining the failure reasons.
        /// </summary>
        [XmlElement]
        [DataMember]
        public string Message { get; set; }

        /// <summary>
        /// Timestamp of the error.
        /// </summary>
        [XmlElement]
        [DataMember]
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// Client revision of the application
        /// </summary>
        [XmlElement]
        [DataMember]
        public int ClientRevision { get; set; }

        /// <summary>
        /// Service revision of the application
        /// </summary>
        [XmlElement]
        [DataMember]
        public int ServiceRevision { get; set; }

        /// <summary>
        /// Type of the error
        /// </summary>
        [XmlElement]
        [DataMember]
        public PatchErrorType ErrorType { get; set; }
    }
}
