using System;

namespace Lanlavik.Diagnostics
{
	/// <summary>
	/// Soulève une exception si un fichier est utilisé sans avoir été renseigné
	/// </summary>
	[Serializable]
	public class FileNotProvidedException : Exception
	{
		/// <summary>
		/// Constructeur - FileNotProvidedException
		/// </summary>
		/// <param name="message">Message d'erreur</param>
		public FileNotProvidedException(string message) : base(message){}

		/// <summary>
		/// Constructeur - FileNotProvidedException
		/// </summary>
		public FileNotProvidedException() {}

		/// <summary>
		/// Constructeur - FileNotProvidedException
		/// </summary>
		/// <param name="message">Message d'erreur</param>
		/// <param name="innerException">Message générer par l'exception à l'origine de la création de l'erreur</param>
		public FileNotProvidedException(string message, Exception innerException) : base(message, innerException){}
	}
}
