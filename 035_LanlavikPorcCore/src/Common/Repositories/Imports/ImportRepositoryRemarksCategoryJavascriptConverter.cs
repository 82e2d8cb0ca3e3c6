namespace Lanlavik.Porc.Core.Common.Repositories.Imports
{
	using System;
	using System.Collections.Generic;
	using System.Web.Script.Serialization;
	using Lanlavik.Data;
	using Lanlavik.Porc.Core.Common;
	using Lanlavik.Porc.Core.Common.Remarks;

	/// <summary>
	/// ImportRepositoryRemarksCategory javascript converter
	/// </summary>
	internal class ImportRepositoryRemarksCategoryJavascriptConverter : JavaScriptConverter
	{
		/// <summary>
		/// Deserializes the specified dictionary.
		/// </summary>
		/// <param name="dictionary">The dictionary.</param>
		/// <param name="type">The type.</param>
		/// <param name="serializer">The serializer.</param>
		/// <returns>Returns new instance of ImportRepositoryRemarksCategory entity</returns>
		public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
		{
			// The kinds arrive as their stored one-letter texts and are mapped to the enums before
			// conversion; a missing Kind or ConceptKind throws.
			dictionary["Kind"] = EnumHelper.GetValueOfEnum<RemarkKind>((string)dictionary["Kind"]);
			dictionary["ConceptKind"] = EnumHelper.GetValueOfEnum<RemarkConceptKind>((string)dictionary["ConceptKind"]);
			ConvertSubConceptKind(dictionary);
			// Operator (stored as a number) and ControlField (a letter) are optional: missing or null,
			// they are not mapped and the properties stay null.
			object value;
			if (dictionary.TryGetValue("Operator", out value) && value != null)
			{
				dictionary["Operator"] = EnumHelper.GetValueOfEnum<CompareOperator>((int)value);
			}
			if (dictionary.TryGetValue("ControlField", out value) && !string.IsNullOrEmpty((string)value))
			{
				dictionary["ControlField"] = EnumHelper.GetValueOfEnum<RemarksCategoryControlField>((string)value);
			}
			// A new serializer without converters is used so the conversion does not come back
			// into this converter.
			return (new JavaScriptSerializer()).ConvertToType(dictionary, type);
		}

		/// <summary>
		/// Maps the stored text of SubConceptKind to the enum; as when read from the database, an empty
		/// or missing one is not mapped and the property keeps its default value.
		/// </summary>
		/// <param name="dictionary">The dictionary.</param>
		internal static void ConvertSubConceptKind(IDictionary<string, object> dictionary)
		{
			object value;
			if (dictionary.TryGetValue("SubConceptKind", out value) && !string.IsNullOrEmpty((string)value))
			{
				dictionary["SubConceptKind"] = EnumHelper.GetValueOfEnum<RemarkSubConceptKind>((string)value);
			}
			else
			{
				dictionary.Remove("SubConceptKind");
			}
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
		/// <returns>Returns list containing ImportRepositoryRemarksCategory</returns>
		public override IEnumerable<Type> SupportedTypes
		{
			get
			{
				return new List<Type> { typeof(ImportRepositoryRemarksCategory) };
			}
		}
	}
}
