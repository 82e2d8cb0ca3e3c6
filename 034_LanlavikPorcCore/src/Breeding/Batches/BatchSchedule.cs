using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Breeding.Preferences;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Représente le planning des bandes
    /// </summary>
    [DataContract]
    public class BatchSchedule
    {
        /// <summary>
        /// Gets or sets information on the farrowing
        /// </summary>
        /// <value>Information sur la mise bas</value>
        [DataMember]
        public BatchFarrowing BatchFarrowing { get; set; }

        /// <summary>
        /// Gets or sets the number of the batch that should be scheduled
        /// </summary>
        /// <value>Numéro de la bande qui doit être planifiée</value>
        [DataMember]
        public Nullable<byte> GroupNumber { get; set; }

        /// <summary>
        /// Gets or sets the regular interval between two batches
        /// </summary>
        /// <value>Intervalle régulier entre deux bandes</value>
        [DataMember]
        public Nullable<byte> RegularInterval { get; set; }

        /// <summary>
        /// Gets or sets the irregular interval between two batches
        /// </summary>
        /// <value>Intervalle irrégulier entre deux bandes</value>
        [DataMember]
        public Nullable<byte> IrregularInterval { get; set; }

        /// <summary>
        /// Gets or sets the Number of the batch within the irregular interval
        /// </summary>
        /// <value>Numéro de la bande dans l'intervalle irrégulier</value>
        [DataMember]
        public Nullable<byte> IrregularGroupNo { get; set; }

        /// <summary>
        /// Gets or sets the batches format
        /// </summary>
        /// <value>Format des bandes</value>
        [DataMember]
        public string BatchFormat { get; set; }

        /// <summary>
        /// Gets or sets how the rate value should be incremented
        /// </summary>
        /// <value>Comment la valeur de la cadence doit être augmentée</value>
        [DataMember]
        public BatchScheduleIncrement Increment { get; set; }

        /// <summary>
        /// Gets or sets the day of week for the weaning date of the wide range batches
        /// </summary>
        /// <value>Jour de la semaine pour la date de sevrage des batchs de grande envergure</value>
        [DataMember]
        public Nullable<DayOfWeek> DayOfWeek { get; set; }

        /// <summary>
        /// Gets or sets the day number for the weaning date of the wide range batches
        /// </summary>
        /// <value>Combien de jour pour la date de sevrage des batchs de grande envergure</value>
        [DataMember]
        public Nullable<byte> DayNumber { get; set; }

        /// <summary>
        /// Gets or sets de weaning age of the wide range batches
        /// </summary>
        /// <value>La date de sevrage des batchs de grande envergure</value>
        [DataMember]
        public Nullable<byte> WeaningAgeRegular { get; set; }

        /// <summary>
        /// Gets or sets the batches
        /// </summary>
        /// <value>Liste de bandes</value>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Batch> Batches { get; set; }

        /// <summary>
        /// Gets or sets the batches management mode
        /// </summary>
        /// <value>Mode de gestion des bandes</value>
        [DataMember]
        public BatchesManagementMode BatchesManagementMode { get; set; }

        /// <summary>
        /// Gets or sets the covering and farrowing average value for the schedule
        /// </summary>
        /// <value>Moyenne saillie et mise bas</value>
        [DataMember]
        public int CoveringFarrowingAverageValue { get; set; }

        /// <summary>
        /// Gets or sets the average age of weaning of the sows
        /// </summary>
        /// <value>Age moyen au sevrage de truies</value>
        [DataMember]
        public int AverageAgeInTheWeaning { get; set; }


        /// <summary>
        /// Constructor
        /// </summary>
        public BatchSchedule():base()
        {
            // Starts empty; deserialized instances may still carry null since DataContract skips
            // constructors.
            this.Batches = new List<Batch>();
        }
    }
}
