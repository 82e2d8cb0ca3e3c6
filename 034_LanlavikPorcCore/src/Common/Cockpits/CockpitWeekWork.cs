using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Common.Cockpits
{
    /// <summary>
    /// Cockpit Week work data structure.
    /// </summary>
    [DataContract]
    public class CockpitWeekWork
    {
        /// <summary>
        /// Week No of year for this instance.
        /// </summary>
        [DataMember]
        public Int32 WeekNo { get; set; }

        /// <summary>
        /// Strat date for this instance.
        /// </summary>
        [DataMember]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Sows Number Which Need To Be Cover for this instance.
        /// </summary>
        [DataMember]
        public Int32? SowsNumberToCover { get; set; }

        /// <summary>
        /// Batch Id For which Sows Number Which Need To Be Cover ( Day of the week (J) is weighted with 3/3/1).
        /// </summary>
        [DataMember]
        public Guid? BatchIdToCover { get; set; }

        /// <summary>
        /// Sows Number Which Need To Be Ultrasound for this instance.
        /// </summary>
        [DataMember]
        public Int32? SowsNumberWhichNeedUltrasonography { get; set; }

        /// <summary>
        /// Batch Id For which Sows Number Which Need To Be Ultrasound( Day of the week (J) is weighted with 3/3/1).
        /// </summary>
        [DataMember]
        public Guid? BatchIdWhichNeedUltrasonography { get; set; }

        /// <summary>
        /// Sows Number Which Need To Be Farrow for this instance.
        /// </summary>
        [DataMember]
        public Int32? SowsNumberToFarrow { get; set; }

        /// <summary>
        /// Batch Id For which Sows Number Which Need To farrow ( Day of the week (J) is weighted with 3/3/1).
        /// </summary>
        [DataMember]
        public Guid? BatchIdToFarrow { get; set; }

        /// <summary>
        /// Sows Number Which Need To be Wean for this instance.
        /// </summary>
        [DataMember]
        public Int32? SowsNumberToWean { get; set; }

        /// <summary>
        /// Batch Id For which Sows Number Which Need To wean ( Day of the week (J) is weighted with 3/3/1) .
        /// </summary>
        [DataMember]
        public Guid? BatchIdToWean { get; set; }
    }
}
