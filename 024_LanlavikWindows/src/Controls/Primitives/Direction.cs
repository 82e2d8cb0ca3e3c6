using System.Windows;

namespace Lanlavik.Windows.Controls.Primitives
{
	#region Direction
	/// <summary>
	/// Directions disponibles pour le positionnement d'un élément enfant
	/// </summary>
	public enum Direction
	{
		/// <summary>
		/// Vers la gauche
		/// </summary>
		ToTheLeft,
		/// <summary>
		/// Vers la droite
		/// </summary>
		ToTheRight
	}
	#endregion Direction

}
