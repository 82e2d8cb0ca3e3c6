using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Progiciel.Data.PostalAddress
{
	/// <summary>
	///Informations sur le Pays
	/// </summary>
	[DataContract]
	public class Country
	{
		private string _codeISO;
		/// <summary>
		/// The name is display text and carries no part in identity.
		/// </summary>
		private string _name;

		/// <summary>
		/// ISO 3166 Alpha 3 Identifiant de pays à 3 caractères
		/// </summary>
		[DataMember]
		[Key]
		public string CodeISO
		{
			// The key is a three-letter ISO 3166 alpha-3 code, not the two-letter form.
			get
			{
				return _codeISO;
			}
			set
			{
				_codeISO = value;
			}
		}

		/// <summary>
		/// Nom du pays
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
	}
}
