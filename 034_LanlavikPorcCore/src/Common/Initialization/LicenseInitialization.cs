namespace Lanlavik.Porc.Core.Common.Initialization
{
    using System.Runtime.Serialization;
    using Lanlavik.Porc.Core.Company;

    /// <summary>
    /// Représentation de l'étape d'initialisation des groupes d'élevages et élevages
    /// </summary>
    [DataContract]
    public class LicenseInitialization
    {
        /// <summary>
        /// Obtient ou définit le groupe d'élevages sélectionné à l'étape Licence.
        /// </summary>
        [DataMember]
        public FarmGroup FarmGroup { get; set; }

        /// <summary>
        /// Obtient ou définit l'élevage sélectionné à l'étape Licence.
        /// </summary>
        [DataMember]
        public Farm Farm { get; set; }
    }
}
