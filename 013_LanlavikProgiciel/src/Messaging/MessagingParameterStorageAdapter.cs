/*
 * Converts messaging parameters to and from a storage object that keeps Id and AccountName as
 * fields and everything else as string properties keyed by name. Writing turns enums into their
 * names and turns bools and the port into invariant culture text. The password is added only when
 * set, and is encrypted after being copied out of its SecureString. Reading parses each property
 * back, skipping missing keys and empty typed values, so the defaults of a new MessagingParameter
 * remain.
 */
namespace Lanlavik.Progiciel.Messaging
{
    using System;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using System.Security;
    using Lanlavik.Data.Messaging;
    using Lanlavik.Progiciel.ParameterStorage;
    using Lanlavik.Security.Cryptography;

    /// <summary>
    /// Passe des paramètres de messagerie à leur forme stockée et retour : une propriété par paramètre, sous son nom ;
    /// le mot de passe est stocké chiffré.
    /// </summary>
    internal static class MessagingParameterStorageAdapter
    {
        /// <summary>
        /// Forme stockée des paramètres.
        /// </summary>
        internal static MessagingParametersStorage MessagingParemeterToMessagingParameterStorage(MessagingParameter messagingParameter)
        {
            var storage = new MessagingParametersStorage { MessagingParametersId = messagingParameter.Id, AccountName = messagingParameter.AccountName };
            storage.Properties.Add("AccountAddress", messagingParameter.AccountAddress);
            // Enum values are stored as their ToString text, which Enum.Parse reads back on load.
            storage.Properties.Add("AccountType", messagingParameter.AccountType.ToString());
            storage.Properties.Add("MessagingClient", messagingParameter.MessagingClient);
            // Invariant culture gives "True" or "False", which bool.Parse accepts on load.
            storage.Properties.Add("DisplayMessagingWindows", messagingParameter.DisplayMessagingWindows.ToString(CultureInfo.InvariantCulture));
            storage.Properties.Add("SmtpServerAddress", messagingParameter.SmtpServerAddress);
            // A port of 587 is stored as "587" and read back with int.Parse under the same
            // culture.
            storage.Properties.Add("ServerPort", messagingParameter.ServerPort.ToString(CultureInfo.InvariantCulture));
            storage.Properties.Add("SecurityType", messagingParameter.SecurityType.ToString());
            storage.Properties.Add("AuthenticationRequired", messagingParameter.AuthenticationRequired.ToString(CultureInfo.InvariantCulture));
            storage.Properties.Add("UserName", messagingParameter.UserName);
            // With no password, no UserPassword key is written, so reading leaves the password at
            // its default.
            if (messagingParameter.UserPassword != null)
            {
                // The plain text comes from ToPlainText, and only the encrypted form is stored.
                storage.Properties.Add("UserPassword", SymetricCryptography.EncryptString(ToPlainText(messagingParameter.UserPassword)));
            }

            return storage;
        }

        /// <summary>
        /// Paramètres lus de leur forme stockée (un paramètre absent garde sa valeur par défaut).
        /// </summary>
        internal static MessagingParameter MessagingParemeterStorageToMessagingParameter(MessagingParametersStorage storage)
        {
            var messagingParameter = new MessagingParameter { Id = storage.MessagingParametersId, AccountName = storage.AccountName };
            string value;
            // Text properties are taken even when empty; only the parsed ones below skip empty
            // strings.
            if (storage.Properties.TryGetValue("AccountAddress", out value))
            {
                messagingParameter.AccountAddress = value;
            }

            if (storage.Properties.TryGetValue("AccountType", out value) && !string.IsNullOrEmpty(value))
            {
                // A name that is not a member of AccountType makes Enum.Parse throw
                // ArgumentException, which leaves the method.
                messagingParameter.AccountType = (AccountType)Enum.Parse(typeof(AccountType), value);
            }

            if (storage.Properties.TryGetValue("MessagingClient", out value))
            {
                messagingParameter.MessagingClient = value;
            }

            if (storage.Properties.TryGetValue("DisplayMessagingWindows", out value) && !string.IsNullOrEmpty(value))
            {
                messagingParameter.DisplayMessagingWindows = bool.Parse(value);
            }

            if (storage.Properties.TryGetValue("SmtpServerAddress", out value))
            {
                messagingParameter.SmtpServerAddress = value;
            }

            if (storage.Properties.TryGetValue("ServerPort", out value) && !string.IsNullOrEmpty(value))
            {
                // Non-numeric text makes int.Parse throw FormatException.
                messagingParameter.ServerPort = int.Parse(value, CultureInfo.InvariantCulture);
            }

            if (storage.Properties.TryGetValue("SecurityType", out value) && !string.IsNullOrEmpty(value))
            {
                messagingParameter.SecurityType = (SecurityType)Enum.Parse(typeof(SecurityType), value);
            }

            if (storage.Properties.TryGetValue("AuthenticationRequired", out value) && !string.IsNullOrEmpty(value))
            {
                messagingParameter.AuthenticationRequired = bool.Parse(value);
            }

            if (storage.Properties.TryGetValue("UserName", out value))
            {
                messagingParameter.UserName = value;
            }

            // The decrypted text is appended one character at a time, then the SecureString is
            // made read-only so later AppendChar calls throw.
            if (storage.Properties.TryGetValue("UserPassword", out value) && !string.IsNullOrEmpty(value))
            {
                messagingParameter.UserPassword = new SecureString();
                foreach (char c in SymetricCryptography.DecryptString(value))
                {
                    messagingParameter.UserPassword.AppendChar(c);
                }

                messagingParameter.UserPassword.MakeReadOnly();
            }

            return messagingParameter;
        }

        private static string ToPlainText(SecureString secureString)
        {
            // The SecureString's characters are copied to unmanaged memory and read into a managed
            // string; the finally block zeroes and frees the copy even if reading fails.
            IntPtr pointer = Marshal.SecureStringToGlobalAllocUnicode(secureString);
            try
            {
                return Marshal.PtrToStringUni(pointer);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(pointer);
            }
        }
    }
}
