using Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    /// <summary>
    /// Element for Kentoo.Designer Raw element
    /// </summary>
    public class RawElementView<TElement> : ElementBaseView<TElement> where TElement : RawElement
    {
		#region ..:: Properties ::..

		/// <summary>
		/// The tildes around the name set raw elements apart from other elements in the designer.
		/// </summary>
		public override string Label
		{
			get
			{
				return "~" + Name + "~";
			}
		}

		/// <summary>
		/// Raw elements use this named icon resource.
		/// </summary>
		public override string IconResourceId
		{
			get
			{
				return "IconeFavoris";
			}
		}
		#endregion
    }

    /// <summary>
    /// Represent the view of the Raw element.
    /// </summary>
    public class RawElementView : RawElementView<RawElement>
    {
    }
}
