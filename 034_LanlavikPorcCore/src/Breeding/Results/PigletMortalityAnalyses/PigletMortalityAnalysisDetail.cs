namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Détail de l'analyse de mortalité des porcelets
    /// </summary>
    [DataContract]
    public class PigletMortalityAnalysisDetail
    {
        #region Properties

        /// <summary>
        /// Identifiant du type de mortinatalité
        /// </summary>
        [DataMember]
        public Guid? PigletMortalityId { get; set; }

        /// <summary>
        /// Cause de la mortalité des porcelets
        /// </summary>
        [DataMember]
        public string PigletMortalityCause { get; set; }

        /// <summary>
        /// Groupe de l'année sélectionnée
        /// </summary>
        [DataMember]
        public int Group { get; set; }

        /// <summary>
        /// Nom du groupe de l'année sélectionnée
        /// </summary>
        [DataMember]
        public string GroupName { get; set; }

        /// <summary>
        /// Nombre de porcelets mort-nés
        /// </summary>
        [DataMember]
        public int PigletMortalityNumber { get; set; }

        /// <summary>
        /// Nombre total de porcelets nés vivants
        /// </summary>
        [DataMember]
        public int TotalLiveBorn { get; set; }

        /// <summary>
        /// Taux
        /// </summary>
        [DataMember]
        public decimal Rate { get; set; }

        /// <summary>
        /// Nom du taux
        /// </summary>
        [DataMember]
        public string RateName { get; set; }
        #endregion
    }
}
