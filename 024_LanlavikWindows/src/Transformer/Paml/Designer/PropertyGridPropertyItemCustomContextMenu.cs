using System.Windows.Controls;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    /// <summary>
    /// Context menu of a property item of the designer's property grid; it is given its designer when it opens.
    /// </summary>
    public class PropertyGridPropertyItemCustomContextMenu : ContextMenu
    {
        public PamlDesignerControl ParentPamlDesignerControl { get; set; }
    }
}
