using System;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Genetic.Reports.Deliveries
{
	/// <summary>
	/// Informations du tatouage pour le rapport d'impression d'une bande de livraison.
	/// </summary>
	public class ReportDeliveryTattooing
	{
		/// <summary>
		/// Numéro de ligne dans l'impression.
		/// </summary>
		[Key]
		public int LineNo { get; set; }

		/// <summary>
		/// Numéro de tatouage de l'animal.
		/// </summary>
		public string TattooingNo { get; set; }

		/// <summary>
		/// Numéro d'enregistrement de l'animal (numéro EAN).
		/// </summary>
		public string RegisterNo { get; set; }

		/// <summary>
		/// Nom du sexe de l'animal.
		/// </summary>
		public string SexName { get; set; }

		/// <summary>
		/// Date de naissance.
		/// </summary>
		public DateTime? BirthDate { get; set; }

		/// <summary>
		/// Date de naissance, formatée en dd/MM.
		/// </summary>
		public string ShortBirthDate { get; set; }

		/// <summary>
		/// Code de la race.
		/// </summary>
		public string BreedCode { get; set; }

		/// <summary>
		/// Nom de la race.
		/// </summary>
		public string BreedName { get; set; }

		/// <summary>
		/// Numéro de mère supplémentaire de l'animal.
		/// </summary>
		public string MotherAdditionalNo { get; set; }

		/// <summary>
		/// Numéro de père supplémentaire de l'animal.
		/// </summary>
		public string FatherAdditionalNo { get; set; }

		/// <summary>
		/// Numéro de tatouage de l'animal en colonne 2.
		/// </summary>
		public string TattooingNoCol2 { get; set; }

		/// <summary>
		/// Nom du sexe de l'animal en colonne 2.
		/// </summary>
		public string SexNameCol2 { get; set; }

		/// <summary>
		/// Code de la race en colonne 2.
		/// </summary>
		public string BreedCodeCol2 { get; set; }

		/// <summary>
		/// Date de naissance de l'animal en colonne 2.
		/// </summary>
		public DateTime? BirthDateCol2 { get; set; }
	}
}
