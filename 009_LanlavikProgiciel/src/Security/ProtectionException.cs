/*
 * Exception for protection failures; the main constructor looks up its message in
 * FrameworkResources under "Protection." followed by the given code.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.Security
{
    /// <summary>
    /// Exception levée lors de l'exécution d'une procédure de protection
    /// </summary>
    [Serializable]
    public class ProtectionException : Exception
    {
        /// <summary>
        /// Créé une exception
        /// </summary>
        /// <param name="code">Le code de la cléa rechercher dans les ressources
        /// <remarks>pour hypSecurity40 le code est dans Lanlavik.Progiciel.MessageRessource.</remarks></param>
        public ProtectionException(string code) : base(FrameworkResources.Instance.GetString("Protection." + code)) { }

        /// <summary>
        /// Needed so the serializable exception can be rebuilt when it is deserialized.
        /// </summary>
        protected ProtectionException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }

        public ProtectionException() { }
        /// <summary>
        /// Takes the message as given, without the resource lookup.
        /// </summary>
        public ProtectionException(string message, Exception innerException) : base(message, innerException) { }
    }
}
