namespace Lanlavik.Porc.Core.Common.Repositories.Imports
{
	using System;
	using System.Collections.Generic;
	using System.Web.Script.Serialization;
	using Lanlavik.Data;
	using Lanlavik.Porc.Core.Common.Remarks;

	/// <summary>
	/// ImportRepositoryRemark javascript converter
	/// </summary>
	internal class ImportRepositoryRemarkJavascriptConverter : JavaScriptConverter
	{
		/// <summary>
		/// Deserializes the specified dictionary.
		/// </summary>
		/// <param name="dictionary">The dictionary.</param>
		/// <param name="type">The type.</param>
		/// <param name="serializer">The serializer.</param>
		/// <returns>Returns new instance of ImportRepositoryRemark entity</returns>
		public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
		{
			// The kinds arrive as their stored one-letter texts and are mapped to the enums before
			// conversion; a missing Kind or ConceptKind throws.
			dictionary["Kind"] = EnumHelper.GetValueOfEnum<RemarkKind>((string)dictionary["Kind"]);
			dictionary["ConceptKind"] = EnumHelper.GetValueOfEnum<RemarkConceptKind>((string)dictionary["ConceptKind"]);
			ImportRepositoryRemarksCategoryJavascriptConverter.ConvertSubConceptKind(dictionary);
			// A new serializer without converters is used so the conversion does not come back
			// into this converter.
			return (new JavaScriptSerializer()).ConvertToType(dictionary, type);
		}

		/// <summary>
		/// Serializes the specified object.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <param name="serializer">The serializer.</param>
		/// <exception cref="System.NotSupportedException">Serialization is not supported</exception>
		public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
		{
			// Only deserialization is supported; serializing through this converter always throws.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Supporteds the types.
		/// </summary>
		/// <value>The supported types.</value>
		/// <returns>Returns list containing ImportRepositoryRemark</returns>
		public override IEnumerable<Type> SupportedTypes
		{
			get
			{
				return new List<Type> { typeof(ImportRepositoryRemark) };
			}
		}
	}
}
