namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Résultat de l'analyse de mortalité des porcelets
    /// </summary>
    [DataContract]
    public class PigletMortalityAnalysisResult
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
        /// Nombre de porcelets mort-nés
        /// </summary>
        [DataMember]
        public int Number { get; set; }

        /// <summary>
        /// Taux
        /// </summary>
        [DataMember]
        public decimal Rate { get; set; }

        #region Placeholders pour X = ageGroupNumber

        /// <summary>
        /// Nombre de jours de vie de 0 à groupage par X jours
        /// </summary>
        [DataMember]
        public int? AgeGroup0Number { get; set; }

        /// <summary>
        /// Nombre de jours de vie de 0 à groupage par X jours
        /// </summary>
        [DataMember]
        public decimal? AgeGroup0Rate { get; set; }

        /// <summary>
        /// Nombre de jours de vie de X+1 à X+1 fois groupage par X jours
        /// </summary>
        [DataMember]
        public int? AgeGroup1Number { get; set; }

        /// <summary>
        /// Nombre de jours de vie de X+1 à X+1 fois groupage par X jours
        /// </summary>
        [DataMember]
        public decimal? AgeGroup1Rate { get; set; }

        /// <summary>
        /// Nombre de jours de vie de X+1+groupage à X+1 fois groupage par X jours
        /// </summary>
        [DataMember]
        public int? AgeGroup2Number { get; set; }

        /// <summary>
        /// Nombre de jours de vie de X+1+groupage à X+1 fois groupage par X jours
        /// </summary>
        [DataMember]
        public decimal? AgeGroup2Rate { get; set; }

        /// <summary>
        /// Nombre de jours de vie de X+1+2groupage à X+1 fois groupage par X jours
        /// </summary>
        [DataMember]
        public int? AgeGroup3Number { get; set; }

        /// <summary>
        /// Nombre de jours de vie de X+1+2groupage à X+1 fois groupage par X jours
        /// </summary>
        [DataMember]
        public decimal? AgeGroup3Rate { get; set; }

        /// <summary>
        /// Nombre de jours de vie de X+1+3groupage à X+1 fois groupage par X jours
        /// </summary>
        [DataMember]
        public int? AgeGroup4Number { get; set; }

        /// <summary>
        /// Nombre de jours de vie de X+1+3groupage à X+1 fois groupage par X jours
        /// </summary>
        [DataMember]
        public decimal? AgeGroup4Rate { get; set; }

        /// <summary>
        /// Nombre de jours de vie de X+1+4groupage à X+1 fois groupage par X jours
        /// </summary>
        [DataMember]
        public int? AgeGroup5Number { get; set; }

        /// <summary>
        /// Nombre de jours de vie de X+1+4groupage à X+1 fois groupage par X jours
        /// </summary>
        [DataMember]
        public decimal? AgeGroup5Rate { get; set; }

        /// <summary>
        /// Nombre de jours de vie de X+1+5groupage à X+1 fois groupage par X jours
        /// </summary>
        [DataMember]
        public int? AgeGroup6Number { get; set; }

        /// <summary>
        /// Nombre de jours de vie de X+1+5groupage à X+1 fois groupage par X jours
        /// </summary>
        [DataMember]
        public decimal? AgeGroup6Rate { get; set; }

        /// <summary>
        /// Nombre de jours de vie de X+1+6groupage à X+1 fois groupage par X jours
        /// </summary>
        [DataMember]
        public int? AgeGroup7Number { get; set; }

        /// <summary>
        /// Nombre de jours de vie de X+1+6groupage à X+1 fois groupage par X jours
        /// </summary>
        [DataMember]
        public decimal? AgeGroup7Rate { get; set; }

        /// <summary>
        /// Nombre de jours de vie de X+1+7groupage à X+1 fois groupage par X jours
        /// </summary>
        [DataMember]
        public int? AgeGroup8Number { get; set; }

        /// <summary>
        /// Nombre de jours de vie de X+1+7groupage à X+1 fois groupage par X jours
        /// </summary>
        [DataMember]
        public decimal? AgeGroup8Rate { get; set; }

        /// <summary>
        /// Nombre de jours de vie de X+1+8groupage à X+1 fois groupage par X jours
        /// </summary>
        [DataMember]
        public int? AgeGroup9Number { get; set; }

        /// <summary>
        /// Nombre de jours de vie de X+1+8groupage à X+1 fois groupage par X jours
        /// </summary>
        [DataMember]
        public decimal? AgeGroup9Rate { get; set; }

        /// <summary>
        /// Nombre de jours de vie supérieur à X+1+9groupage à X
        /// </summary>
        [DataMember]
        public int? AgeGroup10Number { get; set; }

        /// <summary>
        /// Nombre de jours de vie supérieur à X+1+9groupage à X
        /// </summary>
        [DataMember]
        public decimal? AgeGroup10Rate { get; set; }
        #endregion
        #endregion
    }
}
