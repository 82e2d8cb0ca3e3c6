namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    using System.Collections.Generic;
    using Lanlavik.Transformer.Paml.Designer.Model;

    #region NavigatorElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="NavigatorElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class NavigatorElementView<TElement> : ControlTypeView<TElement>
        where TElement : NavigatorElement
    {
        /// <summary>
        /// Tree icon for navigators.
        /// </summary>
        public override string IconResourceId
        {
            get { return "IconeFlatPAMLNavigator"; }
        }

        /// <summary>
        /// Background and Foreground are hidden in the attribute editor for navigators, just as for
        /// expanders.
        /// </summary>
        protected override IEnumerable<string> GetHiddenInEditorAttributes()
        {
            return new List<string> { "Background", "Foreground" };
        }
    }

    
    /// <summary>
    /// A view class that represents the <see cref="NavigatorElement"/> element.
    /// </summary>
    public class NavigatorElementView : NavigatorElementView<NavigatorElement>
    {
    }

    #endregion
}
