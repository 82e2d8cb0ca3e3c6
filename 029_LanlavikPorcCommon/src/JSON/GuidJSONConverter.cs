namespace Lanlavik.Porc.Common.JSON
{
	using System;
	using System.Collections.Generic;
	using System.Web.Script.Serialization;

	/// <summary>
	/// Guid javascript converter: a Guid is written as a JSON string in its standard form.
	/// </summary>
	public class GuidJSONConverter : JavaScriptConverter
	{
		/// <summary>
		/// A Guid written as a JSON object is not read.
		/// </summary>
		/// <exception cref="System.NotSupportedException">Always</exception>
		public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// The Guid as a JSON string (xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx).
		/// </summary>
		public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
		{
			return new JsonStringValue(((Guid)obj).ToString("D"));
		}

		/// <summary>
		/// Returns list containing Guid
		/// </summary>
		public override IEnumerable<Type> SupportedTypes
		{
			get
			{
				return new List<Type> { typeof(Guid) };
			}
		}
	}
}
