using System;
using System.Windows;

namespace Lanlavik.Windows.Controls.Lookups.Internal
{
	#region TraceLookupOptions
	/// <summary>
	/// Battes de traçes envoyées par le lookup
	/// </summary>
	[Flags]
    public enum TraceLookupOptions
	{
		/// <summary>
		/// Flags: combine values with bitwise OR, so 1 | 8 = 9 shows parameters and silences plugin
		/// traces. None, being 0, turns no option on.
		/// </summary>
		None = 0,
		/// <summary>
		/// Affiche le contenu des paramètres de chaque méthode qu'ils soient null ou non
		/// </summary>
		ShowParametersContents = 1,
		/// <summary>
		/// Supprime les traces du EntityToKeyForReplacement
		/// </summary>
		NoTraceForEntityToKey = 2,
		/// <summary>
		/// Supprime les traces du ViewToText
		/// </summary>
		NoTraceForViewToText = 4,
		/// <summary>
		/// Supprime les traces des Plugins
		/// </summary>
		NoTraceForPlugins = 8,
		/// <summary>
		/// Supprime les traces de la BaseLookupMethod
		/// </summary>
		NoTraceForBaseLookupMethod = 16,
		/// <summary>
		/// Supprime les traces du SelectionProcess
		/// </summary>
		NoTraceForSelectionProcess = 32
	}
	#endregion TraceLookupOptions

}
