using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Progiciel.Data.Licence;


namespace Lanlavik.Zenrolin.Common
{
	/// <summary>
	/// Paramètres permettant de récupérer les noms d'applications apparaisant dans la clé de licence
	/// </summary>
	public class ApplicationNamesLookupParams
	{
		/// <summary>
		/// Adresse du serveur SQL
		/// </summary>
		public string ServerInstance { get; set; }

		/// <summary>
		/// Nom de la base de données SQL
		/// </summary>
		public string DatabaseName { get; set; }

		/// <summary>
		/// Id du domaine courant
		/// </summary>
		public int DomainId { get; set; }

		/// <summary>
		/// Code Client
		/// </summary>
		public string ClientId { get; set; }
	}

	/// <summary>
	/// Déclaration d'une fenêtre de type Lookup permettant d'afficher la liste des noms d'applications disponibles dans la branche courante de la base
	/// </summary>
	public class ApplicationNamesLookupModule : UIValueLookupModule<ApplicationNamesLookupModule, string, ApplicationNamesLookupParams>
	{
		/// <summary>
		///	Méthode permettant de retourner la liste des noms d'applications disponibles dans la base courante
		/// </summary>
		protected override IEnumerable<string> LoadValues()
		{
			BusinessResult businessResult = new BusinessResult();
			IEnumerable<string> result = null;

			// Without a client code the licence provider is never queried, so the lookup shows an
			// empty list and businessResult stays the fresh, unfilled result.
			if (!string.IsNullOrEmpty(Params.Entity.ClientId))
			{
				result = DBLicenceProvider.GetApplicationNamesForDomainOfBase(Params.Entity.ServerInstance, Params.Entity.DatabaseName, Params.Entity.DomainId, Params.Entity.ClientId, out businessResult);
			}

			// The caller always gets a list, never null, even when the provider returns nothing or
			// is skipped.
			result = result ?? new List<string>();
			// Errors are raised only after result is set, so a failed lookup still leaves an empty
			// list rather than null.
			ThrowBusinessResult(businessResult);
			return result;
		}
	}
}
