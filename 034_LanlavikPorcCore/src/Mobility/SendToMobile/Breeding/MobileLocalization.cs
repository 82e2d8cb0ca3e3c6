/*
 * One localization entry with Id, LocalizationKey, ShortName and Name, held as plain properties.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    public class MobileLocalization
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }
        public Guid Id { get; set; }
        public string LocalizationKey { get; set; }
        public string ShortName { get; set; }
        public string Name { get; set; }
        #endregion Properties
    }
}
