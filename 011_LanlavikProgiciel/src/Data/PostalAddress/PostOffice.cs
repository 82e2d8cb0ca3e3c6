using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.Data.PostalAddress
{
	/// <summary>
	/// Informations sur le bureau distributeur
	/// </summary>
	[DataContract]
	public class PostOffice
	{
		#region Fields private
		/// <summary>
		/// All values are strings, so numbers and codes keep their leading zeros.
		/// </summary>
		private string _postOfficeNumber;
		private string _postOfficePostalCode;
		private string _postOfficePostalCodeCityId;
		private string _postOfficeCityId;
		private string _postOfficeCityCode;
		private string _postOfficeCity;
		private string _postOfficeCedex;
		#endregion

		#region properties
		/// <summary>
		/// L'identifiant unique du bureau distributeur dans la table des villes
		/// </summary>
		[DataMember]
		public string PostOfficeCityId
		{
			// PostOffice has no member marked as key, unlike City and Country; both of these ids
			// point into other tables, the cities and postal codes.
			get
			{
				return _postOfficeCityId;
			}
			set
			{
				_postOfficeCityId = value;
			}
		}

		/// <summary>
		/// L'identifiant unique du bureau distributeur dans la table des codes postaux
		/// </summary>
		[DataMember]
		public string PostOfficePostalCodeCityId
		{
			// This id is distinct from PostOfficeCityId because the postal code table keeps its
			// own identifiers.
			get
			{
				return _postOfficePostalCodeCityId;
			}
			set
			{
				_postOfficePostalCodeCityId = value;
			}
		}

		/// <summary>
		/// Numéro du bureau distributeur
		/// </summary>
		[DataMember]
		public string PostOfficeNumber
		{
			get
			{
				return _postOfficeNumber;
			}
			set
			{
				_postOfficeNumber = value;
			}
		}

		/// <summary>
		/// Code postal du bureau distributeur
		/// </summary>
		[DataMember]
		public string PostOfficePostalCode
		{
			get
			{
				return _postOfficePostalCode;
			}
			set
			{
				_postOfficePostalCode = value;
			}
		}

		/// <summary>
		/// Code de la ville du bureau distributeur
		/// </summary>
		[DataMember]
		public string PostOfficeCityCode
		{
			get
			{
				return _postOfficeCityCode;
			}
			set
			{
				_postOfficeCityCode = value;
			}
		}

		/// <summary>
		/// Nom du bureau distributeur
		/// </summary>
		[DataMember]
		public string PostOfficeCity
		{
			get
			{
				return _postOfficeCity;
			}
			set
			{
				_postOfficeCity = value;
			}
		}

		/// <summary>
		/// Cedex du bureau distributeur
		/// </summary>
		[DataMember]
		public string PostOfficeCedex
		{
			// The Cedex value is text kept apart from the postal code and the city name.
			get
			{
				return _postOfficeCedex;
			}
			set
			{
				_postOfficeCedex = value;
			}
		}

		#endregion
	}
}
