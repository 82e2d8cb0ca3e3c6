/*
 * Data contract describing the hosting application to third-party callers; it carries a subset of
 * ApplicationDescription, without the path, the mobile synchronisation bounds, the setup culture
 * or IsHosted.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.ServiceModel.Contract
{
    /// <summary>
    /// Description d'une application hébergée, exposée aux applications tierces.
    /// </summary>
    [DataContract(Namespace = "http://schemas.lanlavik.fr/ZALNETRO/ServiceModel/2010/01")]
    public class ServiceApplicationDescriptionV1
    {
        /// <summary>
        /// The only constructor sets just the name; DataContractSerializer creates instances
        /// without calling constructors, so the lack of a parameterless one does not block
        /// deserialization.
        /// </summary>
        public ServiceApplicationDescriptionV1(string applicationName)
        {
            ApplicationName = applicationName;
        }

        [DataMember]
        public string ApplicationName { get; set; }

        [DataMember]
        public string ApplicationRadical { get; set; }

        [DataMember]
        public string SetupApplicationName { get; set; }

        [DataMember]
        public string Version { get; set; }

        [DataMember]
        public string VersionBaseMin { get; set; }

        [DataMember]
        public string VersionBaseMax { get; set; }

        [DataMember]
        public string CurrentBaseVersion { get; set; }

        [DataMember]
        public string ActivationMinVersion { get; set; }

        [DataMember]
        public DateTime ExpiryDate { get; set; }

        [DataMember]
        public string MobileSynchroVersion { get; set; }
    }
}
