using System;

namespace Lanlavik.Diagnostics
{
    /// <summary>
    /// Information du message a tracer
    /// </summary>
    public class TraceParameter
    {
        /// <summary>
        /// [Non Utilisé] n'est plus utilisé.
        /// </summary>
        private TraceAppendLineMode mode;
        /// <summary>
        /// [Non Utilisé] n'est plus utilisé.
        /// </summary>
        public TraceAppendLineMode Mode { get { return mode; } set { mode = value; } }
        /// <summary>
        /// Name of the traced call; this class only stores it and applies no check.
        /// </summary>
        public String CallName { get; set; }
        public CallType CallType { get; set; }
        /// <summary>
        /// Free-text argument of the call; may be null, since no validation is done here.
        /// </summary>
        public String Argument { get; set; }
        /// <summary>
        /// Instance sur laquelle l'opération est lancé
        /// </summary>
        public Object Sender { get; set; }
        /// <summary>
        /// Information du serveur sur lequel l'opération est lancé
        /// </summary>
        public String SenderDescriptionSup { get; set; }
        /// <summary>
        /// Destination de l'opération.
        /// </summary>
        public Object Target { get; set; }
        /// <summary>
        /// L'opetions a t'elle en charge l'évenement.
        /// </summary>
        public String Handled { get; set; }
        /// <summary>
        /// Commentaires
        /// </summary>
        public String Comments { get; set; }
    }
}
