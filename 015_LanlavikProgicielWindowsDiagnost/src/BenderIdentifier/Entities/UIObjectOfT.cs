namespace Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.Entities
{
	/// <summary>
	/// UI Object 
	/// </summary>
	/// <typeparam name="T">UI Object -> No constraint associated to not restrict to UI element</typeparam>
	public abstract class UIObject<T>
	{
		/// <summary>
		/// Gets a value indicating whether the visual object is a UI element.
		/// </summary>
		public abstract bool IsUIElement
		{
			// Declared on the generic base so that callers can test any wrapper without knowing T.
			get;
		}

		/// <summary>
		/// Gets or sets the visual object.
		/// </summary>
		/// <value>
		/// The W PF visual object.
		/// </value>
		public T VisualObject { get; set; }
	}
}
