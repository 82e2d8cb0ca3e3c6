namespace Lanlavik.Porc.Core.Breeding.Repositories.Imports
{
	using System;
	using System.Collections.Generic;
	using System.Web;
	using System.Web.Script.Serialization;
	using Lanlavik.Data;

	/// <summary>
	/// ImportRepositoryCullingCause javascript converter
	/// </summary>
	internal class ImportRepositoryCullingCauseJavascriptConverter : JavaScriptConverter
	{
		/// <summary>
		/// Deserializes the specified dictionary.
		/// </summary>
		/// <param name="dictionary">The dictionary.</param>
		/// <param name="type">The type.</param>
		/// <param name="serializer">The serializer.</param>
		/// <returns>Returns new instance of ImportRepositoryCullingCause entity</returns>
		public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
		{
			// The raw JSON number is replaced by the LeavingMode value before conversion; the cast
			// fails if Mode is missing or not an integer.
			dictionary["Mode"] = EnumHelper.GetValueOfEnum<Lanlavik.Porc.Core.Breeding.LeavingMode>((int)dictionary["Mode"]);
			// A fresh serializer without this converter is used so ConvertToType does not call
			// back into this method for the same type.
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
			// The converter is only used for reading imports; writing these entities through it
			// always throws.
			throw new NotSupportedException();
		}
		
		/// <summary>
		/// Supporteds the types.
		/// </summary>
		/// <value>The supported types.</value>
		/// <returns>Returns list containing ImportRepositoryCullingCause</returns>
		public override IEnumerable<Type> SupportedTypes
		{
			get
			{
				return new List<Type> { typeof(ImportRepositoryCullingCause) };
			}
		}
	}
}
