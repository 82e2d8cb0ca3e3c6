using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Health.Inputs;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Diagnostics;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Preferences;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.PropertyDescription;
using System.ComponentModel;
using Lanlavik.Resources;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments.InputBreederHealthTreatment
{
    /// <summary>
    ///  Vue editable d'une entité BreederHealthTreatment.
    /// </summary>
    public partial class BreederHealthTreatmentView: HealthTreatmentView<BreederHealthTreatment>
    {
        #region Translated properties

        /// <returns>
        /// A <see cref="HealthTreatmentBreeder"/>
        /// </returns>
        [DependOn("BreederId")]
        public HealthTreatmentBreeder Breeder
        {
            get
            {
                return !BreederId.IsNullOrEmpty() ? Module.InstanceFor<HealthTreatmentBreederDataProvider>().LoadBreeder(BreederId.Value) : null;
            }
        }

        /// <returns>
        /// A <see cref="String"/>
        /// </returns>
        [DependOn("BreederId")]
        public string RegisterNoForSort
        {
            get
            {
                return !BreederId.IsNullOrEmpty() ? BreederRule.RegisterNoForSort(Breeder.RegisterNo) : null;
            }
        }

        /// <returns>
        /// A <see cref="String"/>
        /// </returns>
        [DependOn("Sex")]
        public string BreederSex
        {
            get
            {
                if (Sex.HasValue)
                {
                    var result = Sex.Value;
                    switch (result)
                    {
                        case Lanlavik.Porc.Core.Breeding.Sex.Female:
                            return ApplicationResources.Instance.GetString("Core.Breeding.Sex.FemaleShort");
                        case Lanlavik.Porc.Core.Breeding.Sex.Male:
                            return ApplicationResources.Instance.GetString("Core.Breeding.Sex.MaleShort");
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Nature du traitement.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public TreatmentNature Nature 
        { 
            get { return GetValue(NatureProperty); } 
            set { SetValue(NatureProperty, value); } 
        }

        /// <summary>
        /// Sexe du bénéficiaire.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Sex? Sex 
        { 
            get { return GetValue(SexProperty); } 
            set { SetValue(SexProperty, value); } 
        }

        #endregion


        #region Instance Members

        /// <summary>
        /// Instance de la vue du traitement sanitaire applicable aux reproducteurs.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<BreederHealthTreatment, BreederHealthTreatmentView> BreederHealthTreatmentViewInstance = new EntityInstanceProperty<BreederHealthTreatment, BreederHealthTreatmentView>();

        #endregion

        private List<BackgroundWorker> _workers = new List<BackgroundWorker>();

        #region Constructors

        /// <summary>
        /// Initialize a new BreederHealthTreatmentView instance
        /// </summary>
        public BreederHealthTreatmentView()
        {
            KindProperty.Changed += KindProperty_Changed;
            BreederIdProperty.Changed += BreederIdProperty_Changed;
            TreatmentDateProperty.Changed += TreatmentDateProperty_Changed;
            HealthTreatmentViewInstance.Validating += HealthTreatmentViewInstance_Validating;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Propriété représentant la nature du traitement de la vue BreederHealthTreatmentView
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreederHealthTreatment, BreederHealthTreatmentView, TreatmentNature> NatureProperty = new EntityValueProperty<BreederHealthTreatment, BreederHealthTreatmentView, TreatmentNature>("Nature");

        /// <summary>
        /// Propriété représentant le sexe du bénéficiaire
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreederHealthTreatment, BreederHealthTreatmentView, Sex?> SexProperty = new EntityValueProperty<BreederHealthTreatment, BreederHealthTreatmentView, Sex?>("Sex");

        #endregion


        #region Event Handlers


        /// <summary>
        /// Called when KindProperty changes.
        /// </summary>
        private void KindProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreederHealthTreatment, HealthTreatmentView<BreederHealthTreatment>, TreatmentKind> e)
        {
            if(e.CurrentValue != e.OldValue)
            {
                //Le type de traitement sélectionné est un vaccin, la nature est donc 'Vaccination'
                if ((e.CurrentValue == Porc.Core.Health.TreatmentKind.Shot || e.CurrentValue == Porc.Core.Health.TreatmentKind.Injection) && (Nature != Porc.Core.Health.TreatmentNature.Vaccination))
                {
                    Nature = Porc.Core.Health.TreatmentNature.Vaccination;
                }

                //Le type de traitement sélectionné est un vermifuge, la nature est donc 'Deworming'
                if ((e.CurrentValue == Porc.Core.Health.TreatmentKind.Deworming && (Nature != Porc.Core.Health.TreatmentNature.Deworming)))
                {
                    Nature = Porc.Core.Health.TreatmentNature.Deworming;
                }
            }            
        }
        #endregion

        #region private methods

        /// <summary>
        /// Called when the TreatmentDate property changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreatmentDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreederHealthTreatment, HealthTreatmentView<BreederHealthTreatment>, DateTime?> e)
        {
            if (!e.CurrentValue.IsEqualTo(e.OldValue))
            {
                BatchId = null;
                if (e.CurrentValue.HasValue && BreederId.HasValue && Sex.HasValue && Sex.Value == Core.Breeding.Sex.Female)
                {
                    var productionUnitId = this.Module.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value;

                    var breedingContext = BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(productionUnitId);

                    if (breedingContext.BatchesManagementMode != BatchesManagementMode.NoManagement)
                    {
                        var key = new SowHealthTreatmentKey() { SowId = BreederId.Value, TreatmentDate = e.CurrentValue.Value };

                        DoAsyncTask(productionUnitId, key);
                    }
                }
            }
        }

        /// <summary>
        /// Called when the <see cref="UpdatablePropertyDescriptor.Changed"/> event of the EntityProperty is raised.
        /// </summary>
        private void BreederIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreederHealthTreatment, HealthTreatmentView<BreederHealthTreatment>, Guid?> e)
        {
            if (!e.CurrentValue.IsEqual(e.OldValue))
            {
                Sex = null;
                if (!e.CurrentValue.IsNullOrEmpty())
                {
                    // Chargement du breeder
                    HealthTreatmentBreeder breeder = this.Module.InstanceFor<HealthTreatmentBreederDataProvider>().LoadBreeder(e.CurrentValue.Value);

                    if (breeder != null)
                    {
                        // On recupère le sexe du bénéficiare
                        Sex = breeder.Sex;
                    }
                }

                BatchId = null;

                if (e.CurrentValue.HasValue && TreatmentDate.HasValue && Sex.HasValue && Sex.Value == Core.Breeding.Sex.Female)
                {
                    var productionUnitId = this.Module.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value;

                    var breedingContext = BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(productionUnitId);

                    if (breedingContext.BatchesManagementMode != BatchesManagementMode.NoManagement)
                    {
                        var key = new SowHealthTreatmentKey() { SowId = e.CurrentValue.Value, TreatmentDate = TreatmentDate.Value };

                        DoAsyncTask(productionUnitId, key);
                    }
                }
            }
        }


        private void DoAsyncTask(Guid productionUnitId, SowHealthTreatmentKey  sowHealthTreatmentKeys)
        {

            if (_workers.Any())
            {
                foreach (var worker in _workers)
	            {
		            worker.CancelAsync();
	            }
            }

            var bw = new BackgroundWorker { WorkerSupportsCancellation = true };

            _workers.Add(bw);

            bw.DoWork += ExecuteTask;
            bw.RunWorkerCompleted += Worker_RunWorkerCompleted;

            bw.RunWorkerAsync(new BreederHealthTreatmentTaskParameter()
                {
                    ProductionUnitId = productionUnitId,
                    TreatmentKey = sowHealthTreatmentKeys
                });
        }

        private void ExecuteTask(object sender, DoWorkEventArgs e)
        {
            var parameter = e.Argument as BreederHealthTreatmentTaskParameter;

            var result = new BusinessResult<Guid?>();

            var batchIdResult = ServiceProviderHelper<IBreederHealthTreatmentService>.Instance.LoadBreederHealthTreatmentBatchId(parameter.ProductionUnitId, new List<SowHealthTreatmentKey>(){parameter.TreatmentKey});

            var currentWorker = sender as BackgroundWorker;
            if (currentWorker != null && currentWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            result.Merge(batchIdResult);

            if (batchIdResult.IsSuccess)
            {
                if (!batchIdResult.Value.IsNullOrEmpty() && batchIdResult.Value.ContainsKey(parameter.TreatmentKey))
                {
                    result.Value = batchIdResult.Value[parameter.TreatmentKey];
                }
            }

            e.Result = result;
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                if (e.Error != null)
                {
                    CheckBusinessError(BusinessErrorKindsCore.Health.BreederHealthTreatmentExceptionError, e.Error.Message);
                }
                else
                {
                    var result = e.Result as BusinessResult<Guid?>;

                    CheckBusinessResult(result);

                    if (result.IsSuccess)
                    {
                        if (this.IsEditing)
                        {
                            this.BatchId = result.Value;
                        }
                        else
                        {
                            SetValueWithoutEdit(BatchIdProperty, result.Value);
                        }
                    }
                }
            }

            var bw = (BackgroundWorker)sender;

            _workers.Remove(bw);

            bw.DoWork -= ExecuteTask;
            bw.RunWorkerCompleted -= Worker_RunWorkerCompleted;

            bw = null;
        }

        /// <summary>
        /// Called when the <see cref="EntityInstanceProperty.Validating"/> event of the EntityProperty is raised.
        /// </summary>
        private void HealthTreatmentViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<BreederHealthTreatment, HealthTreatmentView<BreederHealthTreatment>> e)
        {
            if (!Module.States.IsActive(InputHealthTreatmentModule<BreederHealthTreatment, BreederHealthTreatmentView>.PreLoadState))
            {
                var result = new BusinessResult();
                var veterinaryProductsResult = this.Module.InstanceFor<VeterinaryProductDataProvider>().LoadVeterinaryProducts();
                result.Merge(veterinaryProductsResult);
                
                var therapeuticClassResult =  this.Module.InstanceFor<TherapeuticClassDataProvider>().GetTherapeuticClasses();
                result.Merge(therapeuticClassResult);

                var healthReasonsResult = this.Module.InstanceFor<HealthReasonDataProvider>().LoadHealthReasons();
                result.Merge(healthReasonsResult);
                                
                //Récupération en bases des paramètres sanitaire courant
                var farmId = this.Module.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.FarmId.Value;

                BusinessResult thirdsResult;
                var thirds = this.Module.InstanceFor<ThirdDataProvider>().GetEntities(new ThirdParam() {FarmId = farmId}, out thirdsResult);
                result.Merge(thirdsResult);

                var healthUnitsResult = this.Module.InstanceFor<HealthUnitDataProvider>().GetHealthUnits();
                result.Merge(healthUnitsResult);

                if (result.IsSuccess)
                {
                    if (e.EntityView.BreederId.HasValue)
                    {
                        // On charge le bénéficiare
                        var breeder = Module.InstanceFor<HealthTreatmentBreederDataProvider>().LoadBreeder(e.EntityView.BreederId.Value);

                        if (breeder != null)
                        {
                            var checkResult = BreederHealthTreatmentRule.CheckBreederHealthTreatment(e.EntityView.UpdatingEntity, breeder.BreederRangePresence, veterinaryProductsResult.Value.ToList(), therapeuticClassResult.Value.ToList(), healthReasonsResult.Value.ToList(), thirds.ToList(), healthUnitsResult.Value.ToList());


                            result.Merge(checkResult);
                        }
                        else
                        {
                            result.AddError(() => BreederId, BusinessErrorKindsCore.Health.BreederHealthTreatmentBreederNotFound, "Core.Health.Inputs.Errors.BreederHealthTreatmentBreederNotFound");
                        }
                    }
                    else
                    {
                        result.AddError(() => BreederId, BusinessErrorKindsCore.Health.BreederHealthTreatmentBreederEmpty, "Core.Health.Inputs.Errors.BreederHealthTreatmentBreederEmpty");
                    }
                }

                CheckBusinessResult(result);
            }
        }

        #endregion

        #region Nested Type

        private class BreederHealthTreatmentTaskParameter
        {
            public Guid ProductionUnitId { get; set; }

            public SowHealthTreatmentKey  TreatmentKey { get; set; }
        }

        #endregion
    }
}
