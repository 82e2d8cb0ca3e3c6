using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Progiciel.Data.Treatment;

namespace Lanlavik.Porc.Core.Health.Exports
{
	/// <summary>Interface d'exportation des paramètres complémentaires des moyens de production</summary>
	public interface IExportHealthImplementation
	{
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
		IHealthWriter Writer { get; }

		#endregion Propriétés

		/// <summary>Charge les paramètres d'export</summary>
		/// <returns>Paramètres d'exports</returns>
		ExportHealthLoadParameter GetLoadParameter();

		/// <summary>Vérifie les données à exporter</summary>
		/// <param name="data">Données à vérifier</param>
		/// <param name="treatmentReport">Rapport de traitement</param>
		/// <returns>Résultat du contrôle</returns>
		BusinessResult CheckData(ExportHealthData data, TreatmentReport treatmentReport);

		/// <summary>
		/// Sends the formatted health data of the production units to the target; the format data
		/// is expected to come from GetFormatSteps.
		/// </summary>
		BusinessResult SendData(ExportDataTarget targetParameter, List<ExportHealthProductionUnit> productionUnits,
			List<ExportHealthFormatData> formatDatas);

		/// <summary>
		/// Builds the formatting steps for the given production units, using the export filter.
		/// </summary>
		List<ExportHealthFormatData> GetFormatSteps(List<ExportHealthProductionUnit> productionUnits, ExportDataFilter filter);

		/// <summary>
		/// Sets up the export filter from the given production unit.
		/// </summary>
		void InitializeFilter(ExportHealthProductionUnit productionUnit);
	}
}
