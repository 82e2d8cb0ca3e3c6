using System;
using System.Collections.Generic;

namespace Lanlavik.Runtime.InteropServices
{
    /// <summary>
    /// Paramètres d'un envoi MAPI passés au programme d'envoi natif (ZALNETRO.SendMail.exe) par un fichier sérialisé.
    /// </summary>
    [Serializable]
    public class TITMapiSerializableParameters
    {
        public string Subject { get; set; }

        public string Body { get; set; }

        /// <summary>Affiche la fenêtre du client de messagerie avant l'envoi.</summary>
        public bool ShowDialog { get; set; }

        public Attachements Attachements { get; set; }

        public List<TSerializableMailRecipient> Recipients { get; set; }
    }
}
