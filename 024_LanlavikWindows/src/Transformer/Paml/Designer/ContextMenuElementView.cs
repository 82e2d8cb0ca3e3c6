namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    using Lanlavik.Transformer.Paml.Designer.Model;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;

    #region ContextMenuElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="ContextMenuElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class ContextMenuElementView<TElement> : ContextMenuTypeView<TElement>
        where TElement : ContextMenuElement
    {

    }


    /// <summary>
    /// A view class that represents the <see cref="ContextMenuElement"/> element.
    /// </summary>
    public class ContextMenuElementView : ContextMenuElementView<ContextMenuElement>
    {

    }

    #endregion
}
