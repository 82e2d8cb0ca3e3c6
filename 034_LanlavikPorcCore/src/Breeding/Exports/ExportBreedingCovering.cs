using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
	#region ExportBreedingCovering
	//-------------------------------------------------------------------------------------------------------------------------------
	/// <summary>
	/// Classe ExportBreedingCovering
	/// </summary>
	//-------------------------------------------------------------------------------------------------------------------------------
	public class ExportBreedingCovering : ExportBreedingEvent
	{
		#region Constructeurs

		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		public ExportBreedingCovering()
		{
			// Only Kind is set here, so Nature keeps whatever default the base class gives it,
			// unlike the abortion and weaning exports, which set both.
			this.Kind = BreedingEventKind.Covering;
			// The list starts empty rather than null, because one covering can involve several
			// boars. An empty list means no boar identifier is recorded for this covering, and
			// callers add each boar's identifier in turn.
			this.BoarIds = new List<Guid>();
		}
		#endregion

		#region Accesseurs
		/// <summary>
		/// Identifiant du type de saillie ou d'insémination
		/// </summary>
		public Guid? CoveringTypeId { get; set; }

		/// <summary>
		/// Code du référentiel du type de saillie
		/// </summary>
		public string RepositoryCoveringTypeCode { get; set; }

		/// <summary>
		/// Identifiants des verrats ayant réalisé les saillies
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
		public List<Guid> BoarIds { get; set; }

    /// <summary>
    /// Identifiant du tiers ou personnel exploitant
    /// </summary>
    public Guid? OperatorThirdId { get; set; }															

		/// <summary>
		/// Moment de la journée
		/// </summary>
		public DayMoment? DayMoment { get; set; }

		/// <summary>
		/// Identifiant de la race du verrat
		/// </summary>
		public Guid? BoarBreedId { get; set; }

		/// <summary>
		/// Code du référentiel de la race du verrat
		/// </summary>
		public string RepositoryBoarBreedCode { get; set; }
		#endregion
	}
	#endregion
}
