using System;

namespace Lanlavik.Runtime.InteropServices
{
    /// <summary>
    /// Destinataire d'un envoi MAPI : adresse et genre ("rkTO", "rkCC" ou "rkBCC").
    /// </summary>
    [Serializable]
    public class TSerializableMailRecipient
    {
        public string Address { get; set; }

        public string Kind { get; set; }
    }
}
