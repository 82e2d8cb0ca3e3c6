/*
 * Settings for generating pens in a barn: optional room, sub-stage type, first pen code, optional
 * pen and place counts and surface, plus a visibility flag.
 */
using System;

namespace Lanlavik.Porc.Core.Common.Localizations
{
    public class UIPenGenerator
    {
        public Guid BarnId { get; set; }
        public Guid? RoomId { get; set; }
        public SubStageType SubStageType { get; set; }
        public string FirstPenCode { get; set; }
        public int? PenNumber { get; set; }
        public int? PlaceNumber { get; set; }
        public decimal? Surface { get; set; }

        public bool Visible { get; set; }
    }
}
