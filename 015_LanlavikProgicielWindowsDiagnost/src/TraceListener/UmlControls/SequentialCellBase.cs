/*
 * Wraps one message of a sequence diagram together with the column it is drawn in and the kind of
 * cell it forms there. Each member of ISequentialMessage is passed straight through to the wrapped
 * message, so several cells in different columns can share one message. SequentialCellControl
 * reads Type and CurrentColumn and casts the cell to ISequentialMessage to reach the levels and
 * columns. ConvertToSequentialMessageEventArgs carries a model element out to a handler, and the
 * handler puts its ISequentialMessage equivalent back.
 */
using System;

namespace Lanlavik.Progiciel.Windows.Diagnostics.TraceListener.UmlControls
{
    #pragma warning disable 1591

    /// <summary>
    /// Base class for all <see cref="SequentialCellControl"/>'s content.
    /// </summary>
    internal class SequentialCellBase : ISequentialMessage
    {
        /// <summary>
        /// Column this cell occupies; comparing it with the message's StartColumn and EndColumn
        /// decides which labels the cell shows.
        /// </summary>
        private readonly int _currentColumn;

        private readonly SequentialCellType _type;

        /// <summary>
        /// Shared message whose data every cell built for it forwards; it is never reassigned after
        /// construction.
        /// </summary>
        private ISequentialMessage _message;

        public SequentialCellType Type
        {
            get { return _type; }
        }

        protected ISequentialMessage Message
        {
            get { return _message; }
        }

        internal int CurrentColumn
        {
            get { return _currentColumn; }
        }
        
        internal SequentialCellBase(ISequentialMessage message, int currentColumn, SequentialCellType type)
        {
            _message = message;
            _currentColumn = currentColumn;
            _type = type;
        }
        
        #region [ISequentialMessage] interface implementation

        /// <summary>
        /// Internal copies of the two labels, so callers inside the assembly can read them without
        /// casting to the interface.
        /// </summary>
        internal string StartMessage
        {
            get { return _message.StartMessage; }
        }

        internal string EndMessage
        {
            get { return _message.EndMessage; }
        }

        /// <summary>
        /// Explicit implementations are reachable only through an ISequentialMessage reference,
        /// which is why the drawing code casts the cell first.
        /// </summary>
        int ISequentialMessage.StartColumn
        {
            get { return _message.StartColumn; }
        }

        int ISequentialMessage.EndColumn
        {
            get { return _message.EndColumn; }
        }

        bool ISequentialMessage.IsStop
        {
            get { return _message.IsStop; }
        }

        string ISequentialMessage.StartMessage
        {
            get { return _message.StartMessage; }
        }

        string ISequentialMessage.EndMessage
        {
            get { return _message.EndMessage; }
        }

        SequentialMessageType ISequentialMessage.Nature
        {
            get { return _message.Nature; }
        }

        /// <summary>
        /// Nesting depth is asked of the message for a given column; the control passes
        /// CurrentColumn to size the stacked activation bars.
        /// </summary>
        int ISequentialMessage.GetLevelOf(int column)
        {
            return _message.GetLevelOf(column);
        }

        #endregion
    }

    #pragma warning restore 1591

    /// <summary>
    /// Event's argument used to convert model's element to <see cref="ISequentialMessage"/>. 
    /// </summary>
    internal class ConvertToSequentialMessageEventArgs : EventArgs
    {
        /// <summary>
        /// Element exactly as received; SequentialMessage stays null until something assigns it.
        /// </summary>
        private readonly object _originalMessage;

        /// <summary>
        /// Constructor of <see cref="ConvertToSequentialMessageEventArgs"/>.
        /// </summary>
        /// <param name="originalMessage">Model's element</param>
        public ConvertToSequentialMessageEventArgs(object originalMessage)
        {
            _originalMessage = originalMessage;
        }

        /// <summary>
        /// Returns model's element.
        /// </summary>
        public object OriginalMessage
        {
            get { return _originalMessage; }
        }

        /// <summary>
        /// Gets or sets <see cref="ISequentialMessage"/> equivalent of the model's element
        /// </summary>
        public ISequentialMessage SequentialMessage { get; set; }
    }
}
