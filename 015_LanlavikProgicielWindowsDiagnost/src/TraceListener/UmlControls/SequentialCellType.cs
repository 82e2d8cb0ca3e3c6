namespace Lanlavik.Progiciel.Windows.Diagnostics.TraceListener.UmlControls
{
    /// <summary>
    /// Represent the content of a cell
    /// This object is link to the horizontal axis of the diagramme
    /// </summary>
    internal enum SequentialCellType
    {
        /// <summary>
        /// nothing special to do
        /// </summary>
        Empty = 1,
        /// <summary>
        /// Start a message
        /// </summary>
        StartLink,
        /// <summary>
        /// End a message
        /// </summary>
        EndLink,
        /// <summary>
        /// In the middle a message
        /// </summary>
        InLineLink,
        /// <summary>
        /// unknown mean the end or the start of a diagram
        /// </summary>
        Unknown,
        /// <summary>
        /// Start a message to a left located column
        /// </summary>
        StartToLeft,
        /// <summary>
        /// Start a message to a right located column
        /// </summary>
        StartToRight,
        /// <summary>
        /// Close a message from a left located column
        /// </summary>
        EndFromLeft,
        /// <summary>
        /// Close a message from a right located column
        /// </summary>
        EndFromRight,
        /// <summary>
        /// Close a message to a left located column
        /// </summary>
        EndToLeft,
        /// <summary>
        /// Close a message to a right located column
        /// </summary>
        EndToRight,
        /// <summary>
        /// Start a message in the current column
        /// Used to represent a method that call itself
        /// </summary>
        StartItSelf,
        /// <summary>
        /// End a message in the current column
        /// Used to represent a method that call itself
        /// </summary>
        EndItSelf,
        /// <summary>
        /// Execute a method in a method in the current column
        /// Used to represent a method that call itself
        /// </summary>
        InLineItSelf,
        /// <summary>
        /// The udapter lost the connection with the original application
        /// </summary>
        Stop,
        /// <summary>
        /// Start a message from a right located column
        /// </summary>
        StartFromRight,
        /// <summary>
        /// Start a message from a left located column
        /// </summary>
        StartFromLeft,
        /// <summary>
        /// Execute a method to a the left located column
        /// </summary>
        InLineToLeft,
        /// <summary>
        /// Execute a method to a the right located column
        /// </summary>
        InLineToRight,
        /// <summary>
        /// Execute a method coming from the left located column
        /// </summary>
        InLineFromLeft,
        /// <summary>
        /// Execute a method coming from the right located column
        /// </summary>
        InLineFromRight
    }

}
