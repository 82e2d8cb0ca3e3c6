using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Common.Reports
{
    /// <summary>
    /// Report definition. The five content ids each point to a ReportContent: document header, page
    /// header, body, page footer and document footer. Each id is nullable, so any section can be
    /// missing. ReportParameterDetail is polymorphic, and only the subtypes listed as KnownType on
    /// that class can travel over WCF.
    /// </summary>
    [DataContract]
    public class Report
    {
        /// <summary>
        /// Id
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Code
        /// </summary>
        [DataMember]
        public String Code { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        [DataMember]
        public String Name { get; set; }

        /// <summary>
        /// ReportSetting
        /// </summary>
        [DataMember]
        public ReportSetting Setting { get; set; }

        /// <summary>
        /// Id de functionnality.
        /// </summary>
        [DataMember]
        public ReportFunctionalThemeId ReportFunctionalThemeId { get; set; }

        /// <summary>
        /// Id du contenu de l'entête du haut de document
        /// </summary>
        [DataMember]
        public Nullable<Guid> HighDocContentId { get; set; }

        /// <summary>
        /// Id du contenu de l'entête du haut de page
        /// </summary>
        [DataMember]
        public Nullable<Guid> HighPageContentId { get; set; }

        /// <summary>
        /// Id du contenu du corp du document
        /// </summary>
        [DataMember]
        public Nullable<Guid> BodyContentId { get; set; }

        /// <summary>
        /// Id du contenu de l'entête du bas de page
        /// </summary>
        [DataMember]
        public Nullable<Guid> LowPageContentId { get; set; }

        /// <summary>
        /// Id du contenu de l'entête du bas de document
        /// </summary>
        [DataMember]
        public Nullable<Guid> LowDocContentId { get; set; }

        /// <summary>
        /// Paramètres particuliers à certain types de filtres.
        /// </summary>
        [DataMember]
        public ReportParameterDetail ReportParameterDetail { get; set; }

        /// <summary>
        /// Partnership Id
        /// </summary>
        [DataMember]
        public Nullable<Guid> PartnershipId { get; set; }
    }
}
