using Lanlavik.ComponentModel;

namespace Lanlavik.Windows.Messaging
{
	/// <summary>
	/// Paramètres de l'assistant de gestion des signatures.
	/// </summary>
	internal class MessageSignatureParameters
	{
		/// <summary>
		/// Contexte du WorkflowActivity.
		/// </summary>
		public IObjectProvider Context { get; set; }
	} 
}
