namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// DiagnosticInfo is the model class for working with diagnostic tool
    /// </summary>
    public class DiagnosticInfo
    {
        /// <summary>
        /// Gets the Diagnostic assembly name
        /// </summary>
        public string AssemblyName { get; set; }

        /// <summary>
        /// Gets the title of the Diagnostic
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets the form type name of the Diagnostic
        /// </summary>
        public string FormTypeName { get; set; }

        /// <summary>
        /// Gets the module type name of the Diagnostic
        /// </summary>
        public string ModuleTypeName { get; set; }
    }
}
