/*
 * Loads one preloaded treatment into the module and keeps lookups and quick-add results aligned
 * with it. LoadData derives the item's Kind from its breeder-required flag, copies both breeder
 * flags into static properties and makes the item current in Manager. After OnInitialized, the
 * protocol lookup's initialization reads the current Kind and those static flags to filter
 * protocols. The three "added" notifiers write the new entity's Id into the current item, or into
 * the current row of its treatment list. Because the flags are static, every module instance reads
 * the values set by the last LoadData call.
 */
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Health.Preferences;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Windows;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Porc.Core.Health.Inputs.PreloadedHealthTreatments
{
    /// <summary>
    /// Description de l'objet Lanlavik.Porc.Core.Health.Inputs.PreloadedHealthTreatments.InputPreloadedHealthTreatmentModule.
    /// </summary>
    public class InputPreloadedHealthTreatmentModule : POItemModule<UIPreloadedHealthTreatment, Inputs.PreloadedHealthTreatments.InputPreloadedHealthTreatment.UIPreloadedHealthTreatmentView>
    {
        #region Static members
        /// <summary>
        /// Description du module de saisie de traitements préconfigurés.
        /// </summary>
        public static readonly ObjectDescription<InputPreloadedHealthTreatmentModule> InputPreloadedHealthTreatmentModuleDescription = new ObjectDescription<InputPreloadedHealthTreatmentModule>(ObjectScope.Context);
        #endregion // Static members

        #region Properties
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            // Reads ProductionUnitId.Value, so a navigation context with no production unit throws
            // InvalidOperationException here.
            get { return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value); }
        }

        public PreferenceHealthProductionUnit PreferenceHealthProductionUnit
        {
            // Uses the same navigation context as the input preference, so both preferences always
            // refer to the same production unit.
            get { return PreferenceHealthContext.DefaultContext.GetPreferenceHealthProductionUnit(InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value); }
        }

        /// <summary>
        /// Obtient ou définit si c'est un traitement d'un lot.
        /// </summary>
        public static bool IsBreederTreatment { get; set; }

        /// <summary>
        /// Obtient ou définit si le lot est requis.
        /// </summary>
        public static bool IsBreederRequired { get; set; }
        #endregion // Properties

        #region Methods

        #region Internal - LoadData
        /// <summary>
        /// Methode permettant de charger les traitements préconfigurés.
        /// </summary>
        /// <param name="preloadedHealthTreatment">Donnée chargée.</param>
        /// <exception cref="ArgumentNullException">Si le parametre <paramref name="preloadedHealthTreatment"/> est <see langword="null"/>.</exception>
        public void LoadData(UIPreloadedHealthTreatment preloadedHealthTreatment)
        {
            if (preloadedHealthTreatment == null)
                throw new ArgumentNullException("preloadedHealthTreatment");

            // Any Kind set by the caller is overwritten. For example, IsBreederRequired true gives
            // DrugTreatmentBreeder and false gives DrugTreatmentAtDate.
            preloadedHealthTreatment.Kind = preloadedHealthTreatment.IsBreederRequired
                                                ? TreatmentKind.DrugTreatmentBreeder
                                                : TreatmentKind.DrugTreatmentAtDate;

            // These are static, so they must be set before the protocol lookup is initialized,
            // because its population filter is built from them.
            IsBreederTreatment = preloadedHealthTreatment.IsBreederTreatment;
            IsBreederRequired = preloadedHealthTreatment.IsBreederRequired;

            // Makes the item the module's CurrentItem, which the lookup and notifier handlers
            // below read.
            Manager.MoveCurrentTo(preloadedHealthTreatment);
        }
        #endregion Internal - LoadData

        #region Protected - OnInitialized
        /// <summary>
        /// Initialisation du module de saisie de traitements préconfigurés.
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();

            // Hooks only the lookup bound to the ProtocolId field, so other lookups keep their
            // default parameters.
            LookupHealthProtocolModule.LookupEvents[InputPreloadedHealthTreatment.UIPreloadedHealthTreatmentView.ProtocolIdProperty].Initialize += LookupHealthProtocolModule_Initialize;

            // Each notifier is obtained through InstanceFor, so it is the instance shared within
            // the module's context; additions made from any form in that context reach these
            // handlers.
            InstanceFor<UINotifier<UINotifierAddedEventArgs<Third>>>(UINotifierDescriptions.ThirdAddedUINotifierDescription).Notified += AddThird_Notified;
            InstanceFor<UINotifier<UINotifierAddedEventArgs<HealthReason>>>(UINotifierDescriptions.HealthReasonAddedUINotifierDescription).Notified += AddHealthReason_Notified;
            InstanceFor<UINotifier<UINotifierAddedEventArgs<VeterinaryProduct>>>(UINotifierDescriptions.VeterinaryProductAddedUINotifierDescription).Notified += AddVeterinaryProduct_Notified;
        }

        /// <summary>
        /// Initialisation du lookup des protocoles.
        /// </summary>
        private void LookupHealthProtocolModule_Initialize(object sender, InitializeLookupModuleEventArgs<Lists.HealthProtocolParams> e)
        {
            // With no current item, the vaccine flags are left unchanged and only the populations
            // below are set.
            if (CurrentItem != null)
            {
                e.Params.IsVaccine = CurrentItem.Kind == TreatmentKind.Vaccination;
                // Vaccination gives IsVaccine true and IsNotVaccine false; either drug kind gives
                // the reverse. Any other kind leaves both false.
                e.Params.IsNotVaccine = CurrentItem.Kind == TreatmentKind.DrugTreatmentAtDate || CurrentItem.Kind == TreatmentKind.DrugTreatmentBreeder;
            }

            // Example: breeder treatment with breeder required allows Breeder, BreederBatch and
            // Batch; without it, only Breeder and BreederBatch; a non-breeder treatment allows
            // only Other.
            if (IsBreederTreatment)
            {
                if (IsBreederRequired)
                    e.Params.Populations = new List<HealthProtocolPopulation> { HealthProtocolPopulation.Breeder, HealthProtocolPopulation.BreederBatch, HealthProtocolPopulation.Batch };
                else
                    e.Params.Populations = new List<HealthProtocolPopulation> { HealthProtocolPopulation.Breeder, HealthProtocolPopulation.BreederBatch };
            }
            else
            {
                e.Params.Populations = new List<HealthProtocolPopulation> { HealthProtocolPopulation.Other };
            }
        }
        #endregion Protected - OnInitialized

        #endregion // Methods

        #region Event handlers

        private void AddHealthReason_Notified(object sender, UINotifierAddedEventArgs<HealthReason> e)
        {
            // A null PropertyCaller means the addition did not come from a field of this form, so
            // it is ignored.
            if ((CurrentItem != null) && (e.PropertyCaller != null))
            {
                // BeginEdit opens an edit on the item before the new Id is assigned.
                CurrentItem.BeginEdit();
                CurrentItem.HealthReasonId = e.Value.Id;
            }
        }

        private void AddVeterinaryProduct_Notified(object sender, UINotifierAddedEventArgs<VeterinaryProduct> e)
        {
            // The product belongs to a row of the treatment list, so a current row must exist as
            // well as a current item.
            if ((CurrentItem != null) && (CurrentItem.PreloadedHealthTreatments.CurrentItem != null) && (e.PropertyCaller != null))
            {
                CurrentItem.PreloadedHealthTreatments.CurrentItem.BeginEdit();
                CurrentItem.PreloadedHealthTreatments.CurrentItem.VeterinaryProductId = e.Value.Id;
            }
        }

        private void AddThird_Notified(object sender, UINotifierAddedEventArgs<Third> e)
        {
            if ((CurrentItem != null) && (e.PropertyCaller != null))
            {
                // For the operator field, only a Person or Employee third is assigned; any other
                // type is ignored.
                if (e.PropertyCaller == InputPreloadedHealthTreatment.UIPreloadedHealthTreatmentView.OperatorThirdIdProperty)
                {
                    if ((e.Value.ThirdType == ThirdType.Person) || (e.Value.ThirdType == ThirdType.Employee))
                    {
                        CurrentItem.BeginEdit();
                        CurrentItem.OperatorThirdId = e.Value.Id;
                    }
                }
                else if ((e.PropertyCaller == InputPreloadedHealthTreatment.UIPreloadedHealthTreatmentView.PrescriberThirdIdProperty)
                         && (e.Value.ThirdType == ThirdType.Person)
                         && e.Value.ThirdFunctions.Contains(ThirdFunction.Veterinarian))
                {
                    // For the prescriber field, the third must be a Person whose functions include
                    // Veterinarian; otherwise nothing is assigned.
                    CurrentItem.BeginEdit();
                    CurrentItem.PrescriberThirdId = e.Value.Id;
                }
            }
        }
        #endregion // Event handlers
    }
}
