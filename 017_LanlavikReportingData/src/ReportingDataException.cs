/*
 * Defines an exception type with the four usual Exception constructors; the parameterless one
 * supplies a fixed default message instead of the base default.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Reporting.Data
{
	[Serializable]
	public class ReportingDataException : Exception
	{
		public ReportingDataException()
			: base("A default exception was triggered.")
		{
		}

		public ReportingDataException(string message)
			: base(message)
		{
		}

		public ReportingDataException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Used during deserialization, with the Serializable attribute, to restore the exception's
		/// state through the base Exception.
		/// </summary>
		protected ReportingDataException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
