using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Progiciel.Data.PostalAddress
{
	/// <summary>
	///Informations sur le regionLevel1
	/// </summary>
	[DataContract]
	public class RegionLevel1
	{
		
		private string _code;
		private string _name;
		private string _countryCodeISO;


		/// <summary>
		/// Identifiant du regionlevel1.
		/// </summary>
		[DataMember]
		[Key]
		public string Code
		{
			// Code is the key for a level-1 region; CountryCodeISO ties it to a Country.
			get
			{
				return _code;
			}
			set
			{
				_code = value;
			}
		}

		/// <summary>
		/// Nom du regionlevel1
		/// </summary>
		[DataMember]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		/// <summary>
		/// Code ISO pays du regionlevel1
		/// </summary>
		[DataMember]
		public string CountryCodeISO
		{
			get
			{
				return _countryCodeISO;
			}
			set
			{
				// This value should hold the same alpha-3 code used as Country.CodeISO.
				_countryCodeISO = value;
			}
		}
	}
}
