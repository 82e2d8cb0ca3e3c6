/*
 * Carries a register number, a source and a target additional number, and an optional production
 * unit identifier.
 */
using System;

namespace Lanlavik.Porc.Core.Breeding.Utils.AdditionalNoChanges
{
    public class UIAdditionalNoChange
    {
        public string RegisterNo { get; set; }
        public string AdditionalNoSource { get; set; }
        public string AdditionalNoTarget { get; set; }
        public Guid? ProductionUnitId { get; set; }
    }
}
