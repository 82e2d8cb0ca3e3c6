/*
 * Builds parent links for an imported breeding file from three sources in order: the tattooing
 * records, then untattooed entered females, then untattooed entered or AI males. For each animal
 * it looks up the mother in the females dictionary and the father in the males dictionary, flags
 * them and keeps the earliest child birth date on the father. It records at most one genealogy per
 * breeder and parent sex. Both dictionaries are changed in place and shared with
 * UpdatingMethodGenealogy, which gets every processed record's parent codes and breeder ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanlavik.Data;
using Lanlavik;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings
{
    /// <summary>
    /// Règles de gestion de l'importation des reproductions.
    /// </summary>
    public static partial class ImportBreedingRule
    {
        #region Interface publique

		/// <summary>
		/// Met à  jour les données génétiques pour les femelles et les mâles.
		/// </summary>
		/// <param name="tattooings">Liste des tatouages des enregistrements d'un fichier.</param>
		/// <param name="females">Collection des femelles.</param>
		/// <param name="males">Collection des mâles.</param>
		/// <returns>Résultat métier.</returns>
		public static BusinessResult<Dictionary<ImportBreedingGenealogyIndex, ImportBreedingGenealogy>> UpdateGenealogy(List<ImportBreedingTattooing> tattooings, Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingStatementFemale> females, Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingStatementMale> males)
		{
			// Only the two dictionaries are checked; a null tattooings list fails later in
			// OrderBy, which throws ArgumentNullException on a null source.
			if (females == null)
			{
				throw new ArgumentNullException("females");
			}
			if (males == null)
			{
				throw new ArgumentNullException("males");
			}

			// The result starts empty and this method adds no messages to it, so its state depends
			// only on BusinessResult itself.
			BusinessResult<Dictionary<ImportBreedingGenealogyIndex, ImportBreedingGenealogy>> businessResult = new BusinessResult<Dictionary<ImportBreedingGenealogyIndex, ImportBreedingGenealogy>>();
			Dictionary<ImportBreedingGenealogyIndex, ImportBreedingGenealogy> genealogies = new Dictionary<ImportBreedingGenealogyIndex, ImportBreedingGenealogy>();

			// These hold the breeding event and sire code of the last tattooing that got past the
			// duplicate check, so later records with the same pair can skip the status and
			// UpdatingMethodGenealogy steps.
			Guid? lastBreedingEventId = null;
			string lastDadyCodeAnimal = string.Empty;

			// These working variables are shared by all three loops and reassigned from the
			// current record before each use.
			Guid? farmId = null;
			Guid? breederId = null;
			DateTime? breedingDate = null;
			string mamyCodeAnimal = string.Empty;
			Guid? mamyBreederId = null;
			string dadyCodeAnimal = string.Empty;
			Guid? dadyBreederId = null;
			bool isRenewal = false;
			bool isSold = false;
			bool isBoarAI = false;

			//Le tri est effectué ici, sur les propriétés nécessaire au traitement, 
			//et non pas dans les reader, dont le tri est effectué sur tous les champs (ce qui est plus lent).
			tattooings = tattooings.OrderBy(item => item.BreedingEventId).ToList();
			foreach (ImportBreedingTattooing tattooing in tattooings)
			{
				farmId = tattooing.FarmId;
				breederId = tattooing.BreederId;
				breedingDate = tattooing.BirthDate;
				mamyCodeAnimal = tattooing.MamyCodeAnimal;
				mamyBreederId = tattooing.MamyBreederId;
				dadyCodeAnimal = tattooing.DadyCodeAnimal;
				dadyBreederId = tattooing.DadyBreederId;
				isRenewal = tattooing.IsRenewal;
				isSold = tattooing.IsSold;
				isBoarAI = tattooing.IsBoarAI;
				// A sold animal not flagged as renewal counts as renewal when its own statement is
				// an entry. Any sex other than Female is looked up among the males.
				if (!isRenewal && isSold)
				{
					// Keys use the code right-padded to Constants.AdditionalNoMaxLength so they
					// match the dictionary keys. For example, if that length were 8, "A12" becomes
					// "A12" followed by five spaces.
					ImportBreedingFarmCodeIndex id = new ImportBreedingFarmCodeIndex()
					{
						FarmId = farmId.Value,
						Code = tattooing.CodeAnimal.PadRight(Constants.AdditionalNoMaxLength)
					};
					if (tattooing.Sex == Sex.Female)
					{
						if (females.ContainsKey(id))
						{
							isRenewal = females[id].IsEntry;
						}
					}
					else
					{
						if (males.ContainsKey(id))
						{
							isRenewal = males[id].IsEntry;
						}
					}
				}
				// Genealogies from tattooings are only built for renewal or boar AI animals; all
				// other tattooings go straight to the parent status updates below.
				if (isRenewal || isBoarAI)
				{
					if (!GuidHelper.IsNullOrEmpty(mamyBreederId))
					{
						// The mother's breeder id comes from the tattooing, but the genealogy is
						// only added when that mother also exists in females on the same farm.
						if (females.ContainsKey(new ImportBreedingFarmCodeIndex() { FarmId = farmId.Value, Code = mamyCodeAnimal.PadRight(Constants.AdditionalNoMaxLength) }))
						{
							ImportBreedingGenealogy maternalGrandsonGenealogy = new ImportBreedingGenealogy();
							// The key holds only the breeder and the parent sex. After one
							// maternal genealogy exists for a breeder, later animals of that
							// breeder add none, so the first tattooing in BreedingEventId order
							// wins. The object built just above is discarded in that case.
							if (!genealogies.ContainsKey(new ImportBreedingGenealogyIndex() { BreederId = breederId.Value, Sex = Sex.Female }))
							{
								// The animal is identified by its trimmed tattooing number, while
								// the parent code is trimmed from the padded-free mother code.
								maternalGrandsonGenealogy.CodeAnimal = tattooing.TattooingNo.Trim();
								maternalGrandsonGenealogy.BreederId = breederId.Value;
								maternalGrandsonGenealogy.ParentSex = Sex.Female;
								maternalGrandsonGenealogy.CodeParent = mamyCodeAnimal.Trim();
								maternalGrandsonGenealogy.ParentBreederId = mamyBreederId.Value;
								maternalGrandsonGenealogy.AlreadyControlled = false;
								genealogies.Add(new ImportBreedingGenealogyIndex() { BreederId = maternalGrandsonGenealogy.BreederId, Sex = maternalGrandsonGenealogy.ParentSex }, maternalGrandsonGenealogy);
							}
						}
					}
					// The paternal branch mirrors the maternal one, using males and Sex.Male in
					// the key.
					if (!GuidHelper.IsNullOrEmpty(dadyBreederId))
					{
						if (males.ContainsKey(new ImportBreedingFarmCodeIndex() { FarmId = farmId.Value, Code = dadyCodeAnimal.PadRight(Constants.AdditionalNoMaxLength) }))
						{
							ImportBreedingGenealogy paternalGrandsonGenealogy = new ImportBreedingGenealogy();
							if (!genealogies.ContainsKey(new ImportBreedingGenealogyIndex() { BreederId = breederId.Value, Sex = Sex.Male }))
							{
								paternalGrandsonGenealogy.CodeAnimal = tattooing.TattooingNo.Trim();
								paternalGrandsonGenealogy.BreederId = breederId.Value;
								paternalGrandsonGenealogy.ParentSex = Sex.Male;
								paternalGrandsonGenealogy.CodeParent = dadyCodeAnimal.Trim();
								paternalGrandsonGenealogy.ParentBreederId = dadyBreederId.Value;
								paternalGrandsonGenealogy.AlreadyControlled = false;
								genealogies.Add(new ImportBreedingGenealogyIndex() { BreederId = paternalGrandsonGenealogy.BreederId, Sex = paternalGrandsonGenealogy.ParentSex }, paternalGrandsonGenealogy);
							}
						}
					}
				}

				// The tattooings were sorted by BreedingEventId, so repeats of an event are
				// adjacent. For example, three piglets of event E with sire "V1" trigger the
				// updates below once; a piglet of E with sire "V2" triggers them again. The
				// genealogy block above still runs for every record.
				if (!GuidHelper.IsNullOrEmpty(lastBreedingEventId) && GuidHelper.IsEqual(lastBreedingEventId, tattooing.BreedingEventId) && lastDadyCodeAnimal.Equals(dadyCodeAnimal ?? string.Empty))
				{
					continue;
				}
				// The remembered pair is updated only when the record is processed, and a null
				// sire code is stored as empty so the Equals comparison stays valid.
				lastBreedingEventId = tattooing.BreedingEventId;
				lastDadyCodeAnimal = dadyCodeAnimal ?? string.Empty;

				// Parents are flagged only when their breeder id is present and their padded code
				// is found on the tattooing's farm.
				if (!GuidHelper.IsNullOrEmpty(mamyBreederId))
				{
					ImportBreedingFarmCodeIndex femaleId = new ImportBreedingFarmCodeIndex() { FarmId = farmId.Value, Code = mamyCodeAnimal.PadRight(Constants.AdditionalNoMaxLength) };
					if (females.ContainsKey(femaleId))
					{
						females[femaleId].MamyStatus = true;
					}
				}
				if (!GuidHelper.IsNullOrEmpty(dadyBreederId))
				{
					ImportBreedingFarmCodeIndex maleId = new ImportBreedingFarmCodeIndex() { FarmId = farmId.Value, Code = dadyCodeAnimal.PadRight(Constants.AdditionalNoMaxLength) };
					if (males.ContainsKey(maleId))
					{
						males[maleId].DadyStatus = true;
						// The father keeps the earliest birth date among his offspring. For
						// example, a stored day 15 is replaced by a record born on day 3 of the
						// same month. A later date leaves it unchanged.
						if (!males[maleId].ChildBirthDate.HasValue || DateHelper.IsLessThan(breedingDate.Value, males[maleId].ChildBirthDate))
						{
							males[maleId].ChildBirthDate = breedingDate;
						}
					}
				}

				// This call receives the parent breeder ids exactly as the tattooing gave them,
				// even when a parent was not found in the dictionaries.
				UpdatingMethodGenealogy(farmId.Value, mamyCodeAnimal, mamyBreederId, dadyCodeAnimal, dadyBreederId, genealogies, females, males);
			}

			// This second pass covers entered females that have no tattooing record, using the
			// parent codes on their own statement.
			foreach (ImportBreedingStatementFemale female in females.Values)
			{
				if (female.IsEntry && !female.IsTattooed)
				{
					// A female with neither parent code is skipped entirely and gets no flags,
					// genealogy or UpdatingMethodGenealogy call.
					if (EnumerableHelper.IsNotNullOrEmpty<char>(female.MamyCodeAnimal) || EnumerableHelper.IsNotNullOrEmpty<char>(female.DadyCodeAnimal))
					{
						farmId = female.FarmId;
						breedingDate = female.BirthDate;
						breederId = female.BreederId;
						mamyCodeAnimal = female.MamyCodeAnimal;
						// Unlike the tattooing pass, parent breeder ids are reset and taken only
						// from a matching statement, so a parent code that matches nothing leaves
						// its id null.
						mamyBreederId = null;
						dadyCodeAnimal = female.DadyCodeAnimal;
						dadyBreederId = null;
						if (EnumerableHelper.IsNotNullOrEmpty<char>(mamyCodeAnimal))
						{
							ImportBreedingFarmCodeIndex femaleId = new ImportBreedingFarmCodeIndex() { FarmId = farmId.Value, Code = mamyCodeAnimal.PadRight(Constants.AdditionalNoMaxLength) };
							if (females.ContainsKey(femaleId))
							{
								females[femaleId].MamyStatus = true;
								mamyBreederId = females[femaleId].BreederId;
							}
						}
						if (EnumerableHelper.IsNotNullOrEmpty<char>(dadyCodeAnimal))
						{
							ImportBreedingFarmCodeIndex maleId = new ImportBreedingFarmCodeIndex() { FarmId = farmId.Value, Code = dadyCodeAnimal.PadRight(Constants.AdditionalNoMaxLength) };
							if (males.ContainsKey(maleId))
							{
								males[maleId].DadyStatus = true;
								if (!males[maleId].ChildBirthDate.HasValue || DateHelper.IsLessThan(breedingDate.Value, males[maleId].ChildBirthDate))
								{
									males[maleId].ChildBirthDate = breedingDate;
								}
								dadyBreederId = males[maleId].BreederId;
							}
						}

						if (!GuidHelper.IsNullOrEmpty(mamyBreederId))
						{
							ImportBreedingGenealogy needFemaleGenealogy = new ImportBreedingGenealogy();
							// Same first-wins rule per breeder and parent sex as in the tattooing
							// pass. An entry already added from a tattooing takes priority over
							// this female's data.
							if (!genealogies.ContainsKey(new ImportBreedingGenealogyIndex() { BreederId = breederId.Value, Sex = Sex.Female }))
							{
								needFemaleGenealogy.CodeAnimal = female.CodeAnimal.Trim();
								needFemaleGenealogy.BreederId = breederId.Value;
								needFemaleGenealogy.ParentSex = Sex.Female;
								needFemaleGenealogy.CodeParent = mamyCodeAnimal.Trim();
								needFemaleGenealogy.ParentBreederId = mamyBreederId.Value;
								needFemaleGenealogy.AlreadyControlled = false;
								// This repeats the outer ContainsKey check, so Add is reached only
								// when the key is still absent.
								if (!genealogies.ContainsKey(new ImportBreedingGenealogyIndex() { BreederId = needFemaleGenealogy.BreederId, Sex = needFemaleGenealogy.ParentSex }))
								{
									genealogies.Add(new ImportBreedingGenealogyIndex() { BreederId = needFemaleGenealogy.BreederId, Sex = needFemaleGenealogy.ParentSex }, needFemaleGenealogy);
								}
							}
						}
						if (!GuidHelper.IsNullOrEmpty(dadyBreederId))
						{
							ImportBreedingGenealogy needMaleGenealogy = new ImportBreedingGenealogy();
							if (!genealogies.ContainsKey(new ImportBreedingGenealogyIndex() { BreederId = breederId.Value, Sex = Sex.Male }))
							{
								needMaleGenealogy.CodeAnimal = female.CodeAnimal.Trim();
								needMaleGenealogy.BreederId = breederId.Value;
								needMaleGenealogy.ParentSex = Sex.Male;
								needMaleGenealogy.CodeParent = dadyCodeAnimal.Trim();
								needMaleGenealogy.ParentBreederId = dadyBreederId.Value;
								needMaleGenealogy.AlreadyControlled = false;
								if (!genealogies.ContainsKey(new ImportBreedingGenealogyIndex() { BreederId = needMaleGenealogy.BreederId, Sex = needMaleGenealogy.ParentSex }))
								{
									genealogies.Add(new ImportBreedingGenealogyIndex() { BreederId = needMaleGenealogy.BreederId, Sex = needMaleGenealogy.ParentSex }, needMaleGenealogy);
								}
							}
						}

						// This runs for every female that reached this branch, including when both
						// breeder ids stayed null because no parent was found.
						UpdatingMethodGenealogy(farmId.Value, mamyCodeAnimal, mamyBreederId, dadyCodeAnimal, dadyBreederId, genealogies, females, males);
					}
				}
			}

			// This third pass repeats the female pass for males that are entries or boar AI and
			// are not tattooed. It runs last, so its genealogies apply only to breeder and sex
			// keys still free.
			foreach (ImportBreedingStatementMale male in males.Values)
			{
				if (male.IsEntry || male.BoarAI)
				{
					if (!male.IsTattooed)
					{
						// A male with neither parent code gets no processing.
						if (EnumerableHelper.IsNotNullOrEmpty<char>(male.MamyCodeAnimal) || EnumerableHelper.IsNotNullOrEmpty<char>(male.DadyCodeAnimal))
						{
							farmId = male.FarmId;
							breederId = male.BreederId;
							breedingDate = male.BirthDate;
							mamyCodeAnimal = male.MamyCodeAnimal;
							mamyBreederId = null;
							dadyCodeAnimal = male.DadyCodeAnimal;
							dadyBreederId = null;
							if (EnumerableHelper.IsNotNullOrEmpty<char>(mamyCodeAnimal))
							{
								ImportBreedingFarmCodeIndex femaleId = new ImportBreedingFarmCodeIndex() { FarmId = farmId.Value, Code = mamyCodeAnimal.PadRight(Constants.AdditionalNoMaxLength) };
								if (females.ContainsKey(femaleId))
								{
									females[femaleId].MamyStatus = true;
									mamyBreederId = females[femaleId].BreederId;
								}
							}
							if (EnumerableHelper.IsNotNullOrEmpty<char>(dadyCodeAnimal))
							{
								ImportBreedingFarmCodeIndex maleId = new ImportBreedingFarmCodeIndex() { FarmId = farmId.Value, Code = dadyCodeAnimal.PadRight(Constants.AdditionalNoMaxLength) };
								if (males.ContainsKey(maleId))
								{
									males[maleId].DadyStatus = true;
									if (!males[maleId].ChildBirthDate.HasValue || DateHelper.IsLessThan(breedingDate.Value, males[maleId].ChildBirthDate))
									{
										males[maleId].ChildBirthDate = breedingDate;
									}
									dadyBreederId = males[maleId].BreederId;
								}
							}

							// The male's own breeder id is the key, so a male from a breeder
							// already holding a maternal genealogy adds none.
							if (!GuidHelper.IsNullOrEmpty(mamyBreederId))
							{
								ImportBreedingGenealogy needFemaleGenealogy = new ImportBreedingGenealogy();
								if (!genealogies.ContainsKey(new ImportBreedingGenealogyIndex() { BreederId = breederId.Value, Sex = Sex.Female }))
								{
									needFemaleGenealogy.CodeAnimal = male.CodeAnimal.Trim();
									needFemaleGenealogy.BreederId = breederId.Value;
									needFemaleGenealogy.ParentSex = Sex.Female;
									needFemaleGenealogy.CodeParent = mamyCodeAnimal.Trim();
									needFemaleGenealogy.ParentBreederId = mamyBreederId.Value;
									needFemaleGenealogy.AlreadyControlled = false;
									if (!genealogies.ContainsKey(new ImportBreedingGenealogyIndex() { BreederId = needFemaleGenealogy.BreederId, Sex = needFemaleGenealogy.ParentSex }))
									{
										genealogies.Add(new ImportBreedingGenealogyIndex() { BreederId = needFemaleGenealogy.BreederId, Sex = needFemaleGenealogy.ParentSex }, needFemaleGenealogy);
									}
								}
							}
							if (!GuidHelper.IsNullOrEmpty(dadyBreederId))
							{
								ImportBreedingGenealogy needMaleGenealogy = new ImportBreedingGenealogy();
								if (!genealogies.ContainsKey(new ImportBreedingGenealogyIndex() { BreederId = breederId.Value, Sex = Sex.Male }))
								{
									needMaleGenealogy.CodeAnimal = male.CodeAnimal.Trim();
									needMaleGenealogy.BreederId = breederId.Value;
									needMaleGenealogy.ParentSex = Sex.Male;
									needMaleGenealogy.CodeParent = dadyCodeAnimal.Trim();
									needMaleGenealogy.ParentBreederId = dadyBreederId.Value;
									needMaleGenealogy.AlreadyControlled = false;
									if (!genealogies.ContainsKey(new ImportBreedingGenealogyIndex() { BreederId = needMaleGenealogy.BreederId, Sex = needMaleGenealogy.ParentSex }))
									{
										genealogies.Add(new ImportBreedingGenealogyIndex() { BreederId = needMaleGenealogy.BreederId, Sex = needMaleGenealogy.ParentSex }, needMaleGenealogy);
									}
								}
							}

							// As in the female pass, this call is made whether or not the parents
							// were resolved.
							UpdatingMethodGenealogy(farmId.Value, mamyCodeAnimal, mamyBreederId, dadyCodeAnimal, dadyBreederId, genealogies, females, males);
						}
					}
				}
			}

			// The genealogy map is attached only on success. The females and males dictionaries
			// have been updated in place either way.
			if (businessResult.IsSuccess)
			{
				businessResult.Value = genealogies;
			}
			return businessResult;
		}

        #endregion
    }
}
