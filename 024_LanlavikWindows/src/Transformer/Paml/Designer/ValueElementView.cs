namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    using Lanlavik.Transformer.Paml.Designer.Model;

    #region ValueElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="ValueElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class ValueElementView<TElement> : ValueTypeView<TElement>
        where TElement : ValueElement
    {
        /// <summary>
        /// Tree icon for values under the values section.
        /// </summary>
        public override string IconResourceId
        {
            get { return "IconeFlatPAMLValue"; }
        }
    }


    /// <summary>
    /// A view class that represents the <see cref="ValueElement"/> element.
    /// </summary>
    public class ValueElementView : ValueElementView<ValueElement>
    {

    }

    #endregion
}
