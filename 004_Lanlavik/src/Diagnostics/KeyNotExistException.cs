using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Diagnostics
{
	/// <summary>
	/// SOulève une exception si un element de mesure n'existe pas
	/// </summary>
	[SuppressMessage("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable")]
	[SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
	public class KeyNotExistException : Exception
	{
		/// <summary>
		/// Constructeur - KeyNotExistException
		/// </summary>
		/// <param name="message">Message d'erreur</param>
		public KeyNotExistException(string message) : base(message){}
	}
}
