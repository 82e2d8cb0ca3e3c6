using System;
namespace Lanlavik.Porc.Core.Mobility.ReceiveFromMobile
{
    /// <summary>
    /// Production unit compound per person.
    /// </summary>
    public class MobileProductionUnit
    {
        /// <summary>
        /// Getter / Setter of the Unique Identifier of the Production Unit.
        /// </summary>
        public Guid Id { get; set; }
    }
}
