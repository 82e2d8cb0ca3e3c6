using System;

namespace Lanlavik.Progiciel.Windows.Diagnostics.TraceListener.UmlControls
{
    /// <summary>
    /// Represent a message
    /// </summary>
    public interface ISequentialMessage
    {
        /// <summary>
        /// Allows to retreive level of the message.
        /// This allows to know if the message run through other message.
        /// </summary>
        /// <param name="column">Desired column.</param>
        /// <returns>Level (count).</returns>
        int GetLevelOf(int column);

        /// <summary>
        /// Get Start Column of the message 
        /// </summary>
        int StartColumn
        {
            // Compared with EndColumn to tell whether the message goes to the left, goes to the
            // right, or stays in its own column as a method calling itself.
            get;
        }
        /// <summary>
        /// Get End Column of the message 
        /// </summary>
        int EndColumn
        {
            get;
        }
        /// <summary>
        /// Get Start Message to show
        /// </summary>
        string StartMessage
        {
            get;
        }
        /// <summary>
        /// Get End Message to show
        /// </summary>
        string EndMessage
        {
            get;
        }
        /// <summary>
        /// Get the Message Type Nature of the message
        /// </summary>
        SequentialMessageType Nature
        {
            get;
        }
        /// <summary>
        /// Get a boolean to verified if the message is the last of the trace.
        /// The last message could be a return
        /// </summary>
        bool IsStop
        {
            get;
        }
    }
}
