namespace Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.Entities
{
	using System.Windows;

	/// <summary>
	/// UI object wrapping a dependency object.
	/// </summary>
	public class UIObject : UIObject<DependencyObject>
	{
		/// <summary>
		/// Gets a value indicating whether this instance is UI element.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is UI element; otherwise, <c>false</c>.
		/// </value>
		public override bool IsUIElement
		{
			// True only when the wrapped dependency object is a UIElement; a null VisualObject
			// gives false.
			get { return this.VisualObject is UIElement; }
		}
	}
}
