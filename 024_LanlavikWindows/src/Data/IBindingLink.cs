using System.Windows;
using System.Windows.Data;
using Lanlavik.ComponentModel;

namespace Lanlavik.Windows.Data
{
    #region IBindingLink
	/// <summary>
	/// Gives only the path of a binding, so callers can resolve data without the Binding itself.
	/// </summary>
	internal interface IBindingLink
	{
		/// <summary>
		/// Getter de l'attribut path de la classe Binding qui sert à faire le lien de données vers un binding
		/// </summary>
		PropertyPath Path { get; }
	}
	#endregion IBindingLink

	#region IBindingOnUIModuleProvider
	/// <summary>
	/// Finds the module that serves a given data link with the given parameters.
	/// </summary>
	internal interface IBindingOnUIModuleProvider
	{
		/// <summary>
		/// Renvoie le module métier à partir du data link source et des paramètres passés
		/// </summary>
		BindingOnUIModule GetBindingOnUIModule(IBindingLink dataLink, BindingOnUIModuleProviderParams parameters);
	}
	#endregion IBindingOnUIModuleProvider
}
