namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
    /// <summary>
    /// UI class containing informations about gestation exits.
    /// </summary>
    public class UIGestationFlowExit
    {
        /// <summary>
        /// Gets or sets the gestation exit kind's id.
        /// </summary>
        public BatchExitKind BatchExitKindId { get; set; }

        /// <summary>
        /// Gets or sets the number of sows who have left the reproduction circuit
        /// in the first week of gestation.
        /// </summary>
        public int? NumberWeek1 { get; set; }

        /// <summary>
        /// Gets or sets the number of sows who have left the reproduction circuit
        /// in the second week of gestation.
        /// </summary>
        public int? NumberWeek2 { get; set; }

        /// <summary>
        /// Gets or sets the number of sows who have left the reproduction circuit
        /// in the third week of gestation.
        /// </summary>
        public int? NumberWeek3 { get; set; }

        /// <summary>
        /// Gets or sets the number of sows who have left the reproduction circuit
        /// in the fourth week of gestation.
        /// </summary>
        public int? NumberWeek4 { get; set; }

        /// <summary>
        /// Gets or sets the number of sows who have left the reproduction circuit
        /// in the fifth week of gestation.
        /// </summary>
        public int? NumberWeek5 { get; set; }

        /// <summary>
        /// Gets or sets the number of sows who have left the reproduction circuit
        /// in the sixth week of gestation.
        /// </summary>
        public int? NumberWeek6 { get; set; }

        /// <summary>
        /// Gets or sets the number of sows who have left the reproduction circuit
        /// in the seventh week of gestation.
        /// </summary>
        public int? NumberWeek7 { get; set; }

        /// <summary>
        /// Gets or sets the number of sows who have left the reproduction circuit
        /// in the eighth week of gestation.
        /// </summary>
        public int? NumberWeek8 { get; set; }

        /// <summary>
        /// Gets or sets the number of sows who have left the reproduction circuit
        /// in the ninth week of gestation.
        /// </summary>
        public int? NumberWeek9 { get; set; }

        /// <summary>
        /// Gets or sets the number of sows who have left the reproduction circuit
        /// in the tenth week of gestation.
        /// </summary>
        public int? NumberWeek10 { get; set; }

        /// <summary>
        /// Gets or sets the number of sows who have left the reproduction circuit
        /// in the eleventh week of gestation.
        /// </summary>
        public int? NumberWeek11 { get; set; }

        /// <summary>
        /// Gets or sets the number of sows who have left the reproduction circuit
        /// in the twelfth week of gestation.
        /// </summary>
        public int? NumberWeek12 { get; set; }

        /// <summary>
        /// Gets or sets the number of sows who have left the reproduction circuit
        /// in the thirteenth week of gestation.
        /// </summary>
        public int? NumberWeek13 { get; set; }

        /// <summary>
        /// Gets or sets the number of sows who have left the reproduction circuit
        /// in the fourteenth week of gestation.
        /// </summary>
        public int? NumberWeek14 { get; set; }

        /// <summary>
        /// Gets or sets the number of sows who have left the reproduction circuit
        /// in the fiftenth week of gestation.
        /// </summary>
        public int? NumberWeek15 { get; set; }

        /// <summary>
        /// Gets or sets the number of sows who have left the reproduction circuit
        /// in the sixteenth week of gestation.
        /// </summary>
        public int? NumberWeek16 { get; set; }

        /// <summary>
        /// Gets or sets the number of sows who have left the reproduction circuit
        /// in the seventeenth and more week of gestation.
        /// </summary>
        public int? NumberWeek17 { get; set; }
    }
}
