using System;
using System.Collections.ObjectModel;
using Lanlavik.Data.Messaging;

// ReSharper disable CheckNamespace
namespace Lanlavik.Windows.Messaging
{
    #region UIMessage

    /// <summary>
    /// Représente un message utilisateur (au sens <see cref="MessageView"/>) que l'utilisateur peut modifier.
    /// Il faut convertir <see cref="MessageView"/> <-> <see cref="UIMessage"/>
    /// </summary>
    internal class UIMessage
    {
        /// <summary>
        /// The recipient collections are read-only references created with the message. Callers
        /// fill them in place and never replace them.
        /// </summary>
        private readonly Collection<Guid> _toDisplayed = new Collection<Guid>();
        /// <summary>
        /// Obtient l'identifiant unique des destinataires affichés.
        /// </summary>
        public Collection<Guid> ToDisplayed
        {
            get { return _toDisplayed; }
        }

        private readonly Collection<Guid> _carbonCopyDisplayed = new Collection<Guid>();
        /// <summary>
        /// Obtient l'identifiant unique des destinataires en copie affichés.
        /// </summary>
        public Collection<Guid> CarbonCopyDisplayed
        {
            get { return _carbonCopyDisplayed; }
        }

        private readonly Collection<Guid> _blindCarbonCopyDisplayed = new Collection<Guid>();
        /// <summary>
        /// Obtient l'identifiant unique des destinataires en copie masquée affichés.
        /// </summary>
        public Collection<Guid> BlindCarbonCopyDisplayed
        {
            get { return _blindCarbonCopyDisplayed; }
        }

        /// <summary>
        /// Message
        /// </summary>
        public Message Message { get; set; }

        /// <summary>
        /// This is the content format used when converting to and from MessageView.
        /// </summary>
        public MessageContentFormat ContentFormat { get; set; }

        public String LastMessageModelLabel { get; set; }
    }

    #endregion
}
