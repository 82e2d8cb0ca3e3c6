/*
 * Progress report for an import: a percentage value and a label.
 */
namespace Lanlavik.Porc.Core.Breeding.Boars.Imports
{ 
    public class ImportBoarAIProgress
    {
        public int PercentValue { get; set; }
        public string Label { get; set; }
    }
}
