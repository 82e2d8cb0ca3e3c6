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
    }
}
