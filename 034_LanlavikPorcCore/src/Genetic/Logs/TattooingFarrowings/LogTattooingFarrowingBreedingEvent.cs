using System;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Remarks;

namespace Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings
{
	/// <summary>
	/// Informations des évènements de reproduction à prendre en compte dans le calcul des mises bas.
	/// </summary>
	public class LogTattooingFarrowingBreedingEvent
	{
		/// <summary>
		/// Clef technique.
		/// </summary>
		[Key]
		public Guid Id { get; set; }

		/// <summary>
		/// Identifiant de l'unité de production.
		/// </summary>
		public Guid ProductionUnitId { get; set; }

		/// <summary>
		/// Identifiant du lot concerné par l'évènement.
		/// </summary>
		public Nullable<Guid> BatchId { get; set; }

		/// <summary>
		/// Identifiant du truie.
		/// </summary>
		public Guid BreederId { get; set; }

		/// <summary>
		/// Identifiant de la race.
		/// </summary>
		public Nullable<Guid> BreedId { get; set; }

		/// <summary>
		/// Identifiant spécifique du truie.
		/// </summary>
		public string AdditionalNo { get; set; }

		/// <summary>
		/// Identifiant spécifique du truie.
		/// </summary>
		public string SpecificNo { get; set; }

		/// <summary>
		/// Numéro d'enregistrement de la truie (dont numéro EAN).
		/// </summary>
		public string RegisterNo { get; set; }

		/// <summary>
		/// Code tatouage du truie.
		/// </summary>
		public string EarTagNo { get; set; }

		/// <summary>
		/// Date d'évènement.
		/// </summary>
		public Nullable<DateTime> EventDate { get; set; }

		/// <summary>
		/// Genre d'évènement.
		/// </summary>
		public BreedingEventKind Kind { get; set; }

		/// <summary>
		/// Parité.
		/// </summary>
		public Nullable<int> Parity { get; set; }

		/// <summary>
		/// Arboréscence (définitif ou prévue)
		/// </summary>
		public BreedingEventNature Nature { get; set; }

		/// <summary>
		/// Arboréscence (vraie ou fausse)
		/// </summary>
		public bool IsReal { get; set; }

		/// <summary>
		/// Identifiant du lot de destination en cas de transfert de lot.
		/// </summary>
		public Nullable<Guid> TransferBatchId { get; set; }

		/// <summary>
		/// Identifiant de localisation de l'ouverture, du sevrage, ou de la mise bas.
		/// </summary>
		/// <remarks>
		/// En ouverture, c'est la localisation vers où rentre la truie.
		/// En sevrage, c'est la localisation d'où sort la truie.
		/// En mise bas, c'est la localisation où est mise bas la truie.
		/// </remarks>
		public Nullable<Guid> LocalizationId { get; set; }
	}
}
