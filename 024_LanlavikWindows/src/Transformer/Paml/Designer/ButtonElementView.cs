namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    using Lanlavik.Transformer.Paml.Designer.Model;

    #region ButtonElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="ButtonElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class ButtonElementView<TElement> : ControlTypeView<TElement>
        where TElement : ButtonElement
    {
        /// <summary>
        /// Tree icon for buttons.
        /// </summary>
        public override string IconResourceId
        {
            get { return "IconeFlatPAMLButton"; }
        }
    }

    
    /// <summary>
    /// A view class that represents the <see cref="ButtonElement"/> element.
    /// </summary>
    public class ButtonElementView : ButtonElementView<ButtonElement>
    {
    }

    #endregion
}
