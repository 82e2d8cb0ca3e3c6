using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Health.Preferences
{
    /// <summary>
    /// This container is a data contract, so it must be serializable. Its dictionary key is the
    /// production unit id.
    /// </summary>
    [DataContract]
    public class PreferenceHealth
    {
        /// <summary>Liste des préférences pour chaque UP</summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public Dictionary<Guid, PreferenceHealthProductionUnit> PreferenceProductionUnits { get; set; }

        /// <summary>Constructeur</summary>
        public PreferenceHealth()
        {
            // This starts empty, so looking up a unit with no entry needs TryGetValue, not the
            // indexer.
            PreferenceProductionUnits = new Dictionary<Guid, PreferenceHealthProductionUnit>();
        }
    }

    /// <summary>
    /// Each property tagged with PreferenceAttribute maps to one stored preference. VaccineDay has
    /// no tag because it only wraps VaccineDayValue.
    /// </summary>
    [DataContract]
    public class PreferenceHealthProductionUnit
    {
        /// <summary>is user can input default prescriber on healh treatment</summary>
        [DataMember]
        [PreferenceAttribute(Preference.IsInputPrescriber)]
        public bool IsInputPrescriber { get; set; }

        /// <summary>is user can input default prescription number on healh treatment</summary>
        [DataMember]
        [PreferenceAttribute(Preference.IsInputPrescriptionNo)]
        public bool IsInputPrescriptionNo { get; set; }

        /// <summary>is user can input default Chine Withdrawal Period on healh treatment</summary>
        [DataMember]
        [PreferenceAttribute(Preference.IsInputChineWithdrawalPeriod)]
        public bool IsInputChineWithdrawalPeriod { get; set; }

        /// <summary>Value du Jour de vaccination des porcelets en engraissement</summary>
        [DataMember]
        [PreferenceAttribute(Preference.VaccineDay)]
        public int VaccineDayValue { get; set; }

        /// <summary>Jour de vaccination des porcelets en engraissement</summary>
        [DataMember]
        public Lists.HealthProtocolTreatmentDay VaccineDay
        {
            // The enum is worked out from the stored int each time it is read, so the int stays
            // the single source of truth. How an int with no matching enum member is handled
            // depends on EnumHelper.
            get { return EnumHelper.GetValueOfEnum<Lists.HealthProtocolTreatmentDay>(VaccineDayValue); }
            // Setting the enum writes only the int. Both members are DataMembers, so both go over
            // the wire, and on deserialization they are applied one after the other.
            set { VaccineDayValue = value.GetNumericValue(); }
        }
    }
}
