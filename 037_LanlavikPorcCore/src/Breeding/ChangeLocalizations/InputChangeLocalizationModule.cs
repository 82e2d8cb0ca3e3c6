using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.ChangeLocalizations.InputChangeLocalization;
using Lanlavik.Porc.Core.Breeding.Controls;
using Lanlavik.Porc.Core.Breeding.Inputs;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Breeding.SowsGroups.InputSowsGroup;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Localization = Lanlavik.Porc.Core.Common.Localizations.Localization;

namespace Lanlavik.Porc.Core.Breeding.ChangeLocalizations
{
	/// <summary>
	/// Représente le module d'affectation d'un emplacement chez les truies saisies.
	/// </summary>
	public class InputChangeLocalizationModule : POInputListModule<ChangeLocalization, ChangeLocalizationView, LocalizationNavigationManager>
	{
		#region Constants
		private static readonly State _changeRegisterNo = new State("ChangeRegisterNo");
		public static readonly State PreLoadState = new State("PreLoad");
		#endregion

		#region Fields
		public static readonly ViewCommandProperty<InputChangeLocalizationModule> DefaultValueCommandProperty =
			new ViewCommandProperty<InputChangeLocalizationModule>("DefaultValueCommand", DefaultValueCommandProperty_Execute);
		public static readonly ViewCommandProperty<InputChangeLocalizationModule> ShowSowCareerSheetPreviewCommandProperty =
			new ViewCommandProperty<InputChangeLocalizationModule>("ShowSowCareerSheetPreviewCommand", ShowSowCareerSheetPreviewCommandProperty_Execute); 
		public static readonly ViewCommandProperty<InputChangeLocalizationModule> SowsSelectionCommandProperty =
			new ViewCommandProperty<InputChangeLocalizationModule>("SowsSelectionCommand", SowsSelectionCommandProperty_Execute);
		#endregion

		#region Constructors
		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="InputChangeLocalizationModule"/>.
		/// </summary>
		public InputChangeLocalizationModule()
			: base(POModuleOptions.EnableNavigation)
		{
			// Evénements des descriptions de propriétés
			ChangeLocalizationView.NewLocalizationIdProperty.Changing += NewLocalizationIdProperty_Changing;
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// NewLocalizationIdProperty_Changing
		/// </summary>
		/// <param name="sender">Le sender</param>
		/// <param name="e">L'argument de l'évènnement</param>
		private void NewLocalizationIdProperty_Changing(object sender,
			UpdatablePropertyChangingEventArgs<ChangeLocalization, ChangeLocalizationView, Guid?> e)
		{
			// On ne doit pas être en train d'y changer le numéro d'identification
			if (States.IsActive(_changeRegisterNo) == false)
			{
				// Et si l'emplacement à affecter est occupé, on vérifie que celui qui l'occupe déjà n'a pas déjà une
				// désaffectation dans la liste. Si c'est le cas, on peut lui affecter cet emplacement.
				if (e.ProposedValue != null)
				{
					BusinessResult result = new BusinessResult();
					String noIdentification = String.Empty;
					Boolean isCheckNumberLocaSow = false;

					// On recherche l'emplacement à affecter
					// On ne fait pas la recherche dans la liste des emplacements, sinon on aura peut-être
					// pas tous les emplacements (partie emplacements libre compatible, ...)
					BusinessResult<Localization> localizationResult =
						InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(e.ProposedValue.Value);
					result.Merge(localizationResult);

					if (localizationResult != null && localizationResult.IsSuccess)
					{
						// The occupancy check applies only to places with a PlaceNumber of exactly
						// 1. Places with room for several sows are accepted without a prompt.
						if (localizationResult.Value.PlaceNumber == 1)
						{
							// On recherche s'il existe une truie occupant déjà l'emplacement
							BusinessResult<List<ProductionUnitBreeder>> productionUnitResult =
								ServiceProviderHelper<ILocalizationService>.Instance.GetLocalizationUniquePlace(e.ProposedValue.Value);
							result.Merge(productionUnitResult);
							if (result.IsSuccess)
							{
								// On recherche dans la liste des changements d'emplacement s'il existe déjà une recopie de l'emplacement
								List<ChangeLocalizationView> identicalNewLocalization = CurrentItems
									.Where(item => item.IsReadOnly == false && !GuidHelper.IsNullOrEmpty(item.NewLocalizationId)
										&& GuidHelper.IsEqual(item.NewLocalizationId, e.ProposedValue)).ToList();
								// Another editable row may already target this place; its sow's
								// register number is shown in the confirmation first, ahead of the
								// occupant reported by the service.
								if (!EnumerableHelper.IsNullOrEmpty(identicalNewLocalization))
								{
									noIdentification = identicalNewLocalization[0].Sow.RegisterNo;
								}
								// Si on a un résultat
								if (productionUnitResult.IsSuccess && !EnumerableHelper.IsNullOrEmpty(productionUnitResult.Value))
								{
									// On recherche si l'emplacement est occupé par une autre truie que celle que l'on traite
									if (productionUnitResult.Value.Exists(item => !GuidHelper.IsEqual(item.Id, e.EntityView.SowId)) ||
										productionUnitResult.Value.Count > 1)
									{
										isCheckNumberLocaSow = true;
										if (StringHelper.IsNullOrEmpty(noIdentification))
										{
											noIdentification = productionUnitResult.Value[0].RegisterNo;
										}
									}
								}

								// Il y a déjà une truie affectée à l'emplacement
								if (!StringHelper.IsNullOrEmpty(noIdentification))
								{
									if (Lanlavik.Windows.DialogBox.Confirm(ApplicationResources.Instance.GetString("Core.Common.Localizations.Messages.ConfirmLocalizationOccupied",
											LocalizationFullPathCode(e.ProposedValue.Value), noIdentification)) != MessageBoxResult.OK)
									{
										// Declining the confirmation adds an error to the change
										// result, so the proposed value is refused and the row
										// keeps its previous target.
										e.BusinessResult.AddError(BusinessErrorKindsCore.Localization.LocalizationOccupied,
											"Core.Common.Localizations.Messages.LocalizationOccupied", noIdentification);
									}
									else
									{
										// On vide les emplacements des descriptions des changements
										if ((identicalNewLocalization != null) && identicalNewLocalization.Any())
										{
											foreach (ChangeLocalizationView clView in identicalNewLocalization)
											{
												clView.SetValueWithoutEdit(ChangeLocalizationView.NewLocalizationIdProperty, null);
											}
										}

										// On réinitialise les emplacements des truies
										if (isCheckNumberLocaSow)
										{
											// The occupants are freed through the service only
											// when the occupation came from the service result. A
											// clash that exists only inside the list needs no
											// call.
											BusinessResult checkResult = ServiceProviderHelper<IBreederService>.Instance.SetFreeSowsLocalization(e.ProposedValue.Value);
											result.Merge(checkResult);
										}
									}
								}
							}

							// Load and service failures are reported on the row even when no
							// prompt was shown. If the place failed to load or is not a single
							// place, nothing is reported.
							e.EntityView.CheckBusinessResult(result);
						}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Récupère le libellé de l'emplacement.
		/// </summary>
		/// <param name="localizationId">L'identifiant de l'emplacement.</param>
		/// <returns>Le libellé de l'emplacement.</returns>
		private String LocalizationFullPathCode(Guid localizationId)
		{
			BusinessResult<String> fullPathCodeResult =
				InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(localizationId);
			CheckBusinessResult(fullPathCodeResult);

			// Returns null when the lookup fails. The error has already been reported on the
			// module, and the confirmation message is still shown with a null path.
			return fullPathCodeResult.IsSuccess ? ((String)fullPathCodeResult.Value) : null;
		}

		/// <summary>
		/// Cette méthode permet d'initialisier l'instance du module.
		/// </summary>
		public override void OnInitialized()
		{
			base.OnInitialized();

			// On ajoute le traitement des valeurs par défaut
			ChangeLocalizationView.ChangeLocalizationViewInstance.SetDefaultValues += ChangeLocalizationViewInstance_SetDefaultValues;

			// Initialise les variables utilisé
			ChangeLocalizationView.SowIdProperty.Changing += SowIdProperty_Changing;
			ChangeLocalizationView.SowIdProperty.Changed += SowIdProperty_Changed;
			// The defaults object must exist before OpenDefaultValue, because the dialog and the
			// handlers subscribed above read it.
			InputDefaultValue = new DefaultValueChangeLocalization();

			// On affiche la fenêtre de valeur par défaut
			CheckBusinessResult(OpenDefaultValue(this));
		}

		/// <summary>
		/// Cette méthode permet d'ouvrir le formulaire des valeurs par défaut.
		/// </summary>
		/// <param name="module">Le module sur lequel on applique les valeurs par défaut.</param>
		/// <returns>Un objet businessResult</returns>
		private static BusinessResult OpenDefaultValue(InputChangeLocalizationModule module)
		{
			BusinessResult result = new BusinessResult();

			// Affiche la fenêtre des valeurs par défaut
			using (InputDefaultValueChangeLocalizationForm defaultValueChangeLocalizationForm = new InputDefaultValueChangeLocalizationForm(module))
			{
				defaultValueChangeLocalizationForm.ShowDialog(DialogHostButton.OKCancel);
			}

			// Comme on annule le Executed dans la boite de dialogue il faut le refaire ici pour ne pas avoir d'état dégradé
			// Le Solve s'occupera de nettoyer la pile des Executed
			module.Manager.CancelExecutedDefault(module);

			// Attention : Si l'utilisateur fini ses valeurs par défaut sans affecter un emplacement, nous ajoutons une ligne en création, pour éviter un plantage.
			if (module.CurrentItems.Count == 0)
			{
				// La ligne est créée mais aucune affection, l'utilisateur pourras affecter un emplacement par la suite.
				module.CurrentItems.AddDispatched();
			}
			return result;
		}

		/// <summary>
		/// Méthode permettant de gérer la modification d'un numéro d'identification
		/// </summary>
		/// <param name="sender">Le sender</param>
		/// <param name="e">L'argument de l'évènnement</param>
		private void SowIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ChangeLocalization, ChangeLocalizationView, Guid> e)
		{
			if (!GuidHelper.IsNullOrEmpty(e.CurrentValue))
			{
				// On récupère l'emplacement de la truie
				e.EntityView.OldLocalizationId = e.EntityView.Sow.LocalizationId;

				// on sert d'un ordre pour indiquer que l'on modifie le NoIdentification et que l'on a peut être besoin de rafraichir l'emplacement à affecter
				States.Include(_changeRegisterNo);
				// On affecte l'emplacement à la truie. Attention à la valeur : si on a une valeur on prend notre sélection
				// sinon on prend ce qu'il y a dans l'emplacement actuel de la truie (et si l'emplacement actuel est nul, alors on fait rien !)
				if (!GuidHelper.IsNullOrEmpty(InputDefaultValue.LocalizationId))
				{
					e.EntityView.NewLocalizationId = InputDefaultValue.LocalizationId;
				}
				else if (InputDefaultValue.NoLocalization)
				{
					e.EntityView.NewLocalizationId = null;
				}
				else
				{
					e.EntityView.NewLocalizationId = e.EntityView.Sow.LocalizationId;
				}
				// This line is not in a finally block. If an exception is raised above, the state
				// stays active.
				States.Exclude(_changeRegisterNo);
			}
		}

		/// <summary>
		/// Méthode permettant de gérer la modification d'un numéro d'identification
		/// </summary>
		/// <param name="sender">Le sender</param>
		/// <param name="e">L'argument de l'évènnement</param>
		private void SowIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ChangeLocalization, ChangeLocalizationView, Guid> e)
		{
			// Test pas vide et on vérifie l'Unicity de la truie
			if (!GuidHelper.IsNullOrEmpty(e.ProposedValue))
			{
				// On converti en tableau la liste des entités en cours de traitement mis à jour
				List<ChangeLocalization> entities = CurrentItems.Select(view => view.UpdatingEntity).ToList();
				// On réalise un contrôle de l'unicité de la truie avec rajout de la truie actuelle en cours de modification
				e.EntityView.CheckBusinessResult(ChangeLocalizationRule.CheckUnicityChangeLocalization(e.ProposedValue, entities));
			}
		}

		/// <summary>
		/// Cette méthode permet d'intialiser les valeurs par défaut pour l'emplacement.
		/// </summary>
		/// <param name="sender">L'instance qui génère l'évènement.</param>
		/// <param name="e">Les arguments de l'evenement.</param>
		private void ChangeLocalizationViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ChangeLocalization, ChangeLocalizationView> e)
		{
			// Sa valeur par défaut est le choix opéré par l'utilisateur.
			if (InputDefaultValue.LocalizationId != null)
			{
				e.NewEntity.NewLocalizationId = InputDefaultValue.LocalizationId;
			}
		}

		/// <summary>
		/// Cette procédure est appelée lorsque le contexte de navigation change.
		/// </summary>
		protected override void OnNavigationContextChanged()
		{
			// On réinitialise les valeurs par défaut
			InputDefaultValue = new DefaultValueChangeLocalization();
		}

		/// <summary>
		/// Récupère ou définit les valeurs par défaut du formulaire de changement d'emplacement
		/// </summary>
		public DefaultValueChangeLocalization InputDefaultValue { get; set; }

		/// <summary>
		/// Récupère la commande d'affichage de la fenêtre des valeurs par défaut.
		/// </summary>
		/// <remarks>
		/// A utiliser uniquement pour le lancement de fenêtre depuis le bouton de barre d'outils.
		/// </remarks>
		public ViewCommand DefaultValueCommand
		{
			get { return GetValue(DefaultValueCommandProperty); }
		}

		/// <summary>
		/// DefaultValueCommandProperty_Execute
		/// </summary>
		/// <param name="sender">Le sender</param>
		/// <param name="e">L'argument de l'évènnement</param>
		private static void DefaultValueCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputChangeLocalizationModule> e)
		{
			// Sauvegarde l'état si nécessaire
			if (e.EntityView.Manager.SaveExecutedDefault(sender))
			{
				// Appel la fenêtre des valeurs par défaut car la première est automatiquement ouverte à l'initialisation cf.OnInitialized
				e.EntityView.CheckBusinessResult(OpenDefaultValue(e.EntityView));
			}
		}

		/// <summary>
		/// Récupère la commande d'affichage de la fenêtre de preview de la fiche des truies.
		/// </summary>
		public ViewCommand ShowSowCareerSheetPreviewCommand
		{
			get { return (ViewCommand)GetValue(ShowSowCareerSheetPreviewCommandProperty); }
		}

		/// <summary>
		/// ShowSowCareerSheetPreviewCommandProperty_Execute
		/// </summary>
		/// <param name="sender">Le sender</param>
		/// <param name="e">L'argument de l'évènnement</param>
		private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputChangeLocalizationModule> e)
		{
			if (!EnumerableHelper.IsNullOrEmpty(e.EntityView.CurrentItems))
			{
				// Rows without a loaded sow are skipped. No preview is shown when none of the
				// selected rows has a sow.
				if (e.EntityView.CurrentItems.SelectedItems.Any(item => item.Sow != null))
				{
					e.EntityView.CheckBusinessResult(BreedingReportManager.ShowPreview(ReportFunctionalityId.SowCareerSheet,
						e.EntityView.CurrentItems.SelectedItems.Where(item => item.Sow != null).Select(item => (item.Sow.Id)).ToList(),
						null, true, false, null));
				}
			}
		}

		/// <summary>
		/// Récupère la commande pour sélectionner les truies qui vont être affectées d'un emplacement.
		/// </summary>
		/// <remarks>
		/// A utiliser uniquement pour le lancement de fenêtre depuis le bouton de barre d'outils.
		/// </remarks>
		public ViewCommand SowsSelectionCommand
		{
			get { return GetValue(SowsSelectionCommandProperty); }
		}

		/// <summary>
		/// SowsSelectionCommandProperty_Execute
		/// </summary>
		/// <param name="sender">Le sender</param>
		/// <param name="e">L'argument de l'évènnement</param>
		private static void SowsSelectionCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputChangeLocalizationModule> e)
		{
			// A wait status is shown before the lookup and shown again once the selection is
			// confirmed, because loading the selected sows may take time.
			Wait.ShowWaitStatus();

			// Sauvegarde l'état si nécessaire
			if (e.EntityView.Manager.SaveExecutedDefault(sender))
			{
				// On instancie la recherche
				LookupHelper lookup = LookupHelper.CreateHelper(e.EntityView);

				lookup.KindId = "SowOtherSelectionLookup";
				UILookupModuleBase<LookupSowsOtherSelectionModule, SowsGroupBreeder, SowsGroupBreederView, Guid, SowFilter, SowFilterView>
					.LookupEvents[lookup].Initialize += e.EntityView.LookupSowSelection_Initialize;
				lookup.SelectedKeys = new List<Guid>();
				lookup.IsMultiSelection = true;

				// Affichage le lookup
				if (lookup.ShowDialog() == DialogResult.OK && lookup.SelectedKeys.Count > 0)
				{
					Wait.ShowWaitStatus();

					BusinessResult result = new BusinessResult();
					List<ChangeLocalization> addedChangeLocalizations = new List<ChangeLocalization>();

					// Récupération des identifiants des truies schématiques
					ChangeLocalizationSowDataProvider localizationSowDataProvider = e.EntityView.InstanceFor<ChangeLocalizationSowDataProvider>(
						ChangeLocalizationSowDataProvider.Description);
					BusinessResult<List<ChangeLocalizationSow>> sowsDetailsResult =
						localizationSowDataProvider.LoadSows(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, (List<Guid>)lookup.SelectedKeys);
					result.Merge(sowsDetailsResult);
					if (result.IsSuccess)
					{
						// Récupération du premier élément du tri en cours
						SortDescription firstSortDescription = e.EntityView.CurrentItems.SortDescriptions.FirstOrDefault(item => item.PropertyName == "RegisterNoForSort");
						Int32 kindOfErrorPosition = 0;
						String kindOfErrorTruieName = String.Empty;
						String errorsMessage = ApplicationResources.Instance.GetString("Core.Breeding.ChangeLocalizations.Errors.NotAddedSow1") + "\r\n";
						foreach (Guid sowId in lookup.SelectedKeys)
						{
							// Elargissement des informations de la truie
							ChangeLocalizationSow currentSow = sowsDetailsResult.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, sowId));
							// The list is rebuilt for every sow, but it holds only the rows
							// already in the grid. Rows collected in addedChangeLocalizations are
							// added to the grid only after the loop.
							List<ChangeLocalization> localizationList =
								e.EntityView.CurrentItems.Select(view => view.UpdatingEntity).ToList();

							// On réalise un contrôle de l'unicité de la truie
							BusinessResult checkResult = ChangeLocalizationRule.CheckUnicityChangeLocalization(currentSow.Id, localizationList);

							//Si la truie n'est pas dans la liste
							if (currentSow.OutputDate.HasValue || !checkResult.IsSuccess)
							{
								errorsMessage += "\t- " + currentSow.RegisterNo + "\r\n";
								kindOfErrorTruieName = currentSow.RegisterNo;
								kindOfErrorPosition += 1;
							}
							// Sinon...
							else
							{
								// Création d'une ligne de changement de localisation
								ChangeLocalization addedChangeLocalization = new ChangeLocalization();
								addedChangeLocalization.SowId = sowId;
								addedChangeLocalization.OldLocalizationId = currentSow.LocalizationId;
								// Valeurs par défaut d'emplacement
								if (e.EntityView.InputDefaultValue.LocalizationId != null)
								{
									addedChangeLocalization.NewLocalizationId = e.EntityView.InputDefaultValue.LocalizationId;
								}
								else if (e.EntityView.InputDefaultValue.NoLocalization)
								{
									addedChangeLocalization.NewLocalizationId = null;
								}
								else
								{
									addedChangeLocalization.NewLocalizationId = currentSow.LocalizationId;
								}

								// Insertion de la nouvelle localisation à la liste des localisations
								if (String.IsNullOrEmpty(firstSortDescription.PropertyName).Equals(false))
								{
									// On tient compte de la direction du tri pour définir la position de l'insertion.
									Int32 position = addedChangeLocalizations.Count;
									for (Int32 i = 0; i < addedChangeLocalizations.Count; i++)
									{
										// The register number of each pending row is reloaded from
										// the provider for every comparison, so this costs one
										// load per pending row for each sow added.
										string view = e.EntityView.InstanceFor<ChangeLocalizationSowDataProvider>(ChangeLocalizationSowDataProvider.Description)
											.LoadSow(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, addedChangeLocalizations[i].SowId)
											.RegisterNo;

										// Détermination de la réciproque de la méthode QueryItemsRegisterNo() du provider
										string strCompareLocalizationSow = BreederRule.RegisterNoForSort(view);
										string strCompareCurrentSow = BreederRule.RegisterNoForSort(currentSow.RegisterNo);
										if ((firstSortDescription.Direction == ListSortDirection.Ascending) && String.Compare(strCompareLocalizationSow, strCompareCurrentSow, StringComparison.CurrentCultureIgnoreCase) > 0)
										{
											position = i;
											break;
										}

										if (firstSortDescription.Direction == ListSortDirection.Descending && String.Compare(strCompareLocalizationSow, strCompareCurrentSow, StringComparison.CurrentCultureIgnoreCase) < 0)
										{
											position = i;
											break;
										}
									}

									addedChangeLocalizations.Insert(position, addedChangeLocalization);
								}
								else
								{
									addedChangeLocalizations.Add(addedChangeLocalization);
								}
							}
						}

						// Si une ou plusieurs truies valides ont été ajoutées
						if (!EnumerableHelper.IsNullOrEmpty(addedChangeLocalizations))
						{
							// Récupération de l'indice actuel
							Int32 position = e.EntityView.CurrentItems.Count;
							// PreLoadState is active during the bulk add so that other code can
							// tell these rows come from a preload. Exclude is placed in finally so
							// the state never stays set after an error.
							e.EntityView.States.Include(PreLoadState);
							try
							{
								// Ajout en masse dans la grille
								e.EntityView.CurrentItems.AddRangeEntityWithoutMove(addedChangeLocalizations);
							}
							finally
							{
								e.EntityView.States.Exclude(PreLoadState);
							}

							e.EntityView.CurrentItems.MoveCurrentToPosition(position);
						}

						// Une seule truie n'a pas pu être ajoutée
						if (kindOfErrorPosition == 1)
						{
							result.AddError(BusinessErrorKindsCore.LastEventKindCoveringSow, "Core.Breeding.ChangeLocalizations.Errors.NotAddedSow", kindOfErrorTruieName);
						}

						if (kindOfErrorPosition > 1 && kindOfErrorPosition <= 5)
						{
							result.AddError(BusinessErrorKindsCore.LastEventKindCoveringSow, errorsMessage + ApplicationResources.Instance.GetString("Core.Breeding.ChangeLocalizations.Errors.NotAddedSow2"));
						}

						if (kindOfErrorPosition > 5)
						{
							result.AddError(BusinessErrorKindsCore.LastEventKindCoveringSow, "Core.Breeding.ChangeLocalizations.Errors.NotAddedSow3", kindOfErrorPosition);
						}
					}

					e.EntityView.CheckBusinessResult(result);
				}
			}
		}

		/// <summary>
		/// Lookup de la sélection des truies.
		/// </summary>
		/// <param name="sender">L'instance qui envoi l'évènement</param>
		/// <param name="e">Les arguments de l'évènement</param>
		private void LookupSowSelection_Initialize(object sender, InitializeLookupModuleEventArgs<SowFilter> e)
		{
			// Paramètres du lookup
			e.Params.ProductionUnitId = this.CurrentNavigationContext.ProductionUnitId.Value;
			// The lookup also lists sows that have no current place, so they can be given a place
			// here.
			e.Params.ShowNoLocalization = true;
		}

		/// <summary>
		/// Cette procédure permet de sauvegarder les changements de localisation.
		/// </summary>
		/// <param name="addedEntities">Les entités ajoutées.</param>
		/// <param name="updatedEntities">Les entités mises à jour.</param>
		/// <param name="deletedEntities">Les entités liées aux éléments supprimés.</param>
		/// <returns>Un objet <see cref="BusinessResult"/>.</returns>
		protected override BusinessResult<IList<ChangeLocalization>> Save(IList<ChangeLocalization> addedEntities,
			IList<ChangeLocalization> updatedEntities, IList<ChangeLocalization> deletedEntities)
		{
			BusinessResult<IList<ChangeLocalization>> methodResult = new BusinessResult<IList<ChangeLocalization>>();

			//Vérification des contraintes d'intégrités
			foreach (ChangeLocalizationView changeLocalizationView in CurrentItems)
			{
				// Only added or modified rows are checked. Unchanged rows were already accepted
				// when they were loaded.
				if (changeLocalizationView.IsAdded || changeLocalizationView.IsModified)
				{
					BusinessResult mounthCheckIntegrity = ChangeLocalizationRule.CheckChangeLocalization(
						changeLocalizationView.UpdatingEntity);
					methodResult.Merge(mounthCheckIntegrity);
				}
			}

			if (methodResult.IsSuccess)
			{
				// Les changements de localisation restant à sauvegarder
				// On ne prend pas en compte ceux qui ont été supprimés car on a mis la valeur à null
				// dans les entités mise à jour suite à la saisie de raisons
				BusinessResult saveResult = ServiceProviderHelper<IChangeLocalizationService>.Instance.UpdateSowsLocalization(
					this.CurrentNavigationContext.ProductionUnitId.Value, addedEntities.Union(updatedEntities).ToList());
				methodResult.Merge(saveResult);
			}

			return methodResult;
		}
	}
}
