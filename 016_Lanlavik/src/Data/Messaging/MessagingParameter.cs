using System;
using System.Security;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// Paramètres d'un compte de messagerie : type d'envoi, client de messagerie, serveur SMTP et authentification.
    /// </summary>
    public class MessagingParameter
    {
        public Guid Id { get; set; }

        public string AccountName { get; set; }

        /// <summary>Adresse de l'expéditeur par défaut.</summary>
        public string AccountAddress { get; set; }

        /// <summary>Mot de passe du compte de messagerie.</summary>
        public SecureString AccountPassword { get; set; }

        public AccountType AccountType { get; set; }

        /// <summary>Fournisseur de messagerie choisi pour un compte SMTP.</summary>
        public Guid MessagingProvider { get; set; }

        /// <summary>Client de messagerie à utiliser en MAPI.</summary>
        public string MessagingClient { get; set; }

        /// <summary>Affiche la fenêtre du client de messagerie avant l'envoi.</summary>
        public bool DisplayMessagingWindows { get; set; }

        public string SmtpServerAddress { get; set; }

        public int ServerPort { get; set; }

        public SecurityType SecurityType { get; set; }

        public bool AuthenticationRequired { get; set; }

        public string UserName { get; set; }

        public SecureString UserPassword { get; set; }
    }
}
