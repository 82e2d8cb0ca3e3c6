using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Lanlavik.Windows.Lookups.Internal.LookupKinds
{
	/// <summary>
	/// Convert a lookup kind
	/// </summary>
	/// <remarks>
	/// Donnée d'un attribut de la forme :
	/// "id=SupplierWorkGroupLookup;assembly=Lanlavik.App.SIP.Assembly"
	/// </remarks>
	public class LookupKindConverter : TypeConverter
	{
		/// <summary>
		/// The groups match "id=A;assembly=B" as id "A" and assembly "B". Neither group may hold a
		/// quote or a line break, but the id group may hold ';' as long as ";assembly=" follows it.
		/// </summary>
		static Regex parserLookupKindUri = new Regex("id=([^\"\\r\\n]*);assembly=([^\"\\r\\n]*)");

		/// <summary>
		/// Gets a value indicating whether this converter can convert an object in the given source type to the lookup type using the context.
		/// </summary>
		/// <param name="sourceType">A <see cref="T:System.Type"/> that represents the type you want to convert from.</param>
		/// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that represents the context information.</param>
		/// <returns><see langword="true"/> if this converter can perform the conversion; otherwise, <see langword="false"/>.</returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return (sourceType == typeof(string));
		}

		/// <summary>
		/// Converts the given value object to the item type using a context and culture information.
		/// </summary>
		/// <returns>An <see cref="T:System.Object"/> that represents the converted value.</returns>
		/// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
		/// <param name="culture">An <see cref="T:System.Globalization.CultureInfo"/> that specifies the culture.</param>
		/// <param name="value">The string to convert to an <see cref="T:System.Object"/>.</param>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// The split only counts segments to pick the form; the regex does the parsing. Exactly
			// two segments means the id/assembly form. Any other count, whether one segment or
			// three, treats the whole text as the id.
			string[] strValues = value.ToString().Split(';');
			LookupKindBase res = null;
			string id = string.Empty;

			// si la LookupKind n'est pas charge, on cree une LookupKind factice, c est le xaml qui choisi la LookupKind en fonction du profil 
			// d'une instance particuliere du module(Aller a la page demande les lookups des qu on cree la DLL).Tout est cohérent.
			// remarque: on peut aussi passer par LookupManager.LookupManager.FakeLookupKindName et creer une LookupKind manager dans le code c# mais cela nous permet pas de specifier la AssemblyLookupKind
			if (strValues.Length == 2)
			{
				// If two-segment text does not fit the pattern, both groups come back empty and
				// the lookup runs with an empty id.
				Match m = parserLookupKindUri.Match(value.ToString());
				id = m.Groups[1].ToString();
				string assembly = m.Groups[2].ToString();

				// A registered kind wins, and the assembly named in the text is then ignored.
				res = LookupKindsManagerInternal.GetKind(id);

				if (res == null)
				{
					// An unregistered id still yields a kind, so markup can name kinds that are
					// not loaded. The assembly is kept so that ConvertTo writes back the same
					// text.
					res = new FakeLookupKind { Id = id, AssemblyName = assembly };
				}
			}
			else
			{
				id = value.ToString();
				res = LookupKindsManagerInternal.GetKind(id);

				if (res == null)
				{
					res = new FakeLookupKind { Id = id };
				}
			}

			return res;
		}

		/// <summary>
		/// Converts the given value object to the specified type, using the specified context and culture information
		/// </summary>
		/// <returns>An object that represents the converted value value.</returns>
		/// <param name="context">A <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> object that provides a format context. </param>
		/// <param name="culture">A <see cref="T:System.Globalization.CultureInfo"/> object. </param>
		/// <param name="value">The <see cref="T:System.Object"/> to convert. </param>
		/// <param name="destinationType">The Type to convert the <paramref name="value"/> parameter to. </param>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (value == null)
			{
				return null;
			}

			// This throws if value is not a LookupKindBase. destinationType is ignored and the
			// result is always text. With no assembly only the id is written, which matches the
			// single-segment branch of ConvertFrom.
			LookupKindBase lk = (LookupKindBase)value;
			if (string.IsNullOrEmpty(lk.AssemblyName))
			{
				return lk.Id;
			}

			return "id=" + lk.Id + ";assembly=" + lk.AssemblyName;
		}

		/// <summary>
		/// Returns a collection of standard values collection for this data type using the specified context.
		/// </summary>
		/// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
		/// <returns>
		/// A collection that holds a standard set of valid values.
		/// </returns>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			List<LookupKindBase> availableLookupKind = LookupKindsManagerInternal.AllKinds;
			StandardValuesCollection collection = new StandardValuesCollection(availableLookupKind);
			return collection;
		}

		/// <summary>
		/// Gets a value indicating whether this object supports a standard set of values that can be picked from a list using the specified context.
		/// </summary>
		/// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
		/// <returns>
		/// true if <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"/> should be called to find a common set of values the object supports; otherwise, false.
		/// </returns>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
	}
}
