namespace Lanlavik.Porc.Core.Breeding.Results.SowInputDelays
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Valeurs par défaut des observations de l'analyse du délai d'entrée / sortie des truies
    /// </summary>
    [DataContract]
    public class DefaultValueSowInputDelay
    {
        /// <summary>
        /// entrée en lactation sans saillie
        /// </summary>
        [DataMember]
        public int EntryWithoutCovering { get; set; }

        /// <summary>
        /// mise-bas sans saillie
        /// </summary>
        [DataMember]
        public int OutputFarrowingWithoutCovering { get; set; }

        /// <summary>
        /// sevrage sans saillie
        /// </summary>
        [DataMember]
        public int WeaningWithoutCovering { get; set; }

        /// <summary>
        /// saillie sans mise-bas
        /// </summary>
        [DataMember]
        public int CoveringWithoutFarrowing { get; set; }

        /// <summary>
        /// mise-bas sans sevrage
        /// </summary>
        [DataMember]
        public int FarrowingWithoutWeaning { get; set; }
    }
}
