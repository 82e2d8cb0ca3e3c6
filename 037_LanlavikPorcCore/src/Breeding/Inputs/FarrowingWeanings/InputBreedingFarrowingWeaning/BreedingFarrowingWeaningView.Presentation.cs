using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Inputs.Farrowings;
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Thirds;
using System;
using System.Collections.Generic;


/// <summary>
/// Value object utilisé pour l'affichage dans l'écran de saisie des mise-bas et sevrage.
/// </summary>
namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning
{
	public  partial class  BreedingFarrowingWeaningView
	{
        /// <summary>
        /// Obtient ou définit la date d'initialisation de la date de mise-bas
        /// Pour contourner le bug Infozen de l'initialisation par défaut des éléments.
        /// </summary>
        public DateTime? FarrowingDateInitFake
        {
            get
            {
                // A null backing field means nothing was set explicitly, so the computed default
                // is returned. Setting null restores the computed default.
                if (_farrowingDateInitFake == null)
                {
                    return FarrowingDateInit;
                }

                return _farrowingDateInitFake;
            }
            set
            {
                _farrowingDateInitFake = value;
            }
        }

        /// <summary>
        /// Obtient la date d'initialisation de la date mise-bas.
        /// </summary>
        [DependOn("SowId")]
        public DateTime FarrowingDateInit
        {
            get
            {
                // Today is the fallback when there is no sow or no fertilizing covering.
                DateTime eventDate = DateTime.Today;

                if (Sow != null)
                {
                    BreedingEvent coveringBreedingEvent = BreedingFarrowingWeaningRule.GetFertilizeCovering(UpdatingEntity, Sow);

                    if (coveringBreedingEvent != null)
                    {
                        // The default farrowing date is projected from the fertilizing covering
                        // using the unit's average covering-to-farrowing interval. A missing
                        // average counts as 0.
                        eventDate = SowRule.CalculateFarrowingDate(coveringBreedingEvent.EventDate.Value, this.PreferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(0));
                    }
                }

                return eventDate;
            }
        }

        /// <summary>
        /// Obtient ou définit la date d'initialisation de la date de sevrage
        /// Pour contourner le bug Infozen de l'initialisation par défaut des éléments.
        /// </summary>
        public DateTime? WeaningDateInitFake
        {
            get
            {
                // A null backing field falls through to the computed weaning default. Setting null
                // restores that default.
                if (_weaningDateInitFake == null)
                {
                    return WeaningDateInit;
                }

                return _weaningDateInitFake;
            }
            set
            {
                _weaningDateInitFake = value;
            }
        }

        /// <summary>
        /// Obtient la date d'initialisation de la date de sevrage.
        /// </summary>
        [DependOn("SowId")]
        [DependOn("FarrowingDate")]
        public DateTime? WeaningDateInit
        {
            get
            {
                DateTime weaningDateInit = DateTime.Today;

                // In batch-managed mode "By", the weaning default comes from the chosen batch
                // instead of from the farrowing date plus an average age.
                if (Sow != null && BatchesManagement == BatchesManagementMode.By)
                {
                    if (BatchId != null)
                    {
                        BusinessResult<Batch> batchResult = this.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, CurrentNavigationContext.ProductionUnitId.Value, BatchId.Value);

                        if (batchResult.IsSuccess && batchResult.Value != null && FarrowingDate != null)
                        {
                            // The batch date is used only when the farrowing date is on or before
                            // it. Otherwise the default stays at today.
                            if (FarrowingDate.Value.CompareTo(batchResult.Value.EventDate) <= 0)
                            {
                                weaningDateInit = batchResult.Value.EventDate;
                            }
                        }

                        // Once a batch is chosen in "By" mode, this returns here even if the load
                        // failed. The average-age rule below never applies in that case.
                        return weaningDateInit;
                    }
                }

                if (Sow != null)
                {
                    if (FarrowingDate != null)
                    {
                        // Example: farrowing on the 1st with an average weaning age of 28 days
                        // gives a default of the 29th. A missing average counts as 0 days, so the
                        // default equals the farrowing date.
                        weaningDateInit = FarrowingDate.Value.AddDays(PreferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault());
                    }
                }

                return weaningDateInit;
            }
        }

        /// <summary>
        /// Obtient la navigationContext direct par rapport au module.
        /// </summary>
        public NavigationContext CurrentNavigationContext
        {
            get
            {
                // The navigation context is resolved from the module on every access and is not
                // cached. ProductionUnitId is dereferenced with .Value throughout, so a production
                // unit is expected to be selected.
                NavigationDataProvider dataprovider = this.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description);
                return dataprovider.CurrentNavigationContext;
            }
        }

        /// <summary>
        /// Obtient le Sow object.
        /// </summary>
        [DependOn("SowId")]
        public FarrowingWeaningSow Sow
        {
            get
            {
                if (SowId.IsNullOrEmpty())
                {
                    return null;
                }

                return this.Module.InstanceFor<FarrowingWeaningSowDataProvider>(FarrowingWeaningSowDataProvider.Description).LoadSow(CurrentNavigationContext.ProductionUnitId.Value, SowId);
            }
        }

        /// <summary>
        /// Récuperer le dernier évènement de la truie.
        /// </summary>
        [DependOn("SowId")]
        public string LastEvent
        {
            get
            {
                string lastEvent = string.Empty;

                if (Sow != null)
                {
                    BreedingEvent lastBreedingEvent = BreedingFarrowingRule.GetLastEventLastParity(Sow.Events);
                    BreederRangePresence lastPresence = BreederRule.GetPresence(this.CurrentNavigationContext.ProductionUnitId.Value, this.Sow.Presences);

                    if (lastBreedingEvent != null)
                    {
                        // The sow counts as second parity or more when the last event's parity is
                        // above 1, or when any reform event exists, whatever its parity.
                        bool isSecondParityPlus = lastBreedingEvent.Parity > 1 || Sow.Events.Exists(item => item.Kind == BreedingEventKind.Reform);

                        // This dereferences lastPresence without a null check, so a sow is
                        // expected to have a presence in the current production unit.
                        lastEvent = SowRule.GetLastEventLabel(lastPresence.EntryParity, isSecondParityPlus, lastPresence.EntryDate, lastBreedingEvent.Kind, lastBreedingEvent.Nature, lastBreedingEvent.EventDate, lastBreedingEvent.Parity, lastPresence.OutputDate);
                    }
                    else
                    {
                        // With no breeding event, parity is taken from the presence's entry parity
                        // instead.
                        bool isSecondParityPlus = lastPresence.EntryParity > 1 || Sow.Events.Exists(item => item.Kind == BreedingEventKind.Reform);

                        lastEvent = SowRule.GetLastEventLabel(lastPresence.EntryParity, isSecondParityPlus, lastPresence.EntryDate, null, null, null, null, lastPresence.OutputDate);
                    }
                }

                return lastEvent;
            }
        }

        /// <summary>
        /// Obtient le nombre des porcelets restant.
        /// </summary>
        [DependOn("LivebornNumber")]
        [DependOn("AdoptedNumber")]
        [DependOn("RemovedNumber")]
        [DependOn("DeadNumber")]
        [DependOn("WeanedByNumber")]
        public int Balance
        {
            get
            {
                // PartialWeanedByNumber is passed to the calculation but is not listed in
                // DependOn, so a change to it alone does not refresh Balance. Missing counts count
                // as 0.
                return BreedingWeaningRule.CalculateBalanceStandardWeaning(this.LivebornNumber.GetValueOrDefault(0), this.DeadNumber.GetValueOrDefault(0), this.AdoptedNumber.GetValueOrDefault(0), this.RemovedNumber.GetValueOrDefault(0), this.WeanedByNumber.GetValueOrDefault(0), this.PartialWeanedByNumber.GetValueOrDefault(0));
            }
        }

        /// <summary>
        /// Obtient le balance label
        /// </summary>
        [DependOn("Balance")]
        public string BalanceLabel
        {
            get
            {
                return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaningForm.BalanceNumber", Balance);
            }
        }

        /// <summary>
        /// Obtient le poids moyen des porcelets nés vivants.
        /// </summary>
        [DependOn("LivebornNumber")]
        [DependOn("LivebornTotalWeight")]
        public decimal? LivebornAverageWeight
        {
            get
            {
                // The average is computed only when both count and total weight are entered. The
                // label then shows an empty string instead of a value.
                if (this.LivebornNumber.HasValue && LivebornTotalWeight.HasValue)
                {
                    return BreedingFarrowingRule.GetLivebornAverageWeight(this.LivebornNumber.Value, this.LivebornTotalWeight.Value);
                }
                else
                {
                    return null;
                }

            }
        }

        /// <summary>
        /// Obtient le label du poids moyen des porcelets nés vivants.
        /// </summary>
        [DependOn("LivebornAverageWeight")]
        public string LivebornAverageWeightLabel
        {
            get
            {
                if (this.LivebornAverageWeight.HasValue)
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Farrowings.InputBreedingFarrowingForm.LivebornAverageWeight", LivebornAverageWeight);
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Obtention du Nombre de jour par porcelet sevrés.
        /// </summary>
        [DependOn("FarrowingDate")]
        [DependOn("WeaningDate")]
        [DependOn("WeanedByNumber")]
        public int? TotalPigletsAge
        {
            get
            {
                // Any missing input gives null, which is different from 0 days.
                if (!this.FarrowingDate.HasValue || !this.WeaningDate.HasValue || !this.WeanedByNumber.HasValue)
                {
                    return null;
                }
                else
                {
                    DateTime date = this.WeaningDate.Value;
                    // Whole days between farrowing and weaning multiplied by the weaned count.
                    // Example: 21 days and 10 piglets gives 210. A weaning date before the
                    // farrowing date gives a negative value.
                    return date.Subtract(this.FarrowingDate.Value).Days * this.WeanedByNumber.Value;
                }
            }
        }

        /// <summary>
        /// Obtient le poids moyen des porcelets sevrés.
        /// </summary>
        [DependOn("WeanedTotalWeight")]
        [DependOn("WeanedByNumber")]
        public decimal? WeanedAverageWeight
        {
            get
            {
                if (this.WeanedByNumber.HasValue && WeanedTotalWeight.HasValue)
                {
                    // The total weight is passed as a nullable value although HasValue has already
                    // been checked.
                    return BreedingWeaningRule.GetWeanedAverageWeight(this.WeanedByNumber.Value, this.WeanedTotalWeight);
                }
                else
                {
                    return null;
                }

            }
        }

        /// <summary>
        /// Obtient le label du poids moyen des porcelets sevrés.
        /// </summary>
        [DependOn("WeanedAverageWeight")]
        public string WeanedAverageWeightLabel
        {
            get
            {
                if (!this.WeanedAverageWeight.HasValue)
                {
                    return string.Empty;
                }
                else
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.WeanedAverageWeight", WeanedAverageWeight);
                }
            }
        }

        /// <summary>
        /// Tri sur RegisterNo.
        /// </summary>
        [DependOn("SowId")]
        public string RegisterNoForSort
        {
            get
            {
                if (!SowId.IsNullOrEmpty())
                {
                    // SowId alone is checked here, so Sow is expected to load for any non-empty
                    // SowId.
                    return BreederRule.RegisterNoForSort(this.Sow.RegisterNo);
                }

                return null;
            }
        }

        /// <summary>
        /// Obtient un LocalizationInputObject object.
        /// </summary>
        [DependOn("FarrowingLocalizationId")]
        public Localization Localization
        {
            get
            {
                if (FarrowingLocalizationId.IsNullOrEmpty())
                {
                    return null;
                }

                BusinessResult<Localization> result = this.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(FarrowingLocalizationId.Value);

                // A failed load gives null, the same result as having no localization.
                if (result.IsSuccess)
                {
                    return result.Value;
                }

                return null;
            }
        }

        /// <summary>
        /// Obtient un LocalizationInputObject object.
        /// </summary>
        [DependOn("WeaningLocalizationId")]
        public Localization WeaningLocalization
        {
            get
            {
                if (WeaningLocalizationId.IsNullOrEmpty())
                {
                    return null;
                }

                BusinessResult<Localization> result = this.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(WeaningLocalizationId.Value);

                if (result.IsSuccess)
                {
                    return result.Value;
                }

                return null;
            }
        }

        /// <summary>
        /// Calcul du nombre total de porcelet.
        /// </summary>
        [DependOn("FemalesTattooingNumber")]
        [DependOn("MalesTattooingNumber")]
        [DependOn("StillbornsTattooingNumber")]
        public int TattooingNumber
        {
            get
            {
                // Missing counts count as 0, so the total is always a number even when nothing has
                // been entered.
                return this.FemalesTattooingNumber.GetValueOrDefault(0) + this.MalesTattooingNumber.GetValueOrDefault(0) + this.StillbornsTattooingNumber.GetValueOrDefault(0);
            }
        }

        /// <summary>
        /// Obtention de l'information de la résultat du calcul.
        /// </summary>
        [DependOn("FemalesTattooingNumber")]
        [DependOn("MalesTattooingNumber")]
        [DependOn("StillbornsTattooingNumber")]
        public string TattooingNumberToolTip
        {
            get
            {
                // The stillborn breakdown appears in the tooltip only when there are stillborns.
                // Otherwise only females and males are shown.
                if (this.StillbornsTattooingNumber.GetValueOrDefault() > 0)
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaningForm.TattooingNumberLabelMN", this.FemalesTattooingNumber.GetValueOrDefault(), this.MalesTattooingNumber.GetValueOrDefault(), this.StillbornsTattooingNumber.GetValueOrDefault());
                }
                else
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaningForm.TattooingNumberLabel", this.FemalesTattooingNumber.GetValueOrDefault(), this.MalesTattooingNumber.GetValueOrDefault());
                }

            }
        }

        /// <summary>
        /// Obtention du mode de gestion des bandes.
        /// </summary>
        public BatchesManagementMode BatchesManagement
        {
            get
            {
                BatchesManagementMode mode = BatchesManagementMode.None;

                // With no batches preference for the unit, the mode is None. In that mode neither
                // batch field gets a right type.
                PreferenceBatchesManagement preference = BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(CurrentNavigationContext.ProductionUnitId.Value);

                if (preference != null)
                {
                    mode = preference.BatchesManagementMode;
                }

                return mode;
            }
        }

        /// <summary>
        /// Obtention PreferenceLimit.
        /// </summary>
        public static PreferenceLimit PreferenceLimit
        {
            get
            {
                return BreedingPreferenceContext.DefaultContext.PreferenceLimit;
            }
        }

        /// <summary>
        /// Obtention Preferences d'entrées de l'unité de production.
        /// </summary>
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            get
            {
                return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        /// <summary>
        /// Obtention de la préférence de moyenne valeur.
        /// </summary>
        public PreferenceAverageValue PreferenceAverageValue
        {
            get
            {
                return BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        /// <summary>
        /// Obtient l'état si l'élement n'est pas modifiable.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                bool isReadOnly = base.IsReadOnly;

                if (!isReadOnly && this.Module != null)
                {
                    // Outside the preload state and outside any add or modify in progress, the
                    // record is locked only for a sow that has left the unit or whose last
                    // reproduction event is not this weaning. The record is editable during
                    // preload or any add or modify, so an in-progress entry is never locked by the
                    // sow's history.
                    if (this.Module.States.IsActive(InputBreedingFarrowingWeaningModule.PreLoadState) || this.IsAdding || this.IsAdded || this.IsModifying || this.IsModified)
                    {
                        isReadOnly = false;
                    }
                    else
                    {
                        if (this.Sow != null)
                        {
                            BreederRangePresence desactivetedSowPresence = BreederRule.GetPresence(CurrentNavigationContext.ProductionUnitId.Value, Sow.Presences);
                            BreedingEvent lastReproductionEvent = BreedingFarrowingWeaningRule.GetLastEvent(this.Sow);
                            // The record is read-only when the sow's presence in the current
                            // production unit has an output date. It is also read-only when a
                            // later reproduction event exists whose Id differs from WeaningId, so
                            // only the sow's latest weaning stays editable.
                            isReadOnly = desactivetedSowPresence.OutputDate != null || (lastReproductionEvent != null && !lastReproductionEvent.Id.IsEqual(this.WeaningId));
                        }
                        else
                        {
                            // With no sow selected there is no history to check, so the record
                            // stays editable.
                            isReadOnly = false;
                        }
                    }
                }

                return isReadOnly;
            }


            set
            {
                base.IsReadOnly = value;
            }
        }

        /// <summary>
        /// Obtention du type de droit de la cartouche de la truie.
        /// </summary>
        [DependOn("IsAdding")]
        [DependOn("IsAdded")]
        public RightType SowRightType
        {
            get
            {
                // Once the record is being added or has been added, the sow can no longer be
                // changed.
                if (this.IsAdding || this.IsAdded)
                {
                    return RightType.Locked;
                }

                return RightType.Unlocked;
            }
        }

        /// <summary>
        /// Obtention du type de droit du numéro de bande à la mise-bas.
        /// </summary>
        [DependOn("FarrowingDate")]
        [DependOn("IsReadOnly")]
        public RightType FarrowingBatchRightType
        {
            get
            {
                // The farrowing batch applies only in modes "Eu" and "Am". It stays locked until a
                // farrowing date exists.
                if (BatchesManagement == BatchesManagementMode.Eu || BatchesManagement == BatchesManagementMode.Am)
                {
                    return RightTypeHelper.ReadOnlyToRightType(this.IsReadOnly || this.FarrowingDate == null);
                }

                return RightType.None;
            }
        }

        /// <summary>
        /// Obtention du type de droit du numéro de bande au sevrage.
        /// </summary>
        [DependOn("WeaningDate")]
        [DependOn("IsReadOnly")]
        public RightType WeaningBatchRightType
        {
            get
            {
                // The weaning batch applies only in mode "By". It stays locked until a weaning
                // date exists.
                if (BatchesManagement == BatchesManagementMode.By)
                {
                    return RightTypeHelper.ReadOnlyToRightType(this.IsReadOnly || this.WeaningDate == null);
                }

                return RightType.None;
            }
        }

        /// <summary>
        /// Obtention du type de droit pour la balance.
        /// </summary>
        [DependOn("IsReadOnly")]
        public RightType BalanceRightType
        {
            get
            {
                if (this.IsReadOnly)
                {
                    return RightType.None;
                }
                else
                {
                    return RightType.Unlocked;
                }
            }
        }

        /// <summary>
        /// Obtention du type de droit pour la date de mise-bas.
        /// </summary>
        [DependOn("ExistChild")]
        [DependOn("ExistBreederTattooing")]
        [DependOn("IsReadOnly")]
        public RightType FarrowingDateRightType
        {
            get
            {
                // The farrowing date is locked once children or breeder tattooings exist, because
                // those records depend on it.
                return RightTypeHelper.ReadOnlyToRightType(this.IsReadOnly || this.ExistChild.GetValueOrDefault() || ExistBreederTattooing.GetValueOrDefault());
            }
        }

		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		public BreedingFarrowingWeaningView( ) : base()
		{
            // Subscribe to lookup events
            LookupThirdModule.LookupEvents[FarrowingOperatorIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<ThirdParam>>(LookupThird_Initialize);

            // Subscribe to lookup events
            LookupBatchBreedingEventModule.LookupEvents[BatchIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<BatchBreedingEventParams>>(LookupBatch_Initialize);

            // Subscribe to lookup events
            LookupHierarchicalLocalizationModule.LookupEvents[FarrowingLocalizationIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<HierarchicalLocalizationParams>>(InputLocalizationLookup_Initialize);

            // Subscribe to lookup events
            LookupHierarchicalLocalizationModule.LookupEvents[WeaningLocalizationIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<HierarchicalLocalizationParams>>(InputLocalizationLookup_Initialize);

            // These handlers are attached in the constructor. The PigletMortalityValueView
            // subscriptions below go on a shared instance and on a static property, so each new
            // view adds another handler to them.
            FarrowingLocalizationIdProperty.Changed += this.FarrowingLocalizationIdProperty_Changed;

            PigletMortalityValueView.PigletMortalityValueViewInstance.Validating += PigletMortalityValueViewInstance_Validating;
            PigletMortalityValueView.PigletMortalityValueViewInstance.Initialized += PigletMortalityValueViewInstance_Initialized;
            PigletMortalityValueView.DateProperty.Changing += PigletMortalityDateProperty_Changing;
        }

        /// <summary>
        /// Event du formulaire de saisie des données sur le champ IdentifiantThird lorsque l'on tappe un mot clé pour mettre
        /// à jour la liste des Third affiché.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="System.Object"/> instance containing the event data.
        /// </param>
        /// <param name="e">
        /// The <see cref="Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs&lt;Lanlavik.Porc.Core.Thirds.ThirdParam"/> instance containing the event data.
        /// </param>
        private void LookupThird_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            // Only visible staffers and prospects of the current farm are offered as operators.
            e.Params.FarmId = this.CurrentNavigationContext.FarmId.Value;
            e.Params.ThirdTypes.Add(ThirdType.Staffer);
            e.Params.ThirdTypes.Add(ThirdType.Prospect);
            e.Params.OnlyVisible = true;
        }
        /// <summary>
        /// Event du formulaire de saisie des données sur le champ IdentifiantBatch lorsque l'on tappe un mot clé pour mettre
        /// à jour la liste des Batch affiché.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="System.Object"/> instance containing the event data.
        /// </param>
        /// <param name="e">
        /// The <see cref="Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs&lt;Lanlavik.Porc.Core.Breeding.Batches.BatchBreedingEventParams"/> instance containing the event data.
        /// </param>
        private void LookupBatch_Initialize(object sender, InitializeLookupModuleEventArgs<BatchBreedingEventParams> e)
        {
            // The batch picker is tied to the weaning event in "By" mode and to the farrowing
            // event otherwise. This matches which batch field is editable.
            if (this.BatchesManagement == BatchesManagementMode.By)
            {
                e.Params.Id = WeaningId;
                e.Params.Kind = BreedingEventKind.Weaning;
            }
            else
            {
                e.Params.Id = FarrowingId;
                e.Params.Kind = BreedingEventKind.Farrowing;
            }

            e.Params.ProductionUnitId = this.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault();
            e.Params.BatchId = BatchId;
            // The covering date and previous batch are reset first, so stale values never carry
            // over when no fertilizing covering is found.
            e.Params.CoveringDate = null;
            e.Params.FarrowingDate = FarrowingDate;
            e.Params.WeaningDate = WeaningDate;
            e.Params.PreviousBatchId = null;

            if (Sow != null)
            {
                BreedingEvent fertilizeCoveringEvent = BreedingFarrowingWeaningRule.GetFertilizeCovering(this.UpdatingEntity, Sow);

                if (fertilizeCoveringEvent != null)
                {
                    e.Params.CoveringDate = fertilizeCoveringEvent.EventDate;
                    // The batch of the fertilizing covering is passed as the previous batch for
                    // the lookup.
                    e.Params.PreviousBatchId = fertilizeCoveringEvent.BatchId;
                }
            }
        }

        /// <summary>
        /// Événement du formulaire de saisie des données sur les champs des identifiant des localisation lorsque l'on
        /// tape un mot clé pour mettre à jour la liste des Localization affiché.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="System.Object"/> instance containing the event data.
        /// </param>
        /// <param name="e">
        /// The <see cref="Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs&lt;Lanlavik.Porc.Core.Common.Localizations.HierarchicalLocalizationParams"/> instance containing the event data.
        /// </param>
        private void InputLocalizationLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            e.Params.ProductionUnitId = this.CurrentNavigationContext.ProductionUnitId.Value;
            // Both localization pickers are limited to reproduction sub-stages of the current
            // production unit.
            e.Params.SubStageTypes = new List<SubStageType> { SubStageType.Reproduction };
        }
	}
}
