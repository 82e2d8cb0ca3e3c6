namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    using Lanlavik.Transformer.Paml.Designer.Model;

    #region SearchControlElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="SearchControlElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class SearchControlElementView<TElement> : ControlTypeView<TElement>
        where TElement : SearchControlElement
    {
        /// <summary>
        /// Search controls reuse the general search icon rather than a flat PAML icon.
        /// </summary>
        public override string IconResourceId
        {
            get { return "IconeRechercher"; }
        }
    }


    /// <summary>
    /// A view class that represents the <see cref="SearchControlElement"/> element.
    /// </summary>
    public class SearchControlElementView : SearchControlElementView<SearchControlElement>
    {

    }

    #endregion
}
