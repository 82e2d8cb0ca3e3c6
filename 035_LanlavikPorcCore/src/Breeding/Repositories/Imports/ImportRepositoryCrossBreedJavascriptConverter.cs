namespace Lanlavik.Porc.Core.Breeding.Repositories.Imports
{
	using System;
	using System.Collections.Generic;
	using System.Web;
	using System.Web.Script.Serialization;
	using Lanlavik.Data;

	/// <summary>
	/// ImportRepositoryCrossbreed javascript converter
	/// </summary>
	public class ImportRepositoryCrossBreedJavascriptConverter : JavaScriptConverter
	{
		/// <summary>
		/// Deserializes the specified dictionary.
		/// </summary>
		/// <param name="dictionary">The dictionary.</param>
		/// <param name="type">The type.</param>
		/// <param name="serializer">The serializer.</param>
		/// <returns>Returns new instance of ImportRepositoryCrossbreed entity</returns>
		public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
		{
			// CoveringCondition arrives as text, not a number, so it is read as a string and
			// mapped to the enum before conversion.
			dictionary["CoveringCondition"] = EnumHelper.GetValueOfEnum<Lanlavik.Porc.Core.Genetic.Lists.CoveringCondition>((string)dictionary["CoveringCondition"]);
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
		/// <returns>Returns list containing ImportRepositoryCrossbreed</returns>
		public override IEnumerable<Type> SupportedTypes
		{
			get
			{
				return new List<Type> { typeof(ImportRepositoryCrossBreed) };
			}
		}
	}
}
