using System;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings
{
    /// <summary>
    /// Représente la truie à mettre bas
    /// </summary>
    [DataContract(Namespace = WSDefinitions.Contract.NameSpace)]
    public class SowToFarrow
    {
        /// <summary>
        /// Identifiant de la truie
        /// </summary>
        [DataMember(IsRequired = true, Name = "P_Id")]
        [Key]
        public Guid Id
        {
            // Serialized as "P_Id" and required, so a message without it fails to deserialize.
            // Changing the Name breaks existing clients, even if the property is renamed.
            set;
            get;
        }

        /// <summary>
        /// Numéro d'identification
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_RegisterNo")]
        public string RegisterNo
        {
            // The "P_" wire names are the contract; the C# property names can change without
            // affecting callers.
            set;
            get;
        }

        /// <summary>
        /// Numéro d'identification secondaire
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_AdditionalNo")]
        public string AdditionalNo
        {
            set;
            get;
        }

        /// <summary>
        /// Puce
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_EarTagNo")]
        public string EarTagNo
        {
            set;
            get;
        }

        /// <summary>
        /// Date de l'entrée la plus ancienne qui sert à déterminer la parité de la truie
        /// </summary>
        [DataMember(IsRequired = true, Name = "P_EntryDate")]
        public DateTime EntryDate
        {
            // Required and non-nullable, so every sow sent carries a real entry date; EntryParity
            // is the parity counted on that same date.
            set;
            get;
        }

        /// <summary>
        /// Parité au jour de l'entrée la plus ancienne
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_EntryParity")]
        public Nullable<int> EntryParity
        {
            // Null when the parity at entry is unknown; it is only meaningful together with
            // EntryDate.
            set;
            get;
        }

        /// <summary>
        /// Date la plus ancienne de sortie
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_OutputDate")]
        public DateTime? OutputDate
        {
            // Null while the sow has no exit recorded.
            set;
            get;
        }

        /// <summary>
        /// Date du dernier événement de la dernière parité.
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_LastEventLastParityDate")]
        public DateTime? LastEventLastParityDate
        {
            // Null when the sow has no event in her last parity. The other LastEventLastParity
            // members then describe nothing.
            set;
            get;
        }

        /// <summary>
        /// Type du dernier événement de la dernière parité.
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_LastEventLastParityKind")]
        public BreedingEventKind LastEventLastParityKind
        {
            // Not nullable, unlike the other LastEventLastParity members, so when the event is
            // absent this holds the enum default. Check the date before trusting it.
            set;
            get;
        }

        /// <summary>
        /// Nature du dernier événement de la dernière parité.
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_LastEventLastParityNature")]
        public BreedingEventNature? LastEventLastParityNature
        {
            set;
            get;
        }

        /// <summary>
        /// Numéro de parité du dernier événement de la dernière parité.
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_LastEventLastParityParity")]
        public int? LastEventLastParityParity
        {
            // Parity number of that event, which can differ from EntryParity when the sow has
            // changed parity since entry.
            set;
            get;
        }

        /// <summary>
        /// Axe de production du dernier événement de la dernière parité.
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_LastEventLastParityBatchId")]
        public Guid? LastEventLastParityBatchId
        {
            // Null when the event is not tied to a production axis.
            set;
            get;
        }

        /// <summary>
        /// Localisation de la truie
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_LocalizationId")]
        public Guid? LocalizationId
        {
            // Null when the sow has no recorded location.
            set;
            get;
        }
    }
}
