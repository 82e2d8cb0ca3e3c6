using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Inputs.Farrowings;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows;
using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings;
using Lanlavik.Windows.Host;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning
{

    public partial class BreedingFarrowingWeaningView : EntityViewBase<BreedingFarrowingWeaning>
    {

        #region Public Contants

		/// <summary>
        /// Command for the tattooing's function
        /// </summary>
        public static readonly new ViewCommandProperty<BreedingFarrowingWeaningView> TattooingCommandProperty;

		#endregion

        #region Private Fields
        private System.Nullable<System.DateTime> _farrowingDateInitFake;
        private System.Nullable<System.DateTime> _weaningDateInitFake;
        #endregion

        #region Exposition de l'identifiant de l'élevage
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView> BreedingFarrowingWeaningViewInstance;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Guid> FarrowingIdProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Guid> SowIdProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<System.Guid>> BatchIdProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Guid> SowsGroupIdsProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<int>> LivebornNumberProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<int>> StillbornNumberProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<int>> TotalBornNumberProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<int>> MummifiedNumberProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<int>> MaleLivebornNumberProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<int>> FemaleLivebornNumberProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<int>> AdoptedNumberProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<int>> RemovedNumberProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<int>> DeadNumberProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<int>> KeptNumberProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<decimal>> LivebornTotalWeightProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<System.Guid>> FarrowingOperatorIdProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView> FarrowingRemarkValuesProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView> PigletsRemarkValuesProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValue, Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValueView> PigletMortalityValuesProperty;
         #endregion

        #region Calcul du résultat tatouage MTD
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<bool>> ExistBreederTattooingProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<int>> FemalesTattooingNumberProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<int>> MalesTattooingNumberProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<int>> StillbornsTattooingNumberProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<System.DateTime>> TattooingsMortalityMinDateProperty;
        #endregion

        #region Public Methods

		/// <summary>
        /// Get the Command for the tattooings
        /// </summary>
        public ViewCommand TattooingCommand
        {
            get { 
                return base.GetValue(TattooingCommandProperty); 
            }
        }

		#endregion

		#region Private Methods

        private static void TattooingCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<BreedingFarrowingWeaningView> e)
        {
            e.CanExecute = !e.EntityView.IsReadOnly;
        }

        /// <summary>
        /// Callback method when the command Tattooing is executing
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arguments</param>
        private static void TattooingCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<BreedingFarrowingWeaningView> e)
        {
            if (!e.EntityView.FarrowingId.IsNullOrEmpty())
            {
                if (e.EntityView.LivebornNumber > 0)
                {
                    // Save
                    if (((InputBreedingFarrowingWeaningModule)e.EntityView.ParentView).Manager.SaveExecutedDefault(sender))
                    {
                        Wait.ShowWaitStatus();

                        #region Calcul du résultat tatouage MTD
                        if (InputTattooingFarrowingFormProxy.Instance.HasInstance())
                        {
                            InputTattooingFarrowingForm form = InputTattooingFarrowingFormProxy.Instance.GetInstance() as InputTattooingFarrowingForm;
                            if (form != null && UIManager.Instance.IsShowing(form))
                            {
                                form.Close();
                            }
                        }

                        // Call the proxy form
                        InputTattooingFarrowingFormProxy.Instance.ShowDialog(new InputTattooingFarrowingFormParameter() { BreedingEventId = e.EntityView.FarrowingId, ObjectProvider = e.EntityView.Module });

                        // Initialize the return of the result
                        BreedingFarrowing breedingFarrowing = new BreedingFarrowing();

                        // Call the service of client
                        var result = ServiceProviderHelper<ITattooingService>.Instance.LoadTattooingFarrowing(
                            UserContext.Current.Specification.Id,
                            e.EntityView.CurrentNavigationContext.FarmId.GetValueOrDefault(),
                            e.EntityView.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(),
                            e.EntityView.FarrowingId);

                        // Get the result of the request from the server
                        if (result.IsSuccess && result.Value != null)
                        {
                            // Browse the list of tattooing
                            foreach (Tattooing tattooing in result.Value.FemalesTattooings.Union(result.Value.MalesTattooings))
                            {
                                // Done the calcul for the number of tattoo for the category stillborn
                                if (tattooing.IsStillborn)
                                {
                                    breedingFarrowing.StillbornsTattooingNumber++;
                                }
                                else if (tattooing.Sex == Sex.Male)  // Done the calcul for the number of tattoo for the male category
                                {
                                    breedingFarrowing.MalesTattooingNumber++;
                                }
                                else // Done the calcul for the number of tattoo for the female category
                                {
                                    breedingFarrowing.FemalesTattooingNumber++;
                                }

                                // IT41_8893 - Calcul des mortalités
                                if (tattooing.PigletMortalityDate.HasValue)
                                {
                                    if (tattooing.PigletMortalityDate.Value.IsLessThan(breedingFarrowing.TattooingsMortalityMinDate ?? DateTime.MaxValue, DateComparisonType.DateOnly))
                                    {
                                        breedingFarrowing.TattooingsMortalityMinDate = tattooing.PigletMortalityDate.Value;
                                    }
                                }

                                #region Calcul des tatouages d'étriquage
                                //  Changer le calcul du nb porcelet avec Tatouage d'élevage
                                if (tattooing.IsSold || tattooing.IsRenewal)
                                {
                                    breedingFarrowing.ExistBreederTattooing = true;
                                }
                                #endregion
                            }
                        }

                        // Initialize the output value
                        e.EntityView.SetValueWithoutEdit(StillbornsTattooingNumberProperty, breedingFarrowing.StillbornsTattooingNumber);
                        e.EntityView.SetValueWithoutEdit(MalesTattooingNumberProperty, breedingFarrowing.MalesTattooingNumber);
                        e.EntityView.SetValueWithoutEdit(FemalesTattooingNumberProperty, breedingFarrowing.FemalesTattooingNumber);

                        e.EntityView.SetValueWithoutEdit(TattooingsMortalityMinDateProperty, breedingFarrowing.TattooingsMortalityMinDate);

                        e.EntityView.SetValueWithoutEdit(ExistBreederTattooingProperty, breedingFarrowing.ExistBreederTattooing);

                        #endregion Calcul du résultat tatouage MTD
                    }
                }
            }
        }
        #endregion
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<System.Guid>> ChildBreedIdProperty;


        #region Ajout du nb et du pds des porcelets vendus
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<int>> PigletsAgeProperty;
        #endregion

        #region Création des sevrages
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<bool>> ToCullProperty;
        #endregion

        #region [INNOV] saisie des sevrages
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Guid> WeaningIdProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<System.DateTime>> WeaningDateProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<int>> WeanedByNumberProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<int>> WeanedOfNumberProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<decimal>> WeanedTotalWeightProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<int>> PartialWeanedByNumberProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<System.Guid>> WeaningOperatorIdProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView> WeaningRemarkValuesProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<System.Guid>> WeaningLocalizationIdProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<bool>> ForceCoveringCreationProperty;
        #endregion

        #region Affichage de l'âge de la truie au moment dela mise bas
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<int>> ParityProperty;
        #endregion

        #region Prise en compte des fausses saisies
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<System.DateTime>> FarrowingDateProperty;
        #endregion

        #region Affichage des erreurs de surlignage
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<bool>> ExistChildProperty;
        #endregion

        #region [Git-Innov] Proposition d'un élevage d'accueil pour les veilles
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<System.Guid>> FarrowingLocalizationIdProperty;
        #endregion

        #region Soins quotidiens
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<System.DateTime>> MinPigletHealthTreatmentDateProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, System.Nullable<System.DateTime>> MaxPigletHealthTreatmentDateProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.BreedingFarrowingWeaning, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.FarrowingWeaningPigletHealthTreatment, Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.FarrowingWeaningPigletHealthTreatmentView> PigletHealthTreatmentsProperty;
        #endregion
    }
}
