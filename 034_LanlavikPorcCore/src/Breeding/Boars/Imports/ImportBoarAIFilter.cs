/*
 * Optional criteria for selecting boars during import: availability date, breed code, AI centre
 * code, farm site number, and nullable InProductionSince and BornSince counts.
 */
using System;

namespace Lanlavik.Porc.Core.Breeding.Boars.Imports
{ 
    public class ImportBoarAIFilter
    {
        public DateTime? AvailableAt { get; set; }
        public string BreedCode { get; set; }
        public string CenterAICode { get; set; }
        public string FarmAISiteNumber { get; set; }
        public int? InProductionSince { get; set; }
        public int? BornSince { get; set; }
    }
}
