using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments
{
    /// <summary>
    /// Définit la clé permettant l'identification d'un traitement prévu
    /// </summary>
    [DataContract(Name = "ScheduledHealthTreatmentKey", Namespace = HealthConstants.NAMESPACE_ENTITIES)]
    public struct ScheduledHealthTreatmentKey
    {
        /// <summary>
        /// Date
        /// </summary>
        [DataMember(Name="ScheduledDate", Order = 101)]
        public DateTime ScheduledDate { get; set; }

        /// <summary>
        /// Id du produit
        /// </summary>
        [DataMember(Name = "VeterinaryProductId", Order = 102)]
        public Guid VeterinaryProductId { get; set; }

        /// <summary>
        /// Id de la bande
        /// </summary>
        [DataMember(Name = "BatchId", Order = 103)]
        public Guid? BatchId { get; set; }

        /// <summary>
        /// Id du protocole
        /// </summary>
        [DataMember(Name = "ProtocolId", Order = 104)]
        public Guid ProtocolId { get; set; }

        /// <summary>
        /// Retourne une valeur de hachage
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Equal keys must give equal hashes, because the key is used in a Dictionary. XOR of
            // the four field hashes meets that rule as long as Equals compares the same four
            // fields. If a field is added to Equals, it must be added here too, or lookups will
            // miss.
            return ScheduledDate.GetHashCode() ^ VeterinaryProductId.GetHashCode() ^ BatchId.GetHashCode() ^ ProtocolId.GetHashCode();
        }

        /// <summary>
        /// Egalité
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Boxed values of any other type, and null, are never equal to a key.
            if ((obj == null) || !(obj is ScheduledHealthTreatmentKey))
            {
                return false;
            }

            ScheduledHealthTreatmentKey key = (ScheduledHealthTreatmentKey)obj;

            // Dates are compared through DateHelper.IsEqualTo and ids through GuidHelper rather
            // than with ==. The hash must stay consistent with whatever those helpers treat as
            // equal.
            return (DateHelper.IsEqualTo(this.ScheduledDate, key.ScheduledDate, DateComparisonType.DateOnly) && GuidHelper.IsEqual(key.VeterinaryProductId, this.VeterinaryProductId) && GuidHelper.IsEqual(key.BatchId, this.BatchId) && GuidHelper.IsEqual(key.ProtocolId, this.ProtocolId));
        }

        /// <summary>
        /// Egal ==
        /// </summary>
        /// <param name="key1"></param>
        /// <param name="key2"></param>
        /// <returns></returns>
        public static bool operator == (ScheduledHealthTreatmentKey key1, ScheduledHealthTreatmentKey key2 )
        {
            // The operators delegate to Equals so that ==, != and Dictionary lookups always agree.
            return key1.Equals(key2);
        }

        /// <summary>
        /// Différent !=
        /// </summary>
        /// <param name="key1"></param>
        /// <param name="key2"></param>
        /// <returns></returns>
        public static bool operator !=(ScheduledHealthTreatmentKey key1, ScheduledHealthTreatmentKey key2)
        {
            return !key1.Equals(key2);
        }

    }
}
