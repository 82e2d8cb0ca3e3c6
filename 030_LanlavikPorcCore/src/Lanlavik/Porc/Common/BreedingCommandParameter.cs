namespace Lanlavik.Porc.Common
{
    using System.Windows.Input;

    /// <summary>
    /// Class for breeding command parameters
    /// </summary>
    public class BreedingCommandParameter
    {
        /// <summary>
        /// Command to launch after having transfered to breeding application
        /// </summary>
        public ICommand Command { get; set; }

        /// <summary>
        /// Parameter for the command
        /// </summary>
        public object Parameter { get; set; }

        /// <summary>
        /// Indicates whether it is a covering operation
        /// </summary>
        public bool IsInputCovering { get; set; }

        /// <summary>
        /// Indicates whether it is a batch operation
        /// </summary>
        public bool IsInputBatch { get; set; }

        /// <summary>
        /// Indicates whether it is a localization operation
        /// </summary>
        public bool IsInputLocalization { get; set; }

        /// <summary>
        /// Function identifier
        /// </summary>
        public string FunctionId { get; set; }
    }
}
