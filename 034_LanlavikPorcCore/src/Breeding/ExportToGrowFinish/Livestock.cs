using System;

namespace Lanlavik.Porc.Core.Breeding.ExportToGrowFinish
{
	#region Livestock
	//-------------------------------------------------------------------------------------------------------------------------------
	/// <summary>
	/// Classe Livestock
	/// </summary>
	//-------------------------------------------------------------------------------------------------------------------------------
	public class Livestock
	{
    #region Accesseurs
		/// <summary>
		/// Unité de production
		/// </summary>
		public Guid ProductionUnitId { get; set; }

    /// <summary>
    /// Identifiant
    /// </summary>
    public Guid Id { get; set; }

		/// <summary>
		/// Sexe
		/// </summary>
		public string Sex { get; set; }

    /// <summary>
    /// Numéro de registre
    /// </summary>
    public string RegisterNo { get; set; }

		/// <summary>
		/// Numéro PO
		/// </summary>
		public string AdditionalNo { get; set; }

		/// <summary>
		/// Date de naissance
		/// </summary>
		public DateTime BirthDate { get; set; }

    /// <summary>
    /// Poids d'entrée
    /// </summary>
    public decimal? EntryWeight { get; set; }

    /// <summary>
    /// Indicateur de renouvellement
    /// </summary>
    public bool IsRenewal { get; set; }

    /// <summary>
    /// Identifiant du tiers où l'animal est né
    /// </summary>
    public Guid? BirthThirdId { get; set; }

		/// <summary>
		/// Identifiant du tiers duquel provient l'animal
		/// </summary>
		public Guid? OriginThirdId { get; set; }
    #endregion
	}
	#endregion
}
