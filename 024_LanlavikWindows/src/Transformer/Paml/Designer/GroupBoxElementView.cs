namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    using Lanlavik.Transformer.Paml.Designer.Model;

    #region GroupBoxElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="GroupBoxElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class GroupBoxElementView<TElement> : LabeledContentControlTypeView<TElement>
        where TElement : GroupBoxElement
    {
        /// <summary>
        /// Tree icon for group boxes.
        /// </summary>
        public override string IconResourceId
        {
            get { return "IconeFlatPAMLGroupBox"; }
        }

        /// <summary>
        /// The tree label shows the Label attribute; the single-child rule comes from the base.
        /// </summary>
        protected override string AttributeNameForLabel
        {
            get { return "Label"; }
        }
    }

    
    /// <summary>
    /// A view class that represents the <see cref="GroupBoxElement"/> element.
    /// </summary>
    public class GroupBoxElementView : GroupBoxElementView<GroupBoxElement>
    {
    }

    #endregion
}
