namespace Lanlavik.Porc.Common.JSON
{
	using System;
	using System.Collections.Generic;
	using System.Web.Script.Serialization;

	/// <summary>
	/// DateTime javascript converter
	/// </summary>
	/// <remarks>
	/// The serializer hands a converter only JSON objects. Dates written as JSON strings (the ISO 8601
	/// form of JsonHelper.GetIsoFormatDate, or "\/Date(ms)\/") are read by the serializer itself and
	/// never reach this converter.
	/// </remarks>
	public class DateTimeJSONConverter : JavaScriptConverter
	{
		/// <summary>
		/// Deserializes the specified dictionary.
		/// </summary>
		/// <param name="dictionary">The dictionary.</param>
		/// <param name="type">The type.</param>
		/// <param name="serializer">The serializer.</param>
		/// <exception cref="System.NotSupportedException">A date written as a JSON object is not supported</exception>
		public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
		{
			// Only a date written as a JSON object comes here; no such form is read, so it throws.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Serializes the specified object.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <param name="serializer">The serializer.</param>
		/// <returns>The date as a JSON string in the ISO 8601 form of JsonHelper.GetIsoFormatDate (2020-03-05T14:07:09).</returns>
		public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
		{
			return new JsonStringValue(Lanlavik.ServiceModel.Web.JsonHelper.GetIsoFormatDate((DateTime)obj));
		}

		/// <summary>
		/// Supporteds the types.
		/// </summary>
		/// <value>The supported types.</value>
		/// <returns>Returns list containing DateTime</returns>
		public override IEnumerable<Type> SupportedTypes
		{
			get
			{
				return new List<Type> { typeof(DateTime) };
			}
		}
	}
}
