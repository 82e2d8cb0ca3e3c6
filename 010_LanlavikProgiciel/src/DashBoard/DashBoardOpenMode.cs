namespace Lanlavik.Progiciel.DashBoard
{
    /// <summary>
    /// Modes of opening the dashboard.
    /// </summary>
    public enum DashBoardOpenMode
    {
        /// <summary>
        /// Opens if there is a message.
        /// </summary>
        IfMessage = 0,

        /// <summary>
        /// Opens if there is a new message.
        /// </summary>
        IfNewMessage = 1,
    }
}
