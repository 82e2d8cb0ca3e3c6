using System;
using System.Collections.ObjectModel;

namespace Lanlavik.Windows.Messaging
{
    /// <summary>
    /// How a message is edited: how it is sent once edited, whether the default signature is added and whether it answers another.
    /// </summary>
    public class MessageEditContext
    {
        /// <summary>Gets or sets how the message is sent once edited.</summary>
        public SendMode SendMode { get; set; }

        /// <summary>Gets or sets whether the default signature is added.</summary>
        public bool DefaultSignature { get; set; }

        /// <summary>Gets or sets whether the message answers another.</summary>
        public bool IsMailReply { get; set; }

        /// <summary>Gets or sets the messaging account proposed first (none when null).</summary>
        public Guid? MessageParametersDefaultId { get; set; }

        /// <summary>Gets the messaging accounts the message may be sent from (all when empty).</summary>
        public Collection<Guid> MessageParametersIds { get; private set; } = new Collection<Guid>();

        /// <summary>Gets or sets how the receivers are chosen.</summary>
        public ReceiversSelectMode ReceiversSelectMode { get; set; }

        /// <summary>Gets or sets the text shown about receivers chosen by the application.</summary>
        public string ReceiversSelectModeMessage { get; set; }

        /// <summary>
        /// Gets a copy that shares no collection with this context.
        /// </summary>
        public MessageEditContext DeepCopy()
        {
            var copy = (MessageEditContext)MemberwiseClone();
            copy.MessageParametersIds = new Collection<Guid>(new System.Collections.Generic.List<Guid>(MessageParametersIds));
            return copy;
        }
    }
}
