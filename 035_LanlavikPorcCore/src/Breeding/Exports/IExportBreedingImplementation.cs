using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Progiciel.Data.Treatment;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
	/// <summary>Interface d'une interface d'exportation des paramètres complémentaires des moyens de production</summary>
	public interface IExportBreedingImplementation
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
		IBreedingWriter Writer { get; }

		#endregion Propriétés

		/// <summary>Charge les paramètres d'export</summary>
		/// <returns>Paramètres d'exports</returns>
		ExportBreedingLoadParameter GetLoadParameter();

		/// <summary>Vérifie les données à exporter</summary>
		/// <param name="data">Données à vérifier</param>
		/// <param name="treatmentReport">Rapport de traitement</param>
		/// <param name="preferenceLimit">Préférence limite</param>
		/// <param name="defaultRepositoryCodes">Valeurs par défaut des référentiels</param>
		/// <returns>Résultat du contrôle</returns>
		BusinessResult CheckData(ExportBreedingData data, TreatmentReport treatmentReport, PreferenceLimit preferenceLimit,
								 Dictionary<RepositoryKind, String> defaultRepositoryCodes);

		/// <summary>
		/// Sends the formatted data of each production unit to the target; the format data is
		/// expected to come from GetFormatSteps.
		/// </summary>
		BusinessResult SendData(ExportDataTarget targetParameter, List<ExportBreedingProductionUnit> productionUnits,
								List<ExportBreedingFormatData> formatDatas);

		/// <summary>
		/// Builds one formatting step per data set to produce for the given production units, using
		/// the filter and the date passed in as today.
		/// </summary>
		List<ExportBreedingFormatData> GetFormatSteps(List<ExportBreedingProductionUnit> productionUnits, ExportDataFilter filter, DateTime today);
	}
}
