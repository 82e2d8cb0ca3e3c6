using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Genetic.Lists.InputCrossBreed;
using Lanlavik.Porc.Core.Genetic.Preferences;

namespace Lanlavik.Porc.Core.Genetic.Lists
{
	/// <summary>
	/// UI module for list of crossBreeds.
	/// </summary>
	public class InputCrossBreedModule : POInputListModule<CrossBreed, CrossBreedView>
	{
		#region Fields

		/// <summary>
		/// Gets or sets the production unit id.
		/// </summary>
		/// <value>The production unit id.</value>
		public static Guid ProductionUnitId { get; set; }
	
		#region RepositoryUseProperty

		/// <summary>
		/// Repository use command property.
		/// </summary>
		public static readonly ViewCommandProperty<InputCrossBreedModule> RepositoryUseCommandProperty = new ViewCommandProperty<InputCrossBreedModule>(
			"RepositoryUseCommand",
			RepositoryUseCommandProperty_Execute);

		/// <summary>
		/// Gets the repository use command.
		/// </summary>
		/// <value>The repository use command.</value>
		public ViewCommand RepositoryUseCommand 
		{
		  get { return GetValue(RepositoryUseCommandProperty); }
		}

		/// <summary>
		/// Handles the repository command execution
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">A <see cref="ViewCommandPropertyEventArgs`1"/> that contains the event data.</param>
		private static void RepositoryUseCommandProperty_Execute (object sender, ViewCommandExecutedEventArgs<InputCrossBreedModule> e)
		{
			// The lookup's Initialize handler is static and reads this static value, so it has to
			// be stored before the dialog opens.
			ProductionUnitId = e.EntityView.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault();
			// Pending edits are saved first; if that save does not succeed, the lookup is not
			// shown at all.
			if (e.EntityView.Manager.SaveExecutedDefault(sender))
			{
				LookupHelper uiLookup = LookupHelper.CreateHelper(e.EntityView);
				uiLookup.KindId = "RepositoryCrossBreedLookup";
				uiLookup.SelectedKeys = new List<RepositoryConceptEntityKey>();
				// This hooks the handler that preselects the last repository used by this
				// production unit when the lookup opens.
				LookupRepositoryCrossBreedModule.LookupEvents[uiLookup].Initialize += InputCrossBreedModule_Initialize;
				uiLookup.IsMultiSelection = true;
				if (uiLookup.ShowDialog() == Lanlavik.Windows.DialogResult.Ok && uiLookup.SelectedKeys.Count > 0)
				{
					List<CrossBreed> localCrossBreedInserted = new List<CrossBreed>();
					List<RepositoryCrossBreed> notAddedCrossBreed = new List<RepositoryCrossBreed>();
					Dictionary<Guid, RepositoryConceptEntityKey> crossBreedIdByRepositoryCrossbreed = new Dictionary<Guid, RepositoryConceptEntityKey>();
					// Breed links are loaded only for the repository of the first selected key.
					// Every later key in the loop uses this same dictionary, which maps a
					// repository breed to the local breed ids linked to it.
					BusinessResult<Dictionary<RepositoryConceptEntityKey, List<Guid>>> repositoryBreedBreedLnksResult = ServiceProviderHelper<IBreedService>.Instance.LoadRepositoryBreedBreedLinks(((RepositoryConceptEntityKey) uiLookup.SelectedKeys [0]).RepositoryId, e.EntityView.CurrentNavigationContext.FarmId.GetValueOrDefault());
					if(repositoryBreedBreedLnksResult.IsSuccess)
					{
						
						// on parcourt les repository crossbreed ainsi que leur conceptKey associé
						foreach (RepositoryConceptEntityKey key in uiLookup.SelectedKeys)
						{
							// This is reset for each selected key. It becomes true only when an
							// existing matching crossbreed already holds this exact key as a
							// locked link.
							Boolean haveLockedConceptKey = false;

							// A failed or empty load is reported through CheckBusinessResult, and
							// that key is then skipped without being added to the rejected list.
							BusinessResult<RepositoryCrossBreed> loadRepositoryCrossBreedResult = e.EntityView.InstanceFor<RepositoryCrossBreedDataProvider>().LoadEntity(key, e.EntityView.CurrentNavigationContext.FarmId.GetValueOrDefault());
							e.EntityView.CheckBusinessResult(loadRepositoryCrossBreedResult);
							if (loadRepositoryCrossBreedResult.IsSuccess && loadRepositoryCrossBreedResult.Value != null)
							{
								// on recupere le repository
								RepositoryCrossBreed repositoryCrossBreed = loadRepositoryCrossBreedResult.Value;

								// on recherche dans les crossbreed de l'unité le repository savant
								IEnumerable<CrossBreedView> currentCrossBreed = e.EntityView.CurrentItems.Where(item => 
								 	repositoryCrossBreed.ChildBreedId.Equals(item.ChildBreedId) &&
									repositoryCrossBreed.FatherBreedId.Equals(item.FatherBreedId) &&
									repositoryCrossBreed.MotherBreedId.Equals(item.MotherBreedId) &&
									(!repositoryCrossBreed.FemalesTattooing || item.FemalesTattooing.GetValueOrDefault()) &&
									(!repositoryCrossBreed.MalesTattooing || item.MalesTattooing.GetValueOrDefault()));
								
								// si on le trouve, on recupere le concept key
								if(!currentCrossBreed.IsNullOrEmpty())
								{
									// The loop stops at the first matching crossbreed whose link
									// for this key is locked.
									foreach(CrossBreedView cs in currentCrossBreed)
									{
										if(cs.RepositoryConceptLinks.Links.FirstOrDefault( entity => 
												entity.Key.HasValue &&
												entity.Key.Equals(key) &&
												entity.IsLocked.GetValueOrDefault()) != null)
										{
											//Si on ne peut pas le modifier, on le passe
											haveLockedConceptKey = true;
											break;
										}
									}

									//Si toutes les genetiques sur l'ue le contiennent on pass a la suivante
									if(!haveLockedConceptKey)
									{
										// on l'ajoute dans la notAddedRep
										notAddedCrossBreed.Add(repositoryCrossBreed);
										// A match exists but none of the matches locks this key,
										// so the key is reported as rejected. When a locked match
										// exists, the key is skipped silently and nothing is
										// created.
										continue;
									}
								}
								// autrement
								else
								{
									// The new crossbreed's breed ids come from the link
									// dictionary. An id is left empty when the dictionary gives no
									// single local breed for that repository breed.
									CrossBreed crossBreed = CrossBreedRule.CreateCrossBreed(repositoryCrossBreed, repositoryBreedBreedLnksResult.Value, BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IdentificationKind, BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IsInputSpecificNo);

									// On stocke les ids des lignées qui vont etre ajoutées
									// Pour récupérer pour chaque crossBreed la ConceptKey associé
									crossBreedIdByRepositoryCrossbreed.Add(crossBreed.Id, repositoryCrossBreed.Key);

									// Si au moins l'une des lignées n'est pas trouvée, on doit chercher pour chaque lignée les lignées manquantes dans le stock
									if(crossBreed.ChildBreedId.IsNullOrEmpty() || crossBreed.FatherBreedId.IsNullOrEmpty() || crossBreed.MotherBreedId.IsNullOrEmpty())
									{
										// Liste pour stocker les ID des lignées à ajouter
										List<RepositoryConceptEntityKey> childNotFoundBreedIds = new List<RepositoryConceptEntityKey>();

										// Vérification pour chaque lignée si elle n'est pas trouvée
										if(crossBreed.ChildBreedId.IsNullOrEmpty())
										{
											// The repository breed is already linked, yet no id
											// was resolved for it. The crossbreed is rejected here
											// rather than creating the breed a second time.
											if(repositoryBreedBreedLnksResult.Value.ContainsKey(repositoryCrossBreed.ChildRepositoryBreedId))
											{
												notAddedCrossBreed.Add(repositoryCrossBreed);
												// This continue moves to the next selected key, so
												// the father and mother checks below are not reached
												// for this one.
												continue;
											}
											else
											{
												// Child, father and mother can point to the same
												// repository breed. The Contains check keeps that
												// breed from being requested twice.
												if(!childNotFoundBreedIds.Contains(repositoryCrossBreed.ChildRepositoryBreedId))
												{
													childNotFoundBreedIds.Add(repositoryCrossBreed.ChildRepositoryBreedId);
												}
											}
										}

										// Same rule as for the child: an already linked but
										// unresolved father rejects the crossbreed.
										if(crossBreed.FatherBreedId.IsNullOrEmpty())
										{
											if(repositoryBreedBreedLnksResult.Value.ContainsKey(repositoryCrossBreed.FatherRepositoryBreedId))
											{
												notAddedCrossBreed.Add(repositoryCrossBreed);
												continue;
											}
											else
											{
												if(!childNotFoundBreedIds.Contains(repositoryCrossBreed.FatherRepositoryBreedId))
												{
													childNotFoundBreedIds.Add(repositoryCrossBreed.FatherRepositoryBreedId);
												}
											}
										}
										
										// Same rule for the mother.
										if(crossBreed.MotherBreedId.IsNullOrEmpty())
										{
											if(repositoryBreedBreedLnksResult.Value.ContainsKey(repositoryCrossBreed.MotherRepositoryBreedId))
											{
												notAddedCrossBreed.Add(repositoryCrossBreed);
												continue;
											}
											else
											{
												if(!childNotFoundBreedIds.Contains(repositoryCrossBreed.MotherRepositoryBreedId))
												{
													childNotFoundBreedIds.Add(repositoryCrossBreed.MotherRepositoryBreedId);
												}
											}
										}
	
										// Si on a bien des lignées a ajouter	
										if(!childNotFoundBreedIds.IsNullOrEmpty())
										{
											// On ajoute les lignées
											BusinessResult<Dictionary<RepositoryConceptEntityKey, List<Guid>>> addRepositoryBreedsResult = ServiceProviderHelper<IBreedService>.Instance.AddRepositoryBreeds(e.EntityView.CurrentNavigationContext.FarmId.Value, childNotFoundBreedIds);

											// When this call succeeds, repositoryBreedBreedLnksResult
											// is replaced by its result. Every later key in the loop
											// then reads this new dictionary instead of the one
											// loaded before the loop.
											if(!addRepositoryBreedsResult.IsSuccess)
											{
												notAddedCrossBreed.Add(repositoryCrossBreed);
												continue;
											}
											repositoryBreedBreedLnksResult = addRepositoryBreedsResult;

											//Si il n'y a qu'une lignées ayant ce code, on mappe la lignée demandée avec celle créée
											if(crossBreed.ChildBreedId.IsNullOrEmpty() && repositoryBreedBreedLnksResult.Value.ContainsKey(repositoryCrossBreed.ChildRepositoryBreedId) && repositoryBreedBreedLnksResult.Value[repositoryCrossBreed.ChildRepositoryBreedId].Count == 1)
											{
												crossBreed.ChildBreedId = repositoryBreedBreedLnksResult.Value[repositoryCrossBreed.ChildRepositoryBreedId][0];
											}

											if(crossBreed.FatherBreedId.IsNullOrEmpty() && repositoryBreedBreedLnksResult.Value.ContainsKey(repositoryCrossBreed.FatherRepositoryBreedId) && repositoryBreedBreedLnksResult.Value[repositoryCrossBreed.FatherRepositoryBreedId].Count == 1)
											{
												crossBreed.FatherBreedId = repositoryBreedBreedLnksResult.Value[repositoryCrossBreed.FatherRepositoryBreedId][0];
											}

											if(crossBreed.MotherBreedId.IsNullOrEmpty() && repositoryBreedBreedLnksResult.Value.ContainsKey(repositoryCrossBreed.MotherRepositoryBreedId) && repositoryBreedBreedLnksResult.Value[repositoryCrossBreed.MotherRepositoryBreedId].Count == 1)
											{
												crossBreed.MotherBreedId = repositoryBreedBreedLnksResult.Value[repositoryCrossBreed.MotherRepositoryBreedId][0];
											} 
										}
									}

									// on va chercher les repositories de l'unité de production
									BusinessResult<List<Repository>> repositoryResult = e.EntityView.InstanceFor<RepositoryProductionUnitDataProvider>().LoadRepositories(e.EntityView.CurrentNavigationContext.FarmGroupId.Value, e.EntityView.CurrentNavigationContext.FarmId.Value, e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, RepositoryKind.Input);
									// on garde les links
									crossBreed.RepositoryConceptLinks = RepositoryConceptLinksView.GetEmptyRepositoryConceptLinks(repositoryResult.Value);

									//on récupére le repository à utiliser.
									// on met en lecture seul le repository associé
									if(repositoryResult.IsSuccess)
									{
										// The link for the repository the crossbreed was imported
										// from is locked to the selected key, so a later import
										// recognises it as already present.
										RepositoryConceptLink repositoryLink = crossBreed.RepositoryConceptLinks.Links.Where(link => link.RepositoryId.IsEqual(key.RepositoryId)).FirstOrDefault();
										if (repositoryLink != null)
										{
											repositoryLink.IsLocked = true;
											repositoryLink.Key = key;
											List<RepositoryConceptEntityKey> linked = new List<RepositoryConceptEntityKey>();
											linked.Add (key);

											// The selected key is seeded into the processed list,
											// so the recursion through inner links never comes
											// back to it.
											e.EntityView.UpdateLinkedRepositories (crossBreed, repositoryCrossBreed.InnerLinks, linked, key.RepositoryId);
										}
									}
		
									// si la crossbreed est valide
									if(CrossBreedRule.CheckCrossBreed(crossBreed, BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IdentificationKind, BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IsInputSpecificNo).IsSuccess)
									{
										// on l'ajoute dans la liste des lignées qu'on va ajouter en ligne
										localCrossBreedInserted.Add(crossBreed);
									}
									// autrement
									else
									{
										// on l'ajoute dans la notAddedRep
										notAddedCrossBreed.Add(repositoryCrossBreed);
									}
								}
							}
						}
					}
#region ADD TO SERVER

					// on ajoute les croisements
					if (localCrossBreedInserted.Count > 0)
					{
						// When this call fails, Value holds the crossbreeds that could not be
						// inserted. Those are moved from the inserted list to the rejected list.
						BusinessResult<List<CrossBreed>> insertResult = ServiceProviderHelper<ICrossBreedService>.Instance.AddCrossBreeds (UserContext.Current.Specification.Id, e.EntityView.CurrentNavigationContext.FarmId.Value, e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, localCrossBreedInserted);

						// on recupere la liste des insertionsKo 
						if (!insertResult.IsSuccess && !(insertResult.Value.IsNullOrEmpty ())) 
						{
							foreach (CrossBreed crossBreed in insertResult.Value) 
							{
								// Only crossbreeds created during this import have an entry in
								// this map.
								if (crossBreedIdByRepositoryCrossbreed.ContainsKey (crossBreed.Id)) 
								{
									BusinessResult<RepositoryCrossBreed> loadResult = e.EntityView.InstanceFor<RepositoryCrossBreedDataProvider>().LoadEntity(crossBreedIdByRepositoryCrossbreed [crossBreed.Id], e.EntityView.CurrentNavigationContext.FarmId.GetValueOrDefault ());
									if(loadResult.IsSuccess&&loadResult.Value != null)
									{
										// on l'ajout dans les repo non ajoute
										notAddedCrossBreed.Add (loadResult.Value);
									}
								}

								// on le supprime de la localCrossBreed inserted
								localCrossBreedInserted.RemoveAll (item => item.Id.IsEqual (crossBreed.Id));
							}
						}

						//on preload les entity pour plus de performance pour les lookups
						e.EntityView.InstanceFor<BreedDataProvider>().PreloadAsync (e.EntityView.CurrentNavigationContext.FarmId.Value);
						// The crossbreed cache is reloaded after insertion, and the repository
						// crossbreed cache is cleared so later lookups see the new links.
						e.EntityView.InstanceFor<CrossBreedDataProvider>().LoadCrossBreeds (e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, true);
						e.EntityView.InstanceFor<RepositoryCrossBreedDataProvider>().ClearCache();

					}
#endregion
					// The warning has three shapes. One rejection names its three breed codes. Two
					// to five rejections get one line each between a header and a footer. Six or
					// more show only the count, for example "7".
					string errorMsg = string.Empty;
					// si on a des notAddeds, on affiche un warning
					if (notAddedCrossBreed.Count > 0)
					{
						BusinessResult businessResult;
						if (notAddedCrossBreed.Count == 1)
						{
							// Each breed code is loaded one by one from the repository breed
							// provider, so one rejection costs three loads.
							errorMsg = ApplicationResources.Instance.GetString ("Core.Genetic.Lists.InputCrossBreedForm.NotAddedRepositoryOne", e.EntityView.InstanceFor<RepositoryBreedDataProvider>().LoadEntity(notAddedCrossBreed [0].ChildRepositoryBreedId).Value.Code, e.EntityView.InstanceFor<RepositoryBreedDataProvider>().LoadEntity(notAddedCrossBreed [0].FatherRepositoryBreedId).Value.Code, e.EntityView.InstanceFor<RepositoryBreedDataProvider>().LoadEntity(notAddedCrossBreed [0].MotherRepositoryBreedId).Value.Code);
						}
						else if (notAddedCrossBreed.Count <= 5)
						{
							errorMsg = ApplicationResources.Instance.GetString ("Core.Genetic.Lists.InputCrossBreedForm.NotAddedRepository1") + "\r\n";
							foreach (RepositoryCrossBreed repositoryGenetic in notAddedCrossBreed)
							{
								errorMsg += "\t- " + ApplicationResources.Instance.GetString ("Core.Genetic.Lists.InputCrossBreedForm.NotAddedRepository3", e.EntityView.InstanceFor<RepositoryBreedDataProvider>().LoadEntity(repositoryGenetic.ChildRepositoryBreedId).Value.Code, e.EntityView.InstanceFor<RepositoryBreedDataProvider>().LoadEntity(repositoryGenetic.FatherRepositoryBreedId).Value.Code, e.EntityView.InstanceFor<RepositoryBreedDataProvider>().LoadEntity(repositoryGenetic.MotherRepositoryBreedId).Value.Code) + "\r\n";
							}
							errorMsg += ApplicationResources.Instance.GetString ("Core.Genetic.Lists.InputCrossBreedForm.NotAddedRepository2");
						}
						else
						{
							errorMsg = ApplicationResources.Instance.GetString ("Core.Genetic.Lists.InputCrossBreedForm.NotAddedRepositoryMore", notAddedCrossBreed.Count);
						}
						businessResult = new BusinessResult ();
						// The warning is raised as a business warning. The crossbreeds that were
						// inserted are still added below.
						businessResult.AddWarning (BusinessErrorKindsCore.RepositoryConceptRejected, errorMsg);
						e.EntityView.CheckBusinessResult (businessResult);

					}

					//on ajoute les croisements insérés aux entités
					e.EntityView.CurrentEntities.AddRange (localCrossBreedInserted);

					//on rafraichit les items en cours
					e.EntityView.CurrentItems.Refresh ();
					e.EntityView.CurrentItems.MoveCurrentToFirst ();
				}
			}
		}

		/// <summary>
		/// Gets the repository parameters when show the crossbreed repository lookup.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">Extra parameters.</param>
		private static void InputCrossBreedModule_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryCrossBreedParams> e)
		{
			// This runs when the lookup opens and reads the static ProductionUnitId set just
			// before the dialog. An empty result leaves the lookup's default repository unchanged.
			BusinessResult<Guid> result = ServiceProviderHelper<ICrossBreedService>.Instance.LoadLastRepository (ProductionUnitId);
			if (result.IsSuccess && !result.Value.IsNullOrEmpty ()) 
			{
				e.Params.RepositoryId = result.Value;
			}
		}

		/// <summary>
		/// Updates the linked repositories.
		/// </summary>
		/// <param name="crossBreed">Cross breed.</param>
		/// <param name="innerLinks">Inner links.</param>
		/// <param name="linked">Linked.</param>
		/// <param name="repositoryId">Repository identifier.</param>
		private void UpdateLinkedRepositories (CrossBreed crossBreed, List<RepositoryConceptEntityKey> innerLinks, List<RepositoryConceptEntityKey> linked, Guid repositoryId)
		{
			// Only inner links whose repository appears once in the list are kept. For example, A
			// in repository 1, B in repository 1 and C in repository 2 keep only C, because
			// repository 1 is ambiguous.
			IEnumerable<RepositoryConceptEntityKey> innerLinksToLink = innerLinks.Where(innerLink => !innerLinks.Exists(link => ((!link.Id.IsEqual(innerLink.Id)) && link.RepositoryId.IsEqual(innerLink.RepositoryId))));

			if (innerLinksToLink.IsEmpty())
			{
				return;
			}
			
			foreach (RepositoryConceptEntityKey linkedKey in innerLinksToLink)
			{
				// si le conceptkey lié n'est pas traité
				if (!linked.Contains(linkedKey))
				{
					// on ajoute le conceptkey a la liste des conceptkey traité
					linked.Add(linkedKey);
					
					// on cherche la bonne concept key dans la liste des concepts key du sauvage
					RepositoryConceptLink link = crossBreed.RepositoryConceptLinks.Links.FirstOrDefault(link_ => link_.RepositoryId.IsEqual(linkedKey.RepositoryId));

					// The source repository keeps its locked key. Links to the other repositories
					// are filled in but left unlocked, so the user can still change them.
					if (link != null && !link.RepositoryId.IsEqual(repositoryId))
					{
						link.IsLocked = false;
						link.Key = linkedKey;

						// on recupere le repositoryBreed
						BusinessResult<RepositoryBreed> repoBreedResult = InstanceFor<RepositoryBreedDataProvider>().LoadEntity(linkedKey);
						
						CheckBusinessResult(repoBreedResult);

						// on appelle la methode pour mettre a jour les innerLinks
						if(repoBreedResult.IsSuccess && repoBreedResult != null)
						{
							// The recursion follows the inner links of the linked repository
							// breed, which can reach keys in further repositories.
							UpdateLinkedRepositories(crossBreed, repoBreedResult.Value.InnerLinks, linked, repositoryId);
						}
					}
				}
			}
		}

		#endregion
		#region RightType

		/// <summary>
		/// Gets the right type of the repository use.
		/// </summary>
		/// <value>The right type of the repository use.</value>
		[DependOn("ProductionUnitChanged")]
		public RightType RepositoryUseRightType
		{
			// The import command is shown only when at least one input repository of the
			// production unit holds crossbreeds.
			get { return RightTypeHelper.VisibilityToRightType(ExistRepository); }
		}

		/// <summary>
		/// Gets the value that indicate if it exist a repository with Crossbreeds.
		/// </summary>
		/// <value><c>true</c> if exist repository with crossbreed; otherwise, <c>false</c>.</value>
		public bool ExistRepository
		{
			get
			{
				bool repoWithcrossbreed = false;
				// Each read of this property calls the data providers again, so it is not cached.
				BusinessResult<List<Repository>> repositoryResult = this.InstanceFor<RepositoryProductionUnitDataProvider>().LoadRepositories(this.CurrentNavigationContext.FarmGroupId.Value, this.CurrentNavigationContext.FarmId.Value, this.CurrentNavigationContext.ProductionUnitId.Value, RepositoryKind.Input);

				if (CheckBusinessResult(repositoryResult) && !repositoryResult.Value.IsNullOrEmpty())
				{
					foreach(Repository rep in repositoryResult.Value)
					{
						BusinessResult<IEnumerable<RepositoryCrossBreed>> repositoryCrossBreedResult = this.InstanceFor<RepositoryCrossBreedDataProvider>().GetEntities(new RepositoryCrossBreedParams { RepositoryId = rep.Id });

						// A failed load stops the search and leaves the result false.
						if(!CheckBusinessResult(repositoryCrossBreedResult))
						{
							break;
						}

						if(!repositoryCrossBreedResult.Value.IsNullOrEmpty())
						{
							repoWithcrossbreed = true;
							break;
						}
					}
				}
				return repoWithcrossbreed;
			}
		}

		/// <summary>
		/// Gets the preference genetic.
		/// </summary>
		/// <value>The preference genetic.</value>
		public PreferenceGeneticProductionUnit PreferenceGeneticProductionUnit
		{
			get
			{
				// A default preference object is returned when none is stored, so callers never
				// see null.
				PreferenceGeneticProductionUnit preferenceGenetic = new PreferenceGeneticContext().GetPreferenceGeneticProductionUnit(CurrentNavigationContext.ProductionUnitId.Value);
				if (preferenceGenetic != null)
				{
					return preferenceGenetic;
				}
				else
				{
					return new PreferenceGeneticProductionUnit();
				}
			}
		}
		
		/// <summary>
		/// Gets the right type of the site.
		/// </summary>
		/// <value>The right type of the site.</value>
		public RightType SiteRightType
		{
			// Without several breeding production units, the site is always read-only.
			get { return CurrentNavigationContext.HasManyBreedingProductionUnit ? RightTypeHelper.ReadOnlyToRightType(true) : RightType.ReadOnly; }
		}
	
		/// <summary>
		/// Gets the right type of the tattooing new year increment.
		/// </summary>
		/// <value>The right type of the tattooing new year increment.</value>
		[DependOn ("CurrentItems.CurrentItem.TattooingKind")]
		public RightType TattooingNewYearIncrementRightType
		{
			get 
			{
				// The year-increment field is editable only for the FRExport identification kind
				// when the current item uses YearIncrement tattooing.
				if ( BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IdentificationKind == IdentificationKind.FRExport && 
					this.CurrentItems.CurrentItem != null &&
					this.CurrentItems.CurrentItem.TattooingKind == TattooingKind.YearIncrement)
				{
					return RightType.AllowModifyMandatoryWithoutDiscreetness;
				}
				else
				{
					return RightType.ReadOnly;
				}
			}
		}

		/// <summary>
		/// Gets the type of the specific no right.
		/// </summary>
		/// <value>The type of the specific no right.</value>
		public static RightType SpecificNoRightType
		{
			// Specific-number fields are editable only when the farm preference enables specific
			// numbers.
			get { return BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IsInputSpecificNo ? RightType.AllowModifyMandatoryWithoutDiscreetness : RightType.ReadOnly; }
		}

		#endregion
		#region Methods

		/// <summary>
		/// Gets the first tattooing label.
		/// </summary>
		/// <value>The first tattooing label.</value>
		public static string FirstTattooingLabel
		{
			get 
			{
				// Every identification kind other than FRExport uses the export label text.
				if(BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IdentificationKind != IdentificationKind.FRExport)
				{
					return ApplicationResources.Instance.GetString ("Core.Genetic.Lists.InputCrossBreedForm.FirstTattooingExport");	
				}
				return ApplicationResources.Instance.GetString ("Core.Genetic.Lists.InputCrossBreedForm.FirstTattooingFR");	
			}
		}

		/// <summary>
		/// Gets the last tattooing label.
		/// </summary>
		/// <value>The last tattooing label.</value>
		public static string LastTattooingLabel
		{
			get 
			{
				if(BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IdentificationKind != IdentificationKind.FRExport)
				{
					return ApplicationResources.Instance.GetString ("Core.Genetic.Lists.InputCrossBreedForm.LastTattooingExport");	
				}
				return ApplicationResources.Instance.GetString ("Core.Genetic.Lists.InputCrossBreedForm.LastTattooingFR");	
			}
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="InputCrossBreedModule"/> class.
		/// </summary>
		public InputCrossBreedModule() :
			this(UIListModuleOptions.ItemSaveMode, POModuleOptions.EnableNavigation)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Lanlavik.Porc.Core.Genetic.Lists.InputCrossBreedModule"/> class.
		/// </summary>
		/// <param name="moduleOptions">Module options.</param>
		public InputCrossBreedModule(params UIModuleOption[] moduleOptions) :
			base(moduleOptions)
		{
		}

		/// <see cref="UIModule.OnInitialized"/>
		public override void OnInitialized ()
		{
			// The handlers are attached before base initialisation, so they are in place when the
			// list starts loading and creating items.
			CrossBreedView.CrossBreedViewInstance.SetDefaultValues += CrossBreedViewInstance_SetDefaultValues;
			CrossBreedView.CrossBreedViewInstance.Initialized += CrossBreedViewInstance_Initialized;
			CrossBreedView.CrossBreedViewInstance.Validating += CrossBreedViewInstance_Validating;
			
			CrossBreedView.FirstTattooingProperty.Changed += FirstTattooingProperty_Changed;
			CrossBreedView.LastTattooingProperty.Changed += LastTattooingProperty_Changed;
			CrossBreedView.FirstSpecificNumberProperty.Changed += FirstSpecificNumberProperty_Changed;
			CrossBreedView.LastSpecificNumberProperty.Changed += LastSpecificNumberProperty_Changed;
			this.InstanceFor<UINotifier<UINotifierAddedEventArgs<Breed>>>(UINotifierDescriptions.BreedAddedUINotifierDescription).Notified+=AddBreed_Notified;
			
			base.OnInitialized ();
		}

		void AddBreed_Notified (object sender, UINotifierAddedEventArgs<Breed> e)
		{
			// This handles a breed created from one of the parent-breed fields. The field that
			// triggered the creation receives the new breed id, after BeginEdit has been called on
			// the current item.
			if(this.CurrentItems.CurrentItem != null)
			{
				if( e.PropertyCaller == CrossBreedView.ChildBreedIdProperty )
				{
					this.CurrentItems.CurrentItem.BeginEdit();
					this.CurrentItems.CurrentItem.ChildBreedId = e.Value.Id;
				}
				else if( e.PropertyCaller == CrossBreedView.FatherBreedIdProperty )
				{
					this.CurrentItems.CurrentItem.BeginEdit();
					this.CurrentItems.CurrentItem.FatherBreedId = e.Value.Id;
				}
				else if( e.PropertyCaller == CrossBreedView.MotherBreedIdProperty )
				{
					this.CurrentItems.CurrentItem.BeginEdit();
					this.CurrentItems.CurrentItem.MotherBreedId = e.Value.Id;
				}
			}
		}

		/// <summary>
		/// Handles the validating event of CrossBreedViewInstance.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EntityInstancePropertyValidatingEventArgs`2"/> instance containing the event data.</param>
		private void CrossBreedViewInstance_Validating (object sender, EntityInstancePropertyValidatingEventArgs<CrossBreed, CrossBreedView> e )
		{
			BusinessResult businessResult = new BusinessResult ();
			// On intégre le masque sans les caractéristiques en % et convertit en minuscule.
			if(e.EntityView.TattooingKind != TattooingKind.Own && e.EntityView.Mask != null)
			{
				// The visible mask is converted to its stored form. With Own tattooing, or when no
				// mask is entered, the stored mask is cleared.
				e.EntityView.TattooingMask = CrossBreedRule.VisualIncrementMaskToBaseIncrementMask (e.EntityView.Mask);
			}
			else
			{
				e.EntityView.TattooingMask = null;
			}

			if(BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IsInputSpecificNo)
			{
				if(e.EntityView.SpecificTattooingKind != TattooingKind.Own && e.EntityView.SpecificMask != null)
				{
					e.EntityView.SpecificNumberMask = CrossBreedRule.VisualIncrementMaskToBaseIncrementMask (e.EntityView.SpecificMask);
				}
				else
				{
					e.EntityView.SpecificNumberMask = null;
				}
			}
			else
			{
				// When specific numbers are disabled, all specific-number fields are cleared, so
				// values left over from earlier edits are not saved.
				e.EntityView.SpecificTattooingKind = default (TattooingKind?);
				e.EntityView.SpecificNumberMask = null;
				e.EntityView.FirstSpecificNumber = null;
				e.EntityView.LastSpecificNumber = null;
			}

			BusinessResult localBusinessResult;
			localBusinessResult = CrossBreedRule.CheckCrossBreed(e.EntityView.UpdatingEntity, BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IdentificationKind, BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IsInputSpecificNo);
			
			if(!localBusinessResult.IsSuccess)
			{
				// Ajout des messages
				foreach (BusinessViolation currentLocalBusinessViolation in localBusinessResult.AllViolations ())
				{
					if(currentLocalBusinessViolation.PropertyName == "TattooingMask")
					{
						// Rule violations name the stored mask properties. They are moved to the
						// visible Mask and SpecificMask fields so the error shows on the control
						// the user edits.
						businessResult.EntitiesRef [((EditableAdapterBase<CrossBreed>)CurrentItems.CurrentItem).UpdatingEntity].PropertiesRef ["Mask"].Violations.Add (currentLocalBusinessViolation);
					}
					else if(currentLocalBusinessViolation.PropertyName == "SpecificNumberMask")
					{
						businessResult.EntitiesRef [((EditableAdapterBase<CrossBreed>)CurrentItems.CurrentItem).UpdatingEntity].PropertiesRef ["SpecificMask"].Violations.Add (currentLocalBusinessViolation);
					}
					else
					{
						businessResult.EntitiesRef [((EditableAdapterBase<CrossBreed>)CurrentItems.CurrentItem).UpdatingEntity].PropertiesRef [currentLocalBusinessViolation.PropertyName].Violations.Add (currentLocalBusinessViolation);
					}
				}
			}

			// On vérifie si aucun croisement (et inversion mâle/femelle) ne correspond dans la liste (en ajoutant le nouveau croisement si il a été modifié).
			if (businessResult.IsSuccess)
			{
				BusinessResult<IEnumerable<Breed>> breedsListResult = InstanceFor<BreedDataProvider>().LoadBreeds ();
				if(breedsListResult.IsSuccess && breedsListResult.Value != null)
				{
					businessResult.Merge(CrossBreedRule.CheckCrossBreedUnicity (((EditableAdapterBase<CrossBreed>)e.EntityView).UpdatingEntity, CurrentEntities, breedsListResult.Value.ToList ()));
				} 
			}
			CheckBusinessResult (businessResult);
		}

		/// <summary>
		/// Handles the property changed event of <see cref="CrossBreedView.FirstTattooingProperty"/>.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
		private void FirstTattooingProperty_Changed (object sender, UpdatablePropertyChangedEventArgs<CrossBreed, CrossBreedView, string> e)
		{
			// A mask is derived only when both bounds are present and have the same length. The ??
			// operator keeps the previous mask when no mask can be derived.
			if (!e.CurrentValue.IsNullOrEmpty () && !e.EntityView.LastTattooing.IsNullOrEmpty () && e.CurrentValue.Length == e.EntityView.LastTattooing.Length)
			{
				e.EntityView.Mask = CrossBreedRule.CreatingIncrementationMethod (e.CurrentValue, e.EntityView.LastTattooing, !PreferenceGeneticProductionUnit.IsInputTattooingMaskIncrementOrder) ?? e.EntityView.Mask;
			}
		}

		/// <summary>
		/// Handles the property changed event of <see cref="CrossBreedView.LastTattooingProperty"/>.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
		private void LastTattooingProperty_Changed (object sender, UpdatablePropertyChangedEventArgs<CrossBreed, CrossBreedView, string> e)
		{
			// Same rule as above, triggered from the last bound.
			if (!e.EntityView.FirstTattooing.IsNullOrEmpty () && !e.CurrentValue.IsNullOrEmpty () && e.CurrentValue.Length == e.EntityView.FirstTattooing.Length)
			{
				e.EntityView.Mask = CrossBreedRule.CreatingIncrementationMethod (e.EntityView.FirstTattooing, e.CurrentValue, !PreferenceGeneticProductionUnit.IsInputTattooingMaskIncrementOrder) ?? e.EntityView.Mask;
			}
		}

		/// <summary>
		/// Handles the property changed event of <see cref="CrossBreedView.FirstSpecificNumberProperty"/>.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
		private void FirstSpecificNumberProperty_Changed (object sender, UpdatablePropertyChangedEventArgs<CrossBreed, CrossBreedView, string> e)
		{
			// Same rule for specific numbers, which also follow the tattooing increment-order
			// preference.
			if (!e.CurrentValue.IsNullOrEmpty () && !e.EntityView.LastSpecificNumber.IsNullOrEmpty () && e.CurrentValue.Length == e.EntityView.LastSpecificNumber.Length)
			{
				e.EntityView.SpecificMask = CrossBreedRule.CreatingIncrementationMethod (e.CurrentValue, e.EntityView.LastSpecificNumber, !PreferenceGeneticProductionUnit.IsInputTattooingMaskIncrementOrder) ?? e.EntityView.SpecificMask;
			}
		}

		/// <summary>
		/// Handles the property changed event of <see cref="CrossBreedView.LastSpecificNumberProperty"/>.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
		private void LastSpecificNumberProperty_Changed (object sender, UpdatablePropertyChangedEventArgs<CrossBreed, CrossBreedView, string> e)
		{
			// Same rule, triggered from the last specific number.
			if (!e.EntityView.FirstSpecificNumber.IsNullOrEmpty () && !e.CurrentValue.IsNullOrEmpty () && e.CurrentValue.Length == e.EntityView.FirstSpecificNumber.Length)
			{
				e.EntityView.SpecificMask = CrossBreedRule.CreatingIncrementationMethod (e.EntityView.FirstSpecificNumber, e.CurrentValue, !PreferenceGeneticProductionUnit.IsInputTattooingMaskIncrementOrder) ?? e.EntityView.SpecificMask;
			}
		}

		/// <see cref="Lanlavik.Porc.Core.Common.Modules.POListModule{TEntity, TEntityView}.Load()"/>
		protected override BusinessResult<IList<CrossBreed>> Load ()
		{
			BusinessResult<IList<CrossBreed>> businessResult = new BusinessResult<IList<CrossBreed>>();
			BusinessResult<IEnumerable<CrossBreed>> CrossBreedResult = InstanceFor<CrossBreedDataProvider>().LoadCrossBreeds (this.CurrentNavigationContext.ProductionUnitId.Value, true);
			businessResult.Merge (CrossBreedResult);

			if(businessResult.IsSuccess)
			{
				// Links are completed with the production unit's input repositories. This happens
				// only after both loads succeed.
				BusinessResult<List<Repository>> repositoryResult = InstanceFor<RepositoryProductionUnitDataProvider>().LoadRepositories (this.CurrentNavigationContext.FarmGroupId.Value, this.CurrentNavigationContext.FarmId.Value, this.CurrentNavigationContext.ProductionUnitId.Value, RepositoryKind.Input);
				businessResult.Merge (repositoryResult);

				if(businessResult.IsSuccess)
				{
					foreach(CrossBreed crossBreed in CrossBreedResult.Value)
					{
						RepositoryConceptLinksView.CompleteRepositoryConceptLinks (repositoryResult.Value, crossBreed.RepositoryConceptLinks);
					}
				}

			}

			// Value is assigned even when a load failed, so the result can carry violations
			// together with the loaded list.
			businessResult.Value = CrossBreedResult.Value != null ? CrossBreedResult.Value.ToList () : null;

			return businessResult;
		}

		
		/// <summary>
		/// Handles the set default values event of CrossBreedViewInstance.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EntityInstancePropertySetDefaultValuesEventArgs`2"/> instance containing the event data.</param>
		private void CrossBreedViewInstance_SetDefaultValues (object sender, EntityInstancePropertySetDefaultValuesEventArgs<CrossBreed, CrossBreedView> e )
		{
			if (!e.EntityView.TattooingMask.IsNullOrEmpty ())
			{
				// On intégre le masque sans les caractéristiques en % et convertit en minuscule.
				e.EntityView.Mask = CrossBreedRule.BaseIncrementMaskToVisualIncrementMask (e.EntityView.TattooingMask, !PreferenceGeneticProductionUnit.IsInputTattooingMaskIncrementOrder);
			}
			if (!e.EntityView.SpecificNumberMask.IsNullOrEmpty ())
			{
				// On intégre le masque sans les caractéristiques en % et convertit en minuscule.
				e.EntityView.SpecificMask = CrossBreedRule.BaseIncrementMaskToVisualIncrementMask (e.EntityView.SpecificNumberMask, !PreferenceGeneticProductionUnit.IsInputTattooingMaskIncrementOrder);
			}
		}

		/// <summary>
		/// Handles the initialized event of CrossBreedViewInstance.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EntityInstancePropertyInitializedEventArgs`2"/> instance containing the event data.</param>
		private void CrossBreedViewInstance_Initialized (object sender, EntityInstancePropertyInitializedEventArgs<CrossBreed, CrossBreedView> e )
		{
			if (!e.EntityView.TattooingMask.IsNullOrEmpty ())
			{
				// On intégre le masque sans les caractéristiques en % et convertit en minuscule.
				e.EntityView.Mask = CrossBreedRule.BaseIncrementMaskToVisualIncrementMask (e.EntityView.TattooingMask, !PreferenceGeneticProductionUnit.IsInputTattooingMaskIncrementOrder);
			}
			if (!e.EntityView.SpecificNumberMask.IsNullOrEmpty ())
			{
				// On intégre le masque sans les caractéristiques en % et convertit en minuscule.
				e.EntityView.SpecificMask = CrossBreedRule.BaseIncrementMaskToVisualIncrementMask (e.EntityView.SpecificNumberMask, !PreferenceGeneticProductionUnit.IsInputTattooingMaskIncrementOrder);
			}
		}

		/// <see cref="Lanlavik.Porc.Core.Common.Modules.POListModule{TEntity, TEntityView}.Add(TEntity)"/>
		protected override BusinessResult Add (CrossBreed entity)
		{
			BusinessResult businessResult = ServiceProviderHelper<ICrossBreedService>.Instance.AddCrossBreed (UserContext.Current.Specification.Id, this.CurrentNavigationContext.FarmId.Value, this.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault (), entity);
			if (businessResult.IsSuccess)
			{
				// The cache is updated only after the server accepts the entity, so the cache
				// never holds a crossbreed the server rejected.
				this.InstanceFor<CrossBreedDataProvider>().UpdateToCache (this.CurrentNavigationContext.ProductionUnitId.Value, new List<CrossBreed> {entity});
			}
			return businessResult;
		}

		/// <see cref="Lanlavik.Porc.Core.Common.Modules.POListModule{TEntity, TEntityView}.Update(TEntity)"/>
		protected override BusinessResult Update (CrossBreed entity)
		{
			BusinessResult businessResult = ServiceProviderHelper<ICrossBreedService>.Instance.UpdateCrossBreed (UserContext.Current.Specification.Id, this.CurrentNavigationContext.FarmId.Value, this.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault (), entity);
			if (businessResult.IsSuccess)
			{
				this.InstanceFor<CrossBreedDataProvider>().UpdateToCache (this.CurrentNavigationContext.ProductionUnitId.Value, new List<CrossBreed> {entity});
			}
			return businessResult;
		}

		/// <see cref="Lanlavik.Porc.Core.Common.Modules.POInputListModule{TEntity, TEntityView}.Delete(IList{TEntity})"/>
		protected override BusinessResult<IList<CrossBreed>> Delete (IList<CrossBreed> entities)
		{
			BusinessResult<IList<CrossBreed>> businessResult = new BusinessResult<IList<CrossBreed>> ();
			// The id query is enumerated twice: once for the service call and once for the cache
			// update.
			IEnumerable<Guid> id = entities.Select (entity => entity.Id);
			BusinessResult deleteResult = ServiceProviderHelper<ICrossBreedService>.Instance.DeleteCrossBreeds (id.ToList ());
			businessResult.Merge(deleteResult);
			
			if (businessResult.IsSuccess)
			{
				// Entries are removed from the cache only after the server confirms the deletion.
				this.InstanceFor<CrossBreedDataProvider>().DeleteToCache (this.CurrentNavigationContext.ProductionUnitId.Value, id.ToList ());
			}
			return businessResult;
		}
		
		#endregion
		#endregion
	}
}
