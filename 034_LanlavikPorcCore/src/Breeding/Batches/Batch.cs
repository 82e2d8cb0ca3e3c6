using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Représente une bande d'engraissement
    /// </summary>
    [DataContract]
    public class Batch
    {
        /// <summary>
        /// Gets or sets the id
        /// </summary>
        /// <value>Identifiant de la bande d'engraissement</value>
        [DataMember, Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the name
        /// </summary>
        /// <value>Nom de la bande d'engraissement</value>
        [DataMember]
        public string Name { get; set; }
        
        /// <summary>
        /// Gets or sets the event date
        /// </summary>
        /// <value>Date d'évènement</value>
        [DataMember]
        public DateTime EventDate { get; set; }

        /// <summary>
        /// Gets or sets the GroupNo
        /// </summary>
        /// <value>Numéro de la bande</value>
        [DataMember]
        public byte GroupNo { get; set; }

        /// <summary>
        /// Gets or sets the NumberOfCovering
        /// </summary>
        /// <value>Numéro d'ordre de la bande ou de la saillie dans EPORC depuis sa création. Dans la version
        /// actuelle (5.0) du site on utilise que le numéro d'ordre bande pour aout le format'AAMMJJ'LN999',
        /// le numéro d'ordre saillie étant pour le format 'C/F/S''AAMMJJ'LN999'</value>
        [DataMember]
        public short? NumberOfCovering { get; set; }

        /// <summary>
        /// Gets or sets the NumberOfFarrowing
        /// </summary>
        /// <value>Unused. Always 0 value.</value>
        [DataMember]
        public short? NumberOfFarrowing { get; set; }

        /// <summary>
        /// Gets or sets the NumberOfWeaning
        /// </summary>
        /// <value>Unused. Always 0 value</value>
        [DataMember]
        public short? NumberOfWeaning { get; set; }

        /// <summary>
        /// Gets or sets the figure 99
        /// </summary>
        /// <value>2 derniers chiffres de l'année des dates de saillie, mise bas et sevrage pour la plupart des éléments
        /// avec autre année de référence pour la semaine pour la date de saillie</value>
        [DataMember]
        public byte? Figure99 { get; set; }

        /// <summary>
        /// Gets or sets the figure 999
        /// </summary>
        /// <value>Numéro de la semaine pour la date de sevrage ou numéro de saillie</value>
        [DataMember]
        public short? Figure999 { get; set; }

        /// <summary>
        /// Gets or sets the Letter
        /// </summary>
        /// <value>Non utilisée</value>
        [DataMember]
        public string Letter { get; set; }

        /// <summary>
        /// Gets or sets the Interval
        /// </summary>
        /// <value>Intervalle entre deux bandes</value>
        [DataMember]
        public int? Interval { get; set; }

        /// <summary>
        /// Gets or sets the SequenceNo
        /// </summary>
        /// <value>Numéro de séquence, unique pour un atelier donné. Il incrémente tous les mois dans  EPORC. Dans
        /// OSIRIS, le numéro de séquence est constitué des 6 premiers chiffre de la date (AAMMJJ) + NatX
        /// (nature événement + mode) + NumSeq (number de séquence)</value>
        [DataMember]
        public int SequenceNo { get; set; }

        /// <summary>
        /// Gets or sets the CoveredSow
        /// </summary>
        /// <value>Nombre de truies saillies ayant été dans la bande à un moment</value>
        [DataMember]
        public short CoveredSow { get; set; }


        /// <summary>
        /// Gets or sets the FarrowingSow
        /// </summary>
        /// <value>Nombre de truies mises bas ayant été dans la bande à un moment</value>
        [DataMember]
        public short FarrowingSow { get; set; }

        /// <summary>
        /// Gets or sets the WeanedSow
        /// </summary>
        /// <value>Nombre de truies sevrées ayant été dans la bande à un moment</value>
        [DataMember]
        public short WeanedSow { get; set; }

        /// <summary>
        /// Gets or sets the IsEnded
        /// </summary>
        /// <value>Indique si l'élément est terminé</value>
        [DataMember]
        public bool IsEnded { get; set; }

        /// <summary>
        /// Gets or sets the datetime of the weaning occur on this batch
        /// </summary>
        /// <value>La date du sevrage de la bande</value>
        [DataMember]
        public DateTime WeaningDate { get; set; }

        /// <summary>
        /// Counters and interval start at zero; the nullable interval is set to 0 rather than left
        /// null. The schedule date properties below are not DataMembers and are lost across the
        /// service boundary.
        /// </summary>
        public Batch()
        {
            // Interval is nullable, yet a new batch carries 0, not null, so null only arises from
            // deserialized or explicitly set data.
            Interval = 0;
            SequenceNo = 0;
            CoveredSow = 0;
            FarrowingSow = 0;
            WeanedSow = 0;                       
        }
        
        /// <summary>
        /// Gets or sets the date min of the covering when a batch is scheduled
        /// </summary>
        public DateTime? CoveringAllowedDateMin { get; set; }

        /// <summary>
        /// Gets or sets the expected date min of the covering when a batch is scheduled
        /// </summary>
        public DateTime? CoveringExpectedDateMin { get; set; }

        /// <summary>
        /// Gets or sets the expected date max of the covering when a batch is scheduled
        /// </summary>
        public DateTime? CoveringExpectedDateMax { get; set; }

        /// <summary>
        /// Gets or sets the date max of the covering when a batch is scheduled
        /// </summary>
        public DateTime? CoveringAllowedDateMax { get; set; }

        /// <summary>
        /// Gets or sets the date min of the farrowing when a batch is scheduled
        /// </summary>
        public DateTime? FarrowingAllowedDateMin { get; set; }

        /// <summary>
        /// Gets or sets the expected date min of the farrowing when a batch is scheduled
        /// </summary>
        public DateTime? FarrowingExpectedDateMin { get; set; }

        /// <summary>
        /// Gets or sets the expected date max of the farrowing when a batch is scheduled
        /// </summary>
        public DateTime? FarrowingExpectedDateMax { get; set; }

        /// <summary>
        /// Gets or sets the date max of the farrowing when a batch is scheduled
        /// </summary>
        public DateTime? FarrowingAllowedDateMax { get; set; }

        /// <summary>
        /// Gets or sets the date min of the weaning when a batch is scheduled
        /// </summary>
        public DateTime? WeaningAllowedDateMin { get; set; }

        /// <summary>
        /// Gets or sets the expected date min of the weaning when a batch is scheduled
        /// </summary>
        public DateTime? WeaningExpectedDateMin { get; set; }
        
        /// <summary>
        /// Gets or sets the expected date max of the weaning when a batch is scheduled
        /// </summary>
        public DateTime? WeaningExpectedDateMax { get; set; }

        /// <summary>
        /// Gets or sets the date max of the weaning when a batch is scheduled
        /// </summary>
        public DateTime? WeaningAllowedDateMax { get; set; }        
    }
}
