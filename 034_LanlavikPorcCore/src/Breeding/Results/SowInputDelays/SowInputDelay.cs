namespace Lanlavik.Porc.Core.Breeding.Results.SowInputDelays
{
    using System;
    using System.Runtime.Serialization;
    using Lanlavik.Data;

    /// <summary>
    /// Classe de résultat de l'analyse du délai d'entrée / sortie des truies.
    /// </summary>
    [DataContract]
    public class SowInputDelay
    {
        #region Properties

        /// <summary>
        /// Identifiant du truie
        /// </summary>
        [DataMember]
        [Key]
        public Guid BreederId { get; set; }

        /// <summary>
        /// Numéro interne d'enregistrement
        /// </summary>
        [DataMember]
        public string RegisterNo { get; set; }

        /// <summary>
        /// N° additionnel
        /// </summary>
        [DataMember]
        public string AdditionalNo { get; set; }

        /// <summary>
        /// N° de boucle
        /// </summary>
        [DataMember]
        public string EarTagNo { get; set; }

        /// <summary>
        /// Date d'effet de l'évènement d'entrée
        /// </summary>
        [DataMember]
        public DateTime EntryDate { get; set; }

        /// <summary>
        /// Nature de l'évènement d'entrée
        /// </summary>
        [DataMember]
        public BreedingEventNature EntryNature { get; set; }
        
        /// <summary>
        /// Identifiant du local actuel des truies
        /// </summary>
        [DataMember]
        public Guid? LocalizationId { get; set; }

        /// <summary>
        /// Truie en production ou entrée aujourd'hui sur la loge
        /// </summary>
        [DataMember]
        public PhysiologicalHerdResult PhysiologicalHerdResult { get; set; }

        /// <summary>
        /// Date de naissance de la truie
        /// </summary>
        [DataMember]
        public DateTime BirthDate { get; set; }

        /// <summary>
        /// Porte des truies couvertes
        /// </summary>
        [DataMember]
        public bool HasCovering { get; set; }
        #endregion

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="SowInputDelay"/>.
        /// </summary>
        public SowInputDelay()
        {
            // Created here so a fresh row never has a null herd result. Code that fills rows can
            // then write into it directly. Deserialization through the data contract serializer
            // does not run this constructor, so received rows carry whatever was sent, including
            // null.
            this.PhysiologicalHerdResult = new PhysiologicalHerdResult();
            // The reference event is created as well, so a chain like
            // PhysiologicalHerdResult.ReferenceEvent.X works on a new row without a second null
            // check.
            this.PhysiologicalHerdResult.ReferenceEvent = new BreedingEvent();
        }
    }
}
