/*
 * Runs the piglet health treatment input screen on top of the shared health-treatment input base
 * module. It loads treatments for the current production unit and filter, saves added, updated and
 * deleted rows through the piglet treatment service, and fills in defaults for new rows. Two
 * dialog paths create treatments in bulk: one from a preloaded treatment form followed by a sow
 * lookup, the other from chosen scheduled treatments. Both load the same reference lists, build
 * one candidate per sow and source, run the piglet treatment check, return the candidates that
 * pass and report the rest in one message. The preload path hands its confirmed treatment date to
 * the sow lookup's initializer through a private field.
 */
namespace Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Administration;
    using Lanlavik.Porc.Core.Breeding.Reports;
    using static Lanlavik.Porc.Core.BusinessErrorKindsCore;
    using Lanlavik.Porc.Core.Common.Reports;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments.InputPigletHealthTreatment;
    using Lanlavik.Porc.Core.Health.Inputs.PreloadedHealthTreatments;
    using Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments;
    using Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments.InputScheduledHealthTreatmentDetail;
    using Lanlavik.Porc.Core.Health.Lists;
    using Lanlavik.Porc.Core.Thirds;
    using Lanlavik.Rights;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;

    /// <summary>
    /// input piglet healthtreatment module
    /// </summary>
    public class InputPigletHealthTreatmentModule : InputHealthTreatmentModule<PigletHealthTreatment, PigletHealthTreatmentView>
    {
        /// <summary>
        /// Preloaded healthTreatment date
        /// </summary>
        private DateTime? _preloadedHealthTreatmentDate;

        #region Properties

        /// <summary>
        /// Gets the right type of the localization.
        /// </summary>
        /// <value>The right type of the localization.</value>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType LocalizationRightType
        {
            // Gives write access to the localization only when the production unit preferences
            // allow localization input, and read-only access otherwise; the DependOn attributes
            // tie the value to breeding preference context and production unit changes.
            get 
            {
                return PreferenceInputProductionUnit.IsInputLocalization ? RightType.Write : RightType.Read;
            }
        }

        #endregion

        #region Methods

        #region Show

        /// <summary>
        /// Shows the sow care sheet preview.
        /// </summary>
        protected override void ShowSowCareerSheetPreview()
        {
            // Opens the sow report preview for the sows behind the selected piglet treatments;
            // rows without a breeder are skipped, and nothing opens when no selected row has one.
            if (!CurrentItems.IsNullOrEmpty() && CurrentItems.SelectedItems.Any(item => item.BreederId.HasValue))
            {
                // For example, three selected rows where one has no breeder give two sow ids in
                // selection order; a sow shared by two rows appears twice because no distinct is
                // applied.
                var sowIDs = CurrentItems.SelectedItems.Where(item => item.BreederId.HasValue).Select(item => item.BreederId.Value).ToList();
                CheckBusinessResult(BreedingReportManager.ShowPreview(ReportFunctionalityId.PigletHealthTreatmentSowReportId, sowIDs));
            }
        }

        #region ShowPreLoadForm

        /// <summary>
        /// Shows the pre load form.
        /// </summary>
        /// <param name="commandParameter">The command parameter.</param>
        /// <returns></returns>
        protected override List<PigletHealthTreatment> ShowPreLoadForm(object commandParameter)
        {
            // One result collects the outcome of every load and check so that failures from any
            // step can be reported together.
            var businessResult = new BusinessResult();
            // Treatments that pass the check are returned to the caller, while failed ones are
            // used only to build the error message.
            var insertedPigletHealthTreatments = new List<PigletHealthTreatment>();
            var pigletHealthTreatmentErrors = new List<PigletHealthTreatment>();

            // The five reference lists loaded below are passed unchanged to every
            // CheckPigletHealthTreatment call, so they are loaded once rather than once per
            // treatment.
            var brVeterinaryProducts = InstanceFor<VeterinaryProductDataProvider>().LoadVeterinaryProducts();
            businessResult.Merge(brVeterinaryProducts);

            var brTherapeuticClass = InstanceFor<TherapeuticClassDataProvider>().GetTherapeuticClasses();
            businessResult.Merge(brTherapeuticClass);

            var brHealthReasons = InstanceFor<HealthReasonDataProvider>().LoadHealthReasons();
            businessResult.Merge(brHealthReasons);

            // FarmId.Value throws when the navigation context has no farm, so this path needs a
            // current farm.
            var farmId = InstanceFor<NavigationDataProvider>().CurrentNavigationContext.FarmId.Value;
            BusinessResult innerBr;
            // Third parties are filtered to the current farm, and their load status comes back
            // through the out parameter instead of a returned result.
            var thirds = InstanceFor<ThirdDataProvider>().GetEntities(new ThirdParam() { FarmId = farmId }, out innerBr);
            businessResult.Merge(innerBr);

            var brHealthUnits = InstanceFor<HealthUnitDataProvider>().GetHealthUnits();
            businessResult.Merge(brHealthUnits);

            // The reference lists are loaded before the dialog opens. When any of them fails, no
            // form is shown, the errors are reported, and an empty list is returned.
            if (businessResult.IsSuccess)
            {
                var viewParam = new UIPreloadedHealthTreatmentParameter();
                viewParam.Context = this;
                // The dialog is opened for piglet treatments: it is neither a breeder treatment
                // nor one that requires a breeder.
                viewParam.UIPreloadedHealthTreatment = new UIPreloadedHealthTreatment { IsBreederTreatment = false, IsBreederRequired = false };

                var result = InputPreloadedHealthTreatmentFormProxy.Instance.ShowDialog(viewParam);
                // Cancelling the preload dialog returns the empty list without reporting anything.
                if (result == DialogResult.Positive)
                {
                    // Stored before the lookup opens because the lookup's Initialize handler reads
                    // it to set the search date; nothing in this class resets it afterwards.
                    _preloadedHealthTreatmentDate = viewParam.UIPreloadedHealthTreatment.TreatmentDate;
                    var helper2 = LookupHelper.CreateHelper(this);
                    helper2.KindId = "LookupHealthTreatmentPreloadedSow";
                    helper2.SelectedKeys = new List<Guid>();
                    // Several sows can be picked, and each selected key is a breeder id.
                    helper2.IsMultiSelection = true;
                    // The handler is attached before ShowDialog so that it runs when the lookup
                    // initializes its parameters.
                    LookupHealthTreatmentPreloadedSowModule.LookupEvents[helper2].Initialize += InputPigletHealthTreatmentModule_Initialize;

                    if (helper2.ShowDialog() == DialogResult.Positive && helper2.SelectedKeys.Count > 0)
                    {
                        // Every selected sow is combined with every preloaded treatment from the
                        // dialog, so three sows and two preloaded treatments give six candidate
                        // piglet treatments.
                        foreach (Guid breederId in helper2.SelectedKeys)
                        {
                            foreach (var preloadedTreatment in viewParam.UIPreloadedHealthTreatment.PreloadedHealthTreatments)
                            {
                                // Loaded once for each sow and treatment pair; the breeder
                                // supplies the lactation periods used by the check below.
                                var breeder = InstanceFor<HealthTreatmentBreederDataProvider>().LoadBreeder(breederId);
                                // The rule builds the treatment from the preloaded entry and the
                                // sow. It uses the maximum weaning piglet age from the default
                                // breeding preferences, or the type's default value when that
                                // limit is unset.
                                var pigletHealthTreatment = PigletHealthTreatmentRule.GetPigletHealthTreatment(preloadedTreatment,
                                                                                                breeder,
                                                                                                Breeding.Preferences.BreedingPreferenceContext.DefaultContext.PreferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault());

                                // A treatment is only checked when a breeding event was resolved
                                // for the sow.
                                if (pigletHealthTreatment.BreedingEventId.HasValue)
                                {
                                    // The mortality map passed to the check is a new empty
                                    // dictionary each time, so the check runs with no piglet
                                    // mortality values for any breeding event.
                                    var brBreedingEventPigletMortalities = new BusinessResult<Dictionary<Guid, List<Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValue>>> { Value = new Dictionary<Guid, List<Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValue>>() };
                                    businessResult.Merge(brBreedingEventPigletMortalities);

                                    // The same weaning age limit is passed again, so building and
                                    // checking use one value.
                                    var pigletHealthTreatmentResult = PigletHealthTreatmentRule.CheckPigletHealthTreatment(pigletHealthTreatment, breeder.LactationPeriods, brBreedingEventPigletMortalities.Value, brVeterinaryProducts.Value.ToList(), brTherapeuticClass.Value.ToList(), brHealthReasons.Value.ToList(), thirds.ToList(), brHealthUnits.Value.ToList(), Breeding.Preferences.BreedingPreferenceContext.DefaultContext.PreferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault());
                                    // Check messages are merged into the shared result. Once the
                                    // lookup succeeds, that result is not reported on this path,
                                    // and failed treatments are reported only through the summary
                                    // error below.
                                    businessResult.Merge(pigletHealthTreatmentResult);
                                    if (pigletHealthTreatmentResult.IsSuccess)
                                    {
                                        insertedPigletHealthTreatments.Add(pigletHealthTreatment);
                                    }
                                    else
                                    {
                                        pigletHealthTreatmentErrors.Add(pigletHealthTreatment);
                                    }
                                }
                                else
                                {
                                    // No breeding event was resolved, so the treatment counts as
                                    // failed without calling the check.
                                    pigletHealthTreatmentErrors.Add(pigletHealthTreatment);
                                }
                            }
                        }

                        // All failures are summed up in one message from GetErrorMessage and
                        // raised as an error (the scheduled path uses a warning); the passing
                        // treatments are still returned.
                        if (!pigletHealthTreatmentErrors.IsNullOrEmpty())
                        {
                            CheckBusinessError(BusinessErrorKindsCore.Health.PigletHealthTreatmentPreloadError, GetErrorMessage(pigletHealthTreatmentErrors, brVeterinaryProducts.Value));
                        }
                    }
                    else
                    {
                        // Reached when the sow lookup is cancelled or returns nothing.
                        CheckBusinessResult(businessResult);
                    }
                }
            }
            else
            {
                // Reports the reference-list load failures, and the returned list stays empty.
                CheckBusinessResult(businessResult);
            }
            // The list is empty unless the sow lookup was confirmed with at least one sow and at
            // least one treatment passed the check.
            return insertedPigletHealthTreatments;
        }

        /// <summary>
        /// Inputs the piglet health treatment module_ initialize.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs{HealthTreatmentBreederParams}"/> instance containing the event data.</param>
        private void InputPigletHealthTreatmentModule_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<HealthTreatmentBreederParams> e)
        {
            // Gives the sow lookup the date confirmed in the preload dialog, or today when none
            // was kept, and marks the search as not being for breeder treatments.
            e.Params.TreatmentDate = _preloadedHealthTreatmentDate ?? DateTime.Today;
            e.Params.IsForBreederHealthTreatment = false;
        }
        #endregion

        #region ShowScheduledHealthTreatmentForm

        /// <summary>
        /// Show the scheduled treatments form
        /// </summary>
        /// <param name="commandParameter">The command parameter.</param>
        /// <returns></returns>
        protected override List<PigletHealthTreatment> ShowScheduledHealthTreatmentForm(object commandParameter)
        {
            // Uses the same scheme as the preload path: one shared result, a list of passing
            // treatments to return and a list of failures for the message.
            var businessResult = new BusinessResult();

            var insertedPigletHealthTreatments = new List<PigletHealthTreatment>();
            var pigletHealthTreatmentErrors = new List<PigletHealthTreatment>();

            var helper = LookupHelper.CreateHelper(this);
            helper.KindId = "ScheduledHealthTreatmentLookup";
            // The initializer sets the production unit, a seven-day date window and the user's
            // last filter flags before the lookup loads.
            LookupScheduledHealthTreatmentModule.LookupEvents[helper].Initialize += LookupScheduledHeathTreatmentModule_Initialize;
            // Keys here are ScheduledHealthTreatmentKey values, not the plain breeder ids of the
            // sow lookup.
            helper.SelectedKeys = new List<ScheduledHealthTreatmentKey>();
            helper.IsMultiSelection = true;
            // Unlike the preload path, the lookup comes first, and the reference lists are loaded
            // only once at least one scheduled treatment is chosen.
            if (helper.ShowDialog() == DialogResult.Positive && helper.SelectedKeys.Count > 0)
            {
                Wait.ShowWaitStatus();
                var brVeterinaryProducts = InstanceFor<VeterinaryProductDataProvider>().LoadVeterinaryProducts();
                businessResult.Merge(brVeterinaryProducts);

                var brTherapeuticClass = InstanceFor<TherapeuticClassDataProvider>().GetTherapeuticClasses();
                businessResult.Merge(brTherapeuticClass);

                var brHealthReasons = InstanceFor<HealthReasonDataProvider>().LoadHealthReasons();
                businessResult.Merge(brHealthReasons);

                // Requires a current farm, as the preload path does.
                var farmId = InstanceFor<NavigationDataProvider>().CurrentNavigationContext.FarmId.Value;
                BusinessResult innerBr;
                var thirds = InstanceFor<ThirdDataProvider>().GetEntities(new ThirdParam() { FarmId = farmId }, out innerBr);
                businessResult.Merge(innerBr);

                var brHealthUnits = InstanceFor<HealthUnitDataProvider>().GetHealthUnits();
                businessResult.Merge(brHealthUnits);

                // A failure here is reported to the user and the method returns no
                // treatments.
                if (businessResult.IsSuccess)
                {
                    // Each chosen scheduled treatment is loaded in turn; one that comes back null
                    // is skipped and adds no error entry.
                    foreach (ScheduledHealthTreatmentKey id in helper.SelectedKeys)
                    {
                        var scheduledTreatment = InstanceFor<ScheduledHealthTreatmentDataProvider>().LoadScheduledTreatment(id);

                        if (scheduledTreatment != null)
                        {
                            // Only breeders flagged as selected in the scheduled treatment are
                            // used, and each gives one candidate piglet treatment.
                            foreach (var selectionItem in scheduledTreatment.Breeders.Where(item => item.IsSelect))
                            {
                                var breeder = InstanceFor<HealthTreatmentBreederDataProvider>().LoadBreeder(selectionItem.BreederId);

                                // A breeder that cannot be loaded is skipped without an error
                                // entry.
                                if (breeder != null)
                                {
                                    // Builds the treatment from the scheduled entry and the sow,
                                    // with the same weaning age limit used by the check.
                                    var insertedPigletHealthTreatment = PigletHealthTreatmentRule.GetPigletScheduledHealthTreatment(
                                                                        scheduledTreatment, breeder, Breeding.Preferences.BreedingPreferenceContext.DefaultContext.PreferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault());

                                    // As in the preload path, a treatment is only checked when a
                                    // breeding event was resolved.
                                    if (insertedPigletHealthTreatment.BreedingEventId.HasValue)
                                    {
                                        // As in the preload path, the check gets an empty
                                        // mortality map.
                                        var brBreedingEventPigletMortalities = new BusinessResult<Dictionary<Guid, List<Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValue>>> { Value = new Dictionary<Guid, List<Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValue>>() };
                                        businessResult.Merge(brBreedingEventPigletMortalities);

                                        var pigletHealthTreatmentResult = PigletHealthTreatmentRule.CheckPigletHealthTreatment(insertedPigletHealthTreatment, breeder.LactationPeriods, brBreedingEventPigletMortalities.Value, brVeterinaryProducts.Value.ToList(), brTherapeuticClass.Value.ToList(), brHealthReasons.Value.ToList(), thirds.ToList(), brHealthUnits.Value.ToList(), Breeding.Preferences.BreedingPreferenceContext.DefaultContext.PreferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault());
                                        businessResult.Merge(pigletHealthTreatmentResult);
                                        if (pigletHealthTreatmentResult.IsSuccess)
                                        {
                                            insertedPigletHealthTreatments.Add(insertedPigletHealthTreatment);
                                        }
                                        else
                                        {
                                            pigletHealthTreatmentErrors.Add(insertedPigletHealthTreatment);
                                        }
                                    }
                                    else
                                    {
                                        // Without a breeding event, the treatment counts as failed
                                        // and is not checked.
                                        pigletHealthTreatmentErrors.Add(insertedPigletHealthTreatment);
                                    }
                                }
                            }
                        }
                    }
                    // Failures here are raised as a warning instead of an error, with the same
                    // error kind and message builder as the preload path.
                    if (!pigletHealthTreatmentErrors.IsNullOrEmpty())
                    {
                        CheckBusinessWarning(BusinessErrorKindsCore.Health.PigletHealthTreatmentPreloadError, GetErrorMessage(pigletHealthTreatmentErrors, brVeterinaryProducts.Value));
                    }
                }
                else
                {
                    // Reports the reference-list load failures, and no treatments are returned.
                    CheckBusinessResult(businessResult);
                }
            }
            // Clears the scheduled treatment provider on every exit, including a cancelled lookup
            // and a failed reference load.
            InstanceFor<ScheduledHealthTreatmentDataProvider>().Clear();
            return insertedPigletHealthTreatments;
        }

        /// <summary>
        /// Gets the error message.
        /// </summary>
        /// <param name="treatmentErrors">The treatment errors.</param>
        /// <param name="veterinaryProducts">The veterinary products.</param>
        /// <returns></returns>
        private string GetErrorMessage(List<PigletHealthTreatment> treatmentErrors, IEnumerable<VeterinaryProduct> veterinaryProducts)
        {
            // Builds one of three messages by failure count. A single failure gets a detailed
            // message; two to five get a header, one line per treatment and a footer; more than
            // five, or no known veterinary products, get a count-only message.
            string errormsg = string.Empty;
            // Product names need the veterinary product list, so an empty list sends even a single
            // failure to the count-only branch.
            if (treatmentErrors.Count == 1 && !veterinaryProducts.IsNullOrEmpty())
            {
                // Requires BreederId to be set on the failed treatment, since .Value throws
                // otherwise.
                var breeder = InstanceFor<HealthTreatmentBreederDataProvider>().LoadBreeder(treatmentErrors[0].BreederId.Value);
                // Matches the product by id; a product missing from the list leads to the raw-id
                // message below.
                var veterinaryProduct = veterinaryProducts.FirstOrDefault(item => item.Id.IsEqual(treatmentErrors[0].VeterinaryProductId));
                if (breeder != null && veterinaryProduct != null)
                {
                    // Shows the date, the product name and the sow's register number, or its
                    // additional number when the register number is null.
                    errormsg = ApplicationResources.Instance.GetString(
                        "Core.Health.Inputs.PigletHealthTreatments.InputPigletHealthTreatmentForm.GetNotAddOneMessageRessourceId",
                        treatmentErrors[0].TreatmentDate,
                        veterinaryProduct.Name,
                        breeder.RegisterNo ?? breeder.AdditionalNo);
                }
                else
                {
                    // Uses the same resource with the raw product and breeder ids when either the
                    // sow or the product was not found.
                    errormsg = ApplicationResources.Instance.GetString(
                        "Core.Health.Inputs.PigletHealthTreatments.InputPigletHealthTreatmentForm.GetNotAddOneMessageRessourceId",
                        treatmentErrors[0].TreatmentDate,
                        treatmentErrors[0].VeterinaryProductId,
                        treatmentErrors[0].BreederId);
                }
            }
            else if (treatmentErrors.Count <= 5 && !veterinaryProducts.IsNullOrEmpty())
            {
                // Reached for two to five failures with products available, because a count of one
                // is taken by the first branch; for example, three failures give a header, three
                // lines and the footer.
                errormsg = ApplicationResources.Instance.GetString("Core.Health.Inputs.PigletHealthTreatments.InputPigletHealthTreatmentForm.GetNotAddLimited1MessageResourceId") + "\r\n";
                foreach (var treatment in treatmentErrors)
                {
                    var breeder = InstanceFor<HealthTreatmentBreederDataProvider>().LoadBreeder(treatment.BreederId.Value);
                    var veterinaryProduct = veterinaryProducts.FirstOrDefault(item => item.Id.IsEqual(treatment.VeterinaryProductId));
                    if (breeder != null && veterinaryProduct != null)
                    {
                        // Each line reads the sow number, the date in short form and the product
                        // name, with the same register-number fallback.
                        errormsg += ApplicationResources.Instance.GetString(
                            "\t - {0} ({1:d} - {2}) \r\n",
                            breeder.RegisterNo ?? breeder.AdditionalNo,
                            treatment.TreatmentDate,
                            veterinaryProduct.Name);
                    }
                    else
                    {
                        // Falls back to raw ids for this line only, while other lines keep their
                        // names.
                        errormsg += ApplicationResources.Instance.GetString(
                            "\t - {0} ({1:d} - {2}) \r\n",
                            treatment.BreederId,
                            treatment.TreatmentDate,
                            treatment.VeterinaryProductId);
                    }
                }
                errormsg += ApplicationResources.Instance.GetString("Core.Health.Inputs.PigletHealthTreatments.InputPigletHealthTreatmentForm.GetNotAddLimited2MessageResourceId");
            }
            else if (treatmentErrors.Count > 5 || veterinaryProducts.IsNullOrEmpty())
            {
                // This test always holds when reached, because failing the first two branches
                // means more than five failures or no products; for example, seven failures give
                // the count message with 7.
                errormsg = ApplicationResources.Instance.GetString("Core.Health.Inputs.PigletHealthTreatments.InputPigletHealthTreatmentForm.GetNotAddMoreMessageResourceId", treatmentErrors.Count);
            }
            return errormsg;
        }

        /// <summary>
        /// Lookups the scheduled heath treatment module_ initialize.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs{ScheduledHealthTreatmentParams}"/> instance containing the event data.</param>
        private void LookupScheduledHeathTreatmentModule_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<ScheduledHealthTreatmentParams> e)
        {
            // Restricts the lookup to piglet treatments on the current production unit;
            // ProductionUnitId.Value requires a current production unit.
            e.Params.IsBreeder = false;
            e.Params.ProductionUnitId = this.CurrentNavigationContext.ProductionUnitId.Value;
            e.Params.TreatmentEndDate = DateTime.Today;
            // The window covers today and the six days before, seven days in all; on a Saturday it
            // starts on the previous Sunday.
            e.Params.TreatmentStartDate = e.Params.TreatmentEndDate.AddDays(-6);
            // Vaccines, treatments and sows marked to cull are all included by default, and the
            // user's last saved filter below may override these three flags.
            e.Params.IsVaccine = true;
            e.Params.IsTreatment = true;
            e.Params.ExcludeToCull = false;

            // Loads the current user's last filter; only the three flags are copied, while the
            // dates and production unit keep the values set above.
            var brScheduledTreatment = ServiceProviderHelper<IScheduledHealthTreatmentService>.Instance.LoadLastFilter(UserContext.Current.Id, false);
            if (brScheduledTreatment.IsSuccess && brScheduledTreatment.Value != null)
            {
                e.Params.IsVaccine = brScheduledTreatment.Value.IsVaccine;
                e.Params.IsTreatment = brScheduledTreatment.Value.IsTreatment;
                e.Params.ExcludeToCull = brScheduledTreatment.Value.ExcludeToCull;
            }
            // Reports a failed filter load, and the defaults set above stay in place.
            this.CheckBusinessResult(brScheduledTreatment);
        }
        #endregion

        #endregion

        #region Edit
        /// <summary>
        /// Initializes a new instance of the <see cref="InputPigletHealthTreatmentModule"/> class.
        /// </summary>
        public InputPigletHealthTreatmentModule()
        {
            // Subscribes to the shared view instance so that every new row gets its default values
            // from this module.
            PigletHealthTreatmentView.PigletHealthTreatmentViewInstance.SetDefaultValues += PigletHealthTreatmentViewInstance_SetDefaultValues;
        }

        /// <summary>
        /// Pigs the health treatment view instance_ set default values.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs{PigletHealthTreatment, PigletHealthTreatmentView}"/> instance containing the event data.</param>
        void PigletHealthTreatmentViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<PigletHealthTreatment, PigletHealthTreatmentView> e)
        {
            // forcer le type de l'évènement au type Piglet
            e.NewEntity.Kind = TreatmentKind.Piglet;

            //Get last treatement that is saved and subscribe treatement type
            PigletHealthTreatmentView treatement = CurrentItems.LastOrDefault(trt => !trt.Id.IsNullOrEmpty());
            // A kind of None on the last saved row keeps the Piglet default; any other kind is
            // copied, so new entries repeat the kind last used.
            if (treatement != null && treatement.Kind != TreatmentKind.None)
            {
                e.NewEntity.Kind = treatement.Kind;
            }

            // Every new row gets a fresh Id; the LastOrDefault above skips rows whose Id is empty.
            e.NewEntity.Id = Guid.NewGuid();
        }
        #endregion

        #region LoadSave

        /// <summary>
        /// Loads the business result.
        /// </summary>
        /// <returns></returns>
        protected override BusinessResult<IList<PigletHealthTreatment>> Load()
        {
            Wait.ShowWaitStatus();

            var brTreatment = new BusinessResult<IList<PigletHealthTreatment>>();
            // With an empty filter, the service is not called and the grid gets an empty list.
            if (FilterModule.CurrentItem.IsEmpty)
            {
                brTreatment.Value = new List<PigletHealthTreatment>();
            }
            else
            {
                // Loads treatments for the current production unit and filter entity, passing
                // today's date.
                var treatments = ServiceProviderHelper<IPigletHealthTreatmentService>.Instance
                        .LoadPigletHealthTreatments(CurrentNavigationContext.ProductionUnitId.Value, FilterModule.CurrentEntity, DateTime.Today);
                brTreatment.Merge(treatments);
                // Value is set only when the call succeeded and returned data; otherwise the
                // result carries the merged errors and no value is assigned here.
                if (brTreatment.IsSuccess && treatments.Value != null)
                {
                    brTreatment.Value = treatments.Value.Treatments;
                    if (!treatments.Value.Breeders.IsNullOrEmpty())
                    {
                        foreach (var breeder in treatments.Value.Breeders)
                        {
                            // Breeders returned with the treatments are added to the breeder
                            // provider's cache for the current production unit, the same provider
                            // that LoadBreeder is called on elsewhere in this module.
                            InstanceFor<HealthTreatmentBreederDataProvider>().AddToCache(breeder, CurrentNavigationContext.ProductionUnitId.Value);
                        }
                    }
                }
            }
            return brTreatment;
        }

        /// <summary>
        /// Saves the specified added entities.
        /// </summary>
        /// <param name="addedEntities">The added entities.</param>
        /// <param name="updatedEntities">The updated entities.</param>
        /// <param name="deletedEntities">The deleted entities.</param>
        /// <returns></returns>
        protected override BusinessResult<IList<PigletHealthTreatment>> Save(IList<PigletHealthTreatment> addedEntities, IList<PigletHealthTreatment> updatedEntities, IList<PigletHealthTreatment> deletedEntities)
        {
            var brResult = new BusinessResult<IList<PigletHealthTreatment>>();

            if (brResult.IsSuccess)
            {
                // Sends added and updated entities in full and deleted ones by id only, along with
                // the user's specification id, the current production unit and today's date.
                var brSave = ServiceProviderHelper<IPigletHealthTreatmentService>.Instance.SavePigletHealthTreatments(UserContext.Current.Specification.Id, CurrentNavigationContext.ProductionUnitId.Value, addedEntities.ToList(), updatedEntities.ToList(), deletedEntities.Select(trt => trt.Id).ToList(), DateTime.Today);

                brResult.Merge(brSave);
                // The service returns ids, and when any come back, the deleted entities with those
                // ids are returned as not deleted.
                if (brResult.IsSuccess && brSave.Value != null && brSave.Value.Any())
                {
                    // For example, deleting A and B with the service returning only B's id gives a
                    // value holding B alone; when no ids come back, Value is left unset.
                    var undeletedEntities = deletedEntities.Where(entity => brSave.Value.Contains(entity.Id)).ToList();
                    brResult.Value = undeletedEntities;
                }

                // Every current row is refreshed after the save call, whether it succeeded or not.
                foreach (var treatements in CurrentItems)
                {
                    treatements.Refresh();
                }
            }
            return brResult;
        }
        #endregion

        #endregion
    }
}
