using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Genetic.Imports.Genealogies;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies
{
	/// <summary>
	/// Interface du service d'import des généalogies
	/// </summary>
	[ServiceContract]
	[StandardFaultsAttribute]
	public interface IImportGenealogyService : IServiceBase
	{
		#region publiques methodes

		/// <summary>
		/// Enregistrer les valeurs par défauts pour les animaux importés à enregistrer pour un élevage donné
		/// </summary>
		/// <param name="farmId">Élevage pour lequel il faut enregistrer les valeurs par défaut des animaux importés</param>
		/// <param name="defaultValue">Valeur par défaut des animaux importés à enregistrer</param>
		[OperationContract(IsOneWay = true)]
		void SaveImportDefaultValue(Guid farmId, ImportGenealogyDefaultValue defaultValue);

		/// <summary>
		/// Charger les valeurs par défauts pour les animaux importés à enregistrer pour un élevage donné
		/// </summary>
		/// <param name="farmId">Élevage pour lequel il faut charger les valeurs par défaut des animaux importés</param>
		/// <returns>Valeur par défaut des animaux importés à charger ou la valeur par défaut si aucune valeur n'a encore été enregistrée</returns>
		[OperationContract]
		BusinessResult<ImportGenealogyDefaultValue> LoadImportDefaultValue(Guid farmId);

		#endregion
	}
}
