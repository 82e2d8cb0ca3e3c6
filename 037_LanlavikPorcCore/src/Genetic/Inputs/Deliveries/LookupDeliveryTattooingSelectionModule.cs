/*
 * Drives the lookup of tattooed animals for a delivery note. LoadEntities asks the tattooing data
 * provider for the selection matching the user's specification, the current production unit and
 * the whole parameter entity. KeyToEntity reloads a single animal by its id. On initialization the
 * module hooks the view manager so the minimum and maximum ages are saved as strings and restored
 * before a reload. It also computes each animal's leaving age against the delivery date whenever a
 * tattooing view is initialized.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries
{
    /// <summary>
    /// Module des lookup des tatouages du bon de livraison
    /// </summary>    
    public class LookupDeliveryTattooingSelectionModule : POCustomLookupModule<LookupDeliveryTattooingSelectionModule, DeliveryTattooing, InputDelivery.DeliveryTattooingView, Guid, TattooingSelectionParams, TattooingSelectionParamsView>
    {
        /// <summary>
        /// Récupère le Droit sur la colonne NoSpecifique
        /// </summary>
        public RightType SpecificNoColumnRightType
        {
            get
            {
                // The column is writable only when the farm input preference enables specific
                // numbers; otherwise no right is given.
                return BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IsInputSpecificNo ? RightType.Writable : RightType.None;
            }
        }

        protected override DeliveryTattooing KeyToEntity(Guid key)
        {
            return this.InstanceFor<DeliveryTattooingSelectionDataProvider>(DeliveryTattooingSelectionDataProvider.Description).LoadTattooed(key);
        }

        protected override IEnumerable<DeliveryTattooing> LoadEntities()
        {
            // Affiche le message bloquant
            Wait.ShowWaitStatus();

            // Récupérer l'unité de production
            Guid productionUnitId = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.GetValueOrDefault();

            // Charger la liste
            return
                this.InstanceFor<DeliveryTattooingSelectionDataProvider>(DeliveryTattooingSelectionDataProvider.Description)
                .LoadTattooingSelection(
                    UserContext.Current.Specification.Id,
                    productionUnitId,
                    this.Params.Entity);
        }

        protected override string ViewToText(InputDelivery.DeliveryTattooingView view)
        {
            if (view == null) throw new ArgumentNullException("view");

            return view.Entity.TattooingNo;
        }

        public override void OnInitialized()
        {
            base.OnInitialized();

            // Both callbacks go through the view manager, so the age filters are kept with the
            // saved view and come back through InitDataFromView.
            ViewManager.GetViewValues = () => SaveDataIntoView();
            ViewManager.SetViewValues = (data) => InitDataFromView(data);
            InputDelivery.DeliveryTattooingView.DeliveryTattooingViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<DeliveryTattooing, InputDelivery.DeliveryTattooingView>>(DeliveryTattooingViewInstance_Initialized);
        }

        void DeliveryTattooingViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<DeliveryTattooing, InputDelivery.DeliveryTattooingView> e)
        {
            // Dates are compared without their time part. With delivery on 10 March and birth on 1
            // March, the leaving age is 9 days. A birth on or after the delivery date clears the
            // age.
            if (DateHelper.IsGreaterThan(this.Params.Entity.DeliveryDate, e.EntityView.BirthDate, DateComparisonType.Date))
            {
                // TimeSpan.Days keeps whole days only, dropping any remaining hours.
                e.EntityView.LeavingAge = (this.Params.Entity.DeliveryDate - e.EntityView.BirthDate.Value).Days;
            }
            else
            {
                e.EntityView.LeavingAge = null;
            }
        }

        private Dictionary<string, string> SaveDataIntoView()
        {
            Dictionary<string, string> data = new Dictionary<string, string>();

            if (this.Params.Entity.AgeMin.HasValue)
            {
                // Ages are written in the current culture and parsed back with the same culture;
                // an unset age is left out rather than stored empty.
                data.Add(TattooingSelectionParamsView.AgeMinProperty.Name, this.Params.Entity.AgeMin.Value.ToString(CultureInfo.CurrentCulture));
            }

            if (this.Params.Entity.AgeMax.HasValue)
            {
                data.Add(TattooingSelectionParamsView.AgeMaxProperty.Name, this.Params.Entity.AgeMax.Value.ToString(CultureInfo.CurrentCulture));
            }

            return data;
        }

        private void InitDataFromView(Dictionary<string, string> data)
        {
            this.Params.BeginEdit();

            if (data.ContainsKey(TattooingSelectionParamsView.AgeMinProperty.Name))
            {
                // Only keys present in the data overwrite the parameters, so an age absent from
                // the saved values keeps its current value.
                this.Params.AgeMin = int.Parse(data[TattooingSelectionParamsView.AgeMinProperty.Name], CultureInfo.CurrentCulture);
            }

            if (data.ContainsKey(TattooingSelectionParamsView.AgeMaxProperty.Name))
            {
                this.Params.AgeMax = int.Parse(data[TattooingSelectionParamsView.AgeMaxProperty.Name], CultureInfo.CurrentCulture);
            }

            // Reloads the list so the restored age bounds take effect.
            LoadItems(false);
        }
    }
}
