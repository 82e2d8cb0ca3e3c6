/*
 * Wraps a command-line backup failure as either a plain message or a numeric error code whose text
 * is looked up lazily. When a positive code is set, Message combines the code, its explanation and
 * a resolution. The explanation and resolution are read from FrameworkResources in the current UI
 * culture the first time ExplainedError or Resolution is accessed. Otherwise Message falls back to
 * OriginalMessage.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Lanlavik.Progiciel.Backup
{
    /// <summary>
    /// Description résumée de CommandLineBackupException.
    /// </summary>
    [Serializable]
    public class CommandLineBackupException : Lanlavik.Progiciel.Data.Backup.BackupException
    {
        /// <summary>
        /// Description du message d'erreur
        /// </summary>
        public string OriginalMessage { get; private set; }
 
        /// <summary>
        /// Code d'erreur
        /// </summary>
        private readonly CommandLineBackupError _codeError;
 
        private string _explainedError;
        private string _resolution;

        /// <summary>
        /// For a positive code the result looks like "Name: 'explanation'. " followed by a line
        /// break and the resolution text, with the code printed as its enum name. A zero or
        /// negative code returns OriginalMessage unchanged.
        /// </summary>
        public override string Message
        {
            get
            {
                if (CodeError > 0)
                {
                    return string.Format(CultureInfo.InstalledUICulture, "{0}: '{1}'. \r\n{2}", CodeError, ExplainedError, Resolution);
                }

                return OriginalMessage;
            }
        }

        public CommandLineBackupError CodeError
        {
            get { return _codeError; }
        }

        public string ExplainedError
        {
            get { LoadReasonAndSolution(); return _explainedError; }
        }

        public string Resolution
        {
            get { LoadReasonAndSolution(); return _resolution; }
        }

        /// <summary>
        /// Builds the resource key "Backup.CommandLine.&lt;code name&gt;Msg" only for positive
        /// codes; any other code yields an empty key.
        /// </summary>
        static string GetIdMsg(CommandLineBackupError error)
        {
            if (error > 0)
            {
                return string.Format(CultureInfo.InvariantCulture, "Backup.CommandLine.{0}Msg", error);
            }
            return string.Empty;
        }

        /// <summary>
        /// Same pattern as GetIdMsg, with the "ResolveMsg" suffix for the resolution text.
        /// </summary>
        static string GetIdResolveMsg(CommandLineBackupError error)
        {
            if (error > 0)
            {
                return string.Format(CultureInfo.InvariantCulture, "Backup.CommandLine.{0}ResolveMsg", error);
            }
            return string.Empty;
        }

        /// <summary>
        /// Each field is fetched only while it is null or empty. A non-empty lookup is therefore
        /// cached, but an empty result is requested again on every later read.
        /// </summary>
        void LoadReasonAndSolution()
        {
            if (string.IsNullOrEmpty(_explainedError))
            {
                _explainedError = Lanlavik.FrameworkResources.Instance.GetStringByLanguage(GetIdMsg(CodeError), CultureInfo.CurrentUICulture);
            }
            if (string.IsNullOrEmpty(_resolution))
            {
                _resolution = Lanlavik.FrameworkResources.Instance.GetStringByLanguage(GetIdResolveMsg(CodeError), CultureInfo.CurrentUICulture);
            }
        }
        #region constructeurs

        public CommandLineBackupException()
        {
            // Reads the base class Message rather than this override, which would return the
            // still-unset OriginalMessage.
            OriginalMessage = base.Message;
        }

        protected CommandLineBackupException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Clears SoftWareInformation after the base state has been restored.
            base.SoftWareInformation = null;
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        public CommandLineBackupException(string message, Exception innerException)
            : base(message, innerException)
        {
            OriginalMessage = message;
        }

        public CommandLineBackupException(string message)
            : base(message)
        {
            OriginalMessage = message;
        }

        public CommandLineBackupException(CommandLineBackupError codeError)
        {
            _codeError = codeError;
            _explainedError = string.Empty;
            _resolution = string.Empty;
            OriginalMessage = string.Empty;
        }

        /// <summary>
        /// Chains to the code constructor so the fields start empty, then replaces the empty
        /// OriginalMessage with the given text.
        /// </summary>
        public CommandLineBackupException(string message, CommandLineBackupError codeError)
            : this(codeError)
        {
            OriginalMessage = message;
        }

        /// <summary>
        /// Cannot chain to the code constructor because the inner exception must reach the base, so
        /// it repeats that initialization. The base message is empty, while OriginalMessage keeps
        /// the given text.
        /// </summary>
        public CommandLineBackupException(string message, CommandLineBackupError codeError, Exception innerException)
            : base(string.Empty, innerException)
        {
            _codeError = codeError;
            _explainedError = string.Empty;
            _resolution = string.Empty;
            OriginalMessage = message;
        }
        #endregion
    }
}
