using System;
using System.Runtime.Serialization;

using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Progiciel.Startup
{
	/// <summary>
	/// Exception class for errors occuring during the startup process
	/// </summary>
	[SuppressMessage("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable")]
	public class StartupException: Exception
	{
		/// <summary>
		/// Creates a new instance of exception
		/// </summary>
		public StartupException()
		{
		}

		///<summary>
		/// Creates a new exception instance
		///</summary>
		protected StartupException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Creates a new instance of exception with message contained
		/// in first parameter
		/// </summary>
		/// <param name="message">message text</param>
		/// <param name="innerException">current exception</param>
		public StartupException(String message,Exception innerException):base(message,innerException)
		{
		}

		/// <summary>
		/// Creates a new instance of exception with message contained
		/// in first parameter
		/// </summary>
		/// <param name="message">message text</param>
		public StartupException(String message):base(message)
		{
		}



	}
}
