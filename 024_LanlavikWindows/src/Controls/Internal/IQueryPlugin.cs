using System;
using System.Windows;

namespace Lanlavik.Windows.Controls.Internal
{
	#region IQueryPlugin
	/// <summary>
	/// Interface que doit implémenter un plugin capable de définir par exemple une valeur pour des événements de m'edit
	/// </summary>
	public interface IQueryPlugin
	{
		/// <summary>
		/// Attache le plugin à un contrôle en cours de construction
		/// </summary>
		/// <param name="control">Le contrôle</param>
		void AttachControl(UIElement control);

		/// <summary>
		/// Détache le plugin à un contrôle en cours de construction ou ayant été construit
		/// </summary>
		/// <param name="control">Le contrôle</param>
		void DetachControl(UIElement control);

		/// <summary>
		/// Vérifie si le plugin peut s'attacher à un type de contrôle
		/// </summary>
		/// <param name="controlType">Le type du contrôle</param>
		/// <returns>Vrai si le type de contrôle est autorisé par le plugin</returns>
		bool CanAttachControl(Type controlType);

		/// <summary>
		/// Méthode exécutée pour savoir s'il est possible d'obtenir les propriétés concrètes d'un plugin
		/// </summary>
		/// <param name="control">Contrôle sur lequel faire la résolution</param>
		/// <returns>L'objet unique du plugin convoité</returns>
		IQueryPlugin GetRealPlugin(UIElement control);
	}

	/// <summary>
	/// Interface que doit implémenter un plugin capable de définir par exemple une valeur pour des événements de m'edit
	/// </summary>
	public interface IQueryPlugin<TControl> : IQueryPlugin where TControl : UIElement
	{
		/// <summary>
		/// Attache le plugin à un contrôle en cours de construction
		/// </summary>
		/// <param name="control">Le contrôle</param>
		void AttachControl(TControl control);

		/// <summary>
		/// Détache le plugin à un contrôle en cours de construction ou ayant été construit
		/// </summary>
		/// <param name="control">Le contrôle</param>
		void DetachControl(TControl control);
	}
	#endregion IQueryPlugin
}
