/*
 * Converts stored sow sheets into UI sow sheets and drives the health-treatment part of the input
 * sow sheet module. During conversion, a weaning takes the adoption, removal, death, mortality and
 * piglet remark data of a farrowing with the same parity that comes earlier in the event list. The
 * health members share one state value, CurrentTabHealthItem: 0 means the breeder treatment list
 * and any other value means the piglet list. The add, delete and save steps and the tab switch all
 * read that value. A tab change is cancelled unless the manager's default save succeeds, so
 * SaveHealth, which sends only the active list's changes to the sow sheet service, runs before the
 * other list is shown. Notifier handlers write a newly created health reason or veterinary product
 * id onto the current row of whichever list raised it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Porc.Common.Administration;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Health.Preferences;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    /// <summary>
    /// Input sow sheet module.
    /// </summary>
    public partial class InputSowSheetModule : POInputItemModule<UISowSheet, InputSowSheet.UISowSheetView, SowSheetModuleManager>
    {
        #region Static workers

        /// <summary>
        /// Converts a sow sheet to UI sow sheet.
        /// </summary>
        /// <param name="sowSheet">The sow sheet.</param>
        /// <returns>The returned UI sow sheet.</returns>
        public static UISowSheet ConvertToUISowSheet(SowSheet sowSheet)
        {
            // The null check covers only the argument itself; its BreedingEvents collection is
            // iterated without a check.
            if (sowSheet == null)
            {
                throw new ArgumentNullException("sowSheet");
            }

            UISowSheet uiSowSheet = new UISowSheet();

            uiSowSheet.Id = sowSheet.Id;

            // A new list is built rather than reusing the source list, because weaning events are
            // replaced by UI weaning objects while all other events are carried over.
            uiSowSheet.BreedingEvents = new List<SowSheetBreedingEvent>();

            // Holds the latest farrowing met so far in list order. A weaning can only take data
            // from a farrowing placed before it. With [Farrowing parity 2, Weaning parity 2] the
            // data is copied, but with [Weaning parity 2, Farrowing parity 2] it is not.
            SowSheetBreedingFarrowing SowSheetBreedingFarrowing = null;

            foreach (SowSheetBreedingEvent breedingEvent in sowSheet.BreedingEvents)
            {
                if (breedingEvent.Kind == BreedingEventKind.Farrowing)
                {
                    // Each later farrowing replaces the previous one, so the one kept is the most
                    // recent before the current event.
                    SowSheetBreedingFarrowing = breedingEvent as SowSheetBreedingFarrowing;
                }

                // Ce n'est pas un sevrage ou réforme, on le traite le normalement
                if ((breedingEvent.Kind != BreedingEventKind.Weaning) || (breedingEvent.Nature == BreedingEventNature.Discontinuation))
                {
                    // Non-weaning events, and weanings whose nature is Discontinuation, go into
                    // the UI list as the same instances they were in the source sheet.
                    uiSowSheet.BreedingEvents.Add(breedingEvent);
                }
                else
                {
                    // Si c'est un sevrage, on transforme en weaning de UI
                    UISowSheetBreedingWeaning uiWeaning = CreateUIWeaningFromWeaning(breedingEvent as SowSheetBreedingWeaning);
                    // The UI weaning is added before its farrowing fields are filled. Because the
                    // list holds this same object, the assignments below still show up in the
                    // list.
                    uiSowSheet.BreedingEvents.Add(uiWeaning);
                                        
                    // The parity check keeps the data of a farrowing from an earlier cycle off
                    // this weaning. If no earlier farrowing has the same parity, the
                    // farrowing-derived fields keep the defaults set by
                    // CreateUIWeaningFromWeaning.
                    if (SowSheetBreedingFarrowing != null && SowSheetBreedingFarrowing.Parity == breedingEvent.Parity)
                    {
                        // Nb éclosions et adoptés
                        uiWeaning.AdoptedNumber = SowSheetBreedingFarrowing.AdoptedNumber;
                        uiWeaning.RemovedNumber = SowSheetBreedingFarrowing.RemovedNumber;
                        
                        uiWeaning.DeadNumber = SowSheetBreedingFarrowing.DeadNumber;
                        // Mortalité par cause
                        uiWeaning.PigletMortalityValues = SowSheetBreedingFarrowing.PigletMortalityValues.DeepCopy();
                        // Remarques sur les porcelets
                        uiWeaning.PigletsRemarkValues = SowSheetBreedingFarrowing.PigletsRemarkValues.DeepCopy();
                        // This is set on the deep copy, so the farrowing's own remark values keep
                        // their original sub-concept kind.
                        uiWeaning.PigletsRemarkValues.SubConceptKind = RemarkSubConceptKind.Weaning;
                    }
                }
            }

            // Identity and health-treatment properties are taken as they are from the source
            // sheet; only the breeding event list is rebuilt.
            uiSowSheet.FarmIdentity = sowSheet.FarmIdentity;
            uiSowSheet.ProductionUnitIdentities = sowSheet.ProductionUnitIdentities;

            uiSowSheet.BreederHealthTreatments = sowSheet.BreederHealthTreatments;
            uiSowSheet.PigletHealthTreatments = sowSheet.PigletHealthTreatments;

            return uiSowSheet;
        }

        /// <summary>
        /// Creates a weaning from an UI weaning.
        /// </summary>
        /// <param name="uiWeaning">The UI weaning.</param>
        /// <returns>The returned sow sheet breeding weaning.</returns>
        private static SowSheetBreedingWeaning CreateWeaningFromUIWeaning(UISowSheetBreedingWeaning uiWeaning)
        {
            // Maps the same fields as CreateUIWeaningFromWeaning in reverse. The farrowing-derived
            // UI fields (AdoptedNumber, RemovedNumber, DeadNumber, PigletMortalityValues,
            // PigletsRemarkValues) are not carried into the result. A field added to one mapping
            // has to be added to the other to survive a round trip.
            return new SowSheetBreedingWeaning
                   {
                       Id = uiWeaning.Id,
                       BatchId = uiWeaning.BatchId,
                       EventDate = uiWeaning.EventDate,
                       IsReal = uiWeaning.IsReal,
                       Kind = uiWeaning.Kind,
                       Nature = uiWeaning.Nature,
                       OperatorThirdId = uiWeaning.OperatorThirdId,
                       Parity = uiWeaning.Parity,
                       ProductionUnitId = uiWeaning.ProductionUnitId,
                       RemarkValues = uiWeaning.RemarkValues,
                       TransferBatchId = uiWeaning.TransferBatchId,
                       WeanedByNumber = uiWeaning.WeanedByNumber,
                       WeanedOfNumber = uiWeaning.WeanedOfNumber,
                       WeanedTotalWeight = uiWeaning.WeanedTotalWeight,
                       LocalizationId = uiWeaning.LocalizationId,
                   };
        }

        /// <summary>
        /// Creates an UI weaning from a weaning.
        /// </summary>
        /// <param name="weaning">The weaning.</param>
        /// <returns>The returned UI weaning.</returns>
        private static UISowSheetBreedingWeaning CreateUIWeaningFromWeaning(SowSheetBreedingWeaning weaning)
        {
            // The farrowing-derived fields are not set here; ConvertToUISowSheet fills them
            // afterwards when a matching farrowing exists.
            return new UISowSheetBreedingWeaning
                   {
                       Id = weaning.Id,
                       BatchId = weaning.BatchId,
                       EventDate = weaning.EventDate,
                       IsReal = weaning.IsReal,
                       Kind = weaning.Kind,
                       Nature = weaning.Nature,
                       OperatorThirdId = weaning.OperatorThirdId,
                       Parity = weaning.Parity,
                       ProductionUnitId = weaning.ProductionUnitId,
                       RemarkValues = weaning.RemarkValues,
                       TransferBatchId = weaning.TransferBatchId,
                       WeanedByNumber = weaning.WeanedByNumber,
                       WeanedOfNumber = weaning.WeanedOfNumber,
                       WeanedTotalWeight = weaning.WeanedTotalWeight,
                       LocalizationId = weaning.LocalizationId,
                   };
        }

        #endregion

        #region Health

        /// <summary>
        /// Gets or sets the current tab health item.
        /// </summary>
        /// <value>The current tab health item.</value>
        public int CurrentTabHealthItem
        {
            // 0 selects the breeder treatment list; any other value selects the piglet list in the
            // add, delete and save code.
            get
            {
                return GetValue(CurrentTabHealthItemProperty);
            }
            set
            {
                SetValue(CurrentTabHealthItemProperty, value);
            }
        }
        private static void CurrentTabHealthItemProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ItemOfEntity<UISowSheet>, InputSowSheetModule, int> e)
        {
            // The tab switch is cancelled when the manager's default save fails. This stops the
            // user from leaving a tab with unsaved treatments, since SaveHealth only sends the
            // list of the tab that is current at save time.
            e.CancelValue = !e.EntityView.Manager.SaveExecutedDefault(e.EntityView);
        }

        /// <summary>
        /// Gets the health right type.
        /// </summary>
        /// <value>The health right type.</value>
        public RightType HealthRightType
        {
            get
            {
                // Worked out again on each read from the installed licence: Writing when it
                // includes the Health module, otherwise Nothing.
                return LicenseHelper.HasLicenseModule(ClientContext.Current.InstalledLicence, LicenseModule.Health) ? RightType.Writing : RightType.Nothing;
            }
        }

        #endregion

        #region PreferenceHealthContext

        /// <summary>
        /// Gets or sets health preference context.
        /// </summary>
        public PreferenceHealthContext HealthPreferenceContext
        {
            get
            {
                return GetValue(_healthPreferenceContextProperty);
            }
            set
            {
                SetValue(_healthPreferenceContextProperty, value);
                RaisePropertyChanged("HealthPreferenceContext");
                // Only the flip matters, not the resulting true or false. Each flip makes
                // dependents declared with DependOn("HealthPreferenceContextChanged"), such as
                // PreferenceHealthProductionUnit, be evaluated again.
                HealthPreferenceContextChanged = !HealthPreferenceContextChanged;
            }
        }
        private static void HealthPreferenceContextProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<UISowSheet>, InputSowSheetModule, PreferenceHealthContext> e)
        {
            // The view's context is reset through the public setter, so the change notification is
            // raised and the changed flag is flipped as well.
            e.EntityView.HealthPreferenceContext = PreferenceHealthContext.DefaultContext;
        }

        /// <summary>
        /// Gets or sets true if the health preference context has changed, false otherwise.
        /// </summary>
        public bool HealthPreferenceContextChanged
        {
            get
            {
                return GetValue(HealthPreferenceContextChangedProperty);
            }
            set
            {
                SetValue(HealthPreferenceContextChangedProperty, value);
            }
        }

        /// <summary>
        /// Evaluated again when either the preference context or the production unit changes,
        /// through the two DependOn declarations.
        /// </summary>
        [DependOn("HealthPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public PreferenceHealthProductionUnit PreferenceHealthProductionUnit
        {
            get
            {
                // Needs a production unit in the navigation context; calling Value on an empty
                // nullable id throws InvalidOperationException.
                return HealthPreferenceContext.GetPreferenceHealthProductionUnit(CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Gets the add health treatment command.
        /// </summary>
        public ViewCommand AddHealthTreatmentCommand
        {
            get
            {
                return GetValue(AddHealthTreatmentCommandProperty);
            }
        }

        private static void AddHealthTreatmentCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputSowSheetModule> e)
        {
            // Does nothing when no sow sheet is selected.
            if (e.EntityView.CurrentItem != null)
            {
                // The new row goes into the list matching the active health tab, so the rows added
                // on one tab are the ones SaveHealth sends for that tab.
                if (e.EntityView.CurrentTabHealthItem == 0)
                {
                    e.EntityView.CurrentItem.BreederHealthTreatments.Add();
                }
                else
                {
                    e.EntityView.CurrentItem.PigletHealthTreatments.Add();
                }

            }
        }

        /// <summary>
        /// Gets the delete health command.
        /// </summary>
        public ViewCommand DeleteHealthTreatmentCommand
        {
            get
            {
                return GetValue(DeleteHealthTreatmentCommandProperty);
            }
        }

        private static void DeleteHealthTreatmentCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputSowSheetModule> e)
        {
            if (e.EntityView.CurrentItem != null)
            {
                if (e.EntityView.CurrentTabHealthItem == 0)
                {
                    // Read-only rows are left out, even when selected. ToList takes a copy of the
                    // selection first, so removing rows below does not change the sequence being
                    // iterated.
                    List<SowSheetBreederHealthTreatmentView> entryToRemove = e.EntityView.CurrentItem.BreederHealthTreatments.SelectedItems.Where(item => !item.IsReadOnly).ToList();

                    // When nothing removable is selected, no dialog is shown. One row gets the
                    // generic warning and several get a message formatted with the count, for
                    // example 3. Rows are removed only when the answer is Yes.
                    if (!entryToRemove.IsNullOrEmpty())
                    {
                        // Check if the delete message notice must be displayed
                        if (DialogBox.ShowDeletingWarning((entryToRemove.Count == 1) ? FrameworkResources.Instance.GetString("Main.ShowDeletingWarning") :
                        ApplicationResources.Instance.GetString("Common.Messages.DeleteManyItems", entryToRemove.Count)) == System.Windows.MessageBoxResult.Yes)
                        {
                            // Remove all selected items
                            foreach (SowSheetBreederHealthTreatmentView item in entryToRemove)
                            {
                                e.EntityView.CurrentItem.BreederHealthTreatments.Remove(item);
                            }
                        }
                    }

                }
                else
                {
                    // Same flow as the breeder branch, applied to the piglet treatment list.
                    List<SowSheetPigletHealthTreatmentView> entryToRemove = e.EntityView.CurrentItem.PigletHealthTreatments.SelectedItems.Where(item => !item.IsReadOnly).ToList();

                    if (!entryToRemove.IsNullOrEmpty())
                    {
                        // Check if the delete message notice must be displayed
                        if (DialogBox.ShowDeletingWarning((entryToRemove.Count == 1) ? FrameworkResources.Instance.GetString("Main.ShowDeletingWarning") :
                        ApplicationResources.Instance.GetString("Common.Messages.DeleteManyItems", entryToRemove.Count)) == System.Windows.MessageBoxResult.Yes)
                        {
                            // Remove all selected items
                            foreach (SowSheetPigletHealthTreatmentView item in entryToRemove)
                            {
                                e.EntityView.CurrentItem.PigletHealthTreatments.Remove(item);
                            }
                        }
                    }
                }
            }
        }

        #endregion
        #region Save

        /// <summary>
        /// Saves the health.
        /// </summary>
        /// <returns>The returned business result.</returns>
        private BusinessResult SaveHealth()
        {
            BusinessResult result = new BusinessResult();
            // This placeholder is always replaced by the service result of one of the two
            // branches.
            BusinessResult<SowSheet> savingResult = new BusinessResult<SowSheet>();

            if (CurrentTabHealthItem == 0)
            {
                // Sends only the changes to the breeder list, as tracked by the view property:
                // added rows, modified rows, and ids of removed rows. The call is scoped by the
                // user's specification id, the farm, the production unit and the sow sheet id, and
                // both navigation ids must have values.
                savingResult = ServiceProviderHelper<ISowSheetService>.Instance.SaveBreederHealthTreatments(UserContext.Current.Specification.Id,
                                                                                                            CurrentNavigationContext.FarmId.Value,
                                                                                                            CurrentNavigationContext.ProductionUnitId.Value,
                                                                                                            CurrentItem.Id,
                                                                                                            UISowSheetView.BreederHealthTreatmentsProperty.GetAddedItems(CurrentItem.BreederHealthTreatments).ToList(),
                                                                                                            UISowSheetView.BreederHealthTreatmentsProperty.GetModifiedItems(CurrentItem.BreederHealthTreatments).ToList(),
                                                                                                            UISowSheetView.BreederHealthTreatmentsProperty.GetRemovedItems(CurrentItem.BreederHealthTreatments).Select(item => item.Id).ToList());
            }
            else
            {
                // The piglet call takes the same delta lists plus today's date, which the breeder
                // call does not take.
                savingResult = ServiceProviderHelper<ISowSheetService>.Instance.SavePigletHealthTreatments(UserContext.Current.Specification.Id,
                                                                                                           CurrentNavigationContext.FarmId.Value,
                                                                                                           CurrentNavigationContext.ProductionUnitId.Value,
                                                                                                           CurrentItem.Id,
                                                                                                           UISowSheetView.PigletHealthTreatmentsProperty.GetAddedItems(CurrentItem.PigletHealthTreatments).ToList(),
                                                                                                           UISowSheetView.PigletHealthTreatmentsProperty.GetModifiedItems(CurrentItem.PigletHealthTreatments).ToList(),
                                                                                                           UISowSheetView.PigletHealthTreatmentsProperty.GetRemovedItems(CurrentItem.PigletHealthTreatments).Select(item => item.Id).ToList(),
                                                                                                           DateTime.Today);
            }

            // Updates the result
            result.Merge(POBusinessResultHelper.ChangeViolationsPath(savingResult, CurrentItem));

            // Try to set the health data saving success
            if (result.IsSuccess)
            {
                // The sheet returned by the service is kept only on success; after a failure,
                // _sowSheetAfterSave keeps its previous value.
                this._sowSheetAfterSave = savingResult.Value;
            }

            // Returns the service outcome with violation paths remapped onto CurrentItem, so
            // errors can be tied to the displayed sheet.
            return result;
        }

        #endregion
        /// <summary>
        /// Adds the health reason_ notified.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void AddHealthReason_Notified(object sender, UINotifierAddedEventArgs<HealthReason> e)
        {
            // Ignored when no sow sheet is loaded or the notification has no source caller.
            if ((this.CurrentItem != null) && (e.SourceCaller != null))
            {
                // The type of the source caller chooses the list. The row that is edited is that
                // list's current row, not the caller object itself.
                if (e.SourceCaller is SowSheetBreederHealthTreatmentView)
                {
                    if (this.CurrentItem.BreederHealthTreatments.CurrentItem != null)
                    {
                        // BeginEdit opens an edit on the row before the reason id is written. If
                        // the list has no current row, the new reason is not applied anywhere.
                        this.CurrentItem.BreederHealthTreatments.CurrentItem.BeginEdit();
                        this.CurrentItem.BreederHealthTreatments.CurrentItem.HealthReasonId = e.Value.Id;
                    }
                }
                else if (e.SourceCaller is SowSheetPigletHealthTreatmentView)
                {
                    if (this.CurrentItem.PigletHealthTreatments.CurrentItem != null)
                    {
                        this.CurrentItem.PigletHealthTreatments.CurrentItem.BeginEdit();
                        this.CurrentItem.PigletHealthTreatments.CurrentItem.HealthReasonId = e.Value.Id;
                    }
                }
            }
        }

        /// <summary>
        /// Adds the veterinary product_ notified.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void AddVeterinaryProduct_Notified(object sender, UINotifierAddedEventArgs<VeterinaryProduct> e)
        {
            // Same routing as AddHealthReason_Notified, but writes the new veterinary product id
            // instead of the reason id.
            if ((this.CurrentItem != null) && (e.SourceCaller != null))
            {
                if (e.SourceCaller is SowSheetBreederHealthTreatmentView)
                {
                    if (this.CurrentItem.BreederHealthTreatments.CurrentItem != null)
                    {
                        // The row is put in edit mode before its product id is changed, matching
                        // the reason handler.
                        this.CurrentItem.BreederHealthTreatments.CurrentItem.BeginEdit();
                        this.CurrentItem.BreederHealthTreatments.CurrentItem.VeterinaryProductId = e.Value.Id;
                    }
                }
                else if (e.SourceCaller is SowSheetPigletHealthTreatmentView)
                {
                    if (this.CurrentItem.PigletHealthTreatments.CurrentItem != null)
                    {
                        this.CurrentItem.PigletHealthTreatments.CurrentItem.BeginEdit();
                        this.CurrentItem.PigletHealthTreatments.CurrentItem.VeterinaryProductId = e.Value.Id;
                    }
                }
            }
        }
    }
}
