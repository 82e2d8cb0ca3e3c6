using System;

namespace Lanlavik.Diagnostics
{
	/// <summary>
	/// Soulève une exception si un compteur de performance n'est pas renseigné
	/// </summary>
	[Serializable]
	public class NullCounterNameException : Exception
	{
		/// <summary>
		/// Constructeur - NullCounterNameException
		/// </summary>
		/// <param name="message">Message d'erreur</param>
		public NullCounterNameException(string message) : base(message){}

		/// <summary>
		/// Constructeur - NullCounterNameException
		/// </summary>
		public NullCounterNameException() {}

		/// <summary>
		/// Constructeur - NullCounterNameException
		/// </summary>
		/// <param name="message">Message d'erreur</param>
		/// <param name="innerException">Message générer par l'exception à l'origine de la création de l'erreur</param>
		public NullCounterNameException(string message, Exception innerException) : base(message, innerException){}
	}
}
