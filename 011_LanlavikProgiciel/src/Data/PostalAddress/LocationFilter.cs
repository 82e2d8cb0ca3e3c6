using Lanlavik.Data;

namespace Lanlavik.Progiciel.Data.PostalAddress
{
	/// <summary>
	/// Filtre sur l'emplacement
	/// </summary>
	public class LocationFilter
	{
		/// <summary>
		/// Every criterion is an optional string; a null one is left for the caller to treat as no
		/// filter on that field.
		/// </summary>
		private string _cityId;
		private string _city;
		private string _cityCode;
		private string _regionLevel2;
		private string _regionLevel2Code;
		private string _regionLevel1;
		private string _regionLevel1Code;
		private string _postalCode;
		private string _countryCodeISO;
		private object _customFilter;

		/// <summary>
		/// Filtre sur l'identifiant de la ville
		/// </summary>
		public string CityId
		{
			get
			{
				return _cityId;
			}
			set
			{
				_cityId = value;
			}
		}

		/// <summary>
		/// Filtre sur le nom de la ville
		/// </summary>
		public string City
		{
			get
			{
				return _city;
			}
			set
			{
				_city = value;
			}
		}

		/// <summary>
		/// Filtre sur le code de la ville
		/// </summary>
		public string CityCode
		{
			get
			{
				return _cityCode;
			}
			set
			{
				_cityCode = value;
			}
		}

		/// <summary>
		/// Filtre sur le nom de la région administrative de niveau 2
		/// </summary>
		public string RegionLevel2
		{
			get
			{
				return _regionLevel2;
			}
			set
			{
				_regionLevel2 = value;
			}
		}

		/// <summary>
		/// Filtre sur le code de la région administrative de niveau 2
		/// </summary>
		public string RegionLevel2Code
		{
			get
			{
				return _regionLevel2Code;
			}
			set
			{
				_regionLevel2Code = value;
			}
		}

		/// <summary>
		/// Filtre sur le nom de la région administrative de niveau 1
		/// </summary>
		public string RegionLevel1
		{
			get
			{
				return _regionLevel1;
			}
			set
			{
				_regionLevel1 = value;
			}
		}

		/// <summary>
		/// Filtre sur le code de la région administrative de niveau 1
		/// </summary>
		public string RegionLevel1Code
		{
			// Level-1 and level-2 codes pair with RegionLevel1.Code and RegionLevel2.Code
			// respectively.
			get
			{
				return _regionLevel1Code;
			}
			set
			{
				_regionLevel1Code = value;
			}
		}

		/// <summary>
		/// Filtre sur le code postal
		/// </summary>
		public string PostalCode
		{
			get
			{
				return _postalCode;
			}
			set
			{
				_postalCode = value;
			}
		}

		/// <summary>
		/// Filtre sur le pays
		/// </summary>
		public string CountryCodeISO
		{
			// The country code uses the same ISO form as Country.CodeISO.
			get
			{
				return _countryCodeISO;
			}
			set
			{
				_countryCodeISO = value;
			}
		}

		/// <summary>
		/// Pour les cas de filtres spécifiques non traités par défaut
		/// Propriété non exploitée par les pages standard
		/// </summary>
		public object CustomFilter
		{
			// CustomFilter is typed as object and unused by the standard pages, so only code that
			// sets it knows its shape.
			get
			{
				return _customFilter;
			}
			set
			{
				_customFilter = value;
			}
		}

	}
}
