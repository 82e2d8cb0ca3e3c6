using System;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Genetic.Lists
{
	/// <summary>
	/// Paramètres de lecteur des croisements de race d'un référentiel.
	/// </summary>
	public class RepositoryCrossBreedParams
	{
		/// <summary>
		/// Identifiant du référentiel.
		/// </summary>
		public Guid RepositoryId { get; set; }

		/// <summary>
		/// Identifiant de la ferme à traiter.
		/// </summary>
		public Nullable<Guid> FarmId { get; set; }

		/// <summary>
		/// Liste des identifiants des races des enfants possibles dans le référentiel.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public System.Collections.Generic.List<RepositoryConceptEntityKey> ChildRepositoryBreedIds { get; set; }

		/// <summary>
		/// Identifiant de la race du mâle.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public System.Collections.Generic.List<RepositoryConceptEntityKey> FatherRepositoryBreedIds { get; set; }

		/// <summary>
		/// Identifiant de la race de la femelle.
		/// </summary>		
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public System.Collections.Generic.List<RepositoryConceptEntityKey> MotherRepositoryBreedIds { get; set; }

		/// <summary>
		/// Utilisation de la lignée.
		/// </summary>
		public Utilization Utilization { get; set; }

		/// <summary>
		/// Liste des clefs techniques des croisements à cacher.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public System.Collections.Generic.List<RepositoryConceptEntityKey> ElementsToHide { get; set; }

		/// <summary>
		/// Liste des clefs techniques des croisements à afficher.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public System.Collections.Generic.List<RepositoryConceptEntityKey> ElementsToShow { get; set; }

		/// <summary>
		/// Constructeur.
		/// </summary>
		public RepositoryCrossBreedParams()
		{
			// Defaults to NotUsed rather than the enum's zero value, so callers that never set
			// Utilization get this value.
			Utilization = Utilization.NotUsed;
			// Every key list starts empty rather than null, so readers can iterate or test Count
			// without a null check. An empty list is also distinct from a list that was never
			// assigned.
			ChildRepositoryBreedIds = new System.Collections.Generic.List<RepositoryConceptEntityKey>();
			FatherRepositoryBreedIds = new System.Collections.Generic.List<RepositoryConceptEntityKey>();
			MotherRepositoryBreedIds = new System.Collections.Generic.List<RepositoryConceptEntityKey>();
			ElementsToHide = new System.Collections.Generic.List<RepositoryConceptEntityKey>();
			ElementsToShow = new System.Collections.Generic.List<RepositoryConceptEntityKey>();
		}
	}
}
