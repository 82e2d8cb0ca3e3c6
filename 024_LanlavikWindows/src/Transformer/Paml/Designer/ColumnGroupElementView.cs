using Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
	///<summary>
	///Element for Kentoo.Designer ColumnGroup
	///</summary>
	public class ColumnGroupElementView<TElement> : ElementBaseView<TElement> where TElement : ColumnGroupElement
	{
		#region Properties

		/// <summary>
		/// Gets a value indicating whether the current element supports removing.
		/// </summary>
		public override bool IsDeleteAllowed
		{
			// Column groups can always be removed in the designer.
			get { return true; }
		}
		#endregion
	}

	/// <summary>
	/// Represent the view of the ColumnGroup element.
	/// </summary>
	public class ColumnGroupElementView : ColumnGroupElementView<ColumnGroupElement>
	{
	}
}
