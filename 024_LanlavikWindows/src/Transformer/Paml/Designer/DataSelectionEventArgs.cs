using System.ComponentModel;
using Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    /// <summary>
    /// Asks the designer's host for the value an attribute is bound to; the host sets the new value (null unbinds)
    /// or cancels.
    /// </summary>
    public class DataSelectionEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Gets or sets the value the attribute is bound to now, if any.
        /// </summary>
        public ElementBase OldDataValue { get; set; }

        /// <summary>
        /// Gets or sets the value chosen by the host.
        /// </summary>
        public ElementBase NewDataValue { get; set; }

        /// <summary>
        /// Gets or sets the attribute being bound.
        /// </summary>
        public AttributeBase SourceAttribute { get; set; }
    }
}
