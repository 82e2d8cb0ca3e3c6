using System;
using Lanlavik.Transformer.Paml.Designer;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    /// <summary>
    /// An item of the PAML designer: the model type, the view type that edits it in the designer and, for an element,
    /// its PAML name (none for the list and attribute types).
    /// </summary>
    public class PamlDesignerItemDescriptor : PamlItemDescriptor
    {
        public PamlDesignerItemDescriptor(Type entityType, Type entityViewType, string pamlName = null)
        {
            EntityType = entityType;
            EntityViewType = entityViewType;
            PamlName = pamlName;
        }

        /// <summary>
        /// Gets the view type that edits <see cref="PamlItemDescriptor.EntityType"/> in the designer.
        /// </summary>
        public Type EntityViewType { get; private set; }
    }
}
