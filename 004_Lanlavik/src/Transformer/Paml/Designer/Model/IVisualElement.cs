namespace Lanlavik.Transformer.Paml.Designer.Model
{
    /// <summary>
    /// Marks the elements that are shown on the form (inputs, buttons, panels, grids...).
    /// </summary>
    public interface IVisualElement
    {
    }
}
