using Lanlavik.Data;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.ChangeLocalizations
{
    /// <summary>
    /// Truie pour le changement de localisation
    /// </summary>
    [DataContract()]
    public class ChangeLocalizationSow
    {
        /// <summary>
        /// Identifiant de la truie
        /// </summary>
        [DataMember()]
        [Key()]
        public Guid Id { get; set; }

        /// <summary>
        /// Numero d'identification
        /// </summary>
        [DataMember()]
        public string AdditionalNo { get; set; }

        /// <summary>
        /// Numéro de livre généalogique
        /// </summary>
        [DataMember()]
        public string RegisterNo { get; set; }

        /// <summary>
        /// Date d'entrée
        /// </summary>
        [DataMember()]
        public DateTime EntryDate { get; set; }

        /// <summary>
        /// Date de sortie
        /// </summary>
        [DataMember()]
        public DateTime? OutputDate { get; set; }

        /// <summary>
        /// Parité à l'entrée.
        /// </summary>
        [DataMember()]
        public int? EntryParity { get; set; }

        /// <summary>
        /// Indique si la truie sera potentiellement saillie
        /// </summary>
        [DataMember()]
        public bool HasCovering { get; set; }

        /// <summary>
        /// Type du dernier événement relatif à la carrière depuis le debut de la parité
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public BreedingEventKind? LastEventLastParityKind { get; set; }

        /// <summary>
        /// Nature du dernier événement relatif à la carrière depuis le debut de la parité
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public BreedingEventNature? LastEventLastParityNature { get; set; }

        /// <summary>
        /// Date du dernier événement relatif à la carrière depuis le debut de la parité
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public DateTime? LastEventLastParityDate { get; set; }

        /// <summary>
        /// Parité du dernier événement relatif à la carrière depuis le debut de la parité
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public int? LastEventLastParityParity { get; set; }


        /// <summary>
        /// Local de la truie
        /// </summary>
        [DataMember()]
        public Guid? LocalizationId { get; set; }
    }
}
