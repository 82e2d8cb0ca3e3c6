using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
	#region ExportBreedingBreeder
	//-------------------------------------------------------------------------------------------------------------------------------
	/// <summary>
	/// Classe ExportBreedingBreeder
	/// </summary>
	//-------------------------------------------------------------------------------------------------------------------------------
	public class ExportBreedingBreeder
	{
		#region Constructeurs

		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		public ExportBreedingBreeder()
		{
			// The remark list starts empty rather than null, so exporters can add remark values
			// straight away. Consumers can loop over it without a null check.
			this.RemarkValues = new List<ExportBreedingRemarkValue>();
		}
		#endregion

		#region Accesseurs
		/// <summary>
		/// Identifiant du reproducteur
		/// </summary>
		public Guid Id { get; set; }

		/// <summary>
		/// Numéro PO
		/// </summary>
		public string AdditionalNo { get; set; }

		/// <summary>
		/// Nom
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Sexe
		/// </summary>
		public Sex Sex { get; set; }

    /// <summary>
    /// Identifiant du tiers où l'animal est né
    /// </summary>
    public Guid? BirthThirdId { get; set; }

		/// <summary>
		/// Identifiant de la race
		/// </summary>
    public Guid? BreedId { get; set; }

    /// <summary>
    /// Code du référentiel de la race
    /// </summary>
    public string RepositoryBreedCode { get; set; }

		/// <summary>
		/// Date de naissance
		/// </summary>
		public DateTime? BirthDate { get; set; }

		/// <summary>
		/// Numéro d'origine
		/// </summary>
		public string OriginNo { get; set; }

		/// <summary>
		/// Numéro spécifique
		/// </summary>
		public string SpecificNo { get; set; }

		/// <summary>
		/// Indicateur d'animal à réformer
		/// </summary>
		public bool ToCull { get; set; }

		/// <summary>
		/// Identifiant du père
		/// </summary>
    public Guid? FatherId { get; set; }

		/// <summary>
		/// Identifiant de la mère
		/// </summary>
    public Guid? MotherId { get; set; }

		/// <summary>
		/// Nombre de mamelles
		/// </summary>
		public int? TeatsNumber { get; set; }

		/// <summary>
		/// Valeurs de remarques
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<ExportBreedingRemarkValue> RemarkValues { get; set; }
		#endregion
	}
	#endregion
}
