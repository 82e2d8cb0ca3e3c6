using Lanlavik.Resources;
using Lanlavik.Data;

namespace Lanlavik.Reporting.Designing
{
    /// <summary>
    /// Describes the different interface used to describes the design object.
    /// </summary>
    public enum DesignerInterfaceType
    {
        /// <summary>
        /// Selects how the design object is described: through events or through a file.
        /// </summary>
        EventDescriptor,
        FileDescriptor,
    }
}
