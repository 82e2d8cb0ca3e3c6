namespace Lanlavik.Transformer.Paml.Designer
{
    using System;

    /// <summary>
    /// Defines a PAML principal element descriptor
    /// </summary>
    public class PamlItemDescriptor
    {
        /// <summary>
        /// Gets or sets the corresponding PAML element name
        /// </summary>
        public string PamlName { get; set; }

        /// <summary>
        /// Gets or sets the type of entity corresponding to the PAML element
        /// </summary>
        public Type EntityType { get; set; }
    }
}
