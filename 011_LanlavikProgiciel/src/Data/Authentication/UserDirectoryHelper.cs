/*
 * Builds user logins from first and last names and generates random passwords. Logins are
 * formatted as "first.last", stripped of spaces, hyphens, apostrophes and accents, then
 * lower-cased. Passwords draw characters from a resource string using either a caller-supplied
 * Random or, by default, a SecureRandom whose Sample is fed by RNGCryptoServiceProvider, and a
 * digit is guaranteed.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace Lanlavik.Progiciel.Data.Authentication
{
	/// <summary>
	/// Exposes extension method for UserDirectory
	/// </summary>
	public static class UserDirectoryHelper
	{
		#region Methods
		/// <summary>
		/// User login is build with : firstname.lastname
		/// For example, with firstname = myfirstname and lastname = mylastname, generated user login is myfirstname.mylastname
		/// All accents and spaces are removed
		/// If one of the given names is null or empty, an empty login is returned
		/// </summary>
		/// <param name="firstName">User first name</param>
		/// <param name="lastName">User last name</param>
		/// <returns>New generated user login</returns>
		[SuppressMessage( "Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase" )]
		[SuppressMessage( "Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login" )]
		public static string GenerateUserLogin( string firstName, string lastName )
		{
			string userLogin = string.Empty;
			// If either name is missing, the method returns an empty login rather than a
			// half-built one.
			if ( string.IsNullOrEmpty( firstName ) || string.IsNullOrEmpty( lastName ) )
			{
				return userLogin;
			}

			// For example, "Anne-Marie" and "Du Bois" give "Anne-Marie.Du Bois", then
			// "annemarie.dubois" after the removals and lower-casing below.
			userLogin = string.Format( CultureInfo.InvariantCulture, "{0}.{1}", firstName, lastName );

			// Remove spaces
			userLogin = userLogin.Replace( " ", string.Empty );

			// Remove -
			userLogin = userLogin.Replace( "-", string.Empty );

			userLogin = userLogin.Replace( "'", string.Empty );

			// Remove accents
			userLogin = RemoveDiacritics( userLogin );

			// Lower string
			userLogin = userLogin.ToLowerInvariant();

			return userLogin;
		}

		private static string RemoveDiacritics( string stIn )
		{
			// FormD splits a letter such as "é" into "e" followed by a combining mark. The loop
			// drops the marks, and FormC recomposes what remains.
			string stFormD = stIn.Normalize( NormalizationForm.FormD );
			StringBuilder sb = new StringBuilder();

			for ( int ich = 0; ich < stFormD.Length; ich++ )
			{
				if ( CharUnicodeInfo.GetUnicodeCategory( stFormD[ ich ] ) != UnicodeCategory.NonSpacingMark )
				{
					sb.Append( stFormD[ ich ] );
				}
			}

			return ( sb.ToString().Normalize( NormalizationForm.FormC ) );
		}

		/// <summary>
		/// Generate user password
		/// </summary>
		/// <param name="passwordLength">User password length</param>
		/// <returns>Generate user password</returns>
		public static string GenerateUserPassword( int passwordLength )
		{
			// Without an explicit randomizer, the characters are chosen through the cryptographic
			// Sample below.
			return GenerateUserPassword( passwordLength, new SecureRandom() );
		}

		/// <summary>
		/// Generate user password
		/// </summary>
		/// <param name="passwordLength">User password length</param>
		/// <param name="randomizer">User password randomizer</param>
		/// <returns>Generate user password</returns>
		public static string GenerateUserPassword( int passwordLength, Random randomizer )
		{
			string userPassword = FrameworkResources.Instance.GetString( "ValidationRules.PasswordGenerationAllowedCharacters" );
			char[] result = new char[passwordLength];

			bool digit = false;
			// digit records whether a character from '1' to '9' has been chosen. '0' does not
			// count. A length of 0 returns an empty string.
			for ( int x = 0; x < passwordLength; x++ )
			{
				if ( x == ( passwordLength - 1 ) && !digit )
				{
					// The last position is forced to a digit only if none was drawn earlier. The
					// upper bound of Next is exclusive, so this yields '1' to '8'. For example,
					// with length 4 and draws "abc", the fourth character becomes one of those
					// digits.
					result[x] = Convert.ToChar( randomizer.Next( 49, 57 ) );
				}
				else
				{
					result[x] = userPassword[randomizer.Next( 0, userPassword.Length )];

					if ( result[x] >= '1' && result[x] <= '9' )
					{
						digit = true;
					}
				}
			}
			return new string( result );
		}
		#endregion

		/// <summary>
		/// Randomizer backed by a cryptographic generator
		/// </summary>
		private sealed class SecureRandom : Random
		{
			private readonly RNGCryptoServiceProvider _generator = new RNGCryptoServiceProvider();

			protected override double Sample()
			{
				byte[] bytes = new byte[8];
				_generator.GetBytes( bytes );
				// The 64 random bits are shifted right by 11 to keep 53, then divided by 2^53.
				// This gives a double in [0, 1), which Random's range methods scale to the
				// requested interval.
				return ( BitConverter.ToUInt64( bytes, 0 ) >> 11 ) / (double)( 1UL << 53 );
			}
		}
	}
}
