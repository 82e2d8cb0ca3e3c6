/*
 * Holds the file name for an AI boar import.
 */
namespace Lanlavik.Porc.Core.Breeding.Boars.Imports
{ 
    public class ImportBoarAIFile
    {
        public string FileName { get; set; }
    }
}
