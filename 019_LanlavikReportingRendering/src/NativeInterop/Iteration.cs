using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    /// <summary>
    /// The iteration argument definition
    /// Delphi defintion =  TReportingIteration = record ForCSharp
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
    public struct Iteration
    {
        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the design name.
        /// </summary>
        /// <value>The design name.</value>
        internal string DesignName { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }
    }
}
