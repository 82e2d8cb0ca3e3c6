using System;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Data.Backup;
using Lanlavik.Data.SqlClient;
using Lanlavik.Diagnostics;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Domain;
using Lanlavik.Progiciel.Data.Applications;

namespace Lanlavik.Progiciel.ExternalServiceManager
{
    /// <summary>
    /// DTO REST !! 
    /// </summary>
    /// <remarks>
    /// Ne servira pas en Service externe SOAP (utilise DomainContextInformation en direct)
    /// </remarks>
    [DataContract]
    public class RestDomainV1
    {
        /// <summary>
        /// Domain de travail
        /// </summary>
        [DataMember]
        public int DomainId { get; set; }

        /// <summary>
        /// Nom du domaine
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Identifiant du client
        /// </summary>
        [DataMember]
        public string ClientId { get; set; }

        /// <summary>
        /// Données de l'attribut "DataSetLabel" du domaine de travail
        /// </summary>
        [DataMember]
        public string DataSetLabel { get; set; }

        /// <summary>
        /// Version du domaine de travail
        /// </summary>
        [DataMember]
        public string VersionBase { get; set; }

        /// <summary>
        /// A null source gives a null DTO.
        /// </summary>
        public static RestDomainV1 CreateFrom(DomainContextInformation source)
        {
            if (source == null)
            {
                return null;
            }

            RestDomainV1 result = new RestDomainV1() {
                ClientId = source.ClientId,
                DomainId = source.DomainId,
                DataSetLabel = source.DataSetLabel,
                Name = string.Empty,
                VersionBase = null
            };

            // Without a location, Name stays empty and VersionBase stays null. With a location,
            // the location is cast to DomainDescription to read its name.
            if (source.DomainLocation != null)
            {
                result.Name = ((DomainDescription)source.DomainLocation).Name;
                result.VersionBase = source.DomainLocation.VersionBase;
            }

            return result;
        }
    }
}
