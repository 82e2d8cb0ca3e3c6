using System;
using System.Linq;

namespace Lanlavik.Porc.Core.Common
{
	/// <summary>
	/// Fournisseur de format des numéros de téléphone par pays : les formats nommés de
	/// <see cref="POValuePropertyDescriptorHelper.GetPhoneFormatText"/> ({0:FrenchPhone}, {0:SpainPhone} ...)
	/// groupent les chiffres du numéro à la façon du pays ; un numéro d'un autre nombre de chiffres reste tel quel.
	/// </summary>
	public sealed class POFormatProvider : IFormatProvider, ICustomFormatter
	{
		/// <summary>Le fournisseur partagé par les propriétés de téléphone.</summary>
		public static readonly POFormatProvider FormatProvider = new POFormatProvider();

		public object GetFormat(Type formatType)
		{
			return formatType == typeof(ICustomFormatter) ? this : null;
		}

		public string Format(string format, object arg, IFormatProvider formatProvider)
		{
			string text = arg == null ? string.Empty : arg.ToString();
			int[] groups = GetGroups(format);
			string digits = new string(text.Where(char.IsDigit).ToArray());
			if (groups == null || text.StartsWith("+") || digits.Length != groups.Sum())
				return text;

			string[] parts = new string[groups.Length];
			int start = 0;
			for (int i = 0; i < groups.Length; i++)
			{
				parts[i] = digits.Substring(start, groups[i]);
				start += groups[i];
			}
			return string.Join(" ", parts);
		}

		private static int[] GetGroups(string format)
		{
			switch (format)
			{
				case "FrenchPhone":
					return new[] { 2, 2, 2, 2, 2 };
				case "SpainPhone":
				case "PortugalPhone":
					return new[] { 3, 3, 3 };
				case "SwissPhone":
					return new[] { 3, 3, 2, 2 };
				case "ItalyPhone":
				case "NetherlandsPhone":
					return new[] { 3, 3, 4 };
				default:
					return null;
			}
		}
	}
}
