/*
 * Serializable default value that holds only the file name for an AI boar import.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Boars.Imports
{ 
    [DataContract]
    public class ImportBoarAIDefaultValue
    {
        [DataMember]
        public string FileName { get; set; }
    }
}
