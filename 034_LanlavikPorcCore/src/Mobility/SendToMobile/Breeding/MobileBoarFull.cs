/*
 * Pairs a MobileBoar with its MobileBoarProductionRange in one object with no logic.
 */
namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    public class MobileBoarFull
    {
        #region Constructors
        /// <summary>
        /// Both parts start as new empty objects, so a caller can fill their properties straight
        /// away without a null check. The public setters can still replace either part with null.
        /// </summary>
        public MobileBoarFull()
        {
            this.Boar = new MobileBoar();
            this.ProductionRange = new MobileBoarProductionRange();
        }
        #endregion Constructors

        #region Properties
        public MobileBoar Boar { get; set; }
        public MobileBoarProductionRange ProductionRange { get; set; }
        #endregion Properties
    }
}
