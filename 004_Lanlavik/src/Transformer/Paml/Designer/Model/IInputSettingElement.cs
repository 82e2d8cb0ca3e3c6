namespace Lanlavik.Transformer.Paml.Designer.Model
{
    /// <summary>
    /// Marks the elements that give the setting (kind of editor) of an input.
    /// </summary>
    public interface IInputSettingElement
    {
    }
}
