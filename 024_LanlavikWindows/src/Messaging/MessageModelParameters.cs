using Lanlavik.ComponentModel;

namespace Lanlavik.Windows.Messaging
{
	/// <summary>
	/// Paramètres de la fenêtre MessageModelForm
	/// </summary>
	internal class MessageModelParameters
	{
		#region Constructeurs
		public MessageModelParameters() {}
		#endregion
		
		#region Propriétés
		/// <summary>
		/// Object provider the module is resolved from in MessageModelForm.
		/// </summary>
		public IObjectProvider Context { get; set; }
		#endregion

	}
}
