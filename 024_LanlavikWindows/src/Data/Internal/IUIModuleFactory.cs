using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data.Internal
{
	/// <summary>
	/// Builds UI modules, with or without options.
	/// </summary>
	public interface IUIModuleFactory
	{
		/// <summary>
		/// Crée un module d'UI du type <typeparamref name="T"/>
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
		T CreateModule<T>() where T : IUIModule, new();

		/// <summary>
		/// Crée un module d'UI du type <typeparamref name="T"/> en tenant compte des options fournies 
		/// </summary>
		/// <typeparam name="T">Type du module à créer</typeparam>
		[SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
		T CreateModule<T>(UIModuleOption[] options) where T : IUIModule;
	}
}
