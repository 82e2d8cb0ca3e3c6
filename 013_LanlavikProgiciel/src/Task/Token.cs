namespace Lanlavik.Progiciel.Task
{
    using System;
    using System.Runtime.Serialization;
    using Lanlavik.Security.Cryptography;

    /// <summary>
    /// Jeton d'une tâche, tel que stocké chiffré : "Clé=Valeur" séparés par ';' (QueueId, UserId, ClientId, Timestamp...).
    /// </summary>
    [DataContract]
    public class Token
    {
        /// <summary>
        /// Initialise le jeton à partir de sa forme chiffrée.
        /// </summary>
        /// <param name="encryptedToken">Jeton chiffré par <see cref="SymetricCryptography"/>.</param>
        public Token(string encryptedToken)
        {
            foreach (string pair in SymetricCryptography.DecryptString(encryptedToken).Split(';'))
            {
                int separator = pair.IndexOf('=');
                if (separator < 0)
                {
                    continue;
                }

                string key = pair.Substring(0, separator).Trim();
                string value = pair.Substring(separator + 1).Trim();
                if (string.Equals(key, "QueueId", StringComparison.OrdinalIgnoreCase))
                {
                    this.QueueId = new Guid(value);
                }
                else if (string.Equals(key, "UserId", StringComparison.OrdinalIgnoreCase))
                {
                    this.UserId = new Guid(value);
                }
                else if (string.Equals(key, "ClientId", StringComparison.OrdinalIgnoreCase))
                {
                    this.ClientId = value;
                }
            }
        }

        /// <summary>
        /// Identifiant de la tâche dans la file d'attente (vide si le jeton n'en porte pas).
        /// </summary>
        [DataMember]
        public Guid QueueId { get; private set; }

        /// <summary>
        /// Identifiant de l'utilisateur pour qui la tâche s'exécute.
        /// </summary>
        [DataMember]
        public Guid UserId { get; private set; }

        /// <summary>
        /// Identifiant du client.
        /// </summary>
        [DataMember]
        public string ClientId { get; private set; }
    }
}
