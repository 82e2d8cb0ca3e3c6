namespace Lanlavik.Data.Input
{
    using System;

    /// <summary>
    /// How often and when last a ribbon action was executed by the user.
    /// </summary>
    public class ActionUseData
    {
        /// <summary>
        /// The id of the action.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The number of times the action was executed.
        /// </summary>
        public int NbExecuted { get; set; }

        /// <summary>
        /// When the action was last executed.
        /// </summary>
        public DateTime LastDate { get; set; }
    }
}
