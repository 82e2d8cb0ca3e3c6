using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Porc.Core.Common.Partnerships;
using Lanlavik.Progiciel.Data.Treatment;

namespace Lanlavik.Porc.Core.Genetic.Exports
{
	/// <summary>Interface d'une interface d'exportation des génétiques animaux</summary>
	public interface IExportGeneticImplementation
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
		IGeneticWriter Writer { get; }

		#endregion Propriétés

		/// <summary>Charge les paramètres d'export</summary>
		/// <returns>Paramètres d'exports</returns>
		ExportGeneticLoadParameter GetLoadParameter();

		/// <summary>Vérifie les données à exporter</summary>
		/// <param name="data">Données à vérifier</param>
		/// <param name="treatmentReport">Rapport de traitement</param>
		/// <returns>Résultat du contrôle</returns>
		BusinessResult CheckData(ExportGeneticData data, TreatmentReport treatmentReport);

		/// <summary>
		/// Sends the exported data using the send parameters and returns the result of the
		/// transfer.
		/// </summary>
		BusinessResult SendData(ExportGeneticSendParameter sendParameter);

		/// <summary>
		/// Builds the formatting steps for the given delivery identifiers, using the export filter.
		/// </summary>
		List<ExportGeneticFormatData> GetFormatSteps(List<Guid> deliveryIds, ExportDataFilter filter);
	}
}
