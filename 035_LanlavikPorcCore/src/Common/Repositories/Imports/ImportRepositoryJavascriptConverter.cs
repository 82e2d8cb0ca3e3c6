namespace Lanlavik.Porc.Core.Common.Repositories.Imports
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Web.Script.Serialization;
	using Lanlavik.Data;
	using Lanlavik.Porc.Core.Common.Repositories;

	/// <summary>
	/// ImportRepository javascript converter
	/// </summary>
	internal class ImportRepositoryJavascriptConverter : JavaScriptConverter
	{
		/// <summary>
		/// Deserializes the specified dictionary.
		/// </summary>
		/// <param name="dictionary">The dictionary.</param>
		/// <param name="type">The type.</param>
		/// <param name="serializer">The serializer.</param>
		/// <returns>Returns new instance of the ImportRepository entity of the repository's kind</returns>
		public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
		{
			// Kind arrives as its stored one-letter text and is mapped to the enum; it chooses the
			// loaded type (breeds, remarks...) the import is read as.
			RepositoryKind kind = EnumHelper.GetValueOfEnum<RepositoryKind>((string)dictionary["Kind"]);
			dictionary["Kind"] = kind;
			// The loaded type is read with the other import converters, so its items (remarks,
			// culling causes...) go through theirs; this one is left out so the reading does not come back.
			JavaScriptSerializer childSerializer = new JavaScriptSerializer();
			childSerializer.RegisterConverters(ImportRepositoryHelper.GetJavascriptConverters().Where(item => !(item is ImportRepositoryJavascriptConverter)));
			return childSerializer.ConvertToType(dictionary, ImportRepositoryHelper.GetChildType(kind));
		}

		/// <summary>
		/// Serializes the specified object.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <param name="serializer">The serializer.</param>
		/// <exception cref="System.NotSupportedException">Serialization is not supported</exception>
		public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
		{
			// Only imports are read through this converter; serializing always throws.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Supporteds the types.
		/// </summary>
		/// <value>The supported types.</value>
		/// <returns>Returns list containing ImportRepository</returns>
		public override IEnumerable<Type> SupportedTypes
		{
			get
			{
				return new List<Type> { typeof(ImportRepository) };
			}
		}
	}
}
