namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    using Lanlavik.Transformer.Paml.Designer.Model;
    using Lanlavik.Windows.Data;

    #region ValuesElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="ValuesElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class ValuesElementView<TElement> : ElementBaseView<TElement>
        where TElement : ValuesElement
    {

    }


    /// <summary>
    /// A view class that represents the <see cref="ValuesElement"/> element.
    /// </summary>
    public class ValuesElementView : ValuesElementView<ValuesElement>
    {

    }

    #endregion
}
