using System;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Filters;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Progiciel.Data.Treatment;

namespace Lanlavik.Porc.Core.Breeding.Boars.Exports
{
	/// <summary>Interface d'une interface d'exportation d'enregistrements d'IA verrat</summary>
	public interface IExportBoarAIImplementation
	{
		/// <summary>
		/// Tells whether the export workflow shows a filter step before exporting.
		/// </summary>
		Boolean NeedFilterStep { get; }

		#region Propriétés

		/// <summary>Titre de l'interface</summary>
		String Title { get; }

		/// <summary>Titre de l'étape de filtrage</summary>
		String FilterTitle { get; }

		/// <summary>Titre du rapport de traitement</summary>
		String TreatmentReportTitle { get; }

		/// <summary>Cible des exports</summary>
		ExportDataTarget Target { get; }

		/// <summary>Filtre des exports spécifiques à cet export</summary>
		ExportDataFilter Filter { get; }

		/// <summary>Interface d'écriture</summary>
		IBoarAIWriter Writer { get; }

		#endregion Propriétés

		/// <summary>Charge les paramètres d'export</summary>
		/// <returns>Paramètres d'exports</returns>
		ExportBoarAILoadParameter GetLoadParameter();

		/// <summary>Vérifie les données à exporter</summary>
		/// <param name="data">Données à vérifier</param>
		/// <param name="treatmentReport">Rapport de traitement</param>
		/// <returns>Résultat du contrôle</returns>
		BusinessResult CheckData(ExportBoarAIData data, TreatmentReport treatmentReport);

		/// <summary>
		/// Sends the formatted data; the site number identifies the site the data is sent for.
		/// </summary>
		BusinessResult SendData(ExportBoarAISendParameter sendParameter, String siteNumber);
	}
}
