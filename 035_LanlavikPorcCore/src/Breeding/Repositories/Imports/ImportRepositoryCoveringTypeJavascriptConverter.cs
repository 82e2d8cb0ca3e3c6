namespace Lanlavik.Porc.Core.Breeding.Repositories.Imports
{
	using System;
	using System.Collections.Generic;
	using System.Web;
	using System.Web.Script.Serialization;
	using Lanlavik.Data;

	/// <summary>
	/// ImportRepostioryCoveringTypeJavascriptConverter
	/// </summary>
	internal class ImportRepositoryCoveringTypeJavascriptConverter : JavaScriptConverter
	{
		/// <summary>
		/// Deserializes the specified dictionary.
		/// </summary>
		/// <param name="dictionary">The dictionary.</param>
		/// <param name="type">The type.</param>
		/// <param name="serializer">The serializer.</param>
		/// <returns>Returns new instance of ImportRepositoryCoveringType entity</returns>
		public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
		{
			// BoarOrigin arrives as a JSON integer and is swapped for the enum value; a missing
			// key or non-integer value throws.
			dictionary["BoarOrigin"] = EnumHelper.GetValueOfEnum<Lanlavik.Porc.Core.Breeding.Lists.CoveringTypeBoarOrigin>((int)dictionary["BoarOrigin"]);
			// Converting with a bare serializer keeps this converter from being invoked again for
			// the same type.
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
			// Writing is not supported; any serialization attempt through this converter throws.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Supporteds the types.
		/// </summary>
		/// <value>The supported types.</value>
		/// <returns>Returns list containing ImportRepositoryCoveringType</returns>
		public override IEnumerable<Type> SupportedTypes
		{
			get
			{
				return new List<Type> { typeof(ImportRepositoryCoveringType) };
			}
		}
	}
}
