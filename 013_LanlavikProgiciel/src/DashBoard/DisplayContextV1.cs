using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.DashBoard
{
    /// <summary>
    /// Où un message du tableau de bord s'affiche.
    /// </summary>
    [DataContract]
    public enum DisplayContextV1
    {
        [EnumMember]
        PlateformDisplay = 0,
        [EnumMember]
        MessageListDisplay = 1,
        [EnumMember]
        PreferenceFormDisplay = 2,
        [EnumMember]
        NONE = 3
    }
}
