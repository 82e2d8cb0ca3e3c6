using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers
{
    /// <summary>
    /// This is a dictionary key that groups artificial weanings by unit, robot and day.
    /// </summary>
    [DataContract]
    public struct ImportBreedingArtificialWeaningsIndex
    {
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        [DataMember]
        public string NursingRobot { get; set; }

        [DataMember]
        public DateTime EventDate { get; set; }

        /// <summary>
        /// The hash uses only the day of the DateTime, as Equals compares only the day, so two keys
        /// on the same day at different times hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            // A null NursingRobot throws here, so the robot key must be set before use as a key.
            return ProductionUnitId.GetHashCode() ^ NursingRobot.GetHashCode() ^ EventDate.Date.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // A boxed struct of another type, or null, is never equal.
            if (obj == null || (obj is ImportBreedingArtificialWeaningsIndex) == false)
                return false;

            ImportBreedingArtificialWeaningsIndex boarStatementDayIndex = (ImportBreedingArtificialWeaningsIndex)obj;
            // The date is compared at day level through DateComparisonType.DateOnly.
            return GuidHelper.IsEqual(boarStatementDayIndex.ProductionUnitId, ProductionUnitId)
                && boarStatementDayIndex.NursingRobot.Equals(NursingRobot)
                && DateHelper.IsEqualTo(boarStatementDayIndex.EventDate, EventDate, DateComparisonType.DateOnly);
        }
    }
}
