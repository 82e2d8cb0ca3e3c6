using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile
{
    /// <summary>
    /// Text of one mobile message (MobileMessage) in one language, sent to the mobile with the rules that name its id.
    /// </summary>
    public class MobileInputMessage
    {
        /// <summary>
        /// Getter / Setter of the production unit identifier.
        /// </summary>
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Getter / Setter of the language code (two letters upper case, or FR-CA / EN-CA).
        /// </summary>
        public string Language { get; set; }

        /// <summary>
        /// Getter / Setter of the message identifier (the MobileMessage value).
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Getter / Setter of the message text.
        /// </summary>
        public string Message { get; set; }
    }
}
