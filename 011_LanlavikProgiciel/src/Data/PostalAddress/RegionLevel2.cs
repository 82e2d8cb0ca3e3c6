using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.PostalAddress;

namespace Lanlavik.Progiciel.Data.PostalAddress
{
	/// <summary>
	///Informations sur le regionLevel2
	/// </summary>
	[DataContract]
	public class RegionLevel2
	{
		private string _code;
		private string _name;
		private string _regionLevel1Code;
		private string _countryCodeIso;


		/// <summary>
		/// Identifiant du regionlevel2.
		/// </summary>
		[DataMember]
		[Key]
		public string Code
		{
			// Code is the key; RegionLevel1Code points to the parent RegionLevel1.Code.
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
		/// Nom du regionlevel2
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
		/// Code du regionlevel1 parent
		/// </summary>
		[DataMember]
		public string RegionLevel1Code
		{
			get
			{
				return _regionLevel1Code;
			}
			set
			{
				// A level-2 region is found under its parent through this code.
				_regionLevel1Code = value;
			}
		}

		/// <summary>
		/// Code ISO pays du regionlevel2
		/// </summary>
		[DataMember]
		public string CountryCodeIso
		{
			// The property is named CountryCodeIso, not CountryCodeISO as in RegionLevel1; this
			// name is serialized as the member name.
			get
			{
				return _countryCodeIso;
			}
			set
			{
				_countryCodeIso = value;
			}
		}
	}
}
