namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    using System.Collections.Generic;
    using Lanlavik.Transformer.Paml.Designer.Model;

    #region ExpanderElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="ExpanderElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class ExpanderElementView<TElement> : LabeledContentControlTypeView<TElement>
        where TElement : ExpanderElement
    {
        /// <summary>
        /// Tree icon for expanders; the single-child rule comes from the labelled-content base.
        /// </summary>
        public override string IconResourceId
        {
            get { return "IconeFlatPAMLExpander"; }
        }

        /// <summary>
        /// Background and Foreground are not offered in the attribute editor for expanders.
        /// </summary>
        protected override IEnumerable<string> GetHiddenInEditorAttributes()
        {
            return new List<string> { "Background", "Foreground" };
        }

        /// <summary>
        /// The tree label shows the Label attribute.
        /// </summary>
        protected override string AttributeNameForLabel
        {
            get { return "Label"; }
        }
    }

    
    /// <summary>
    /// A view class that represents the <see cref="ExpanderElement"/> element.
    /// </summary>
    public class ExpanderElementView : ExpanderElementView<ExpanderElement>
    {
    }

    #endregion
}
