namespace Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.Entities
{
	using System.Windows;

	/// <summary>
	/// UI Element object regrouping access and identifications
	/// </summary>
	public abstract class UIItem : UIObject<UIElement>
	{
		/// <summary>
		/// Gets a value indicating whether this instance is form.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is form; otherwise, <c>false</c>.
		/// </value>
		public abstract bool IsForm { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is visual control.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is visual control; otherwise, <c>false</c>.
		/// </value>
		public abstract bool IsUIControl { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is visible.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is visible; otherwise, <c>false</c>.
		/// </value>
		public abstract bool IsVisible { get; }

		/// <summary>
		/// Gets the name of the type.
		/// </summary>
		/// <value>
		/// The name of the type.
		/// </value>
		public abstract string TypeName { get; }

		/// <summary>
		/// Gets the name of the identification property.
		/// </summary>
		/// <value>
		/// The name of the identification property.
		/// </value>
		public abstract string IdentificationPropertyName { get; }

		/// <summary>
		/// Gets the value of the identification property.
		/// </summary>
		/// <value>
		/// The value of the identification property.
		/// </value>
		public abstract string IdentificationPropertyValue { get; }
	}
}
