/*
 * UI module: a view that owns object providers, registers user controls and exposes its manager,
 * states, critical-state flag, save status and request messages.
 */
using System.ComponentModel;
using System.Windows.Controls;
using Lanlavik.ComponentModel;

namespace Lanlavik.Windows.Data.Internal
{
	/// <summary>
	/// Module d'UI regroupant les interfaces utilisateur d'un module métier
	/// </summary>
	public interface IUIModule : IViewBase, IObjectProviderOwner
	{
		UIModuleManager Manager { get; }

		/// <summary>
		/// EditorBrowsable Never hides the registration calls from IntelliSense while keeping them
		/// public.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		void RegisterUserInterface(UserControl userInterface);

		[EditorBrowsable(EditorBrowsableState.Never)]
		void UnregisterUserInterface(UserControl userInterface);

		string DeleteRequestMessage { get; }

		string SaveRequestMessage { get; }

		Lanlavik.StatesManager States { get; }

		bool IsCriticalState { get; set; }

		bool IsInSave { get; }
	}
}
