/*
 * Checks genetic tattooing records sent from the mobile against production data, and keeps only
 * the records and remark values that pass. Mobile records are first grouped by BreedingEventId,
 * which serves as the farrowing id, and counted per group. Production farrowings, fertilizing
 * coverings, boars, sows, cross breeds, accepted tattooings, breeds and piglet mortalities are
 * then loaded in turn, each load guarded by the merged result still being successful.
 * Farrowing-level checks reject whole groups, record-level checks reject single records or clear
 * bad optional fields, and remark values survive only with an accepted record. Messages collect in
 * one StringBuilder that is written back to report.Comment at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Porc.Core.Mobility.SendToMobile;
using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Inputs;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
using Lanlavik.Porc.Core.Breeding.Inputs.Farrowings;
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Genetic;
using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Genetic;
using Lanlavik.Porc.Core.Genetic;
using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings;
using Lanlavik.Porc.Core.Mobility.Genetic;
using Lanlavik.Porc.Core.Mobility;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Genetic.Lists;
using ReceiveFromMobileInput = Lanlavik.Porc.Core.Mobility.ReceiveFromMobile;
using SendToMobileInput = Lanlavik.Porc.Core.Mobility.SendToMobile;
using System.ServiceModel;
using System.Dynamic;
using Lanlavik.Porc.Core.Genetic.Inputs;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding;
using MobileProductionUnitData = Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.MobileProductionUnitData;
using MobileProductionUnit = Lanlavik.Porc.Core.Mobility.SendToMobile.MobileProductionUnit;
using MobileTattooing = Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Genetic.MobileTattooing;
using MobileTattooingRemarkValue = Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Genetic.MobileTattooingRemarkValue;

namespace Lanlavik.Porc.Core.Mobility
{
	/// <summary>
	/// Implementation du service pour le Mobile Sync
	/// </summary>
	public partial class MobileSyncService : ServiceBase, IExternalMobileSyncServiceV1
	{
		#region Méthodes privées

		/// <summary>
		/// Contrôle la cohérence des données génétiques
		/// <b>En fonction des preferences de boucles vérifier</b> :
		///		- les evenements de boucles existent (en insemination)
		///		- Les races existent
		/// </summary>
		/// <param name="domainId">Identifiant du domaine.</param>
		/// <param name="smProductionUnitData">Informations génétiques remontées du Mobile suite à une synchronisation.</param>
		/// <param name="farmId">Identifiant de la ferme.</param>
		/// <param name="productionUnit">Unité de production renseignée dans la licence du Mobile.</param>
		/// <param name="preferenceLimit">Préférence "Limites".</param>
		/// <param name="preferenceInputFarm">Préférence de saisie de l'exploitation.</param>
		/// <param name="preferenceInputProductionUnit">Préférence de saisie de l'unité de production.</param>
		/// <param name="report">Rapport de traitement.</param>
		/// <returns>Le résultat métier.</returns>
		private static BusinessResult CheckGenetic(int domainId, MobileProductionUnitData smProductionUnitData,
			Guid farmId, MobileProductionUnit productionUnit,
			PreferenceLimit preferenceLimit, PreferenceInputFarm preferenceInputFarm,
			PreferenceInputProductionUnit preferenceInputProductionUnit, TreatmentReport report)
		{
			// Every data-access result is merged here, so the first failure turns IsSuccess false
			// and each later guarded step is skipped. The caller gets this merged result.
			BusinessResult baseResult = new BusinessResult();
			StringBuilder comments = new StringBuilder();
			// Starts from the report's current text, so messages from earlier steps are kept and
			// new ones are appended after them.
			comments.Append(report.Comment);
			// With no tattooings, nothing is loaded or checked. The report text is written back
			// unchanged and a fresh BusinessResult with nothing merged is returned.
			if (!smProductionUnitData.Tattooings.IsNullOrEmpty())
			{
				#region Initalizations

				// Sets keep the ids unique, so each farrowing, breed or mortality is requested
				// once even when many records share it.
				HashSet<Guid> insemEventIds = new HashSet<Guid>();
				HashSet<Guid> childBreedIds = new HashSet<Guid>();
				HashSet<Guid> pigletMortalityIds = new HashSet<Guid>();
				HashSet<Guid> sowIds = new HashSet<Guid>();

				// Portées envoyées dans le mobile.
				Dictionary<Guid, BreedingFarrowing> smFarrowings = new Dictionary<Guid, BreedingFarrowing>();

				// Bouchardes envoyées dans le mobile.
				Dictionary<Guid, List<MobileTattooing>> smTattooings = new Dictionary<Guid, List<MobileTattooing>>();

				// Portées de la préduction (en production).
				Dictionary<Guid, BreedingFarrowing> pcFarrowings = new Dictionary<Guid, BreedingFarrowing>();

				// Bouchardes de la production (en production).
				Dictionary<Guid, List<Tattooing>> pcTattooings = new Dictionary<Guid, List<Tattooing>>();

				// Saillies de la production (en production).
				Dictionary<Guid, BreedingCovering> pcCoverings = new Dictionary<Guid, BreedingCovering>();

				// Lignées.
				Dictionary<Guid, Breed> pcBreeds = new Dictionary<Guid, Breed>();

				// Combinaisons.
				List<CrossBreed> crossBreeds = new List<CrossBreed>();

				// Mâles de la production (en production).
				Dictionary<Guid, Breeder> pcCoveringBreeders = new Dictionary<Guid, Breeder>();

				// Truies de la production (en production).
				Dictionary<Guid, Breeder> pcSows = new Dictionary<Guid, Breeder>();

				// Mortinatotalités.
				Dictionary<Guid, PigletMortality> pcPigletMortalities = new Dictionary<Guid, PigletMortality>();

				#endregion

				#region Récupération des portées mise-bas envoyées dans le mobile

				// Records are grouped by BreedingEventId. The same key is later looked up in the
				// production farrowings, coverings and accepted tattooings, so it acts as the
				// farrowing id throughout.
				foreach (MobileTattooing smTattooing in smProductionUnitData.Tattooings)
				{
					// On collecte les Ids pour chargement des données
					insemEventIds.Add(smTattooing.BreedingEventId);
					// Only ids that are present are collected. Records without a child breed or
					// mortality add nothing to the loads below.
					if (smTattooing.ChildBreedId.HasValue)
						childBreedIds.Add(smTattooing.ChildBreedId.Value);
					if (smTattooing.PigletMortalityId.HasValue)
						pigletMortalityIds.Add(smTattooing.PigletMortalityId.Value);

					// On construit la portée au fur et à mesure pour comparaison technique avec la portée Prod
					if (!smFarrowings.ContainsKey(smTattooing.BreedingEventId))
						smFarrowings.Add(smTattooing.BreedingEventId, new BreedingFarrowing());
					// The mobile farrowing is only a counter holder. Each record adds one to
					// LivebornNumber, or to StillbornNumber when stillborn. For example, 10 records
					// with 2 stillborn give Liveborn 8 and Stillborn 2.
					BreedingFarrowing farrowing = smFarrowings[smTattooing.BreedingEventId];
					// The comparison with true makes a null IsStillborn count as liveborn.
					if (smTattooing.IsStillborn == true)
						farrowing.StillbornNumber++;
					else
						farrowing.LivebornNumber++;
					// Sex is counted apart from the stillborn flag, so a stillborn female still
					// adds to FemalesTattooingNumber. Any value other than Female counts as male.
					if (EnumHelper.GetValueOfEnum<Sex>(smTattooing.Sex) == Sex.Female)
						farrowing.FemalesTattooingNumber++;
					else
						farrowing.MalesTattooingNumber++;

					// Les bouchardes des portées pour vérifs ulterieures
					if (!smTattooings.ContainsKey(smTattooing.BreedingEventId))
						smTattooings.Add(smTattooing.BreedingEventId, new List<MobileTattooing>());
					// Arrival order is kept in each group, and the breed and cross-breed checks
					// read the group's first record as its representative.
					smTattooings[smTattooing.BreedingEventId].Add(smTattooing);
				}

				#endregion

				#region Chargement des portées en production

				// Production farrowings are loaded with the same event ids. A group whose id is
				// not returned is rejected in the first farrowing-level check.
				BusinessResult<List<BreedingFarrowing>> brcPcFarrowings = TattooingDal.LoadBreedingFarrowings(domainId, insemEventIds);
				baseResult.Merge(brcPcFarrowings);
				if (baseResult.IsSuccess)
				{
					foreach (BreedingFarrowing pcFarrowing in brcPcFarrowings.Value)
					{
						// Dictionary.Add throws if the load returns the same Id twice.
						pcFarrowings.Add(pcFarrowing.Id, pcFarrowing);
						// Sow ids are gathered here because each sow's breed gives the mother
						// breed for the cross-breed lookup.
						sowIds.Add(pcFarrowing.SowId);
					}
				}

				#endregion

				#region Chargement des saillies en production

				if (baseResult.IsSuccess)
				{
					// The returned dictionary is looked up by farrowing id in the cross-breed
					// check. A farrowing without an entry skips that check.
					BusinessResult<Dictionary<Guid, BreedingCovering>> brcPcCoverings
						= BreedingCoveringDal.LoadFertilizingCoverings(domainId, insemEventIds);
					baseResult.Merge(brcPcCoverings);
					if (baseResult.IsSuccess) pcCoverings = brcPcCoverings.Value;
				}

				#endregion

				#region Chargement des mâles en production

				if (baseResult.IsSuccess && !pcCoverings.IsNullOrEmpty())
				{
					// A covering can name up to four boars, and their ids are pooled and
					// deduplicated so each boar is loaded once.
					HashSet<Guid> pcCoveringBreederIds = new HashSet<Guid>();
					foreach (BreedingCovering pcCovering in pcCoverings.Values)
					{
						if (!pcCovering.BoarId1.IsNullOrEmpty()) pcCoveringBreederIds.Add(pcCovering.BoarId1.Value);
						if (!pcCovering.BoarId2.IsNullOrEmpty()) pcCoveringBreederIds.Add(pcCovering.BoarId2.Value);
						if (!pcCovering.BoarId3.IsNullOrEmpty()) pcCoveringBreederIds.Add(pcCovering.BoarId3.Value);
						if (!pcCovering.BoarId4.IsNullOrEmpty()) pcCoveringBreederIds.Add(pcCovering.BoarId4.Value);
					}
					if (!pcCoveringBreederIds.IsNullOrEmpty())
					{
						// Boars are loaded only to read their BreedId, which feeds the
						// father-breed derivation.
						BusinessResult<List<Breeder>> brcPcCoveringBreeders = BreederDAL.LoadBreeders(domainId, pcCoveringBreederIds);
						baseResult.Merge(brcPcCoveringBreeders);
						if (baseResult.IsSuccess)
						{
							foreach (Breeder pcCoveringBreeder in brcPcCoveringBreeders.Value)
							{
								pcCoveringBreeders.Add(pcCoveringBreeder.Id, pcCoveringBreeder);
							}
						}
					}
				}

				#endregion

				#region Chargement des truies en production

				if (baseResult.IsSuccess && !sowIds.IsNullOrEmpty())
				{
					// Sows are loaded only when at least one production farrowing was found,
					// because sowIds is filled from those farrowings.
					BusinessResult<List<Breeder>> brcPcSows = BreederDAL.LoadBreeders(domainId, sowIds);
					baseResult.Merge(brcPcSows);
					if (baseResult.IsSuccess)
					{
						foreach (Breeder pcSow in brcPcSows.Value)
						{
							pcSows.Add(pcSow.Id, pcSow);
						}
					}
				}

				#endregion

				#region Chargement des combinaisons en production

				if (baseResult.IsSuccess)
				{
					// Cross breeds are loaded for the licensed production unit as a whole, not per
					// farrowing.
					BusinessResult<List<CrossBreed>> brcCrossBreeds = CrossBreedDal.LoadCrossBreeds(domainId, productionUnit.Id, false);
					baseResult.Merge(brcCrossBreeds);
					if (baseResult.IsSuccess) crossBreeds = brcCrossBreeds.Value;
				}

				#endregion

				#region Chargement des bouchardes acceptées en production

				if (baseResult.IsSuccess)
				{
					BusinessResult<Dictionary<Guid, List<Tattooing>>> brcPcTattooings
						= TattooingDal.LoadTattooingFromFarrowings(domainId, insemEventIds, false);
					baseResult.Merge(brcPcTattooings);
					if (baseResult.IsSuccess) pcTattooings = brcPcTattooings.Value;
				}

				#endregion

				#region Chargement des lignées

				if (baseResult.IsSuccess && !childBreedIds.IsNullOrEmpty())
				{
					BusinessResult<List<Breed>> brcPcBreeds
						= BreedDal.LoadBreeds(domainId, childBreedIds, BreedPart.Group);
					baseResult.Merge(brcPcBreeds);
					if (baseResult.IsSuccess)
					{
						foreach (Breed pcBreed in brcPcBreeds.Value)
						{
							pcBreeds.Add(pcBreed.Id, pcBreed);
						}
					}
				}

				#endregion

				#region Chargement des mortinatoralités

				if (baseResult.IsSuccess && !pigletMortalityIds.IsNullOrEmpty())
				{
					// Mortalities are loaded only for the ids the mobile referenced. An unknown id
					// is cleared later, but the record is kept.
					BusinessResult<List<PigletMortality>> brcPcPigletMortalities = PigletMortalityDal.LoadPigletMortalities(domainId, pigletMortalityIds, PigletMortalityPart.Marker);
					baseResult.Merge(brcPcPigletMortalities);
					if (baseResult.IsSuccess)
					{
						foreach (PigletMortality brcPcPigletMortality in brcPcPigletMortalities.Value)
						{
							pcPigletMortalities.Add(brcPcPigletMortality.Id, brcPcPigletMortality);
						}
					}
				}

				#endregion

				#region Contrôles

				if (baseResult.IsSuccess)
				{
					// fTattooings holds the final accepted records, eartTaggingOkTattooings the
					// records whose group passed farrowing-level checks, and the two dictionaries
					// collect numbers for the duplicate checks.
					List<MobileTattooing> fTattooings = new List<MobileTattooing>();
					List<MobileTattooing> eartTaggingOkTattooings = new List<MobileTattooing>();
					Dictionary<Guid, string> specificNos = new Dictionary<Guid, string>();
					Dictionary<Guid, string> earTagNos = new Dictionary<Guid, string>();

					#region 1- Contrôles à l'échelle de la portée

					foreach (Guid farrowingId in smTattooings.Keys)
					{
						// isOk is per farrowing, and each check runs only while it is still true.
						// A rejected group therefore gets one kind of message, repeated once for
						// each of its records.
						bool isOk = true;
						List<MobileTattooing> tattooings = smTattooings[farrowingId];

						#region Normalement jamais vrai

						// Rejecting groups with no production farrowing lets the record-level
						// checks index pcFarrowings directly, because every record that reaches
						// them belongs to a found farrowing.
						if (!pcFarrowings.ContainsKey(farrowingId))
						{
							foreach (MobileTattooing tattooing in tattooings)
							{
								comments.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.TattooingFarrowingUnknown", tattooing.TattooingNo));
								isOk = false;
							}
						}

						#endregion

						#region Contrôle de la cohérence des informations de la portée

						// "Les bouchardes sont renouvelées ou vendues, la portée n'est pas cohérente avec la portée en production"
						if (isOk && pcTattooings.ContainsKey(farrowingId))
						{
							// One sold or renewed accepted tattooing in the production farrowing
							// is enough to reject every mobile record of that farrowing.
							if (pcTattooings[farrowingId].Any(item => item.IsSold || item.IsRenewal))
							{
								foreach (MobileTattooing tattooing in tattooings)
								{
									comments.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.TattooingFarrowingWithSoldOrRenewalTattooed", tattooing.TattooingNo));
									isOk = false;
								}
							}
						}
						// "Le nombre de vifs doit etre plus grand ou égal à celui de la prod"
						if (isOk && pcFarrowings.ContainsKey(farrowingId) && smFarrowings.ContainsKey(farrowingId) && pcFarrowings[farrowingId].LivebornNumber < smFarrowings[farrowingId].LivebornNumber)
						{
							// Reached when the mobile group holds more liveborn records than
							// production recorded. For example, production liveborn 9 against 10
							// non-stillborn mobile records gives 9 < 10, so the group is rejected.
							foreach (MobileTattooing tattooing in tattooings)
							{
								comments.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.TattooingFarrowingLivebornNumberError", tattooing.TattooingNo));
								isOk = false;
							}
						}
						// "Le nombre de mort-nés doit etre plus grand ou égal à celui de la prod"
						if (isOk && pcFarrowings.ContainsKey(farrowingId) && smFarrowings.ContainsKey(farrowingId) && pcFarrowings[farrowingId].StillbornNumber < smFarrowings[farrowingId].StillbornNumber)
						{
							// Same rule for stillborn records: production stillborn 1 against 2
							// stillborn mobile records rejects the group.
							foreach (MobileTattooing tattooing in tattooings)
							{
								comments.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.TattooingFarrowingStillbornNumberError", tattooing.TattooingNo));
								isOk = false;
							}
						}
						// Si pref de saisie des vifs F = vraie
						// "Le nombre de vifs F doit etre plus grand ou égal à celui en production"
						if (isOk && preferenceInputProductionUnit.IsInputFemaleLiveborn && pcFarrowings.ContainsKey(farrowingId) && smFarrowings.ContainsKey(farrowingId) && (pcFarrowings[farrowingId].FemaleLivebornNumber < smFarrowings[farrowingId].FemalesTattooingNumber))
						{
							// The female count compared here includes stillborn females. With
							// production FemaleLivebornNumber 4 and five female records, one of
							// them stillborn, 4 < 5 rejects the group.
							foreach (MobileTattooing tattooing in tattooings)
							{
								comments.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.TattooingFarrowingFemaleLivebornNumberError", tattooing.TattooingNo));
								isOk = false;
							}
						}
						// Si pref de saisie des vifs M = vraie
						// "Le nombre de vifs M doit etre plus grand ou égal à celui en production"
						if (isOk && preferenceInputProductionUnit.IsInputMaleLiveborn && pcFarrowings.ContainsKey(farrowingId) && smFarrowings.ContainsKey(farrowingId) && (pcFarrowings[farrowingId].MaleLivebornNumber < smFarrowings[farrowingId].MalesTattooingNumber))
						{
							// Runs only when male liveborn input is enabled. It mirrors the female
							// check, with every non-female record counted as male.
							foreach (MobileTattooing tattooing in tattooings)
							{
								comments.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.TattooingFarrowingMaleLivebornNumberError", tattooing.TattooingNo));
								isOk = false;
							}
						}

						#endregion

						#region Lignée

						// "Le code de la lignée est inconnu"
						if (isOk && !tattooings.IsNullOrEmpty() && !tattooings[0].ChildBreedId.IsNullOrEmpty() && !pcBreeds.ContainsKey(tattooings[0].ChildBreedId.Value))
						{
							// Only the first record's ChildBreedId is checked, so the whole group
							// is accepted or rejected on that one breed.
							foreach (MobileTattooing tattooing in tattooings)
							{
								comments.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.TattooingBreedUnknown", tattooing.TattooingNo));
								isOk = false;
							}
						}

						#endregion

						#region Combinaison

						// The cross-breed check is skipped when the preference allows tattooing
						// without a cross breed, when the first record has no child breed, or when
						// no fertilizing covering was found for the farrowing.
						if (isOk && !preferenceInputProductionUnit.IsTattooingWithoutCrossBreed && !tattooings.IsNullOrEmpty() && !tattooings[0].ChildBreedId.IsNullOrEmpty() && pcCoverings.ContainsKey(farrowingId))
						{
							// A boar's breed is used only if that boar was loaded. Otherwise its
							// slot stays null when the father breed is derived.
							BreedingCovering pcCovering = pcCoverings[farrowingId];
							Guid? pcc1 = null;
							Guid? pcc2 = null;
							Guid? pcc3 = null;
							Guid? pcb4 = null;
							if (!pcCovering.BoarId1.IsNullOrEmpty() && pcCoveringBreeders.ContainsKey(pcCovering.BoarId1.Value)) pcc1 = pcCoveringBreeders[pcCovering.BoarId1.Value].BreedId;
							if (!pcCovering.BoarId2.IsNullOrEmpty() && pcCoveringBreeders.ContainsKey(pcCovering.BoarId2.Value)) pcc2 = pcCoveringBreeders[pcCovering.BoarId2.Value].BreedId;
							if (!pcCovering.BoarId3.IsNullOrEmpty() && pcCoveringBreeders.ContainsKey(pcCovering.BoarId3.Value)) pcc3 = pcCoveringBreeders[pcCovering.BoarId3.Value].BreedId;
							if (!pcCovering.BoarId4.IsNullOrEmpty() && pcCoveringBreeders.ContainsKey(pcCovering.BoarId4.Value)) pcb4 = pcCoveringBreeders[pcCovering.BoarId4.Value].BreedId;
							// TattooingFarrowingRule derives one father breed from the covering's
							// BoarBreedId and the four boar breeds. If it yields none, the group
							// is rejected with the covering-without-breed message.
							Guid? coveringBreedId = TattooingFarrowingRule.GetFatherBreedId(pcCovering.BoarBreedId, pcc1, pcc2, pcc3, pcb4);
							if (!coveringBreedId.IsNullOrEmpty())
							{
								// "La lignée enfant est sélectionnée et ne correspond pas à la condition de l'accouplement ou pas de combinaison trouvée"
								CrossBreed crossBreed = crossBreeds.FirstOrDefault(item => item.ChildBreedId.IsEqual(tattooings[0].ChildBreedId)
																																&& item.FatherBreedId.IsEqual(coveringBreedId)
																																&& item.MotherBreedId.IsEqual(pcSows[pcFarrowings[farrowingId].SowId].BreedId));
								// The covering condition is checked only when a cross breed
								// matches the child, father and mother breeds. When none matches,
								// this block adds no message and isOk is unchanged.
								if (!crossBreed.IsNull())
								{
									if (!TattooingFarrowingRule.CheckChildBreedId(preferenceInputProductionUnit.IsTattooingWithoutCrossBreed, crossBreed.CoveringCondition, pcCovering.BoarBreedId, pcc1, pcc2, pcc3, pcb4).IsSuccess)
									{
										foreach (MobileTattooing tattooing in tattooings)
										{
											comments.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.TattooingCrossBreedCoveringConditionError", tattooing.TattooingNo));
										}
										// isOk is set once, after the loop, unlike the earlier
										// checks that set it inside the loop. The effect is the
										// same.
										isOk = false;
									}
								}
							}
							else {
								foreach (MobileTattooing tattooing in tattooings)
								{
									comments.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.TattooingCoveringWithoutBreedError", tattooing.TattooingNo));
								}
								isOk = false;
							}
						}

						#endregion

						// Si OK on ajoute les bouchardes a un lot pour controles suivants
						if (isOk)
							eartTaggingOkTattooings.AddRange(tattooings);
					}

					#endregion

					#region Chargement de toutes les bouchardes qui ont un identifiant non nul (identifiant remonté du mobile)

					// Stays empty if no group passed, so the duplicate-number check below finds
					// nothing in that case.
					List<Guid> existingTattooingIds = new List<Guid>();
					if (baseResult.IsSuccess && !eartTaggingOkTattooings.IsNullOrEmpty())
					{
						// Only records with an Id are sent, each wrapped as a Tattooing with its
						// Id, number and renewal flag. The returned ids mark records whose number
						// already exists.
						BusinessResult<List<Guid>> brcExistingTattooingIds = TattooingDal.ExistTattooingNos(domainId, farmId,
							eartTaggingOkTattooings.Where(item => !item.Id.IsNullOrEmpty()).
								Select((item, Tattooing) => new Tattooing() { Id = item.Id.Value, TattooingNo = item.TattooingNo, IsRenewal = item.IsRenewal.GetValueOrDefault() }));
						baseResult.Merge(brcExistingTattooingIds);
						if (baseResult.IsSuccess) existingTattooingIds = brcExistingTattooingIds.Value;
					}

					#endregion

					#region 2- Contrôles à l'échelle unitaire d'une boucharde
					// Records without an Id skip every check in this loop and are accepted as they
					// are.
					foreach (MobileTattooing smTattooing in eartTaggingOkTattooings)
					{
						bool isOk = true;
						if (!smTattooing.Id.IsNullOrEmpty()) // on controle uniquement les bouchardes mise bas, pour le controle des bouchardes  de synthèse, voir service de sync inseim
						{

							#region Date d'affectation de la mortinatoralité

							if (isOk && smTattooing.PigletMortalityDate.HasValue)
							{
								// A mortality date earlier than the farrowing date is cleared and
								// a message is added, but the record stays accepted.
								if (DateHelper.IsGreaterThan(pcFarrowings[smTattooing.BreedingEventId].FarrowingDate, smTattooing.PigletMortalityDate.Value))
								{
									comments.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.TattooingPigletMortalityDateInvalid", smTattooing.TattooingNo));
									smTattooing.PigletMortalityDate = null;
								}
							}

							#endregion

							#region Format du numéro de boucle

							// The number format is checked against the farm's identification kind,
							// the unit's site number and the production farrowing date.
							if (isOk && !TattooingRule.CheckTattooingNo(smTattooing.TattooingNo, preferenceInputFarm.IdentificationKind, productionUnit.SiteNumber, pcFarrowings[smTattooing.BreedingEventId].FarrowingDate.Value).IsSuccess)
							{
								comments.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.TattooingNoFormatError", smTattooing.TattooingNo));
								isOk = false;
							}

							#endregion

							#region Code boucle déjà existant

							// "Le code boucle existe déjà"
							if (isOk && existingTattooingIds.Contains(smTattooing.Id.Value))
							{
								// The Id comes from the set returned by ExistTattooingNos, so a
								// match means this record's number is already taken.
								comments.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.TattooingDoubleTattooingNo", smTattooing.TattooingNo));
								isOk = false;
							}

							#endregion

							#region Mort-né

							// "Le numéro de mortinatoralité est inconnu"
							if (isOk && !smTattooing.PigletMortalityId.IsNullOrEmpty() && !pcPigletMortalities.ContainsKey(smTattooing.PigletMortalityId.Value))
							{
								// An unknown mortality id is removed from the record, which is
								// still accepted.
								comments.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.TattooingPigletMortalityUnknown", smTattooing.TattooingNo));
								smTattooing.PigletMortalityId = null;
							}

							#endregion

							#region Mamelles

							if (isOk && (smTattooing.GoodTeatsNumber != null || smTattooing.BadTeatsNumber != null))
							{
								// Null counts are treated as 0. With limits 12 to 18, good 10 and
								// bad 1 give 11 < 12, so all six teat fields are cleared while the
								// record is kept.
								if ((smTattooing.GoodTeatsNumber.GetValueOrDefault() + smTattooing.BadTeatsNumber.GetValueOrDefault()) < preferenceLimit.TattooingTeatsNumberMin
									|| (smTattooing.GoodTeatsNumber.GetValueOrDefault() + smTattooing.BadTeatsNumber.GetValueOrDefault()) > preferenceLimit.TattooingTeatsNumberMax)
								{
									comments.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.TattooingTeatsNumberMaxInvalid", smTattooing.TattooingNo, preferenceLimit.TattooingTeatsNumberMin, preferenceLimit.TattooingTeatsNumberMax));
									smTattooing.GoodTeatsNumber = null;
									smTattooing.BadTeatsNumber = null;
									smTattooing.GoodLeftTeatsNumber = null;
									smTattooing.BadLeftTeatsNumber = null;

									smTattooing.GoodRightTeatsNumber = null;
									smTattooing.BadRightTeatsNumber = null;
								}
							}
							// Left and right counts are checked on their own. If the total check
							// above already cleared them, this condition is false.
							if (isOk && (smTattooing.GoodLeftTeatsNumber != null || smTattooing.BadLeftTeatsNumber != null
										 || smTattooing.GoodRightTeatsNumber != null || smTattooing.BadRightTeatsNumber != null))
							{
								// For example, left 7+0 and right 6+1 make 14, which lies within
								// 12 to 18, so nothing is cleared.
								if ((smTattooing.GoodLeftTeatsNumber.GetValueOrDefault() + smTattooing.BadLeftTeatsNumber.GetValueOrDefault() +
									 smTattooing.GoodRightTeatsNumber.GetValueOrDefault() + smTattooing.BadRightTeatsNumber.GetValueOrDefault()) < preferenceLimit.TattooingTeatsNumberMin
									|| (smTattooing.GoodLeftTeatsNumber.GetValueOrDefault() + smTattooing.BadLeftTeatsNumber.GetValueOrDefault() +
									 smTattooing.GoodRightTeatsNumber.GetValueOrDefault() + smTattooing.BadRightTeatsNumber.GetValueOrDefault()) > preferenceLimit.TattooingTeatsNumberMax)
								{
									comments.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.TattooingTeatsNumberMaxInvalid", smTattooing.TattooingNo, preferenceLimit.TattooingTeatsNumberMin, preferenceLimit.TattooingTeatsNumberMax));
									smTattooing.GoodTeatsNumber = null;
									smTattooing.BadTeatsNumber = null;
									smTattooing.GoodLeftTeatsNumber = null;
									smTattooing.BadLeftTeatsNumber = null;
									smTattooing.GoodRightTeatsNumber = null;
									smTattooing.BadRightTeatsNumber = null;
								}
							}

							#endregion

							#region Castration

							if (isOk && EnumHelper.GetValueOfEnum<Sex>(smTattooing.Sex) == Sex.Female)
							{
								// Females are forced to not castrated, whatever the mobile sent.
								smTattooing.IsCastrated = false;
							}

							#endregion

						}
						if (isOk)
						{
							// Records without an Id land here unchecked, but never enter the two
							// number dictionaries below.
							fTattooings.Add(smTattooing);

							// These dictionaries are keyed by Id.Value, so only records with an
							// Id are added. A duplicate Id would make Add throw.
							if (!smTattooing.Id.IsNullOrEmpty() && !string.IsNullOrEmpty(smTattooing.SpecificNo)) specificNos.Add(smTattooing.Id.Value, smTattooing.SpecificNo);
							if (!smTattooing.Id.IsNullOrEmpty() && !string.IsNullOrEmpty(smTattooing.EarTagNo)) earTagNos.Add(smTattooing.Id.Value, smTattooing.EarTagNo);
						}
					}

					// "Le code boucle ne doit déjà pas exister (Génétique et Médical confondus mais en tenant compte des renouvellements)"
					if (baseResult.IsSuccess && !specificNos.IsNullOrEmpty())
					{
						// Specific numbers are passed with the farm id, while ear tag numbers
						// below are passed with the production unit id. A failure from either
						// skips the remark stage and leaves the input lists unreplaced.
						baseResult.Merge(TattooingDal.UpdateDoubleSpecificNos(domainId, farmId, specificNos));
					}

					// "Le numéro d'oreille ne doit pas déjà exister sur la même UP (Génétique et Médical confondus mais en tenant compte des renouvellements)"
					if (baseResult.IsSuccess && !earTagNos.IsNullOrEmpty())
					{
						baseResult.Merge(TattooingDal.UpdateDoubleEarTagNos(domainId, productionUnit.Id, earTagNos));
					}
					#endregion


					if (baseResult.IsSuccess)
					{

						#region Marquage des valeurs de caractère

						// Remark values are filtered in two passes. The first keeps those whose
						// tattooing was accepted and collects remark ids to load. The second
						// checks each value against the loaded remarks.
						List<MobileTattooingRemarkValue> fTattooingRemarkValues = new List<MobileTattooingRemarkValue>();
						List<MobileTattooingRemarkValue> converterEligibleRemarkValues = new List<MobileTattooingRemarkValue>();
						HashSet<Guid> remarkIds = new HashSet<Guid>();
						foreach (MobileTattooingRemarkValue remarkValue in smProductionUnitData.TattooingRemarkValues)
						{
							bool isOk = true;

							// "La bouchoarde n'est plus selectionnée"
							if (isOk && !fTattooings.Any(item => item.Id.IsEqual(remarkValue.TattooingId)))
							{
								isOk = false;
							}
							if (isOk) remarkIds.Add(remarkValue.RemarkId);

							if (isOk) converterEligibleRemarkValues.Add(remarkValue);
						}

						List<MobileRemark> smRemarks = new List<MobileRemark>();
						List<MobileRemarkListValue> smRemarkListValues = new List<MobileRemarkListValue>();

						// Chargement des caractères
						if (baseResult.IsSuccess && !remarkIds.IsNullOrEmpty())
						{
							// The first argument is an empty list, and only the first entry of the
							// returned dictionary is used as the remark list.
							var brcSmRemarks = MobileSyncDal.LoadMobileRemarks(domainId, new List<Guid>(), remarkIds, false);
							baseResult.Merge(brcSmRemarks);
							if (baseResult.IsSuccess && !brcSmRemarks.Value.IsNullOrEmpty())
							{
								smRemarks = brcSmRemarks.Value.First().Value;
							}
						}

						// Chargement des valeurs de liste associées aux caractères
						if (baseResult.IsSuccess && !remarkIds.IsNullOrEmpty())
						{
							// As with the remarks, only the first entry of the returned dictionary
							// supplies the list values.
							var brcSmRemarkListValues = MobileSyncDal.LoadMobileRemarkListValues(domainId, remarkIds);
							baseResult.Merge(brcSmRemarkListValues);
							if (baseResult.IsSuccess && !brcSmRemarkListValues.Value.IsNullOrEmpty())
							{
								smRemarkListValues = brcSmRemarkListValues.Value.First().Value;
							}
						}

						foreach (MobileTattooingRemarkValue remarkValue in converterEligibleRemarkValues)
						{
							bool isOk = true;
							// The accepted record is looked up only to pass its number into
							// messages. If none is found, the value is kept without checking.
							MobileTattooing mobileTattooing = fTattooings.FirstOrDefault(item => item.Id.IsEqual(remarkValue.TattooingId));
							if (mobileTattooing != null)
							{
								// MobileGeneticRule receives the shared comments builder. A false
								// Value drops only this remark value, while a failed result also
								// fails the whole method.
								var brcIsOk = MobileGeneticRule.CheckTattooingRemarkValues(remarkValue, mobileTattooing.TattooingNo, smRemarks, smRemarkListValues, comments);
								baseResult.Merge(brcIsOk);
								if (baseResult.IsSuccess && !brcIsOk.Value) isOk = false;
							}
							if (isOk) fTattooingRemarkValues.Add(remarkValue);
						}
						#endregion
						if (baseResult.IsSuccess)
						{
							// The lists are replaced only on full success. Clearing of dates,
							// mortality ids, teat counts and castration was done on the original
							// record objects, so those changes stay even when this assignment is
							// skipped.
							smProductionUnitData.Tattooings = fTattooings;
							smProductionUnitData.TattooingRemarkValues = fTattooingRemarkValues;
						}
					}
				}
				#endregion
			}

			// Runs on every path, including no tattooings and failed loads, so the report always
			// ends with the accumulated text.
			report.Comment = comments.ToString().ToCharArray();
			return baseResult;
		}

		#endregion
	}
}
