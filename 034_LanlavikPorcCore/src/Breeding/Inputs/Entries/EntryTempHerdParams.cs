using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
    /// <summary>
    /// Paramètre de chargement du chepetel provisoire
    /// </summary>
    [DataContract]
    public class EntryTempHerdParams
    {
    }
}
