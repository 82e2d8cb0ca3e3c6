using System.Runtime.Serialization;

namespace Lanlavik.Runtime.InteropServices.Data
{
    /// <summary>
    ///	Niveau des violations métier réceptionnées/transmises entre le monde Win32Dll/Natif Interop.
    /// </summary>
    [DataContract]
    public enum InteropBusinessViolationLevel
    {
        /// <summary>
        /// Avertissement
        /// </summary>
        [EnumMember(Value = "ibvWarning")]
        Warning,
        /// <summary>
        /// Erreur
        /// </summary>
        [EnumMember(Value = "ibvError")]
        Error
    }
}
