using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Progiciel.Data.PostalAddress
{
	/// <summary>
	/// Ville
	/// </summary>
	[DataContract]
	public class City
	{
		private string _id;
		private string _code;
		private string _name;
		/// <summary>
		/// The postal code is held as text, so leading zeros and letters are kept.
		/// </summary>
		private string _postalCode;
		private string _regionLevel2Name;
		private string _regionLevel2Code;

		/// <summary>
		/// Identifiant unique de la ville
		/// </summary>
		[DataMember]
		[Key]
		public string Id
		{
			// Id is the only member marked as key, so it alone identifies the city; Code and
			// PostalCode may repeat.
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}

		/// <summary>
		/// Code de la ville
		/// </summary>
		[DataMember]
		public string Code
		{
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
		/// Nom de la ville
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
		/// Code postal de la ville
		/// </summary>
		[DataMember]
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
		/// Nom du département pour les villes françaises
		/// </summary>
		[DataMember]
		public string RegionLevel2Name
		{
			// This level-2 name and code pair is filled only for French cities; elsewhere both may
			// be null.
			get
			{
				return _regionLevel2Name;
			}
			set
			{
				_regionLevel2Name = value;
			}
		}

		/// <summary>
		/// Code du département pour les villes françaises
		/// </summary>
		[DataMember]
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
	}
}
