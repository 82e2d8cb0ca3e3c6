/*
 * Runs the calendar screen for entering breeder health treatments. Load fetches treatments for the
 * filtered production unit and caches their breeders, and Save sends added, updated and deleted
 * rows to the breeder health treatment service. Two creation paths build new rows from dialogs:
 * preloaded treatments, given directly for vaccines or spread across sows picked in a lookup, and
 * selected scheduled treatments. Rows whose date fails the breeder presence check are dropped and
 * reported. The preload path can also assign batch ids to female rows, keyed by sow and treatment
 * date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments.InputBreederHealthTreatment;
using Lanlavik.Porc.Core.Health.Inputs.PreloadedHealthTreatments;
using Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments;
using Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments.InputScheduledHealthTreatmentDetail;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Preferences;
using System.Globalization;

namespace Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments
{
    /// <summary>
    /// UIController du module de saisie des traitements sanitaires pour les cheptels sous forme calendrier.
    /// </summary>
    public class InputBreederHealthTreatmentModule : InputHealthTreatmentModule<BreederHealthTreatment, BreederHealthTreatmentView>
    {

        /// <summary>
        /// Treatment date chosen in the preload form for non-vaccine natures. ShowPreLoadForm sets
        /// it just before the sow lookup opens, and InputBreederHealthTreatmentModule_Initialize
        /// reads it to prefill the lookup's date. Today is used while it is still null.
        /// </summary>
        DateTime? _preloadedHealthTreatmentDate;

       

        /// <summary>
        /// Affiche dans une fenêtre modale la fiche carrière du cheptel sélectionné
        /// </summary>
        protected override void ShowSowCareerSheetPreview()
        {          
            // No preview opens when there are no current items. The check below further limits the
            // preview to selected rows that are females with a breeder id.
            if (!EnumerableHelper.IsNullOrEmpty(CurrentItems))
            {
                if (CurrentItems.SelectedItems.Any(item => item.BreederId != null && item.Sex == Sex.Female))
                {

                    // Only selected female rows with a breeder id contribute. Males and rows
                    // without a breeder are skipped, so a selection holding only males opens no
                    // preview.
                    var breederIds = CurrentItems.SelectedItems.Where(item => item.BreederId != null && item.Sex == Sex.Female).Select(item => item.BreederId.Value).ToList();

                    // Any business error from the preview goes through CheckBusinessResult instead
                    // of being thrown.
                    CheckBusinessResult(BreedingReportManager.ShowPreview(ReportFunctionalityId.SowHistoryForm, breederIds, isFilteredAndSorted: true));
                }
            }
        }

        /// <summary>
        /// Création des écritures à enregistrer avec l'ouverture du formulaire de précaisie
        /// </summary>
        /// <param name="commandParameter">filets natures</param>
        protected override List<BreederHealthTreatment> ShowPreLoadForm(object commandParameter)
        {
            // This list stays empty and is returned as is when the user cancels the preload form
            // or the lookup, so callers get an empty list rather than null.
            var entities = new List<BreederHealthTreatment>();

            // The command parameter must be a TreatmentNature, because the cast throws for any
            // other type. Vaccine takes the direct branch below, and every other nature goes
            // through the sow lookup.
            var nature = (TreatmentNature)commandParameter;

            var parameter = new UIPreloadedHealthTreatmentParameter();
            parameter.Context = this;
            // Marks the form as a breeder form and makes a breeder mandatory only for vaccines.
            // This is why the vaccine branch reads the breeder from each preloaded row instead of
            // asking the user for sows.
            parameter.UIPreloadedHealthTreatment = new UIPreloadedHealthTreatment()
            {
                IsBreederTreatment = true,
                IsBreederRequired = nature == TreatmentNature.Vaccine
            };

            if (InputPreloadedHealthTreatmentFormProxy.Instance.ShowDialog(parameter) == DialogResult.Ok)
            {
                // Batch ids are only looked up when the production unit manages batches. With mode
                // None no keys are collected, and the batch step at the end is skipped.
                var batchesSetting = BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(CurrentNavigationContext.ProductionUnitId.Value);
                var batchAffectationOnAddNotCycled = batchesSetting.BatchesManagementMode != BatchesManagementMode.None ? true : false;
                // Collects one sow/date key per female treatment row. These keys are used at the
                // end to ask the service which batch each row belongs to.
                var sowHealthTreatmentGilt = new List<SowHealthTreatmentKey>();
                if (nature == TreatmentNature.Vaccine)
                {
                    foreach (var preloaded in parameter.UIPreloadedHealthTreatment.PreloadedHealthTreatments)
                    {
                        // Each preloaded row becomes exactly one treatment with a fresh id, and
                        // the breeder comes from the preloaded row itself.
                        var vaccinscheduled = BreederHealthTreatmentRule.GetBreederHealthTreatment(preloaded, nature);
                        vaccinscheduled.Id = Guid.NewGuid();

                        //Pour les primipares
                        if (vaccinscheduled.BreederId != null)
                        {
                            // The breeder is loaded only to copy its sex onto the row and, for
                            // females, to register a batch key. A row whose breeder cannot be
                            // loaded is still added, just without a sex.
                            var hltBreeder = InstanceFor<HealthTreatmentBreederDataProvider>(HealthTreatmentBreederDataProvider.Description).LoadBreeder((Guid)vaccinscheduled.BreederId);
                            if (hltBreeder != null)
                            {
                                vaccinscheduled.Sex = hltBreeder.Sex;

                                if (batchAffectationOnAddNotCycled)
                                {
                                    if (hltBreeder.Sex == Breeding.Sex.Female)
                                    {
                                        var sowTreatmentDate = new SowHealthTreatmentKey();
                                        sowTreatmentDate.SowId = (Guid)vaccinscheduled.BreederId;
                                        // The key uses the row's treatment date, the same date
                                        // used later to match the batch results.
                                        sowTreatmentDate.TreatmentDate = vaccinscheduled.TreatmentDate.Value;

                                        sowHealthTreatmentGilt.Add(sowTreatmentDate);
                                    }
                                }
                            }
                        }
                        // Vaccine rows are added without the breeder presence range check that the
                        // lookup branch below applies.
                        entities.Add(vaccinscheduled);
                    }
                }
                else
                {
                    // Stored before the lookup opens, because the lookup's Initialize handler
                    // reads it to preset the treatment date filter.
                    _preloadedHealthTreatmentDate = parameter.UIPreloadedHealthTreatment.TreatmentDate;
                    LookupHelper helper = LookupHelper.CreateHelper(this);
                    // The kind id selects which lookup the helper opens. The event hook a few
                    // lines down is keyed by this helper instance.
                    helper.KindId = "LookupHealthTreatmentPreloadedSow";
                    helper.SelectedKeys = new List<Guid>();
                    helper.IsMultiSelection = true;
                    
#pragma warning disable CS0618
                    // Makes the lookup call InputBreederHealthTreatmentModule_Initialize when it
                    // starts, which presets its parameters.
                    LookupHealthTreatmentPreloadedSowModule.LookupEvents[helper].Initialize += new EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<HealthTreatmentBreederParams>>(InputBreederHealthTreatmentModule_Initialize);
#pragma warning restore CS0618
                    // Nothing is created when the lookup is cancelled or returns no sows.
                    if (helper.ShowDialog() == DialogResult.Ok && helper.SelectedKeys.Count > 0)
                    {
                        Wait.ShowWaitStatus();
                        

                        // cpt counts every refused sow/treatment pair. breedersRefused keeps
                        // register number, treatment date and product name for only the first
                        // five.
                        int cpt = 0;
                        var breedersRefused = new object[5, 3];

                        // Builds the cross product of sows and preloaded treatments. For example,
                        // 3 sows and 2 preloaded treatments give up to 6 rows, each with a fresh
                        // id and the sow's own sex.
                        foreach (Guid sowId in helper.SelectedKeys)
                        {
                            var breeder =
                                InstanceFor<HealthTreatmentBreederDataProvider>(HealthTreatmentBreederDataProvider.Description)
                                .LoadBreeder(sowId);

                            if (breeder != null)
                            {
                                foreach (var preloaded in parameter.UIPreloadedHealthTreatment.PreloadedHealthTreatments)
                                {
                                    var traitement = BreederHealthTreatmentRule.GetBreederHealthTreatment(preloaded, nature);
                                    traitement.Id = Guid.NewGuid();
                                    traitement.BreederId = sowId;
                                    traitement.Sex = breeder.Sex;

                                    // A row is kept only when its treatment date passes the
                                    // breeder's presence range check. Otherwise it is counted as
                                    // refused.
                                    if (BreederHealthTreatmentRule.CheckBreederRangePresence(traitement, breeder.BreederRangePresence).IsSuccess)
                                    {
                                        entities.Add(traitement);
                                        if (batchAffectationOnAddNotCycled && breeder.Sex == Breeding.Sex.Female)
                                        {
                                            var sowTreatmentDate = new SowHealthTreatmentKey()
                                            {
                                                SowId = sowId,
                                                TreatmentDate = traitement.TreatmentDate.Value
                                            };

                                            // When two preloaded treatments fall on the same date
                                            // for the same sow, a key already in the list is not
                                            // added a second time.
                                            if (!sowHealthTreatmentGilt.Contains(sowTreatmentDate))
                                            {
                                                sowHealthTreatmentGilt.Add(sowTreatmentDate);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Details are stored only while the array has room. cpt
                                        // keeps rising past five, so the message below can report
                                        // the total.
                                        if (cpt < breedersRefused.GetLength(0))
                                        {
                                            breedersRefused[cpt, 0] = breeder.RegisterNo;
                                            breedersRefused[cpt, 1] = traitement.TreatmentDate;
                                            // The product name falls back to an empty string when
                                            // the row has no product or the product fails to load.
                                            var product = default(VeterinaryProduct);
                                            if (traitement.VeterinaryProductId != null)
                                            {
                                                var vetResult = InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).LoadVeterinaryProduct((Guid)traitement.VeterinaryProductId);
                                                if (vetResult.IsSuccess)
                                                {
                                                    product = vetResult.Value;
                                                }
                                            }

                                            breedersRefused[cpt, 2] = product == null ? string.Empty : product.Name;
                                        }
                                        cpt++;
                                    }
                                }
                            }
                        }
                        // The message depends on how many rows were refused. With 1, it shows
                        // date, product and register number. With 2 to 5, it lists one " -
                        // register (date - product)" line per row. With 6 or more, for example 7,
                        // it shows only the count.
                        if (cpt > 0)
                        {
                            if (cpt == 1) // 1 animal exclus
                            {
                                // Arguments are passed in the order date, product name, register
                                // number.
                                DialogBox.ShowInformation("Core.Health.Inputs.BreederHealthTreatments.InputBreederHealthTreatmentForm.HealthTreatmentWithoutBreederPresenceError1",
                                    breedersRefused[cpt - 1, 1], breedersRefused[cpt - 1, 2], breedersRefused[cpt - 1, 0]);
                            }
                            else if (cpt <= breedersRefused.GetLength(0)) // entre 2 et 5 animaux exclus
                            {
                                string message = string.Empty;
                                for (int i = 0; i < cpt; i++)
                                {
                                    message += string.Format(CultureInfo.CurrentCulture, " - {0} ({1:d} - {2}) \r\n", breedersRefused[i, 0], breedersRefused[i, 1], breedersRefused[i, 2]);
                                }
                                DialogBox.ShowInformation("Core.Health.Inputs.BreederHealthTreatments.InputBreederHealthTreatmentForm.HealthTreatmentWithoutBreederPresenceError5", message);
                            }
                            else // plus de 5 animaux exclus
                            {
                                DialogBox.ShowInformation("Core.Health.Inputs.BreederHealthTreatments.InputBreederHealthTreatmentForm.HealthTreatmentWithoutBreederPresenceErrorN", cpt);
                            }
                        }
                    }
                }
                // Batch assignment runs for either nature once at least one female key was
                // collected. The service answers with a map from sow/date key to batch id.
                if (batchAffectationOnAddNotCycled && !EnumerableHelper.IsNullOrEmpty(sowHealthTreatmentGilt))
                {
                    var service = ServiceProviderHelper<IBreederHealthTreatmentService>.Instance;

                    var batchIdListQuery = service.LoadBreederHealthTreatmentBatchId(CurrentNavigationContext.ProductionUnitId.Value, sowHealthTreatmentGilt);
                    CheckBusinessResult(batchIdListQuery);
                    if (batchIdListQuery.IsSuccess && !batchIdListQuery.Value.IsNullOrEmpty())
                    {
                        // Each created row is turned back into a sow/date key. The row receives
                        // the batch id when the map contains that key, and keeps its BatchId
                        // otherwise.
                        foreach (var enty in entities)
                        {
                            var sowTreatmentDate = new SowHealthTreatmentKey()
                            {
                                SowId = (Guid)enty.BreederId,
                                TreatmentDate = (DateTime)enty.TreatmentDate
                            };

                            if (batchIdListQuery.Value.ContainsKey(sowTreatmentDate))
                            {
                                enty.BatchId = batchIdListQuery.Value[sowTreatmentDate];
                            }
                        }
                    }
                }
            }

            return entities;
        }

        /// <summary>
        /// Affichage du formulaire pour la création des traitements sco pour le cheptel sélectionné
        /// </summary>
        /// <param name="commandParameter">lookup trt sco</param>      
        protected override List<BreederHealthTreatment> ShowScheduledHealthTreatmentForm(object commandParameter)
        {
            // remplir la collection a retourné 
            var entities = new List<BreederHealthTreatment>();    

            // première étape ouvrir la lookup de sélection des traitements sco pour le cheptel chargé
            var helper = LookupHelper.CreateHelper(this);
            // Opens the scheduled treatment lookup in multi-select mode. Its parameters are preset
            // by LookupScheduledHeathTreatmentModule_Initialize, which is subscribed on the next
            // line.
            helper.KindId = "ScheduledHealthTreatmentLookup";
#pragma warning disable CS0618
            LookupScheduledHealthTreatmentModule.LookupEvents[helper].Initialize += new EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<ScheduledHealthTreatmentParams>>(LookupScheduledHeathTreatmentModule_Initialize); 
#pragma warning restore CS0618
            // The lookup returns ScheduledHealthTreatmentKey values, and each one is loaded below
            // into a full scheduled treatment.
            helper.SelectedKeys = new List<ScheduledHealthTreatmentKey>();
            helper.IsMultiSelection = true;

            // Same refusal bookkeeping as the preload path: a total count plus details for the
            // first five refusals.
            int cpt = 0;
            var breedersRefused = new object[5, 3];

            // Cancelling or selecting nothing skips creation, but the provider is still cleared
            // below.
            if (helper.ShowDialog() == DialogResult.Ok && helper.SelectedKeys.Count > 0)
            {
                Wait.ShowWaitStatus();
                foreach (ScheduledHealthTreatmentKey key in helper.SelectedKeys)
                {
                    // charge chaque traitement sco 

                    var trtScoView = InstanceFor<ScheduledHealthTreatmentDataProvider>(ScheduledHealthTreatmentDataProvider.Description).LoadScheduledTreatment(key);
                    // charge chaque cheptel du traitement SCO pris en compte
                    if (trtScoView != null)
                    {
                        //creer entree de trt
                        foreach (ScheduledHealthTreatmentDetail breederDetail in trtScoView.Breeders.Where(item => item.IsSelect))
                        {
                            // Only breeder details marked IsSelect become rows. A breeder that
                            // cannot be loaded is skipped without being counted as refused.
                            var hltBreeder = 
                                InstanceFor<HealthTreatmentBreederDataProvider>(HealthTreatmentBreederDataProvider.Description)
                                .LoadBreeder(breederDetail.BreederId);

                            //teste de existence du cheptel
                            if (hltBreeder != null)
                            {
                                //add cheptel 
                                var traitement = BreederHealthTreatmentRule.GetBreederScheduledHealthTreatment(trtScoView, hltBreeder);
                                // Rows built by GetBreederScheduledHealthTreatment go through the
                                // same presence check as the preload path. No batch id is looked
                                // up on this path.
                                if (BreederHealthTreatmentRule.CheckBreederRangePresence(traitement, hltBreeder.BreederRangePresence).IsSuccess)
                                {
                                    entities.Add(traitement);
                                }
                                else
                                {
                                    // Stored details are capped at the array's first dimension,
                                    // which is five rows.
                                    if (cpt < breedersRefused.GetLength(0))
                                    {
                                        breedersRefused[cpt, 0] = hltBreeder.RegisterNo;
                                        breedersRefused[cpt, 1] = traitement.TreatmentDate;
                                        var product = default(VeterinaryProduct);
                                        if (traitement.VeterinaryProductId != null)
                                        {
                                            var vetResult = InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).LoadVeterinaryProduct((Guid)traitement.VeterinaryProductId);
                                            if (vetResult.IsSuccess)
                                            {
                                                product = vetResult.Value;
                                            }
                                        }

                                        breedersRefused[cpt, 2] = product == null ? string.Empty : product.Name;
                                    }
                                    cpt++;
                                }
                            }
                        }
                    }

                }

                // Unlike the preload path, the text comes from resources and is raised as a
                // business warning instead of a dialog. An empty message means nothing was
                // refused.
                string message = string.Empty;
                if (cpt > 0)
                {
                    if (cpt == 1) // 1 animal exclus
                    {
                        message = ApplicationResources.Instance.GetString("Core.Health.Inputs.BreederHealthTreatments.InputBreederHealthTreatmentForm.HealthTreatmentWithoutBreederPresenceError1",
                            breedersRefused[cpt - 1, 1], breedersRefused[cpt - 1, 2], breedersRefused[cpt - 1, 0]);
                    }
                    else if (cpt <= breedersRefused.GetLength(0)) // entre 2 et 5 animaux exclus
                    {
                        string str = string.Empty;
                        for (int i = 0; i < cpt; i++)
                        {
                            str += string.Format(CultureInfo.CurrentCulture, " - {0} ({1:d} - {2}) \r\n", breedersRefused[i, 0], breedersRefused[i, 1], breedersRefused[i, 2]);
                        }
                        message = ApplicationResources.Instance.GetString("Core.Health.Inputs.BreederHealthTreatments.InputBreederHealthTreatmentForm.HealthTreatmentWithoutBreederPresenceError5", str);
                    }
                    else // plus de 5 animaux exclus
                    {
                        message = ApplicationResources.Instance.GetString("Core.Health.Inputs.BreederHealthTreatments.InputBreederHealthTreatmentForm.HealthTreatmentWithoutBreederPresenceErrorN", cpt);
                    }
                }

                if (message.IsNotNullOrEmpty())
                {
                    // The warning carries the BreederHealthTreatmentExceptionError kind along with
                    // the built text.
                    CheckBusinessWarning(Core.BusinessErrorKindsCore.Health.BreederHealthTreatmentExceptionError, message);
                }
            }

            // Runs on every exit from this method, whether the lookup was confirmed or cancelled.
            InstanceFor<ScheduledHealthTreatmentDataProvider>(ScheduledHealthTreatmentDataProvider.Description).Clear();

            return entities;
        }

        /// <summary>
        /// Intialisaion de la lookup des traitements sco cheptel 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LookupScheduledHeathTreatmentModule_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<ScheduledHealthTreatmentParams> e)
        {
            // Presets the lookup to breeder treatments of the current production unit dated from
            // six days before today up to today. For example, day 10 gives day 4 to day 10.
            // Vaccines and treatments are both included, and to-cull animals are not excluded.
            e.Params.IsBreeder = true;
            e.Params.ProductionUnitId = CurrentNavigationContext.ProductionUnitId.Value;
            e.Params.TreatmentEndDate = DateTime.Today;
            e.Params.TreatmentStartDate = e.Params.TreatmentEndDate.AddDays(-6);
            e.Params.IsVaccine = true;
            e.Params.IsTreatment = true;
            e.Params.ExcludeToCull = false;

            // The user's last saved filter, when there is one, overrides only the vaccine,
            // treatment and cull flags. The dates and the production unit stay as preset.
            var result = ServiceProviderHelper<IScheduledHealthTreatmentService>.Instance.LoadLastFilter(Core.UserContext.Current.Id, true);

            if (result.IsSuccess && result.Value != null)
            {
                e.Params.IsVaccine = result.Value.IsVaccine;
                e.Params.IsTreatment = result.Value.IsTreatment;
                e.Params.ExcludeToCull = result.Value.ExcludeToCull;
            }

            // When loading fails, the defaults above stay in place and the error is reported here.
            CheckBusinessResult(result);
        }




        /// <summary>
        /// Recherche d'une liste de traitements en fonction des filtres sélectionnés
        /// </summary>
        /// <returns>Les traitements vétérinaires recherchés</returns>
        protected override BusinessResult<IList<BreederHealthTreatment>> Load()
        {
            Wait.ShowWaitStatus();

            // Récupération des types de traitements 
            var loadedResult = new BusinessResult<IList<BreederHealthTreatment>>();
            // An empty filter gives an empty list without calling the service.
            if (FilterModule.CurrentItem.IsEmpty)
            {
                loadedResult.Value = new List<BreederHealthTreatment>();
            }
            else
            {
                // On met à jour la date du jour du filtre par la date courante avant l'appel à la DataProvider
                FilterModule.CurrentEntity.Today = FilterModule.CurrentEntity.Today ?? DateTime.Today;

                // Asks only for the calendar part of the data. Today was filled with the current
                // date just before if it was unset, so the service always gets a reference day.
                var healthCalendarResult = ServiceProviderHelper<IBreederHealthTreatmentService>.Instance.LoadBreederHealthTreatments(CurrentNavigationContext.ProductionUnitId.Value, FilterModule.CurrentEntity, BreederHealthTreatmentPart.Calendar);
                // Merging carries the service's errors into the returned result. Value is copied
                // only when the merged result succeeds.
                loadedResult.Merge(healthCalendarResult);
                if (loadedResult.IsSuccess)
                {
                    loadedResult.Value = healthCalendarResult.Value.Treatments;            
                    // Each breeder returned alongside the treatments is added to the breeder
                    // provider's cache under the current production unit. The creation paths query
                    // this same provider with LoadBreeder.
                    foreach (var item in healthCalendarResult.Value.Breeders)
                    {
                        InstanceFor<HealthTreatmentBreederDataProvider>(HealthTreatmentBreederDataProvider.Description).AddToCache(
                            item,
                            CurrentNavigationContext.ProductionUnitId.Value);
                    }
                }
            }

            return loadedResult;
        }

        /// <summary>
        /// Initialisation de la lookup de sélection des cheptels pour la précaisie des traitements
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InputBreederHealthTreatmentModule_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<HealthTreatmentBreederParams> e)
        {
            // Uses the date picked in the preload form, or today when none was set. Sows and gilts
            // are included, whether cycled or not.
            e.Params.TreatmentDate = _preloadedHealthTreatmentDate ?? DateTime.Today;
            e.Params.IsForBreederHealthTreatment = true;
            e.Params.IncludeSows = true;
            e.Params.IncludeGilts = true;
            e.Params.IncludeNotCycledGilts = true;
            e.Params.IncludeCycledGilts = true;
        }

        /// <summary>
        /// InputBreederHealthTreatmentModule constructor
        /// </summary>
        public InputBreederHealthTreatmentModule()
        {
            // Hooks default-value setup for every new row created through the shared view
            // instance.
            BreederHealthTreatmentView.BreederHealthTreatmentViewInstance.SetDefaultValues += BreederHealthTreatmentViewInstance_SetDefaultValues;
        }

        /// <summary>
        /// Méthodes permettant d'initialiser des valeurs par défaut sur des champs, lors de l'initialisation de l'entité
        /// </summary>
        /// <param name="sender">L'objet ayant déclenché l'appel de la méthode</param>
        /// <param name="e">Permet d'accèder aux paramètres de construction de l'entité</param>
        private void BreederHealthTreatmentViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<BreederHealthTreatment, BreederHealthTreatmentView> e)
        {
            // New rows start as current treatments unless an existing row supplies a kind.
            e.NewEntity.Kind = TreatmentKind.Current;


            // Copies the kind of the last row with a non-empty id. A kind of Unknown is ignored,
            // so the default stays Current.
            BreederHealthTreatmentView breederHealthTreatment = CurrentItems.LastOrDefault(trt => !GuidHelper.IsNullOrEmpty(trt.Id));

            if (breederHealthTreatment != null && breederHealthTreatment.Kind != TreatmentKind.Unknown)
            {
                e.NewEntity.Kind = breederHealthTreatment.Kind;
            }

            // Nature follows the resolved kind: scheduled rows default to vaccine, and any other
            // kind defaults to treatment.
            if (e.NewEntity.Kind == TreatmentKind.Scheduled)
            {
                e.NewEntity.Nature = TreatmentNature.Vaccine;
            }
            else
            {
                e.NewEntity.Nature = TreatmentNature.Treatment;
            }

            // Each new row gets its own id up front.
            e.NewEntity.Id = Guid.NewGuid();
        }

        /// <summary>
        /// Méhtode déclenchée au moment de la préparation de la tentative d'enregistrement du traitement
        /// </summary>
        /// <param name="addedEntities">Liste des traitements sanitaires ajoutés</param>
        /// <param name="updatedEntities">Liste des traitements sanitaires modifiés</param>
        /// <param name="deletedEntities">Liste des traitements sanitaires supprimés</param>
        protected override BusinessResult<IList<BreederHealthTreatment>> Save(IList<BreederHealthTreatment> addedEntities, IList<BreederHealthTreatment> updatedEntities, IList<BreederHealthTreatment> deletedEntities)
        {
            var result = new BusinessResult<IList<BreederHealthTreatment>>();
            if (result.IsSuccess)
            {
                // Sends added and updated rows whole but deleted rows only as ids, together with
                // the user's specification id and the production unit.
                var saveEntityResult = ServiceProviderHelper<IBreederHealthTreatmentService>.Instance.SaveBreederHealthTreatments(
                    UserContext.Current.Specification.Id,
                    CurrentNavigationContext.ProductionUnitId.Value,
                    addedEntities.ToList(),
                    updatedEntities.ToList(), deletedEntities.Select(trt => trt.Id).ToList());
                // Errors from the service reach the returned result through Merge.
                result.Merge(saveEntityResult);
            }

            return result;
        }
    }
}
