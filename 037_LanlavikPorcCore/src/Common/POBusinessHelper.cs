using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Resources;

namespace Lanlavik.Porc.Core.Common
{
	/// <summary>
	/// Contrôles des valeurs saisies propres au porc (numéros d'entreprise, téléphones), rendus en résultat métier.
	/// </summary>
	public static class POBusinessHelper
	{
		/// <summary>
		/// Contrôle le numéro d'entreprise selon le pays : sa longueur maximale, et en France un SIRET (14 chiffres, clé de Luhn).
		/// </summary>
		public static BusinessResult CheckLocationIdentCompany(string companyNumber, CountryCode countryCode)
		{
			BusinessResult result = new BusinessResult();
			if (string.IsNullOrEmpty(companyNumber))
				return result;

			bool valid = companyNumber.Length <= CompanyRule.GetCompanyNumberMaxLength(countryCode);
			if (valid && countryCode == CountryCode.FR)
			{
				valid = companyNumber.Length == 14 && companyNumber.All(char.IsDigit) && IsLuhnValid(companyNumber);
			}
			if (!valid)
			{
				result.AddError(BusinessErrorKindsCore.CompanyNumberInvalid, "Core.Thirds.Errors.CompanyNumberInvalid", companyNumber);
			}
			return result;
		}

		/// <summary>
		/// Contrôle un numéro de téléphone ou de fax : chiffres, espaces, points, tirets, parenthèses et un '+' en tête ;
		/// en France, 10 chiffres commençant par 0 (ou +33 suivi de 9 chiffres).
		/// </summary>
		public static BusinessResult CheckPhoneFax(string phoneFax, CountryCode countryCode)
		{
			BusinessResult result = new BusinessResult();
			if (string.IsNullOrEmpty(phoneFax))
				return result;

			string trimmed = phoneFax.Trim();
			bool valid = trimmed.Length > 0
				&& trimmed.Select((c, i) => char.IsDigit(c) || c == ' ' || c == '.' || c == '-' || c == '(' || c == ')' || (c == '+' && i == 0)).All(ok => ok);
			if (valid && countryCode == CountryCode.FR)
			{
				string digits = new string(trimmed.Where(char.IsDigit).ToArray());
				valid = trimmed.StartsWith("+")
					? digits.StartsWith("33") && digits.Length == 11
					: digits.StartsWith("0") && digits.Length == 10;
			}
			if (!valid)
			{
				result.AddError(BusinessErrorKindsCore.PhoneFaxInvalid, "Core.Thirds.Errors.PhoneFaxInvalid", phoneFax);
			}
			return result;
		}

		private static bool IsLuhnValid(string digits)
		{
			int sum = 0;
			for (int i = 0; i < digits.Length; i++)
			{
				int digit = digits[digits.Length - 1 - i] - '0';
				if (i % 2 == 1)
				{
					digit *= 2;
					if (digit > 9)
						digit -= 9;
				}
				sum += digit;
			}
			return sum % 10 == 0;
		}
	}
}
