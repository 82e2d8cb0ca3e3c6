/*
 * Reads and writes pig crossbreed settings in PO.CrossBreed, and reads the crossbreeds and breeds
 * defined in a reference repository. Most methods create a BusinessResult, open a
 * PODataAccessSession on it, and merge in the results of the calls they make, so each later step
 * is guarded by result.IsSuccess. The add and update paths load the farm's breeds and the
 * production unit's stored crossbreeds, run the CrossBreedRule checks, and then write the rows and
 * their repository concept links through RepositoryDal before calling Complete. Rows are mapped by
 * CreateCrossBreed on read and by CreateTableCrossBreedSqlParameter on bulk write, and both must
 * stay in step with the column lists of the SQL statements.
 */
namespace Lanlavik.Porc.Core.Genetic.Lists
{
	using System;
	using System.Collections.Generic;
	using System.Data.SqlClient;
	using System.Globalization;
	using System.Linq;
	using Lanlavik.Data;
	using Lanlavik.Data.SqlClient;
	using Lanlavik.Porc.Common;
	using Lanlavik.Porc.Common.DefaultValues;
	using Lanlavik.Porc.Core;
	using Lanlavik.Porc.Core.Breeding.Lists;
	using Lanlavik.Porc.Core.Breeding.Preferences;
	using Lanlavik.Porc.Core.Common.Repositories;
	using Lanlavik.Porc.Core.Company;
	using Lanlavik.Progiciel.ServiceModel;

	/// <summary>
	/// La couche Data Access permettant de gérer les croisements.
	/// </summary>
	internal static class CrossBreedDal
	{
		/// <summary>
		/// Charger la liste des croisements d'une unité de production.
		/// </summary>
		/// <param name="domainId">Identifiant de domaine.</param>
		/// <param name="productionUnitId">Identifiant de l'unité de production.</param>
		/// <param name="withRepository">Indicateur d'enrichissement avec le référentiel.</param>
		/// <returns>Object métier standard contenant la liste chargée de croisements ou liste null.</returns>
		public static BusinessResult<List<CrossBreed>> LoadCrossBreeds(int domainId, Guid productionUnitId, bool withRepository)
		{
			// The result has no value until the end of the method, when the local list is assigned
			// to it. result.Value is therefore always a list, possibly empty, and never null.
			var result = new BusinessResult<List<CrossBreed>>();
			var crossBreeds = new List<CrossBreed>();
			// The session is handed the result object. The steps that follow each command read
			// result.IsSuccess, and that is how a failure inside the session stops the rest of the
			// method.
			using (var dsSession = new PODataAccessSession(result))
			{
				using (var dsCommand = dsSession.CreateSqlCommand(@"
							SELECT Id, ProductionUnitId, FatherBreedId, MotherBreedId, ChildBreedId
								, FemalesTattooing, MalesTattooing, StillbornsTattooing, Visible
								, CoveringCondition, TattooingKind, TattooingOrder, TattooingNewYearIncrement
								, FirstTattooing, LastTattooing, TattooingMask
								, SpecificTattooingKind, FirstSpecificNumber, LastSpecificNumber, SpecificNumberMask
								, TeatsTest, LeftRightTeatsTest, BadGoodTeatsTest
							FROM PO.CrossBreed 
							WHERE DomainId = @domainId 
								AND ProductionUnitId = @productionUnitId "))
				{
					// Both filters are bound as parameters. The rows are restricted to the domain
					// as well as to the production unit.
					dsCommand.SetParam("domainId", domainId);
					dsCommand.SetParam("productionUnitId", productionUnitId);
					using (var dataReader = dsCommand.ExecuteReader())
					{
						// Reading stops as soon as the result is no longer successful, so rows
						// after a failure are not mapped.
						while (dataReader.Read() && result.IsSuccess)
						{
							crossBreeds.Add(CreateCrossBreed(dataReader));
						}
					}
				}

				// Links are fetched in one batch for all loaded ids rather than once per
				// crossbreed. With withRepository false, each crossbreed keeps the empty
				// RepositoryConceptLinks set by CreateCrossBreed.
				if (withRepository && result.IsSuccess)
				{
					var repositoryCrossBreedsResult = new BusinessResult<Dictionary<Guid, RepositoryConceptLinks>>();
					repositoryCrossBreedsResult = RepositoryDal.LoadRepositoryConceptLinks(domainId, crossBreeds.Select(b => b.Id).ToList());
					result.Merge(repositoryCrossBreedsResult);
					if (result.IsSuccess)
					{
						// A crossbreed with no entry in the returned dictionary keeps the empty
						// links object created in CreateCrossBreed.
						foreach (var crossBreed in crossBreeds)
						{
							if (withRepository && repositoryCrossBreedsResult.Value.ContainsKey(crossBreed.Id))
							{
								crossBreed.RepositoryConceptLinks = repositoryCrossBreedsResult.Value[crossBreed.Id];
							}
						}
					}
				}

				// On failure the partly filled list is emptied, so callers receive an empty list
				// together with the errors instead of a partial list.
				if (!result.IsSuccess)
				{
					crossBreeds.Clear();
				}

				// Complete is called here whether or not the load and the enrichment succeeded.
				dsSession.Complete();
			}

			// The list is assigned after the session is disposed, so every path, failing ones
			// included, returns a list.
			result.Value = crossBreeds;
			return result;
		}

		/// <summary>
		/// Charger un croisement
		/// </summary>
		/// <param name="domainId">Identifiant de domaine.</param>
		/// <param name="crossBreedId">Identifiant du croisement.</param>
		/// <param name="withRepository">Indicateur d'enrichissement avec le référentiel.</param>
		/// <returns>Object métier standard contenant le croisement chargé ou croisement null.</returns>
		public static BusinessResult<CrossBreed> LoadCrossBreed(int domainId, Guid crossBreedId, bool withRepository)
		{
			var result = new BusinessResult<CrossBreed>();
			// The method starts from a blank CrossBreed, so when no row matches, result.Value is a
			// default object rather than null. Callers must check IsSuccess to tell an unknown id
			// apart from a real crossbreed.
			var crossBreed = new CrossBreed();
			using (var dsSession = new PODataAccessSession(result))
			{
				using (var dsCommand = dsSession.CreateSqlCommand(@"
							SELECT Id, ProductionUnitId, FatherBreedId, MotherBreedId, ChildBreedId
								, FemalesTattooing, MalesTattooing, StillbornsTattooing, Visible
								, CoveringCondition, TattooingKind, TattooingOrder, TattooingNewYearIncrement
								, FirstTattooing, LastTattooing, TattooingMask
								, SpecificTattooingKind, FirstSpecificNumber, LastSpecificNumber, SpecificNumberMask
								, TeatsTest, LeftRightTeatsTest, BadGoodTeatsTest
							FROM PO.CrossBreed 
							WHERE DomainId = @domainId 
								AND Id = @crossBreedId "))
				{
					dsCommand.SetParam("domainId", domainId);
					dsCommand.SetParam("crossBreedId", crossBreedId);
					using (var dataReader = dsCommand.ExecuteReader())
					{
						// Only the first row is read. An unknown id adds the CrossBreedUnknown
						// error, and that error also skips the repository step below.
						if (dataReader.Read())
						{
							crossBreed = CreateCrossBreed(dataReader);
						}
						else
						{
							result.AddError(BusinessErrorKindsCore.CrossBreed.CrossBreedUnknown, "Core.Genetic.Lists.InputCrossBreedForm.CrossBreedUnknown");
						}
					}
				}

				// This is the same enrichment as in LoadCrossBreeds, run on a one-element id list.
				if (withRepository && result.IsSuccess)
				{
					var repositoryCrossBreedResult = new BusinessResult<Dictionary<Guid, RepositoryConceptLinks>>();
					repositoryCrossBreedResult = RepositoryDal.LoadRepositoryConceptLinks(domainId, new List<Guid> { crossBreed.Id });
					result.Merge(repositoryCrossBreedResult);
					if (result.IsSuccess)
					{
						if (withRepository && repositoryCrossBreedResult.Value.ContainsKey(crossBreed.Id))
						{
							crossBreed.RepositoryConceptLinks = repositoryCrossBreedResult.Value[crossBreed.Id];
						}
					}
				}

				// As in LoadCrossBreeds, Complete is called whatever the outcome.
				dsSession.Complete();
			}

			result.Value = crossBreed;
			return result;
		}

		/// <summary>
		/// Créer un object du domaine croisement.
		/// </summary>
		/// <param name="dataReader">Lecteur de données.</param>
		/// <returns>Object du domaine croisement.</returns>
		private static CrossBreed CreateCrossBreed(DataAccessReaderResult dataReader)
		{
			// Maps the current reader row to a CrossBreed. The column names read here must match
			// the SELECT lists in LoadCrossBreeds and LoadCrossBreed.
			var crossBreed = new CrossBreed();
			crossBreed.Id = dataReader.GetGuidValue("Id");
			crossBreed.FatherBreedId = dataReader.GetGuidValue("FatherBreedId");
			crossBreed.MotherBreedId = dataReader.GetGuidValue("MotherBreedId");
			crossBreed.ChildBreedId = dataReader.GetGuidValue("ChildBreedId");
			crossBreed.FemalesTattooing = dataReader.GetValue<bool>("FemalesTattooing");
			crossBreed.MalesTattooing = dataReader.GetValue<bool>("MalesTattooing");
			crossBreed.StillbornsTattooing = dataReader.GetValue<bool>("StillbornsTattooing");
			crossBreed.Visible = dataReader.GetValue<bool>("Visible");
			// Enum columns are stored as text and converted back to enum values through
			// EnumHelper.GetValueOfEnum.
			crossBreed.CoveringCondition = EnumHelper.GetValueOfEnum<CoveringCondition>(dataReader.GetStringValue("CoveringCondition"));
			crossBreed.TattooingKind = EnumHelper.GetValueOfEnum<TattooingKind>(dataReader.GetStringValue("TattooingKind"));
			// TattooingOrder may be empty in the table. It is converted only when text is present;
			// otherwise the property is left without a value, which the writers detect through
			// TattooingOrder.HasValue.
			if (!dataReader.GetStringValue("TattooingOrder").IsNullOrEmpty())
			{
				crossBreed.TattooingOrder = EnumHelper.GetValueOfEnum<TattooingOrder>(dataReader.GetStringValue("TattooingOrder"));
			}

			crossBreed.TattooingNewYearIncrement = dataReader.GetValue<bool>("TattooingNewYearIncrement");
			// Null text columns become empty strings, so code that reads these six string
			// properties does not need null checks. For example, a NULL TattooingMask loads as an
			// empty string.
			crossBreed.FirstTattooing = dataReader.GetStringValue("FirstTattooing") ?? string.Empty;
			crossBreed.LastTattooing = dataReader.GetStringValue("LastTattooing") ?? string.Empty;
			crossBreed.TattooingMask = dataReader.GetStringValue("TattooingMask") ?? string.Empty;
			crossBreed.SpecificTattooingKind = EnumHelper.GetValueOfEnum<TattooingKind>(dataReader.GetStringValue("SpecificTattooingKind"));
			crossBreed.FirstSpecificNumber = dataReader.GetStringValue("FirstSpecificNumber") ?? string.Empty;
			crossBreed.LastSpecificNumber = dataReader.GetStringValue("LastSpecificNumber") ?? string.Empty;
			crossBreed.SpecificNumberMask = dataReader.GetStringValue("SpecificNumberMask") ?? string.Empty;
			crossBreed.TeatsTest = dataReader.GetValue<bool>("TeatsTest");
			crossBreed.LeftRightTeatsTest = dataReader.GetValue<bool>("LeftRightTeatsTest");
			crossBreed.BadGoodTeatsTest = dataReader.GetValue<bool>("BadGoodTeatsTest");

			// Initialiser les objets dépendants
			crossBreed.RepositoryConceptLinks = new RepositoryConceptLinks();
			return crossBreed;
		}

		/// <summary>
		/// Ajouter plusieurs croisements.
		/// </summary>
		/// <param name="domainId">Identifiant de domaine.</param>
		/// <param name="farmId">Identifiant de l'exploitation.</param>
		/// <param name="productionUnitId">Identifiant de l'unité de production.</param>
		/// <param name="crossBreeds">Liste des croisements à ajouter.</param>
		/// <param name="preferenceInputFarm">Préférence de saisie des croisements.</param>
		/// <returns>Object métier standard contenant les croisements ajoutés.</returns>
		public static BusinessResult<List<CrossBreed>> AddCrossBreeds(int domainId, Guid farmId, Guid productionUnitId, List<CrossBreed> crossBreeds, PreferenceInputFarm preferenceInputFarm)
		{
			// result.Value receives the crossbreeds that were checked while the accumulated result
			// was failing. crossBreedsInsert holds the ones that passed and are meant to be
			// written.
			var result = new BusinessResult<List<CrossBreed>>();
			result.Value = new List<CrossBreed>();
			var crossBreedsInsert = new List<CrossBreed>();

			// Charger le paramétrage
			var breedsResult = BreedDal.LoadBreeds(domainId, farmId, BreedPart.None);
			// The farm's breeds are loaded once and passed to every unicity check below.
			result.Merge(breedsResult);

			// Charger les croisements de l'unité de production pour valider l'unicité
			var crossBreedsLoadResult = LoadCrossBreeds(domainId, productionUnitId, false);
			// The production unit's stored crossbreeds are loaded without repository links,
			// because they only serve as the comparison set for CheckCrossBreedUnicity.
			// LoadCrossBreeds opens its own session for this.
			result.Merge(crossBreedsLoadResult);

			// Valider les règles de gestion
			if (result.IsSuccess)
			{
				foreach (var crossBreed in crossBreeds)
				{
					// The field checks receive the farm's IdentificationKind and IsInputSpecificNo
					// preferences, so the same crossbreed can pass or fail depending on the farm's
					// input settings.
					result.Merge(CrossBreedRule.CheckCrossBreed(crossBreed, preferenceInputFarm.IdentificationKind, preferenceInputFarm.IsInputSpecificNo));
					result.Merge(CrossBreedRule.CheckCrossBreedUnicity(crossBreed, crossBreedsLoadResult.Value, breedsResult.Value));
					// This tests the accumulated result, not only the checks just merged for this
					// crossbreed. For example, with three crossbreeds where only the second fails,
					// the first goes to crossBreedsInsert and the second to result.Value, and the
					// insert below is then skipped.
					if (result.IsSuccess)
					{
						crossBreedsInsert.Add(crossBreed);
					}
					else
					{
						result.Value.Add(crossBreed);
					}
				}
			}

			// If the result is failing after validation, nothing is inserted, including
			// crossbreeds that passed their own checks.
			if (result.IsSuccess)
			{
				// Sauvegarder les croisements valides
				using (var dsSession = new PODataAccessSession(result))
				{
					// The command is created with empty text and its text is set afterwards. The
					// INSERT reads every row from the table-valued parameter, so the whole batch
					// is written in one statement.
					using (var dsCommand = dsSession.CreateSqlCommand(string.Empty))
					{
						dsCommand.CommandText = @"
						INSERT INTO PO.CrossBreed (Id, DomainId, ProductionUnitId, FatherBreedId, MotherBreedId, ChildBreedId
							, FemalesTattooing, MalesTattooing, StillbornsTattooing, Visible, TattooingNewYearIncrement
							, CoveringCondition, TattooingKind, TattooingOrder, FirstTattooing, LastTattooing, TattooingMask
							, SpecificTattooingKind, FirstSpecificNumber, LastSpecificNumber, SpecificNumberMask
							, TeatsTest, LeftRightTeatsTest, BadGoodTeatsTest)
						SELECT Id, DomainId, ProductionUnitId, FatherBreedId, MotherBreedId, ChildBreedId
							, FemalesTattooing, MalesTattooing, StillbornsTattooing, Visible, TattooingNewYearIncrement
							, CoveringCondition, TattooingKind, TattooingOrder, FirstTattooing, LastTattooing, TattooingMask
							, SpecificTattooingKind, FirstSpecificNumber, LastSpecificNumber, SpecificNumberMask
							, TeatsTest, LeftRightTeatsTest, BadGoodTeatsTest
						FROM @tableCrossBreed; ";

						// Ajouter les paramètres
						dsCommand.Parameters.Add(CreateTableCrossBreedSqlParameter(domainId, productionUnitId, crossBreedsInsert, "tableCrossBreed"));
						dsCommand.ExecuteNonQuery();
					}

					// Concept links are saved only after the rows have been inserted, in the same
					// session, and are keyed by each inserted crossbreed's Id.
					if (result.IsSuccess)
					{
						// Ajouter les éventuels liens référentiel (liens présents à l'import)
						var repositoryCrossBreeds = new Dictionary<Guid, RepositoryConceptLinks>();
						// Dictionary.Add throws ArgumentException if two crossbreeds in
						// crossBreedsInsert share an Id.
						foreach (var crossBreed in crossBreedsInsert)
						{
							repositoryCrossBreeds.Add(crossBreed.Id, crossBreed.RepositoryConceptLinks);
						}

						result.Merge(RepositoryDal.SaveRepositoryConceptLinks(domainId, repositoryCrossBreeds));
					}

					// Complete is reached only when both the insert and the link save succeeded.
					if (result.IsSuccess)
					{
						dsSession.Complete();
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Créer un paramètre SqlParameter contenant le type table des croisements.
		/// </summary>
		/// <param name="domainId">Identifiant de domaine.</param>
		/// <param name="productionUnitId">Identifiant de l'unité de production.</param>
		/// <param name="crossBreeds">Liste des croisements à insérer dans la table du paramètre SqlParameter.</param>
		/// <param name="parameterName">Nom du paramètre SqlParameter.</param>
		/// <returns>object SqlParameter.</returns>
		private static SqlParameter CreateTableCrossBreedSqlParameter(int domainId, Guid productionUnitId, List<CrossBreed> crossBreeds, string parameterName)
		{
			var paramName = parameterName;
			// Adds the SQL prefix when it is missing. "tableCrossBreed" becomes
			// "@tableCrossBreed", and "@tableCrossBreed" is kept unchanged.
			if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
			{
				paramName = "@" + parameterName;
			}

			// Créer le paramètre de requête SQL
			var paramTable = new SqlParameter(paramName, System.Data.SqlDbType.Structured);

			// A structured parameter must name its server table type. The records built below are
			// shaped to match [PO].[TypeTableCrossBreed].
			paramTable.Direction = System.Data.ParameterDirection.Input;
			paramTable.TypeName = "[PO].[TypeTableCrossBreed]"; //// Exécution dans contexte porc

			// Ajouter les données à insérer
			var records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
			// Table-valued parameter columns are matched by position, so this order, from 0
			// DomainId to 23 LastSpecificNumber, must follow the column order of the table type.
			// Every ordinal in the SetXxx calls below refers to a position in this array. The
			// INSERT lists columns by name, so its order can differ from this one.
			var metadatas = new[]
			{
				new Microsoft.SqlServer.Server.SqlMetaData("DomainId", System.Data.SqlDbType.Int),
				new Microsoft.SqlServer.Server.SqlMetaData("Id", System.Data.SqlDbType.UniqueIdentifier),
				new Microsoft.SqlServer.Server.SqlMetaData("ProductionUnitId", System.Data.SqlDbType.UniqueIdentifier),
				new Microsoft.SqlServer.Server.SqlMetaData("FatherBreedId", System.Data.SqlDbType.UniqueIdentifier),
				new Microsoft.SqlServer.Server.SqlMetaData("MotherBreedId", System.Data.SqlDbType.UniqueIdentifier),
				new Microsoft.SqlServer.Server.SqlMetaData("ChildBreedId", System.Data.SqlDbType.UniqueIdentifier),
				new Microsoft.SqlServer.Server.SqlMetaData("FemalesTattooing", System.Data.SqlDbType.Bit),
				new Microsoft.SqlServer.Server.SqlMetaData("MalesTattooing", System.Data.SqlDbType.Bit),
				new Microsoft.SqlServer.Server.SqlMetaData("StillbornsTattooing", System.Data.SqlDbType.Bit),
				new Microsoft.SqlServer.Server.SqlMetaData("Visible", System.Data.SqlDbType.Bit),
				new Microsoft.SqlServer.Server.SqlMetaData("TeatsTest", System.Data.SqlDbType.Bit),
				new Microsoft.SqlServer.Server.SqlMetaData("LeftRightTeatsTest", System.Data.SqlDbType.Bit),
				new Microsoft.SqlServer.Server.SqlMetaData("BadGoodTeatsTest", System.Data.SqlDbType.Bit),
				new Microsoft.SqlServer.Server.SqlMetaData("TattooingKind", System.Data.SqlDbType.NVarChar, 1),
				new Microsoft.SqlServer.Server.SqlMetaData("TattooingOrder", System.Data.SqlDbType.NVarChar, 1),
				new Microsoft.SqlServer.Server.SqlMetaData("CoveringCondition", System.Data.SqlDbType.NVarChar, 1),
				new Microsoft.SqlServer.Server.SqlMetaData("FirstTattooing", System.Data.SqlDbType.NVarChar, 20),
				new Microsoft.SqlServer.Server.SqlMetaData("LastTattooing", System.Data.SqlDbType.NVarChar, 20),
				new Microsoft.SqlServer.Server.SqlMetaData("TattooingMask", System.Data.SqlDbType.NVarChar, 20),
				new Microsoft.SqlServer.Server.SqlMetaData("TattooingNewYearIncrement", System.Data.SqlDbType.Bit),
				new Microsoft.SqlServer.Server.SqlMetaData("FirstSpecificNumber", System.Data.SqlDbType.NVarChar, 20),
				new Microsoft.SqlServer.Server.SqlMetaData("SpecificTattooingKind", System.Data.SqlDbType.NVarChar, 1),
				new Microsoft.SqlServer.Server.SqlMetaData("SpecificNumberMask", System.Data.SqlDbType.NVarChar, 20),
				new Microsoft.SqlServer.Server.SqlMetaData("LastSpecificNumber", System.Data.SqlDbType.NVarChar, 20)
			};

			// One record is built per crossbreed. A new SqlDataRecord starts with every field
			// null, so any field not set below is sent as NULL.
			foreach (var crossBreed in crossBreeds)
			{
				var genotypeRecord = new Microsoft.SqlServer.Server.SqlDataRecord(metadatas);
				// DomainId and ProductionUnitId come from the method arguments, not from the
				// crossbreed, so every row in the batch carries the same two values.
				genotypeRecord.SetInt32(0, domainId);
				genotypeRecord.SetGuid(1, crossBreed.Id);
				genotypeRecord.SetGuid(2, productionUnitId);
				// Breed ids are optional. A missing father, mother or child breed is left NULL.
				if (crossBreed.FatherBreedId.HasValue)
				{
					genotypeRecord.SetGuid(3, crossBreed.FatherBreedId.Value);
				}

				if (crossBreed.MotherBreedId.HasValue)
				{
					genotypeRecord.SetGuid(4, crossBreed.MotherBreedId.Value);
				}

				if (crossBreed.ChildBreedId.HasValue)
				{
					genotypeRecord.SetGuid(5, crossBreed.ChildBreedId.Value);
				}

				genotypeRecord.SetBoolean(6, crossBreed.FemalesTattooing);
				genotypeRecord.SetBoolean(7, crossBreed.MalesTattooing);
				genotypeRecord.SetBoolean(8, crossBreed.StillbornsTattooing);
				genotypeRecord.SetBoolean(9, crossBreed.Visible);
				genotypeRecord.SetBoolean(10, crossBreed.TeatsTest);
				genotypeRecord.SetBoolean(11, crossBreed.LeftRightTeatsTest);
				genotypeRecord.SetBoolean(12, crossBreed.BadGoodTeatsTest);
				// Enum values are written as text through EnumHelper.GetDataValue into the
				// one-character columns declared above.
				genotypeRecord.SetString(13, EnumHelper.GetDataValue(crossBreed.TattooingKind));
				// TattooingOrder is optional. Without a value, ordinal 14 stays NULL.
				if (crossBreed.TattooingOrder.HasValue)
				{
					genotypeRecord.SetString(14, EnumHelper.GetDataValue(crossBreed.TattooingOrder));
				}

				genotypeRecord.SetString(15, EnumHelper.GetDataValue(crossBreed.CoveringCondition));
				// Empty strings are not written, so an empty FirstTattooing is stored as NULL.
				// CreateCrossBreed turns that NULL back into an empty string on the next load.
				if (crossBreed.FirstTattooing.IsNotNullOrEmpty())
				{
					genotypeRecord.SetString(16, crossBreed.FirstTattooing);
				}

				if (crossBreed.LastTattooing.IsNotNullOrEmpty())
				{
					genotypeRecord.SetString(17, crossBreed.LastTattooing);
				}

				if (crossBreed.TattooingMask.IsNotNullOrEmpty())
				{
					genotypeRecord.SetString(18, crossBreed.TattooingMask);
				}

				// The boolean at ordinal 19 sits between the tattooing texts and the
				// specific-number texts, following the metadata order rather than the INSERT
				// order.
				genotypeRecord.SetBoolean(19, crossBreed.TattooingNewYearIncrement);
				if (crossBreed.FirstSpecificNumber.IsNotNullOrEmpty())
				{
					genotypeRecord.SetString(20, crossBreed.FirstSpecificNumber);
				}

				genotypeRecord.SetString(21, EnumHelper.GetDataValue(crossBreed.SpecificTattooingKind));
				if (crossBreed.SpecificNumberMask.IsNotNullOrEmpty())
				{
					genotypeRecord.SetString(22, crossBreed.SpecificNumberMask);
				}

				if (crossBreed.LastSpecificNumber.IsNotNullOrEmpty())
				{
					genotypeRecord.SetString(23, crossBreed.LastSpecificNumber);
				}

				records.Add(genotypeRecord);
			}

			// The list of records itself becomes the parameter value, and it is sent as the table
			// rows when the command runs.
			paramTable.Value = records;

			return paramTable;
		}

		/// <summary>
		/// Modifier un croisement.
		/// </summary>
		/// <param name="domainId">Identifiant de domaine.</param>
		/// <param name="farmId">Identifiant de l'exploitation.</param>
		/// <param name="productionUnitId">Identifiant de l'unité de production.</param>
		/// <param name="crossBreed">Croisement à modifier.</param>
		/// <param name="preferenceInputFarm">Préférence de saisie des croisements.</param>
		/// <returns>Object métier standard contenant l'information s'il y a eu une erreur.</returns>
		public static BusinessResult UpdateCrossBreed(int domainId, Guid farmId, Guid productionUnitId, CrossBreed crossBreed, PreferenceInputFarm preferenceInputFarm)
		{
			var result = new BusinessResult();

			// Charger les pères mères
			var breedsResult = BreedDal.LoadBreeds(domainId, farmId, BreedPart.None);
			result.Merge(breedsResult);

			// Charger les paramètres de croisement
			var crossBreedsLoadResult = LoadCrossBreeds(domainId, productionUnitId, false);
			// The unit's stored crossbreeds, which include the row being edited, are loaded
			// without links and used by the unicity check.
			result.Merge(crossBreedsLoadResult);

			// Valider les règles de gestion
			if (result.IsSuccess)
			{
				// These are the same two checks as in AddCrossBreeds, applied to a single
				// crossbreed.
				result.Merge(CrossBreedRule.CheckCrossBreed(crossBreed, preferenceInputFarm.IdentificationKind, preferenceInputFarm.IsInputSpecificNo));
				result.Merge(CrossBreedRule.CheckCrossBreedUnicity(crossBreed, crossBreedsLoadResult.Value, breedsResult.Value));
			}

			if (result.IsSuccess)
			{
				// Sauvegarder les croisements valides
				using (var dsSession = new PODataAccessSession(result))
				{
					using (var dsCommand = dsSession.CreateSqlCommand(string.Empty))
					{
						// The text is appended to the empty text given at creation. The row is
						// found by domain and Id only, and every editable column is overwritten
						// from the object.
						dsCommand.CommandText += @"
								UPDATE PO.CrossBreed
								SET FatherBreedId = @fatherBreedId, MotherBreedId = @motherBreedId, ChildBreedId = @childBreedId
									, FemalesTattooing = @femalesTattooing, MalesTattooing = @malesTattooing, StillbornsTattooing = @stillbornsTattooing, Visible = @visible
									, CoveringCondition = @coveringCondition, TattooingKind = @tattooingKind, TattooingOrder = @tattooingOrder, TattooingNewYearIncrement = @tattooingNewYearIncrement
									, FirstTattooing = @firstTattooing, LastTattooing = @lastTattooing, TattooingMask = @tattooingMask, SpecificTattooingKind = @SpecificTattooingKind
									, FirstSpecificNumber = @firstSpecificNumber, LastSpecificNumber = @lastSpecificNumber, SpecificNumberMask = @specificNumberMask
									, TeatsTest = @teatsTest, LeftRightTeatsTest = @leftRightTeatsTest, BadGoodTeatsTest = @badGoodTeatsTest
								WHERE DomainId = @domainId 
									AND Id = @id ";

						dsCommand.SetParam("domainId", domainId);
						dsCommand.SetParam("productionUnitId", productionUnitId);
						dsCommand.SetParam("id", crossBreed.Id);
						dsCommand.SetParam("fatherBreedId", crossBreed.FatherBreedId);
						dsCommand.SetParam("motherBreedId", crossBreed.MotherBreedId);
						dsCommand.SetParam("childBreedId", crossBreed.ChildBreedId);
						dsCommand.SetParam("femalesTattooing", crossBreed.FemalesTattooing);
						dsCommand.SetParam("malesTattooing", crossBreed.MalesTattooing);
						dsCommand.SetParam("stillbornsTattooing", crossBreed.StillbornsTattooing);
						dsCommand.SetParam("visible", crossBreed.Visible);
						dsCommand.SetParam("coveringCondition", EnumHelper.GetDataValue(crossBreed.CoveringCondition));
						dsCommand.SetParam("tattooingKind", EnumHelper.GetDataValue(crossBreed.TattooingKind));
						// A missing TattooingOrder is passed as null so that the column is
						// cleared.
						dsCommand.SetParam("tattooingOrder", crossBreed.TattooingOrder.HasValue ? EnumHelper.GetDataValue(crossBreed.TattooingOrder) : null);
						dsCommand.SetParam("tattooingNewYearIncrement", crossBreed.TattooingNewYearIncrement);
						// Strings are passed exactly as they are on the object, unlike the bulk
						// insert, which skips empty ones.
						dsCommand.SetParam("firstTattooing", crossBreed.FirstTattooing);
						dsCommand.SetParam("lastTattooing", crossBreed.LastTattooing);
						dsCommand.SetParam("tattooingMask", crossBreed.TattooingMask);
						dsCommand.SetParam("firstSpecificNumber", crossBreed.FirstSpecificNumber);
						dsCommand.SetParam("lastSpecificNumber", crossBreed.LastSpecificNumber);
						dsCommand.SetParam("specificTattooingKind", EnumHelper.GetDataValue(crossBreed.SpecificTattooingKind));
						dsCommand.SetParam("specificNumberMask", crossBreed.SpecificNumberMask);
						dsCommand.SetParam("teatsTest", crossBreed.TeatsTest);
						dsCommand.SetParam("leftRightTeatsTest", crossBreed.LeftRightTeatsTest);
						dsCommand.SetParam("badGoodTeatsTest", crossBreed.BadGoodTeatsTest);

						dsCommand.ExecuteNonQuery();
					}

					if (result.IsSuccess)
					{
						// The links are saved for this single Id through the per-concept overload,
						// in the same session as the UPDATE.
						result.Merge(RepositoryDal.SaveRepositoryConceptLinks(domainId, crossBreed.Id, crossBreed.RepositoryConceptLinks));
					}

					if (result.IsSuccess)
					{
						// Complete is reached only after both the UPDATE and the link save
						// succeeded.
						dsSession.Complete();
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Mettre à jour la liste des croisements de la France avec les derniers paramètres géographiques.
		/// </summary>
		/// <param name="domainId">Identifiant de domaine.</param>
		/// <param name="farmId">Identifiant de l'exploitation.</param>
		/// <returns>Object métier standard contenant l'information s'il y a eu une erreur.</returns>
		internal static BusinessResult UpdateCrossBreedsFR(int domainId, Guid farmId)
		{
			var result = new BusinessResult();

			// A single outer session spans the unit load, the nested LoadCrossBreeds calls and the
			// bulk UPDATE.
			using (var dsSession = new PODataAccessSession(result))
			{
				// Charger les unité de production de l'exploitation
				var productionUnitsResult = ProductionUnitDal.LoadProductionUnits(domainId, new List<Guid> { farmId }, ProductionUnitPart.None);
				var crossBreeds = new List<CrossBreed>();
				result.Merge(productionUnitsResult);

				// When the farm has no production unit, nothing is loaded or updated, and the
				// session is completed at the end of the method.
				if (productionUnitsResult.IsSuccess && productionUnitsResult.Value.ContainsKey(farmId) && !productionUnitsResult.Value[farmId].IsNullOrEmpty())
				{
					crossBreeds = new List<CrossBreed>();

					// Pour chacune charger les croisements 
					foreach (var productionUnit in productionUnitsResult.Value[farmId])
					{
						// Each unit's crossbreeds are loaded without repository links, since only
						// tattooing fields are written back.
						var crossBreedsLoadResult = LoadCrossBreeds(domainId, productionUnit.Id, false);
						result.Merge(crossBreedsLoadResult);
						if (result.IsSuccess && !crossBreedsLoadResult.Value.IsNullOrEmpty())
						{
							// Mettre à jour les données à partir du paramètrage géographique
							foreach (var crossBreed in crossBreedsLoadResult.Value)
							{
								// The rule changes the loaded object in place. Only six fields are
								// written back below, so any other change it makes is not saved.
								CrossBreedRule.UpdateCrossBreed(crossBreed);
								crossBreeds.Add(crossBreed);
							}
						}

						// The first failing unit stops the loop, and the save below is then
						// skipped.
						if (!result.IsSuccess)
						{
							break;
						}
					}

					// Sauvegarder
					if (result.IsSuccess && crossBreeds.IsNotNullOrEmpty())
					{
						// Rows are matched on DomainId and Id from the table parameter. The join
						// on PO.Breed keeps only crossbreeds whose father breed belongs to this
						// farm, so a crossbreed without a father breed is never updated.
						using (var dsCommand = dsSession.CreateSqlCommand(@"
							UPDATE cb
							SET cb.FirstTattooing = t.FirstTattooing, cb.LastTattooing = t.LastTattooing, cb.TattooingMask = t.TattooingMask
							  , cb.FirstSpecificNumber = t.FirstSpecificNumber, cb.LastSpecificNumber = t.LastSpecificNumber, cb.SpecificNumberMask = t.SpecificNumberMask
							FROM @tableCrossBreed t 
								INNER JOIN PO.CrossBreed cb ON t.DomainId = cb.DomainId AND t.Id = cb.Id
								INNER JOIN PO.Breed b ON cb.DomainId = b.DomainId AND cb.FatherBreedId = b.Id
							WHERE b.FarmId = @farmId "))
						{
							dsCommand.SetParam("domainId", domainId);
							dsCommand.SetParam("farmId", farmId);
							// Guid.Empty fills the ProductionUnitId column of the table parameter.
							// This UPDATE does not read that column, and the gathered crossbreeds
							// can come from several units.
							dsCommand.Parameters.Add(CreateTableCrossBreedSqlParameter(domainId, Guid.Empty, crossBreeds, "tableCrossBreed"));
							dsCommand.ExecuteNonQuery();
						}
					}

					if (result.IsSuccess)
					{
						dsSession.Complete();
					}
				}

				if (result.IsSuccess)
				{
					dsSession.Complete();
				}
			}

			return result;
		}

		/// <summary>
		/// Supprimer plusieurs croisements.
		/// </summary>
		/// <param name="domainId">Identifiant de domaine.</param>
		/// <param name="ids">Identifiants des croisements à supprimer.</param>
		/// <returns>Object métier standard contenant l'information s'il y a eu une erreur.</returns>
		public static BusinessResult DeleteCrossBreeds(int domainId, List<Guid> ids)
		{
			var result = new BusinessResult();

			using (var dsSession = new PODataAccessSession(result))
			{
				// Links are deleted before the crossbreeds they point to, in the same session. If
				// the link delete fails, the crossbreeds are left in place.
				result.Merge(RepositoryDal.DeleteRepositoryConceptLinks(domainId, ids));

				if (result.IsSuccess)
				{
					// Supprimer le croisement
					using (var dsCommand = dsSession.CreateSqlCommand(@"
						-- Suppression du croisement
						DELETE c
						FROM PO.CrossBreed c
							INNER JOIN @tableIds t ON c.DomainId = t.DomainId AND c.Id = t.Id "))
					{
						// The ids are sent as a table parameter built with domainId and matched on
						// both DomainId and Id, so only crossbreeds of this domain are removed.
						dsCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, ids, "tableIds"));
						dsCommand.ExecuteNonQuery();
					}
				}

				if (result.IsSuccess)
				{
					dsSession.Complete();
				}
			}

			return result;
		}

		/// <summary>
		/// Supprimer les croisements des unités de production données.
		/// </summary>
		/// <param name="domainId">Identifiant de domaine.</param>
		/// <param name="productionUnitIds">Identifiants des unités de production.</param>
		/// <returns>Object métier standard contenant l'information s'il y a eu une erreur.</returns>
		public static BusinessResult DeleteCrossBreedsOfProductionUnitIds(int domainId, List<Guid> productionUnitIds)
		{
			var result = new BusinessResult();

			using (var dsSession = new PODataAccessSession(result))
			{
				// The link delete must run first, because it finds links by joining through
				// PO.CrossBreed, and that join would match nothing once the crossbreeds are
				// deleted. Here @tableIds holds production unit ids and is joined on
				// ProductionUnitId.
				using (var dsCommand = dsSession.CreateSqlCommand(@"
					-- Suppression des liens référentiels
					DELETE rcl 
					FROM PO.RepositoryConceptLink rcl
						INNER JOIN PO.CrossBreed c ON rcl.DomainId = c.DomainId AND rcl.ConceptId = c.Id
						INNER JOIN @tableIds t ON c.DomainId = t.DomainId AND c.ProductionUnitId = t.Id

					-- Suppression des croisements
					DELETE c
					FROM PO.CrossBreed c
						INNER JOIN @tableIds t ON c.ProductionUnitId = t.Id AND c.DomainId = t.DomainId "))
				{
					dsCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));
					dsCommand.ExecuteNonQuery();
				}

				// Complete is reached only when the batch ran without an error recorded in the
				// result.
				if (result.IsSuccess)
				{
					dsSession.Complete();
				}
			}

			return result;
		}

		/// <summary>
		/// Charger une liste de croisements référentiel.
		/// </summary>
		/// <param name="repositoryId">Identifiant du référentiel.</param>
		/// <returns>Object métier standard contenant la liste chargée des croisements référentiel ou liste null.</returns>
		public static BusinessResult<List<RepositoryCrossBreed>> LoadRepositoryCrossBreeds(Guid repositoryId)
		{
			var result = new BusinessResult<List<RepositoryCrossBreed>>();
			var crossBreeds = new List<RepositoryCrossBreed>();

			// An empty repository id is rejected before any query, and result.Value is then an
			// empty list.
			if (repositoryId.IsNullOrEmpty())
			{
				result.AddError(BusinessErrorKindsCore.RepositoryBreedNull, @"\Core.Breeding.Errors.RepositoryBreedNull");
			}

			if (result.IsSuccess)
			{
				using (var dsSession = new PODataAccessSession(result))
				{
					// The three inner joins drop any crossbreed whose father, mother or child
					// breed is missing from the same repository. Rows come back sorted by child
					// breed code.
					using (var dsCommand = dsSession.CreateSqlCommand(@"
							SELECT r.Id, r.RepositoryId, r.FatherRepositoryBreedId, rf.Code AS FatherBreedCode
								, r.MotherRepositoryBreedId, rm.Code AS MotherBreedCode
								, r.ChildRepositoryBreedId, rc.Code AS ChildBreedCode
								, r.FemalesTattooing, r.MalesTattooing, r.StillbornsTattooing, r.CoveringCondition, r.TattooingMask
								, r.TeatsTest, r.LeftRightTeatsTest, r.BadGoodTeatsTest
								, r.TattooingNewYearIncrement, r.FirstTattooing, r.LastTattooing
								, r.SpecificNumberMask, r.FirstSpecificNumber, r.LastSpecificNumber
							FROM PO.RepositoryCrossBreed r
								INNER JOIN PO.RepositoryBreed rc ON r.RepositoryId = rc.RepositoryId AND r.ChildRepositoryBreedId = rc.Id
								INNER JOIN PO.RepositoryBreed rf ON r.RepositoryId = rf.RepositoryId AND r.FatherRepositoryBreedId = rf.Id
								INNER JOIN PO.RepositoryBreed rm ON r.RepositoryId = rm.RepositoryId AND r.MotherRepositoryBreedId = rm.Id 
							WHERE r.RepositoryId = @repositoryId
							ORDER BY rc.Code "))
					{
						dsCommand.SetParam("repositoryId", repositoryId);
						using (var dataReader = dsCommand.ExecuteReader())
						{
							// Rows are read only if running the query left the result successful.
							if (result.IsSuccess)
							{
								while (dataReader.Read())
								{
									crossBreeds.Add(CreateRepositoryCrossBreed(dataReader));
								}
							}
						}
					}

					// Charger les liens entre les termes
					if (result.IsSuccess)
					{
						// Links for all loaded keys are fetched in one call. A crossbreed with no
						// entry in the returned dictionary keeps its InnerLinks unchanged.
						var repositoryLinksResult = RepositoryDal.LoadRepositoryLinks(crossBreeds.Select(rb => rb.Key).ToList());
						result.Merge(repositoryLinksResult);
						if (result.IsSuccess)
						{
							foreach (var crossBreed in crossBreeds)
							{
								if (repositoryLinksResult.Value.ContainsKey(crossBreed.Key))
								{
									crossBreed.InnerLinks = repositoryLinksResult.Value[crossBreed.Key];
								}
							}
						}
					}

					// Complete is called whatever the outcome of the link load.
					dsSession.Complete();
				}
			}

			result.Value = crossBreeds;
			return result;
		}

		/// <summary>
		/// Créer un objet métier d'un croisement référentiel.
		/// </summary>
		/// <param name="dataReader">Lecteur de données.</param>
		/// <returns>Object métier du croisement référentiel.</returns>
		private static RepositoryCrossBreed CreateRepositoryCrossBreed(DataAccessReaderResult dataReader)
		{
			var crossBreed = new RepositoryCrossBreed();
			// Each breed reference reuses the crossbreed's RepositoryId, which matches the joins
			// requiring all three breeds to be in the same repository. Unlike CreateCrossBreed,
			// null text columns stay null here.
			crossBreed.Key = new RepositoryConceptEntityKey { Id = dataReader.GetGuidValue("Id"), RepositoryId = dataReader.GetGuidValue("RepositoryId") };
			crossBreed.FatherRepositoryBreedId = new RepositoryConceptEntityKey { RepositoryId = crossBreed.Key.RepositoryId, Id = dataReader.GetGuidValue("FatherRepositoryBreedId") };
			crossBreed.FatherBreedCode = dataReader.GetStringValue("FatherBreedCode");
			crossBreed.MotherRepositoryBreedId = new RepositoryConceptEntityKey { RepositoryId = crossBreed.Key.RepositoryId, Id = dataReader.GetGuidValue("MotherRepositoryBreedId") };
			crossBreed.MotherBreedCode = dataReader.GetStringValue("MotherBreedCode");
			crossBreed.ChildRepositoryBreedId = new RepositoryConceptEntityKey { RepositoryId = crossBreed.Key.RepositoryId, Id = dataReader.GetGuidValue("ChildRepositoryBreedId") };
			crossBreed.ChildBreedCode = dataReader.GetStringValue("ChildBreedCode");
			crossBreed.FemalesTattooing = dataReader.GetValue<bool>("FemalesTattooing");
			crossBreed.MalesTattooing = dataReader.GetValue<bool>("MalesTattooing");
			crossBreed.StillbornsTattooing = dataReader.GetValue<bool>("StillbornsTattooing");
			crossBreed.CoveringCondition = EnumHelper.GetValueOfEnum<CoveringCondition>(dataReader.GetStringValue("CoveringCondition"));
			crossBreed.FirstTattooing = dataReader.GetStringValue("FirstTattooing");
			crossBreed.LastTattooing = dataReader.GetStringValue("LastTattooing");
			crossBreed.TattooingMask = dataReader.GetStringValue("TattooingMask");
			crossBreed.TattooingNewYearIncrement = dataReader.GetValue<bool>("TattooingNewYearIncrement");
			crossBreed.FirstSpecificNumber = dataReader.GetStringValue("FirstSpecificNumber");
			crossBreed.LastSpecificNumber = dataReader.GetStringValue("LastSpecificNumber");
			crossBreed.SpecificNumberMask = dataReader.GetStringValue("SpecificNumberMask");
			crossBreed.TeatsTest = dataReader.GetValue<bool>("TeatsTest");
			crossBreed.LeftRightTeatsTest = dataReader.GetValue<bool>("LeftRightTeatsTest");
			crossBreed.BadGoodTeatsTest = dataReader.GetValue<bool>("BadGoodTeatsTest");

			return crossBreed;
		}

		/// <summary>
		/// Charger une liste des races d'un référentiel utilisées par des croisements d'un référentiel.
		/// </summary>
		/// <param name="repositoryId">Identifiant du référentiel.</param>
		/// <param name="language">Langue demandée pour les libellés.</param>
		/// <param name="country">Pays demandé pour les libellés.</param>
		/// <returns>Object métier standard contenant la liste chargée des croisements ou liste null.</returns>
		public static BusinessResult<List<RepositoryBreed>> LoadRepositoryBreedsInCrossBreed(Guid repositoryId, string language, string country)
		{
			var result = new BusinessResult<List<RepositoryBreed>>();
			var breeds = new List<RepositoryBreed>();

			if (repositoryId.IsNullOrEmpty())
			{
				result.AddError(BusinessErrorKindsCore.RepositoryBreedNull, @"\Core.Breeding.Errors.RepositoryBreedNull");
			}

			if (result.IsSuccess)
			{
				using (var dsSession = new PODataAccessSession(result))
				{
					// UNION removes duplicates, so a breed used as father, mother and child
					// appears only once. The name uses the requested language and country and
					// falls back to the repository's own language and country when the first
					// lookup returns NULL.
					using (var dsCommand = dsSession.CreateSqlCommand(@"
							SELECT b.Id, b.RepositoryId, b.Code
								, ISNULL(IW.GetResourceString(b.NameResourceId, @language, @country), IW.GetResourceString(b.NameResourceId, r.LanguageId, r.CountryId)) as Name
								, b.EndOfUse, b.RepositoryPigBreedingOrganizationId
							FROM PO.RepositoryBreed b
								INNER JOIN PO.Repository r ON r.Id = b.RepositoryId
								INNER JOIN (
									SELECT RepositoryId, FatherRepositoryBreedId AS RepositoryBreedId
									FROM PO.RepositoryCrossBreed
									WHERE RepositoryId = @repositoryId
									UNION
									SELECT RepositoryId, MotherRepositoryBreedId AS RepositoryBreedId
									FROM PO.RepositoryCrossBreed
									WHERE RepositoryId = @repositoryId
									UNION
									SELECT RepositoryId, ChildRepositoryBreedId AS RepositoryBreedId
									FROM PO.RepositoryCrossBreed
									WHERE RepositoryId = @repositoryId) cb ON cb.RepositoryId = b.RepositoryId AND cb.RepositoryBreedId = b.Id
							WHERE r.Id = @repositoryId 
							ORDER BY b.Code "))
					{
						dsCommand.SetParam("repositoryId", repositoryId);
						dsCommand.SetParam("language", language);
						// The language and country are only used for the name lookup. When they
						// produce no text, the ISNULL fallback supplies the name.
						dsCommand.SetParam("country", country);
						using (var dataReader = dsCommand.ExecuteReader())
						{
							if (result.IsSuccess)
							{
								while (dataReader.Read())
								{
									breeds.Add(CreateRepositoryBreed(dataReader));
								}
							}
						}
					}

					// Complete is called once the rows are read, including when the query failed.
					dsSession.Complete();
				}
			}

			result.Value = breeds;
			return result;
		}

		/// <summary>
		/// Créer un objet du domaine races de référentiel.
		/// </summary>
		/// <param name="dataReader">Lecteur de données.</param>
		/// <returns>Object du domaine race du référentiel.</returns>
		private static RepositoryBreed CreateRepositoryBreed(DataAccessReaderResult dataReader)
		{
			var breed = new RepositoryBreed();
			breed.Key = new RepositoryConceptEntityKey { Id = dataReader.GetGuidValue("Id"), RepositoryId = dataReader.GetGuidValue("RepositoryId") };
			breed.Code = dataReader.GetStringValue("Code");
			breed.Name = dataReader.GetStringValue("Name");
			// EndOfUse stays null when the column is NULL, which leaves the breed without an end
			// date.
			breed.EndOfUse = dataReader.GetNullableValue<DateTime>("EndOfUse");
			var repositoryPigBreedingOrganizationId = dataReader.GetGuidValue("RepositoryPigBreedingOrganizationId");
			// The breeding organisation key is set only when an id is stored. Otherwise
			// PigBreedingOrganization is left unset, and the key takes its RepositoryId from the
			// breed itself.
			if (!repositoryPigBreedingOrganizationId.IsNullOrEmpty())
			{
				breed.PigBreedingOrganization = new RepositoryConceptEntityKey { Id = repositoryPigBreedingOrganizationId, RepositoryId = breed.Key.RepositoryId };
			}

			return breed;
		}

		/// <summary>
		/// Sauvegarder la référence du dernier référentiel utilisé.
		/// </summary>
		/// <param name="productionUnitId">ID de l'UP.</param>
		/// <param name="repositoryId">ID du référentiel utilisé.</param>
		/// <returns>Object métier standard contenant l'information s'il y a eu une erreur.</returns>
		public static BusinessResult SaveLastRepository(Guid productionUnitId, Guid repositoryId)
		{
			var result = new BusinessResult();

			// Charger la sélection de référentiel courante
			var defaultValuesResult = DefaultValueDal.Load(ServiceContext.Current.DomainId, null, null, null, productionUnitId, DefaultValueConceptKind.None, EnumHelper.GetDataValue(DefaultValueForm.ImportCrossBreed));
			// Default values are scoped by the ambient ServiceContext domain, the production unit
			// and the ImportCrossBreed form. The whole dictionary is loaded and saved back, so
			// keys other than LastCrossBreedRepositoryId survive the save.
			result.Merge(defaultValuesResult);

			if (result.IsSuccess)
			{
				// Sauvegarder la nouvelle valeur
				if (defaultValuesResult.Value.ContainsKey("LastCrossBreedRepositoryId"))
				{
					// The id is stored in "D" format, 32 hex digits in 8-4-4-4-12 groups separated
					// by hyphens, and culture-invariant, which the Guid constructor in
					// LoadLastRepository parses back.
					defaultValuesResult.Value["LastCrossBreedRepositoryId"] = repositoryId.ToString("D", CultureInfo.InvariantCulture);
				}
				else
				{
					defaultValuesResult.Value.Add("LastCrossBreedRepositoryId", repositoryId.ToString("D", CultureInfo.InvariantCulture));
				}

				// Sauvegarder les valeurs
				result.Merge(DefaultValueDal.Save(ServiceContext.Current.DomainId, null, null, null, productionUnitId, DefaultValueConceptKind.None, EnumHelper.GetDataValue(DefaultValueForm.ImportCrossBreed), defaultValuesResult.Value));
			}

			return result;
		}

		/// <summary>
		/// Chargement du dernier référentiel utilisé.
		/// </summary>
		/// <param name="productionUnitId">ID de l'UP.</param>
		/// <returns>Référentiel de l'utilisateur dans le contexte.</returns>
		public static BusinessResult<Guid> LoadLastRepository(Guid productionUnitId)
		{
			var result = new BusinessResult<Guid>();

			// Charger la sélection de référentiel courante
			var defaultValuesResult = DefaultValueDal.Load(ServiceContext.Current.DomainId, null, null, null, productionUnitId, DefaultValueConceptKind.None, EnumHelper.GetDataValue(DefaultValueForm.ImportCrossBreed));
			result.Merge(defaultValuesResult);

			// When no value is stored, result.Value keeps default(Guid), which is Guid.Empty, and
			// no error is added. An empty id therefore means no repository was saved.
			if (result.IsSuccess && defaultValuesResult.Value.ContainsKey("LastCrossBreedRepositoryId"))
			{
				// The Guid constructor throws FormatException if the stored text is not a valid
				// GUID.
				result.Value = new Guid(defaultValuesResult.Value["LastCrossBreedRepositoryId"]);
			}

			return result;
		}
	}
}
