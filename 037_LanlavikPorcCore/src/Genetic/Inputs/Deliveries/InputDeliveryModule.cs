/*
 * Runs the entry screen for deliveries of tattooed animals: a companion filter module lists
 * deliveries, and this module loads, saves, deletes and steps through them, then writes each
 * change back into the filter's list row. Column access rights for tattooing numbers and teat
 * counts come from the breeding preference context and from cross-breed settings loaded for each
 * tattooing. A multi-select lookup adds female animals to the open delivery after the delivery
 * service completes them. OnInitialized wires the report manager to call back here for unique
 * fields, iteration data and page tracking, and optional partnership rules add their own report
 * data. The navigation and report handlers depend on the subscriptions made in OnInitialized, so
 * that method must run once before the screen is used.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Reporting.Data;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.ReportDescription;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Thirds;


namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries
{


    /// <summary>
    /// Module over Delivery entities shown through DeliveryView. The base is built with navigation
    /// enabled. CurrentItem is the delivery on screen, and
    /// FilterModule.CurrentItem.FilteredDeliveries.CurrentItem is the row selected in the filter
    /// list; most handlers below compare the two Ids to decide whether to act.
    /// </summary>
    public class InputDeliveryModule : POInputItemModule<Delivery, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryView>
    {
        #region Properties

        #region BreedingPreferenceContext (UI Context)

        /// <summary>
        /// One static descriptor is shared by every instance of the module. Its Changed handler is
        /// attached once, in the static constructor below.
        /// </summary>
        private static Lanlavik.Windows.Data.PropertyDescription.UIContextValueProperty<Lanlavik.Windows.Data.ItemOfEntity<Delivery>, InputDeliveryModule, Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext> _breedingPreferenceContextProperty = new Lanlavik.Windows.Data.PropertyDescription.UIContextValueProperty<Lanlavik.Windows.Data.ItemOfEntity<Delivery>, InputDeliveryModule, Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>("BreedingPreferenceContext");

        public Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext BreedingPreferenceContext
        {
            get { return GetValue(_breedingPreferenceContextProperty); }
            // Every assignment also flips BreedingPreferenceContextChanged, which is what the
            // DependOn attributes on the column right-type properties listen to.
            set
            {
                SetValue(_breedingPreferenceContextProperty, value);
                // The flag is toggled rather than set to true so that its value changes on every
                // assignment. For example false becomes true on the first set and true becomes
                // false on the second, and each flip re-evaluates the dependent column rights.
                BreedingPreferenceContextChanged = !BreedingPreferenceContextChanged;
            }
        }

        /// <summary>
        /// A static constructor runs once per type before first use, so the Changed handler is
        /// attached once however many modules are created.
        /// </summary>
        static InputDeliveryModule()
        {
            _breedingPreferenceContextProperty.Changed += _breedingPreferenceContextProperty_Changed;
        }

        /// <summary>
        /// Casts the event arguments to the input descriptor form to reach the module instance
        /// (EntityView), then assigns DefaultContext through the public setter. That assignment
        /// also goes through the toggle in the setter.
        /// </summary>
        private static void _breedingPreferenceContextProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.Windows.Data.ItemOfEntity<Delivery>, InputDeliveryModule, Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext> e)
        {
            ((Lanlavik.Windows.Data.PropertyDescription.InputPropertyDescriptorEventArgs<Lanlavik.Windows.Data.ItemOfEntity<Delivery>, InputDeliveryModule>) e).EntityView.BreedingPreferenceContext = Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext;
        }
        #endregion

        #region BreedingPreferenceContextChanged (View Property)

        /// <summary>
        /// Public static view property that backs the toggle. It carries no data of its own and is
        /// only read as a change signal by DependOn bindings.
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Delivery>>.ViewValueProperty<InputDeliveryModule, bool> BreedingPreferenceContextChangedProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Delivery>>.ViewValueProperty<InputDeliveryModule, bool>("BreedingPreferenceContextChanged");


        public bool BreedingPreferenceContextChanged
        {
            get { return GetValue(BreedingPreferenceContextChangedProperty); }
            set { SetValue(BreedingPreferenceContextChangedProperty, value); }
        }
        #endregion


        #region Forms...

        #region OrderNo - RightType
        /// <summary>
        /// Recomputed whenever the toggle flips, which means after each assignment of
        /// BreedingPreferenceContext.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public Lanlavik.Rights.RightType OrderNoColumnRightType
        {
            // The order number column is fully accessible only when the input farm preferences
            // identify animals by tattooing. Any other identification kind gives NoAccess, which
            // hides the column. A null context or a null PreferenceInputFarm would throw here.
            get { return (BreedingPreferenceContext.PreferenceInputFarm.IdentificationKind == Lanlavik.Porc.Core.Breeding.IdentificationKind.Tattooing) ? Lanlavik.Rights.RightType.MaximalAccess : Lanlavik.Rights.RightType.NoAccess; }
        }
        #endregion


        #region FullTattooingNo - RightType
        [DependOn("BreedingPreferenceContextChanged")]
        public Lanlavik.Rights.RightType FullTattooingNoColumnRightType
        {
            // Same tattooing-only rule as the order number column, applied to the full tattooing
            // number column.
            get { return (BreedingPreferenceContext.PreferenceInputFarm.IdentificationKind == Lanlavik.Porc.Core.Breeding.IdentificationKind.Tattooing) ? Lanlavik.Rights.RightType.MaximalAccess : Lanlavik.Rights.RightType.NoAccess; }
        }
        #endregion


        #region MotherTattooingNo - RightType
        [DependOn("BreedingPreferenceContextChanged")]
        public Lanlavik.Rights.RightType MotherTattooingNoColumnRightType
        {
            // Same tattooing-only rule, applied to the mother's tattooing number column.
            get { return (BreedingPreferenceContext.PreferenceInputFarm.IdentificationKind == Lanlavik.Porc.Core.Breeding.IdentificationKind.Tattooing) ? Lanlavik.Rights.RightType.MaximalAccess : Lanlavik.Rights.RightType.NoAccess; }
        }
        #endregion


        #region FatherTattooingNo - RightType
        [DependOn("BreedingPreferenceContextChanged")]
        public Lanlavik.Rights.RightType FatherTattooingNoColumnRightType
        {
            // Same tattooing-only rule, applied to the father's tattooing number column.
            get { return (BreedingPreferenceContext.PreferenceInputFarm.IdentificationKind == Lanlavik.Porc.Core.Breeding.IdentificationKind.Tattooing) ? Lanlavik.Rights.RightType.MaximalAccess : Lanlavik.Rights.RightType.NoAccess; }
        }
        #endregion


        #region SpecificNo - RightType
        [DependOn("BreedingPreferenceContextChanged")]
        public Lanlavik.Rights.RightType SpecificNoColumnRightType
        {
            // This column follows the IsInputSpecificNo preference flag instead of the
            // identification kind, so it can be shown whatever identification kind is in use.
            get { return (BreedingPreferenceContext.PreferenceInputFarm.IsInputSpecificNo) ? Lanlavik.Rights.RightType.MaximalAccess : Lanlavik.Rights.RightType.NoAccess; }
        }
        #endregion


        #region GoodTeatsNumber - RightType
        /// <summary>
        /// Recomputed when tattooings are added or removed, or when the selected tattooing's breed
        /// changes, because either can change which cross-breed rules apply.
        /// </summary>
        [DependOn("CurrentItem.Tattooings.Count")]
        [DependOn("CurrentItem.Tattooings.CurrentItem.BreedId")]
        public Lanlavik.Rights.RightType GoodTeatsNumberColumnRightType
        {
            // Gives full access at once if any tattooing already holds a value, so counts that
            // were entered are never hidden. Otherwise it looks up the cross-breed of each
            // tattooing and grants access at the first one that requires the overall teat test
            // without the left/right split. A null delivery, an empty tattooing list, or no
            // matching cross-breed gives NoAccess.
            get
            {
                if (CurrentItem != null
                    && !EnumerableHelper.IsNullOrEmpty(CurrentItem.Tattooings))
                {
                    if (CurrentItem.Tattooings.Any(item => item.GoodTeatsNumber.HasValue))
                    {
                        return Lanlavik.Rights.RightType.MaximalAccess;
                    }
                    foreach (var tattooing in CurrentItem.Tattooings)
                    {
                        Lanlavik.Porc.Core.Genetic.Lists.CrossBreed crossBreed = null;
                        // A cross-breed is looked up only when both the father's and the mother's
                        // breed ids are known. Tattooings missing either one are skipped.
                        if (tattooing.FatherBreedId != null)
                        {
                            if (tattooing.MotherBreedId != null)
                            {
                                // The lookup runs for each tattooing on every evaluation of the
                                // getter. ProductionUnitId.Value throws InvalidOperationException
                                // when the navigation context has no production unit.
                                var crossBreedResult = this.InstanceFor<Lanlavik.Porc.Core.Genetic.Lists.CrossBreedDataProvider>().LoadCrossBreed(this.CurrentNavigationContext.ProductionUnitId.Value, tattooing.BreedId, tattooing.FatherBreedId.Value, tattooing.MotherBreedId.Value);
                                // A failed lookup leaves crossBreed null, so that tattooing is
                                // skipped and no error is raised.
                                if (crossBreedResult.IsSuccess)
                                {
                                    crossBreed = crossBreedResult.Value;
                                }
                            }
                        }
                        if (crossBreed != null)
                        {
                            // Example: TeatsTest true and LeftRightTeatsTest false shows this
                            // single total column. With LeftRightTeatsTest true the left and right
                            // columns are used instead, and this one stays hidden unless it
                            // already holds values.
                            if (crossBreed.TeatsTest && !crossBreed.LeftRightTeatsTest)
                            {
                                return Lanlavik.Rights.RightType.MaximalAccess;
                            }
                        }
                    }
                }

                return Lanlavik.Rights.RightType.NoAccess;
            }
        }
        #endregion


        #region GoodLeftTeatsNumber - RightType
        [DependOn("CurrentItem.Tattooings.Count")]
        [DependOn("CurrentItem.Tattooings.CurrentItem.BreedId")]
        public Lanlavik.Rights.RightType GoodLeftTeatsNumberColumnRightType
        {
            // Same scan as the total good-teats column, but a cross-breed only needs
            // LeftRightTeatsTest to grant access. TeatsTest is not consulted.
            get
            {
                if (CurrentItem != null
                    && !EnumerableHelper.IsNullOrEmpty(CurrentItem.Tattooings))
                {
                    if (CurrentItem.Tattooings.Any(item => item.GoodLeftTeatsNumber.HasValue))
                    {
                        return Lanlavik.Rights.RightType.MaximalAccess;
                    }
                    foreach (var tattooing in CurrentItem.Tattooings)
                    {
                        Lanlavik.Porc.Core.Genetic.Lists.CrossBreed crossBreed = null;
                        if (tattooing.FatherBreedId != null)
                        {
                            if (tattooing.MotherBreedId != null)
                            {
                                var crossBreedResult = this.InstanceFor<Lanlavik.Porc.Core.Genetic.Lists.CrossBreedDataProvider>().LoadCrossBreed(this.CurrentNavigationContext.ProductionUnitId.Value, tattooing.BreedId, tattooing.FatherBreedId.Value, tattooing.MotherBreedId.Value);
                                if (crossBreedResult.IsSuccess)
                                {
                                    crossBreed = crossBreedResult.Value;
                                }
                            }
                        }
                        if (crossBreed != null)
                        {
                            // Any cross-breed with the left/right split enabled shows the left
                            // column, whatever its TeatsTest value.
                            if (crossBreed.LeftRightTeatsTest)
                            {
                                return Lanlavik.Rights.RightType.MaximalAccess;
                            }
                        }
                    }
                }

                return Lanlavik.Rights.RightType.NoAccess;
            }
        }
        #endregion


        #region GoodRightTeatsNumber - RightType
        [DependOn("CurrentItem.Tattooings.Count")]
        [DependOn("CurrentItem.Tattooings.CurrentItem.BreedId")]
        public Lanlavik.Rights.RightType GoodRightTeatsNumberColumnRightType
        {
            // Mirrors the left good-teats column. Right and left are always granted together by
            // the same cross-breed flag unless one of them already holds values.
            get
            {
                if (CurrentItem != null
                    && !EnumerableHelper.IsNullOrEmpty(CurrentItem.Tattooings))
                {
                    if (CurrentItem.Tattooings.Any(item => item.GoodRightTeatsNumber.HasValue))
                    {
                        return Lanlavik.Rights.RightType.MaximalAccess;
                    }
                    foreach (var tattooing in CurrentItem.Tattooings)
                    {
                        Lanlavik.Porc.Core.Genetic.Lists.CrossBreed crossBreed = null;
                        if (tattooing.FatherBreedId != null)
                        {
                            if (tattooing.MotherBreedId != null)
                            {
                                var crossBreedResult = this.InstanceFor<Lanlavik.Porc.Core.Genetic.Lists.CrossBreedDataProvider>().LoadCrossBreed(this.CurrentNavigationContext.ProductionUnitId.Value, tattooing.BreedId, tattooing.FatherBreedId.Value, tattooing.MotherBreedId.Value);
                                if (crossBreedResult.IsSuccess)
                                {
                                    crossBreed = crossBreedResult.Value;
                                }
                            }
                        }
                        if (crossBreed != null)
                        {
                            // Same condition as the left column, so a delivery that shows left
                            // counts also shows right counts.
                            if (crossBreed.LeftRightTeatsTest)
                            {
                                return Lanlavik.Rights.RightType.MaximalAccess;
                            }
                        }
                    }
                }

                return Lanlavik.Rights.RightType.NoAccess;
            }
        }
        #endregion


        #region BadTeatsNumber - RightType
        [DependOn("CurrentItem.Tattooings.Count")]
        [DependOn("CurrentItem.Tattooings.CurrentItem.BreedId")]
        public Lanlavik.Rights.RightType BadTeatsNumberColumnRightType
        {
            // Scan for bad teats. Existing values give access first, then a cross-breed with
            // BadGoodTeatsTest and no left/right split shows this total column.
            get
            {
                if (CurrentItem != null
                    && !EnumerableHelper.IsNullOrEmpty(CurrentItem.Tattooings))
                {
                    if (CurrentItem.Tattooings.Any(item => item.BadTeatsNumber.HasValue))
                    {
                        return Lanlavik.Rights.RightType.MaximalAccess;
                    }
                    foreach (var tattooing in CurrentItem.Tattooings)
                    {
                        Lanlavik.Porc.Core.Genetic.Lists.CrossBreed crossBreed = null;
                        if (tattooing.FatherBreedId != null)
                        {
                            if (tattooing.MotherBreedId != null)
                            {
                                Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Genetic.Lists.CrossBreed> crossBreedResult = this.InstanceFor<Lanlavik.Porc.Core.Genetic.Lists.CrossBreedDataProvider>().LoadCrossBreed(this.CurrentNavigationContext.ProductionUnitId.Value, tattooing.BreedId, tattooing.FatherBreedId.Value, tattooing.MotherBreedId.Value);
                                if (crossBreedResult.IsSuccess)
                                {
                                    crossBreed = crossBreedResult.Value;
                                }
                            }
                        }
                        if (crossBreed != null)
                        {
                            // Example: BadGoodTeatsTest true and LeftRightTeatsTest false gives
                            // the total column. If LeftRightTeatsTest is also true, the two
                            // bad-teats side columns below are used instead.
                            if (crossBreed.BadGoodTeatsTest && !crossBreed.LeftRightTeatsTest)
                            {
                                return Lanlavik.Rights.RightType.MaximalAccess;
                            }
                        }
                    }
                }

                return Lanlavik.Rights.RightType.NoAccess;
            }
        }
        #endregion


        #region BadLeftTeatsNumber - RightType
        [DependOn("CurrentItem.Tattooings.Count")]
        [DependOn("CurrentItem.Tattooings.CurrentItem.BreedId")]
        public Lanlavik.Rights.RightType BadLeftTeatsNumberColumnRightType
        {
            // Bad-teats left column. It needs both BadGoodTeatsTest and LeftRightTeatsTest on at
            // least one tattooing's cross-breed, unless a value is already entered.
            get
            {
                if (CurrentItem != null
                    && !EnumerableHelper.IsNullOrEmpty(CurrentItem.Tattooings))
                {
                    if (CurrentItem.Tattooings.Any(item => item.BadLeftTeatsNumber.HasValue))
                    {
                        return Lanlavik.Rights.RightType.MaximalAccess;
                    }
                    foreach (var tattooing in CurrentItem.Tattooings)
                    {
                        Lanlavik.Porc.Core.Genetic.Lists.CrossBreed crossBreed = null;
                        if (tattooing.FatherBreedId != null)
                        {
                            if (tattooing.MotherBreedId != null)
                            {
                                var crossBreedResult = this.InstanceFor<Lanlavik.Porc.Core.Genetic.Lists.CrossBreedDataProvider>().LoadCrossBreed(this.CurrentNavigationContext.ProductionUnitId.Value, tattooing.BreedId, tattooing.FatherBreedId.Value, tattooing.MotherBreedId.Value);
                                if (crossBreedResult.IsSuccess)
                                {
                                    crossBreed = crossBreedResult.Value;
                                }
                            }
                        }
                        if (crossBreed != null)
                        {
                            // Both flags must be set, which is the complement of the total
                            // bad-teats condition for the same cross-breed.
                            if (crossBreed.BadGoodTeatsTest && crossBreed.LeftRightTeatsTest)
                            {
                                return Lanlavik.Rights.RightType.MaximalAccess;
                            }
                        }
                    }
                }

                return Lanlavik.Rights.RightType.NoAccess;
            }
        }
        #endregion


        #region BadRightTeatsNumber - RightType
        [DependOn("CurrentItem.Tattooings.Count")]
        [DependOn("CurrentItem.Tattooings.CurrentItem.BreedId")]
        public Lanlavik.Rights.RightType BadRightTeatsNumberColumnRightType
        {
            // Mirrors the left bad-teats column with the same two-flag condition, so both sides
            // are shown together.
            get
            {
                if (CurrentItem != null
                    && !EnumerableHelper.IsNullOrEmpty(CurrentItem.Tattooings))
                {
                    if (CurrentItem.Tattooings.Any(item => item.BadRightTeatsNumber.HasValue))
                    {
                        return Lanlavik.Rights.RightType.MaximalAccess;
                    }
                    foreach (var tattooing in CurrentItem.Tattooings)
                    {
                        Lanlavik.Porc.Core.Genetic.Lists.CrossBreed crossBreed = null;
                        if (tattooing.FatherBreedId != null)
                        {
                            if (tattooing.MotherBreedId != null)
                            {
                                var crossBreedResult = this.InstanceFor<Lanlavik.Porc.Core.Genetic.Lists.CrossBreedDataProvider>().LoadCrossBreed(this.CurrentNavigationContext.ProductionUnitId.Value, tattooing.BreedId, tattooing.FatherBreedId.Value, tattooing.MotherBreedId.Value);
                                if (crossBreedResult.IsSuccess)
                                {
                                    crossBreed = crossBreedResult.Value;
                                }
                            }
                        }
                        if (crossBreed != null)
                        {
                            if (crossBreed.BadGoodTeatsTest && crossBreed.LeftRightTeatsTest)
                            {
                                return Lanlavik.Rights.RightType.MaximalAccess;
                            }
                        }
                    }
                }
                return Lanlavik.Rights.RightType.NoAccess;
            }
        }
        #endregion


        #endregion Forms...

        #endregion

        #region Events

        /// <summary>
        /// Raised from OnFocusOnDeliveryNo, which runs when the view sets default values on a
        /// delivery. Subscribers learn that a fresh delivery has just been prepared.
        /// </summary>
        public event EventHandler FocusOnDeliveryNo;
        #region OnFocusOnDeliveryNo
        private void OnFocusOnDeliveryNo()
        {
            // An event with no subscribers holds a null delegate, and invoking it would throw
            // NullReferenceException, hence the check.
            if (this.FocusOnDeliveryNo != null)
            {
                this.FocusOnDeliveryNo(this, new EventArgs());
            }
        }
        #endregion


        #endregion
        #region Methods Overridables

        /// <summary>
        /// After the base handling, cross-breeds for the new production unit are reloaded into the
        /// provider. The filter list is then rebuilt: the selection handler is detached, the filter
        /// moves to its first row and its filters are reapplied. Detaching first means moving the
        /// filter does not trigger delivery loads while the list is being rebuilt.
        /// Manager_FirstExecuted attaches the handler again.
        /// </summary>
        protected override void OnNavigationContextChanged()
        {
            base.OnNavigationContextChanged();
            // GetValueOrDefault passes Guid.Empty when no production unit is set, whereas the
            // column-right getters call Value and would throw in that case.
            var crossBreedResult = this.InstanceFor<Lanlavik.Porc.Core.Genetic.Lists.CrossBreedDataProvider>().LoadCrossBreeds(this.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(), false);

            // Removing a handler that is not attached does nothing in C#, so this is harmless on
            // the first navigation.
            this.FilterModule.SelectedDeliveryChanged -= FilterModule_SelectedDeliveryChanged;
            this.FilterModule.Manager.MoveCurrentToFirst();
            this.FilterModule.ApplyFiltersCommand.Execute(this);
        }
        #endregion

        #region FilterModule

        /// <summary>
        /// Resolved through InstanceFor on every access instead of being kept in a field. Event
        /// wiring therefore depends on InstanceFor returning the same instance each time.
        /// </summary>
        public Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Filters.FilterDeliveryModule FilterModule
        {
            get { return this.InstanceFor<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Filters.FilterDeliveryModule>(); }
        }

        /// <summary>
        /// Clearing filters runs the same reload as applying them, using whatever filter entity the
        /// clear event carries. Pending edits on the open delivery are saved first. If that save
        /// does not go through, the list is left unchanged.
        /// </summary>
        private void FilterModule_ClearFilters(object sender, ClearFiltersEventArgs<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Filters.FilterDelivery> e)
        {
            if (this.Manager.SaveExecutedDefault(sender))
            {
                var productionUnitId = this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId;
                // Without a production unit in the navigation context no query is made and the
                // filter list keeps its previous content.
                if (productionUnitId.HasValue)
                {
                    Wait.ShowWaitStatus();
                    var resultDataProvider = Lanlavik.ServiceModel.ServiceProviderHelper<IDeliveryService>.Instance.LoadFilterDeliveriesWithFilter(productionUnitId.Value, e.FilterEntity);
                    // CheckBusinessResult reports any violations and returns whether the result
                    // can be used. Only then does the filter manager move to the freshly loaded
                    // list.
                    if(CheckBusinessResult(resultDataProvider))
                    {
                        this.FilterModule.Manager.MoveCurrentTo(resultDataProvider.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Saves pending edits, then queries the delivery service for deliveries of the current
        /// production unit that match e.FilterEntity, and makes the result the filter's current
        /// item.
        /// </summary>
        private void FilterModule_ApplyFilters(object sender, ApplyFiltersEventArgs<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Filters.FilterDelivery> e)
        {
            if (this.Manager.SaveExecutedDefault(sender))
            {
                var productionUnitId = this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId;
                if (productionUnitId.HasValue)
                {
                    Wait.ShowWaitStatus();
                    var resultDataProvider = Lanlavik.ServiceModel.ServiceProviderHelper<IDeliveryService>.Instance.LoadFilterDeliveriesWithFilter(productionUnitId.Value, e.FilterEntity);
                    if (CheckBusinessResult(resultDataProvider))
                    {
                        this.FilterModule.Manager.MoveCurrentTo(resultDataProvider.Value);
                    }
                }
            }
        }
        #endregion

        #region Initialization

        /// <summary>
        /// Enables navigation in the base module. Every other piece of setup is done in
        /// OnInitialized.
        /// </summary>
        public InputDeliveryModule():base(POModuleOptions.EnableNavigation)
        {
            
        }

        /// <summary>
        /// Setup order matters. Cross-breeds are loaded before base initialization, the preference
        /// context is set before the column rights are read, and the report callbacks are installed
        /// before any report command can run. Each += adds another subscription, so this must run
        /// only once per instance.
        /// </summary>
        public override void OnInitialized()
        {
            //chargement pour be black list
            this.InstanceFor<Lanlavik.Porc.Core.Genetic.Lists.CrossBreedDataProvider>().LoadCrossBreeds(this.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(), false);

            base.OnInitialized();
            // DeliveryViewInstance is reached statically. Its SetDefaultValues event fires when a
            // delivery receives its defaults, and the handler refreshes the ribbon and raises
            // FocusOnDeliveryNo.
            InputDelivery.DeliveryView.DeliveryViewInstance.SetDefaultValues += DeliveryViewInstance_SetDefaultValues;

            // Action pour par défaut
            this.BreedingPreferenceContext = Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext;

            // Applying and clearing filters both save the open delivery and reload the filter
            // list.
            this.FilterModule.ApplyFilters += FilterModule_ApplyFilters;
            this.FilterModule.ClearFilters += FilterModule_ClearFilters;

            // SaveExecuted does the service call, AfterSaveExecuted updates the filter row, and
            // DeleteCurrentItem deletes on the server.
            this.Manager.SaveExecuted += Manager_SaveExecuted;
            this.Manager.AfterSaveExecuted += Manager_AfterSaveExecuted;
            this.Manager.DeleteCurrentItem += Manager_DeleteCurrentItem;
            // First, Next and Previous all end by loading whichever delivery the filter list has
            // selected, so the filter list drives navigation.
            this.Manager.FirstExecuted += Manager_FirstExecuted;
            this.Manager.NextExecuted += Manager_NextExecuted;
            this.Manager.PreviousExecuted += Manager_PreviousExecuted;
            // The preview hook lets a Delete be intercepted before it runs, when the filter
            // selection and the open delivery differ.
            this.Manager.PreviewCommandExecuted += Manager_PreviewCommandExecuted;

            #region Report & Ribbon

            // Until this point ReportManager is null, which is why
            // RefreshReportingContextualRibbon checks it before use.
            this.ReportManager = this.InstanceFor<ReportManager>();
            
            ReportManager.NeedUniqueFieldsData = this.NeedUniqueFieldsData;
            ReportManager.NeedIterationData = this.NeedIterationData;

            // Print preview, quick print and PDF export share one enabling rule: a delivery with a
            // number and at least one tattooing.
            ReportManager.PrintPreviewCommandCanExecute = this.OnReportCommandCanExecute;
            ReportManager.QuickPrintCommandCanExecute = this.OnReportCommandCanExecute;
            ReportManager.ExportToPdfCommandCanExecute = this.OnReportCommandCanExecute;
            // The before-execute hooks differ. Quick print saves, asks for confirmation and marks
            // the delivery edited. Preview only saves, and its printing is marked through
            // PrintGeneratedInPreview. PDF export saves and marks edited.
            ReportManager.QuickPrintCommandBeforeExecute = this.OnReportQuickPrintCommandBeforeExecute;
            ReportManager.PrintPreviewCommandBeforeExecute = this.OnReportCommandBeforeExecute;
            ReportManager.ExportToPdfCommandBeforeExecute = this.OnReportExportPdfCommandBeforeExecute;
            ReportManager.PrintGeneratedInPreview = this.OnPrintGeneratedInPreview;
            // These two static descriptions are the same keys GenerationStep later uses to read
            // values from e.IterationContextValues.
            ReportManager.IterationContextDescriptions = new System.Collections.ObjectModel.Collection<IterationContextDescription>() { _iterationCopyKindContextDescription, _iterationTattooedContextDescription };
            ReportManager.GenerationStep = this.GenerationStep;

            #endregion

            // Static property event. A change of delivery number refreshes the ribbon, because the
            // report and export commands require a non-empty number.
            Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryView.DeliveryNoProperty.Changed += DeliveryNoProperty_Changed;

            //Event en cas d'ajout d'un transporteur
            this.InstanceFor<Lanlavik.ComponentModel.UINotifier<UINotifierAddedEventArgs<Lanlavik.Porc.Core.Thirds.Third>>>(Lanlavik.Porc.Core.Common.UINotifierDescriptions.ThirdAddedUINotifierDescription).Notified += AddThird_Notified;
        }

        #region DeliveryModule Manager

        /// <summary>
        /// When Delete is requested while the filter has a different delivery selected than the one
        /// on screen, the delete is cancelled. The user is warned instead, and on Yes the filter's
        /// selected delivery is loaded. Example: delivery A is open and row B is selected, so
        /// nothing is deleted and B replaces A after confirmation.
        /// </summary>
        private void Manager_PreviewCommandExecuted(object sender, Lanlavik.Windows.Data.PreviewCommandEventArgs e)
        {
            if (e.Command == UIModuleManager.DeleteCommand
                && CurrentItem != null
                && FilterModule.CurrentItem != null
                && FilterModule.CurrentItem.FilteredDeliveries.IsNotNullOrEmpty()
                && !GuidHelper.IsEqual(FilterModule.CurrentItem.FilteredDeliveries.CurrentItem.Id, CurrentItem.Id))
            {
                e.CanExecute = false;
                if(DialogBox.ShowDeletingWarning() == System.Windows.MessageBoxResult.Yes)
                {
                    // Edits are cancelled first so that LoadDelivery does not find them pending
                    // and try to save changes the user chose to drop.
                    if (IsEditing)
                    {
                        CurrentItem.CancelEdit();
                    }
                    LoadDelivery(FilterModule.CurrentItem.FilteredDeliveries.CurrentItem.Id);
                }
            }
        }

        /// <summary>
        /// A null filter selection gives a null id, which makes LoadDelivery start a new delivery.
        /// FilterModule.CurrentItem must be non-null here. Keeping a single selection subscription
        /// depends on OnNavigationContextChanged removing it before the next first-move.
        /// </summary>
        private void Manager_FirstExecuted(object sender, Lanlavik.Windows.Data.ExecutedEventArgs e)
        {
            Guid? deliveryId = FilterModule.CurrentItem.FilteredDeliveries.CurrentItem != null ? (Guid?)FilterModule.CurrentItem.FilteredDeliveries.CurrentItem.Id : null;
            this.LoadDelivery(deliveryId);
            this.FilterModule.SelectedDeliveryChanged += FilterModule_SelectedDeliveryChanged;
        }

        /// <summary>
        /// Evénement lors d'un export
        /// </summary>
        private void OnPrintGeneratedInPreview(Reporting.Rendering.PrintGeneratedInPreviewEventArgs e)
        {
            // A print produced from the preview marks the delivery as edited, both on the server
            // and in the filter row.
            this.SetEditedStatus();
        }

        /// <summary>
        /// Only the ribbon is refreshed. The changed value is not read.
        /// </summary>
        private void DeliveryNoProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Delivery, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryView, string> e)
        {
            RefreshReportingContextualRibbon();
        }

        /// <summary>
        /// The filter passes the selected delivery's id, or null, and the matching delivery is
        /// loaded or a new one is started.
        /// </summary>
        private void FilterModule_SelectedDeliveryChanged(object sender, Guid? e)
        {
            LoadDelivery(e);
        }

        /// <summary>
        /// First leaves the open delivery: pending changes are saved, or the load is abandoned if
        /// the save fails, and an unchanged edit session is cancelled. It then loads the delivery,
        /// fills each tattooing's remark values with the previewed remarks, and caches each
        /// tattooing's formatted number. An id that is null or rejected as empty, or a failed load,
        /// ends with a new blank delivery.
        /// </summary>
        private void LoadDelivery(Guid? deliveryId)
        {
            // The wait status is shown before the possible early return, so it also appears when
            // the save step aborts the load.
            Wait.ShowWaitStatus();
            if(CurrentItem !=null) 
            {
                if(IsEditing)
                {
                    // Being modified, modified, or newly added each counts as pending work that
                    // must be saved before switching deliveries.
                    if(CurrentItem.IsModifying || CurrentItem.IsModified || CurrentItem.IsAdded)
                    {
                        if (!this.Manager.SaveExecutedDefault(this))
                        {
                            return;
                        }
                    }
                    else
                    {
                        this.CancelEdit();
                    }
                }
            }
            
            Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Delivery deliveryReached = null;

            // Ids rejected by GuidHelper.IsNullOrEmpty skip the service call, leaving
            // deliveryReached null.
            if (!GuidHelper.IsNullOrEmpty(deliveryId))
            {
                var deliveryReachedResult = Lanlavik.ServiceModel.ServiceProviderHelper<IDeliveryService>.Instance.LoadDelivery(deliveryId.Value);
                if (CheckBusinessResult(deliveryReachedResult))
                {
                    deliveryReached = deliveryReachedResult.Value;

                    // If the previewed remarks fail to load, the delivery is still shown; only the
                    // remark completion is skipped.
                    var remarkValuesPreviewedResult = this.InstanceFor<RemarkValuesPreviewedDataProvider>().LoadRemarkValuesPreviewed(RemarkConceptKind.Delivery, RemarkSubConceptKind.DeliveryTattooing);
                    if (this.CheckBusinessResult(remarkValuesPreviewedResult))
                    {
                        foreach (Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing tattoed in deliveryReached.Tattooings)
                        {
                            Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView.CompleteRemarkValues(tattoed.RemarkValues, remarkValuesPreviewedResult.Value);
                        }
                    }
                    Guid? productionUnitId = this.CurrentNavigationContext.ProductionUnitId;
                    foreach (Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing tattooed in deliveryReached.Tattooings)
                    {
                        // The tattooing number is formatted with DefaultContext's identification
                        // kind, not with this module's BreedingPreferenceContext property.
                        string fmtTattolmgNo = Lanlavik.Porc.Core.Genetic.TattooingRule.GetFmtTattooingNo(tattooed.TattooingNo, Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IdentificationKind);

                        // A missing sex becomes the enum's default value through
                        // GetValueOrDefault.
                        var tattooingSelection = new Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.TattooingSelection()
                        {
                            Id = tattooed.Id,
                            FmtTattooingNo = fmtTattolmgNo,
                            Sex = tattooed.Sex.GetValueOrDefault()
                        };

                        // Entries are cached per production unit, with Guid.Empty used when the
                        // navigation context has none.
                        this.InstanceFor<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.TattooingSelectionDataProvider>().AddToCache(tattooingSelection, productionUnitId.GetValueOrDefault());
                    }
                }
            }
            
            // Reached both for a missing id and for a failed load. The current entity is dropped
            // and Manager.Add starts a blank delivery.
            if (deliveryReached == null)
            {
                if (CurrentItem != null)
                {
                    this.CurrentEntity = null;
                }
                Manager.Add();
               
            }
            else 
            {
                // Moving the manager onto the loaded entity makes it CurrentItem. The ribbon is
                // refreshed afterwards so command states match the new delivery.
                this.Manager.MoveCurrentTo(deliveryReached);
                RefreshReportingContextualRibbon();
            }
        }

        private void DeliveryViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Delivery, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryView> e)
        {
            //Contexte ruban de reporting
            RefreshReportingContextualRibbon();
            OnFocusOnDeliveryNo();
        }

        /// <summary>
        /// Reacts to a third added anywhere in the application, but acts only when the add was
        /// started from this view's recipient or carrier field. A partner with no function or the
        /// Buyer function can become the recipient. A partner with the Carrier function can become
        /// the carrier. BeginEdit comes before each assignment so the change is tracked as an edit.
        /// </summary>
        private void AddThird_Notified(object sender, UINotifierAddedEventArgs<Third> e)
        {
            if (CurrentItem != null)
            {
                if (e.PropertyCaller == Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryView.RecipientThirdIdProperty && e.Value.ThirdType == ThirdType.Partner)
                {
                    if (e.Value.ThirdFunctions.Contains(ThirdFunction.WithoutFunction) || e.Value.ThirdFunctions.Contains(ThirdFunction.Buyer))
                    {
                        CurrentItem.BeginEdit();
                        CurrentItem.RecipientThirdId = e.Value.Id;
                    }
                }

                // Example: a partner with Buyer and Carrier functions, added from the carrier
                // field, fills only the carrier. PropertyCaller matches one field per
                // notification.
                if (e.PropertyCaller == Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryView.CarrierThirdIdProperty && e.Value.ThirdType == ThirdType.Partner && e.Value.ThirdFunctions.Contains(ThirdFunction.Carrier))
                {

                    CurrentItem.BeginEdit();
                    CurrentItem.CarrierThirdId = e.Value.Id;
                }
            }
        }

        /// <summary>
        /// New deliveries go to AddDelivery and existing ones to UpdateDelivery. Both receive the
        /// user's specification id, the farm, the production unit (Guid.Empty when unset) and the
        /// entity being edited.
        /// </summary>
        private void Manager_SaveExecuted(object sender, Lanlavik.Windows.Data.ExecutedEventArgs e)
        {
            Wait.ShowWaitStatus();
            Lanlavik.Data.BusinessResult result = null;

            if (CurrentItem.IsAdded)
            {
                result = Lanlavik.ServiceModel.ServiceProviderHelper<IDeliveryService>.Instance.AddDelivery(UserContext.Current.Specification.Id, CurrentNavigationContext.FarmId.GetValueOrDefault(), CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(), CurrentItem.UpdatingEntity);
            }
            else
            {
                // Before an update, the edited mark is cleared through SetValueWithoutEdit rather
                // than the normal setter, so a changed delivery must be printed again to be marked
                // edited.
                CurrentItem.SetValueWithoutEdit(InputDelivery.DeliveryView.IsEditedProperty, false);
                result = Lanlavik.ServiceModel.ServiceProviderHelper<IDeliveryService>.Instance.UpdateDelivery(UserContext.Current.Specification.Id, CurrentNavigationContext.FarmId.GetValueOrDefault(), CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(), CurrentItem.UpdatingEntity);
            }

            // Violation paths are remapped onto CurrentItem so that errors appear on the matching
            // fields. CheckBusinessResult then reports them.
            result = result.ChangeViolationsPath(CurrentItem);
            CheckBusinessResult(result);
        }

        /// <summary>
        /// Keeps the filter list in step after a save. If the selected row is this delivery, its
        /// displayed values are overwritten in place. Otherwise, for example after saving a new
        /// delivery, a new row built from the saved values is appended. Missing dates, recipients
        /// and flags become their type defaults.
        /// </summary>
        private void Manager_AfterSaveExecuted(object sender, Lanlavik.Windows.Data.ExecutedEventArgs e)
        {
            if (FilterModule.CurrentItem.FilteredDeliveries.CurrentItem != null
                && GuidHelper.IsEqual(FilterModule.CurrentItem.FilteredDeliveries.CurrentItem.Id, CurrentItem.Id))
            {
                FilterModule.CurrentItem.FilteredDeliveries.CurrentItem.SetValueWithoutEdit(Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Filters.FilteredDeliveryView.DeliveryNoProperty, CurrentItem.DeliveryNo);

                FilterModule.CurrentItem.FilteredDeliveries.CurrentItem.SetValueWithoutEdit(Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Filters.FilteredDeliveryView.DeliveryDateProperty, CurrentItem.DeliveryDate.GetValueOrDefault());
                FilterModule.CurrentItem.FilteredDeliveries.CurrentItem.SetValueWithoutEdit(Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Filters.FilteredDeliveryView.RecipientThirdIdProperty, CurrentItem.RecipientThirdId.GetValueOrDefault());
                // The list shows the number of tattooings as the tattooed count.
                FilterModule.CurrentItem.FilteredDeliveries.CurrentItem.SetValueWithoutEdit(Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Filters.FilteredDeliveryView.TattooedNumberProperty, CurrentItem.Tattooings.Count);
                FilterModule.CurrentItem.FilteredDeliveries.CurrentItem.SetValueWithoutEdit(Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Filters.FilteredDeliveryView.IsEditedProperty, CurrentItem.IsEdited.GetValueOrDefault());
                FilterModule.CurrentItem.FilteredDeliveries.CurrentItem.SetValueWithoutEdit(Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Filters.FilteredDeliveryView.IsExportedProperty, CurrentItem.IsExported.GetValueOrDefault());
                 
                return;
            }

            // Si la livraison est modifiée ou ajoutée et ne correspond pas a l'item courant du filtre
            var filteredDelivery = new Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Filters.FilteredDelivery();
            filteredDelivery.Id = CurrentItem.Id;
            filteredDelivery.DeliveryNo = CurrentItem.DeliveryNo;
            filteredDelivery.DeliveryDate = CurrentItem.DeliveryDate.GetValueOrDefault();
            filteredDelivery.RecipientThirdId = CurrentItem.RecipientThirdId.GetValueOrDefault();
            filteredDelivery.TattooedNumber = CurrentItem.Tattooings.Count;
            filteredDelivery.IsEdited = CurrentItem.IsEdited.GetValueOrDefault();
            filteredDelivery.IsExported = CurrentItem.IsExported.GetValueOrDefault();

            FilterModule.CurrentItem.FilteredDeliveries.AddEntity(filteredDelivery);
        }

        /// <summary>
        /// Deletion happens here only when the filter's selected row is the delivery on screen.
        /// DeliveryRule.CanDelete is checked first, then the service deletes it, then the row is
        /// removed. e.Success is false whenever this branch runs, whether or not the delete worked.
        /// It is true only when the selection did not match.
        /// </summary>
        private void Manager_DeleteCurrentItem(object sender, Lanlavik.Windows.Data.ExecutedEventArgs e)
        {
            if (CurrentItem != null
                && FilterModule.CurrentItem != null
                && FilterModule.CurrentItem.FilteredDeliveries.IsNotNullOrEmpty()
                && GuidHelper.IsEqual(FilterModule.CurrentItem.FilteredDeliveries.CurrentItem.Id, CurrentItem.Id))
            {
                Wait.ShowWaitStatus();

                // If CanDelete reports violations, the service call is skipped and the same
                // violations are shown by CheckBusinessResult.
                Lanlavik.Data.BusinessResult result = DeliveryRule.CanDelete(CurrentEntity, true);
                if (!result.HasViolations())
                {
                    result = Lanlavik.ServiceModel.ServiceProviderHelper<IDeliveryService>.Instance.DeleteDelivery(CurrentItem.Id);
                }

                CheckBusinessResult(result);
                if (!result.HasViolations())
                {
                    FilterModule.CurrentItem.FilteredDeliveries.RemoveCurrentItem();
                }
                e.Success = false;
            }
            else
            {
                e.Success = true;
            }
        }

        /// <summary>
        /// After the manager steps back, the delivery selected in the filter is loaded if it
        /// differs from the one on screen. If they already match, nothing is reloaded.
        /// </summary>
        private void Manager_PreviousExecuted(object sender, Lanlavik.Windows.Data.ExecutedEventArgs e)
        {
            if (CurrentItem != null
                && FilterModule.CurrentItem != null
                && FilterModule.CurrentItem.FilteredDeliveries.IsNotNullOrEmpty()
                && !GuidHelper.IsEqual(FilterModule.CurrentItem.FilteredDeliveries.CurrentItem.Id, CurrentItem.Id))
            {
                this.LoadDelivery(FilterModule.CurrentItem.FilteredDeliveries.CurrentItem.Id);
            }
        }

        /// <summary>
        /// Same rule as Previous. The filter's selected row decides which delivery ends up on
        /// screen.
        /// </summary>
        private void Manager_NextExecuted(object sender, Lanlavik.Windows.Data.ExecutedEventArgs e)
        {
            if (CurrentItem != null
                && FilterModule.CurrentItem != null
                && FilterModule.CurrentItem.FilteredDeliveries.IsNotNullOrEmpty()
                && !GuidHelper.IsEqual(FilterModule.CurrentItem.FilteredDeliveries.CurrentItem.Id, CurrentItem.Id))
            {
                this.LoadDelivery(FilterModule.CurrentItem.FilteredDeliveries.CurrentItem.Id);
            }
        }
        #endregion

        #endregion

        #region Commands

        #region TattooedSelectionCommand

        /// <summary>
        /// Static command descriptor. Its execute handler is static too and reaches the module
        /// through e.EntityView.
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Delivery>>.ViewCommandProperty<InputDeliveryModule> TattooedSelectionCommandProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Delivery>>.ViewCommandProperty<InputDeliveryModule>("TattooedSelectionCommand", TattooedSelectionCommandProperty_Execute);

        public Lanlavik.Windows.Input.ViewCommand TattooedSelectionCommand
        {
            get { return GetValue(TattooedSelectionCommandProperty); }
        }

        private static void TattooedSelectionCommandProperty_Execute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<InputDeliveryModule> e)
        {
            e.EntityView.ShowLookupDeliveryTattooingSelection();
        }
        #endregion

        /// <summary>
        /// Prepares the selection provider with the user, the production unit, the delivery date
        /// (today if none) and the current tattooings, then opens a multi-select lookup. Each
        /// chosen key is loaded, with nulls skipped, and completed by the delivery service. The
        /// completed tattooings get cached formatted numbers and previewed remarks, then are added
        /// to the delivery. A cancelled dialog, an empty selection or any failed load adds nothing.
        /// </summary>
        private void ShowLookupDeliveryTattooingSelection()
        {
            if (CurrentItem != null)
            {
                var result = this.InstanceFor<DeliveryTattooingSelectionDataProvider>().Initialize(UserContext.Current.Specification.Id, this.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(), CurrentItem.DeliveryDate.GetValueOrDefault(DateTime.Today), this.UpdatingEntity.CurrentItem.Tattooings);
                if (CheckBusinessResult(result))
                {
                    Lanlavik.Windows.Controls.LookupHelper lookupHelper = Lanlavik.Windows.Controls.LookupHelper.CreateHelper(this);
                    lookupHelper.KindId = "LookupDeliveryTattooingSelection";
                    lookupHelper.SelectedKeys = new List<Guid>();
                    lookupHelper.IsMultiSelection = true;
                    // The Initialize handler is keyed to this lookup helper and fills the lookup
                    // parameters before the lookup loads its rows.
                    LookupDeliveryTattooingSelectionModule.LookupEvents[lookupHelper].Initialize += LookupDeliveryTattooingSelectionModule_Initialize;
                    if (lookupHelper.ShowDialog() == Lanlavik.Windows.DialogResult.Ok)
                    {
                        if (lookupHelper.SelectedKeys.Count > 0)
                        {
                            Wait.ShowWaitStatus();
                            List<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing> unstampedTattooeds = new List<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing>();

                            foreach (Guid selectedItem in lookupHelper.SelectedKeys)
                            {
                                var tattooing = this.InstanceFor<DeliveryTattooingSelectionDataProvider>().LoadTattooed(selectedItem);
                                if (tattooing != null)
                                {
                                    unstampedTattooeds.Add(tattooing);
                                }
                            }
                            // The service's completed list, not the locally loaded one, is what
                            // gets added to the delivery.
                            var resultTattooedComplete = Lanlavik.ServiceModel.ServiceProviderHelper<IDeliveryService>.Instance.CompleteDeliveryTattooings(unstampedTattooeds);

                            if (CheckBusinessResult(resultTattooedComplete))
                            {
                                var remarkValuesPreviewedResult = this.InstanceFor<RemarkValuesPreviewedDataProvider>().LoadRemarkValuesPreviewed(RemarkConceptKind.Delivery, RemarkSubConceptKind.DeliveryTattooing);
                                if (this.CheckBusinessResult(remarkValuesPreviewedResult))
                                {
                                    // One BeginEdit before the loop groups every added tattooing
                                    // into a single edit session.
                                    CurrentItem.BeginEdit();
                                    foreach (Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing tattooing in resultTattooedComplete.Value)
                                    {
                                        string fmtTattolmgNo = Lanlavik.Porc.Core.Genetic.TattooingRule.GetFmtTattooingNo(tattooing.TattooingNo, Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IdentificationKind);

                                        var tattooingSelection = new Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.TattooingSelection()
                                        {
                                            Id = tattooing.Id,
                                            FmtTattooingNo = fmtTattolmgNo,
                                            Sex = tattooing.Sex.GetValueOrDefault()
                                        };

                                        this.InstanceFor<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.TattooingSelectionDataProvider>().AddToCache(tattooingSelection, this.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault());
                                        Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView.CompleteRemarkValues(tattooing.RemarkValues, remarkValuesPreviewedResult.Value);
                                        CurrentItem.Tattooings.AddEntity(tattooing);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the lookup filter. The delivery date and the current tattooing ids come from the
        /// edited entity, or only today's date when no delivery is open. Sex is always Female. The
        /// age bounds come from DefaultContext's delivery age limits.
        /// </summary>
        private void LookupDeliveryTattooingSelectionModule_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<TattooingSelectionParams> e)
        {
            if (CurrentItem != null
                && CurrentItem.UpdatingEntity != null)
            {
                e.Params.DeliveryDate = this.CurrentItem.UpdatingEntity.DeliveryDate.GetValueOrDefault(DateTime.Today);
                e.Params.DeliveryTattooingIds.AddRange(CurrentItem.UpdatingEntity.Tattooings.Select(tattooed => tattooed.Id));
            }
            else
            {
                e.Params.DeliveryDate = DateTime.Today;
            }

            e.Params.Sex = Lanlavik.Porc.Core.Breeding.Sex.Female;
            e.Params.AgeMin = Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext.PreferenceLimit.DeliveryAgeMin;
            e.Params.AgeMax = Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext.PreferenceLimit.DeliveryAgeMax;
        }
        #endregion

        #region Reporting Ribbon

        /// <summary>
        /// Null until OnInitialized assigns it.
        /// </summary>
        public ReportManager ReportManager { get; set; }

        /// <summary>
        /// The export command is refreshed every time, and the report ribbon only once the report
        /// manager exists.
        /// </summary>
        protected void RefreshReportingContextualRibbon()
        {
            this.ExportDeliveryCommand.Refresh();
            if (this.ReportManager != null)
            {
                this.ReportManager.RefreshReportingContextualRibbon();
            }
        }

        /// <summary>
        /// Example: an empty delivery number disables reporting, and so does a number with no
        /// tattooings. Both conditions must hold, matching ExportDeliveryCommand's CanExecute.
        /// </summary>
        protected bool OnReportCommandCanExecute()
        {
            return this.CurrentItem != null && !this.CurrentItem.DeliveryNo.IsNullOrEmpty() && this.CurrentItem.Tattooings.Any();
        }

        private bool OnReportCommandBeforeExecute()
        {
            // Returning false cancels the preview, so an unsaved or invalid delivery is never
            // previewed.
            return this.Manager.SaveExecutedDefault(this);
        }

        private bool OnReportQuickPrintCommandBeforeExecute()
        {
            // The && chain short-circuits. A failed save skips the confirmation, and declining the
            // confirmation leaves the edited mark unset.
            return this.Manager.SaveExecutedDefault(this) && ConfirmPrinting() && SetEditedStatus();
        }

        private bool OnReportExportPdfCommandBeforeExecute()
        {
            // Export marks the delivery edited only after a successful save.
            return this.Manager.SaveExecutedDefault(this) && SetEditedStatus();
        }

        /// <summary>
        /// Surcharcher pour afin de demander une confirmation à l'utilisateur
        /// </summary>
        /// <returns>True pour continuer l'édition false, pour annuler l'édition</returns>
        private bool ConfirmPrinting()
        {
            // A confirmation message exists only when the selected report has a partnership whose
            // rule implements IPartnershipDeliveryRule and returns a resource id. With an empty
            // message the print goes ahead without asking. Otherwise it continues only on OK.
            string message = string.Empty;
            if (!GuidHelper.IsNullOrEmpty(ReportManager.SelectedReport.PartnershipId))
            {
                var partnershipResult = this.InstanceFor<Lanlavik.Porc.Core.Common.Partnerships.PartnershipDataProvider>().LoadPartnership(ReportManager.SelectedReport.PartnershipId.Value);
                if (this.CheckBusinessResult(partnershipResult))
                {
                    if (partnershipResult != null)
                    {
                        IPartnershipDeliveryRule partnershipDelivery = Lanlavik.Porc.Core.Common.Partnerships.PartnershipRule.CreatePartnershipImplementationInstance(partnershipResult.Value) as IPartnershipDeliveryRule;
                        if (partnershipDelivery != null)
                        {
                            message = partnershipDelivery.GetDeliveryReportConfirmPrintingRessourceId(this.CurrentEntity);
                        }
                    }
                }
            }
            return string.IsNullOrEmpty(message) || DialogBox.Confirm(Lanlavik.ApplicationResources.Instance.GetString(message)) == System.Windows.MessageBoxResult.OK;
        }

        /// <summary>
        /// Marks the delivery edited on the server and, on success, in the filter's selected row.
        /// That row is dereferenced, so the filter must have one selected. Returns the service
        /// outcome so the report hooks can cancel on failure.
        /// </summary>
        private bool SetEditedStatus()
        {
            Lanlavik.Data.BusinessResult result = new Lanlavik.Data.BusinessResult();

            result = Lanlavik.ServiceModel.ServiceProviderHelper<IDeliveryService>.Instance.UpdateDeliveryIsEdited(CurrentItem.Id);
            CheckBusinessResult(result);
            if (result.IsSuccess)
            {
                FilterModule.CurrentItem.FilteredDeliveries.CurrentItem.SetValueWithoutEdit(Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Filters.FilteredDeliveryView.IsEditedProperty, true);
            }
            return result.IsSuccess;
        }
        #endregion

        #region Report
        /// <summary>
        /// Static keys for the two report iterations. GenerationStep reads their per-page values
        /// from IterationContextValues.
        /// </summary>
        private static IterationContextDescription _iterationCopyKindContextDescription = new IterationContextDescription { FieldName = "IT_DELIVERYCOPYKIND_KindName", IterationName = "DELIVERYCOPYKIND" };
        private static IterationContextDescription _iterationTattooedContextDescription = new IterationContextDescription { FieldName = "IT_DELIVERYTATTOOEDITEM_LineNo", IterationName = "DELIVERYTATTOOEDITEM" };

        /// <summary>L'item de copy kind en cours</summary>
        private string _firstCopyKindName;
        /// <summary>Le nombre de lignes disponibles sur chaque page</summary>
        private int _nbLinesPerPage;
        /// <summary>La numéro de la page en cours</summary>
        private int _pageNo;
        /// <summary>Le booléen pour connaitre la première passe dans le moteur descrute relative au détail</summary>
        private bool _firstPass;

        /// <summary>
        /// An After step flips _firstPass, and counters reset whenever it becomes true. Every other
        /// generation is therefore a counting pass. On a counting pass, page 1's end records the
        /// tattooed line-number value as _nbLinesPerPage, plus 1 if its copy kind differs
        /// case-insensitively from _firstCopyKindName. Page 2 subtracts 1 and later pages are
        /// ignored. Example: value 20 with a differing kind gives 21 after page 1 and 20 after page
        /// 2.
        /// </summary>
        private void GenerationStep(Lanlavik.Reporting.Data.Behaviors.GenerationStepEventArgs e, System.Collections.ObjectModel.Collection<IterationContextDescription> context)
        {
            if (e.Step == Reporting.NativeInterop.GenerationStep.After)
            {
                this._firstPass = !this._firstPass;
                if (this._firstPass)
                {
                    this._pageNo = 0;
                    this._nbLinesPerPage = 0;
                }
            }
            else if (e.Step == Reporting.NativeInterop.GenerationStep.EndOfPage && this._firstPass && !EnumerableHelper.IsNullOrEmpty(context))
            {
                this._pageNo++;
                if (this._pageNo == 1)
                {
                    if (e.IterationContextValues.ContainsKey(_iterationTattooedContextDescription))
                    {
                        // The cast to int throws InvalidCastException if the report supplies a
                        // value of another type.
                        this._nbLinesPerPage = (int)e.IterationContextValues[_iterationTattooedContextDescription];
                    }

                    if (e.IterationContextValues.ContainsKey(_iterationCopyKindContextDescription))
                    {
                        var copyKindName = (string)e.IterationContextValues[_iterationCopyKindContextDescription];
                        if (!String.Equals(this._firstCopyKindName, copyKindName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            this._nbLinesPerPage += 1;
                        }
                    }
                }
                else if (this._pageNo == 2)
                {
                    this._nbLinesPerPage -= 1;
                }
            }
        }

        /// <summary>
        /// Méthode d'envoi de champs non liés
        /// </summary>
        protected void NeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e)
        {
            // Loads the production unit, recipient and carrier in that order. Each later load runs
            // only while every earlier result succeeded, and violations accumulate in result. If
            // anything fails, the field loop is skipped, so no field is filled. Label fields,
            // per-name cases and then the partnership rule fill values, so the partnership rule
            // can overwrite standard values.
            Lanlavik.Data.BusinessResult result = new Lanlavik.Data.BusinessResult();

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            int totalBreederNumber;
            int giltsNumber;
            int boarsNumber;
            // Counts are taken from the entity's tattooings before any service call, so they are
            // available even for the breeder total fields.
            ComputeBreedersNumber(out totalBreederNumber, out giltsNumber, out boarsNumber);

            const string labelPrefix = "UF_LABEL_DELIVERY_";
            const string withColon = "_WITHCOLON";
            const string uppercase = "_UPPERCASE";

            var productionUnitContext = this.InstanceFor<Porc.Core.Company.Navigations.NavigationDataProvider>().CurrentNavigationContext.POContext;

            // ProductionUnitId.Value throws when the context has no production unit.
            var farmProductionUnitResult = this.InstanceFor<Porc.Core.Company.FarmDataProvider>().LoadProductionUnit(productionUnitContext, productionUnitContext.ProductionUnitId.Value);
            result.Merge(farmProductionUnitResult);
            // When the production unit cannot be loaded, its id formatted with "D"
            // (hyphen-separated digits) stands in for the site number.
            string farmProductionUnitNumber = farmProductionUnitResult.IsSuccess && farmProductionUnitResult.Value != null ? farmProductionUnitResult.Value.SiteNumber : productionUnitContext.ProductionUnitId.Value.ToString("D", System.Globalization.CultureInfo.CurrentCulture);

            var companyResult = new Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Thirds.Third>();
            // The recipient is loaded only if earlier loads succeeded and a recipient id is set.
            // Otherwise companyResult keeps its empty Value and the purchaser fields stay unset.
            if (result.IsSuccess && !GuidHelper.IsNullOrEmpty(this.CurrentEntity.RecipientThirdId))
            {
                companyResult = this.InstanceFor<Porc.Core.Thirds.ThirdDataProvider>().LoadThird(productionUnitContext.FarmId.Value, this.CurrentEntity.RecipientThirdId.Value);
                result.Merge(companyResult);
            }
            var carrierResult = new Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Thirds.Third>();
            if (result.IsSuccess)
            {
                if (this.CurrentEntity.CarrierThirdId != null)
                {
                    carrierResult = this.InstanceFor<Porc.Core.Thirds.ThirdDataProvider>().LoadThird(productionUnitContext.FarmId.Value, this.CurrentEntity.CarrierThirdId.Value);
                    result.Merge(carrierResult);
                }
            }

            string carrierRegistrationNumber = string.Empty;
            // Registration number comes from the carrier's registration matching the delivery's
            // ThirdRegistrationId, or stays empty.
            if (result.IsSuccess && carrierResult.Value != null)
            {
                carrierRegistrationNumber = GetRegistrationNumber(carrierResult.Value);
            }

            string currentLoadingTime = null;
            if (result.IsSuccess)
            {
                if (this.CurrentEntity.LoadingTime != null)
                {
                    // Loading time is stored in minutes and turned into text with the default time
                    // format. The hour and minute fields below slice this text.
                    currentLoadingTime = StringFormatHelper.GetFormatedStringFromMinutes(this.CurrentEntity.LoadingTime, StringFormatHelper.DefaultTimeFormatText);
                }
            }
 
            CheckBusinessResult(result);
            if (result.IsSuccess)
            {
                foreach (var field in e.FieldsData)
                {
                    // Label fields take their text from resources. Example:
                    // "UF_LABEL_DELIVERY_Seller_WITHCOLON_UPPERCASE" loses its prefix and both
                    // markers, so resource
                    // "Core.Genetic.Reports.Deliveries.ReportDeliveryStandard.Seller" is read,
                    // uppercased, and given a trailing " :".
                    if (field.Field.Name.StartsWith(labelPrefix, StringComparison.OrdinalIgnoreCase))
                    {
                        field.Value = string.Empty;
                        string resourceId = field.Field.Name.Substring(labelPrefix.Length);
                        string fieldName = field.Field.Name.Substring(labelPrefix.Length);
                        resourceId = Lanlavik.StringHelper.RemoveTextPatternOccurences(fieldName, uppercase);

                        //en fonction du :
                        resourceId = Lanlavik.StringHelper.RemoveTextPatternOccurences(resourceId, withColon);

                        resourceId = string.Format(CultureInfo.InvariantCulture, "Core.Genetic.Reports.Deliveries.ReportDeliveryStandard.{0}", resourceId);

                        string result2 = Lanlavik.ApplicationResources.Instance.GetString(resourceId);
                        // The markers are tested on the name before removal, so either marker
                        // anywhere in the name applies its formatting.
                        if (fieldName.Contains(uppercase))
                        {
                            result2 = result2.ToUpper(CultureInfo.CurrentCulture);
                        }
                        if (fieldName.Contains(withColon))
                        {
                            result2 = string.Format(CultureInfo.InvariantCulture, "{0} :", result2);
                        }
                        field.Value = result2;
                    }

                    // Every field also goes through the switch. Label names fall to default, and
                    // unknown names leave the field as it was.
                    switch (field.Field.Name)
                    {
                        case "UF_FARMNAME":
                            // With no farm in the context, the farm name field is left unset.
                            if (productionUnitContext.FarmId != null)
                            {
                                var farmResult = this.InstanceFor<Porc.Core.Company.FarmDataProvider>().LoadFarm(productionUnitContext, productionUnitContext.FarmId.Value);
                                this.CheckBusinessResult(farmResult);
                                string farmName = farmResult.IsSuccess && farmResult.Value != null ? farmResult.Value.Name : productionUnitContext.FarmId.Value.ToString("D", CultureInfo.CurrentCulture);
                                field.Value = farmName;
                                // This overwrites the plain farm name just assigned with the name
                                // combined with the site number list, joined by commas.
                                field.Value = Porc.Core.Common.Reports.ReportRule.GetFarmNameAndSiteNumbers(farmName, new List<string>() { farmProductionUnitNumber }, ",");
                            }
                            break;
                        case "UF_TITLE":
                            field.Value = (string)Lanlavik.ApplicationResources.Instance.GetString("Core.Genetic.Reports.Deliveries.ReportDeliveryStandard.ReportTitle").ToUpper();
                            break;
                        case "UF_APPNAME": field.Value = (string)Lanlavik.ApplicationResources.Instance.GetString("//Application.Main.ReportFooter", Lanlavik.ApplicationResources.Instance.GetString("//Application.Main.ApplicationName"), Lanlavik.Progiciel.Windows.Application.Current.Millesime); break;
                        case "UF_LABEL_Yes": field.Value = Lanlavik.ApplicationResources.Instance.GetString("Core.Common.YesNo.Yes"); break;
                        case "UF_LABEL_No": field.Value = Lanlavik.ApplicationResources.Instance.GetString("Core.Common.YesNo.No"); break;
                        case "UF_DELIVERY_DeliveryNo": field.Value = Lanlavik.ApplicationResources.Instance.GetString("Core.Genetic.Reports.Deliveries.ReportDeliveryStandard.DeliveryNo", this.CurrentEntity.DeliveryNo); break;
                        case "UF_DELIVERY_DeliveryDate": field.Value = this.CurrentEntity.DeliveryDate; break;
                        case "UF_DELIVERY_SellerName": if (result.IsSuccess == false || farmProductionUnitResult.Value == null) break; field.Value = farmProductionUnitResult.Value.Name; break;
                        // The seller address puts the complement on a new line only when both
                        // parts exist. Example: an empty address with complement "Bât. B" gives
                        // just "Bât. B".
                        case "UF_DELIVERY_SellerAddress": if (result.IsSuccess == false || farmProductionUnitResult.Value == null) break; field.Value = farmProductionUnitResult.Value.Address.Address; if (farmProductionUnitResult.Value.Address.AddressComplement.IsNullOrEmpty()) break; if (farmProductionUnitResult.Value.Address.Address.IsNotNullOrEmpty()) { field.Value += "\r\n"; } field.Value += farmProductionUnitResult.Value.Address.AddressComplement; break;
                        case "UF_DELIVERY_SellerPostalCode": if (result.IsSuccess == false || farmProductionUnitResult.Value == null) break; field.Value = farmProductionUnitResult.Value.Address.PostalCode; break;
                        case "UF_DELIVERY_SellerTown": if (result.IsSuccess == false || farmProductionUnitResult.Value == null) break; field.Value = farmProductionUnitResult.Value.Address.CityName; break;
                        case "UF_DELIVERY_SellerSiteNumber": if (result.IsSuccess == false || farmProductionUnitResult.Value == null) break; field.Value = farmProductionUnitResult.Value.SiteNumber; break;
                        case "UF_DELIVERY_PurchaserName": if (result.IsSuccess == false || companyResult.Value == null) break; field.Value = companyResult.Value.Name; break;
                        // Unlike the seller, the purchaser always gets a line break before a
                        // non-empty complement, even when the main address is empty.
                        case "UF_DELIVERY_PurchaserAddress": if (result.IsSuccess == false || companyResult.Value == null) break; field.Value = companyResult.Value.Address.Address; if (companyResult.Value.Address.AddressComplement.IsNullOrEmpty()) break; field.Value += "\r\n" + companyResult.Value.Address.AddressComplement; break;
                        case "UF_DELIVERY_PurchaserPostalCode": if (result.IsSuccess == false || companyResult.Value == null) break; field.Value = companyResult.Value.Address.PostalCode; break;
                        case "UF_DELIVERY_PurchaserTown": if (result.IsSuccess == false || companyResult.Value == null) break; field.Value = companyResult.Value.Address.CityName; break;
                        case "UF_DELIVERY_PurchaserSiteNumber": if (result.IsSuccess == false || companyResult.Value == null) break; field.Value = companyResult.Value.SiteNumber; break;
                        case "UF_DELIVERY_CarrierName": if (result.IsSuccess == false || carrierResult.Value == null) break; field.Value = carrierResult.Value.Name; break;
                        // Flag fields hold 1 or 0 so the report template can show or hide
                        // sections. This one is 1 when the carrier has a name.
                        case "UF_DELIVERY_IsCarrierName": if (result.IsSuccess == false || carrierResult.Value == null) break; field.Value = carrierResult.Value.Name.IsNullOrEmpty() ? 0 : 1; break;
                        case "UF_DELIVERY_CarrierApprovallNo": if (result.IsSuccess == false || carrierResult.Value == null) break; field.Value = carrierResult.Value.ApprovalNumber; break;
                        // The driver is the carrier's driver whose Id matches the delivery's
                        // ThirdDriverId. With no match the field stays unset. The variable is
                        // reused in the next case, since switch cases share one scope.
                        case "UF_DELIVERY_DriverName": if (result.IsSuccess == false || carrierResult.Value == null) break; var driver = carrierResult.Value.ThirdDrivers.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, this.CurrentEntity.ThirdDriverId)); if (driver == null) break; field.Value = driver.Name; break;
                        case "UF_DELIVERY_IsDriverName": if (result.IsSuccess == false || carrierResult.Value == null) break; driver = carrierResult.Value.ThirdDrivers.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, this.CurrentEntity.ThirdDriverId)); if (driver == null) break; field.Value = driver.Name.IsNullOrEmpty() ? 0 : 1; break;
                        case "UF_DELIVERY_RegistrationNo": if (result.IsSuccess == false || carrierResult.Value == null) break; var tempReg = carrierResult.Value.ThirdRegistrations.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, this.CurrentEntity.ThirdRegistrationId)); if (tempReg == null) break; field.Value = tempReg.RegistrationNumber; break;
                        case "UF_DELIVERY_TotalBreedersNumber": field.Value = totalBreederNumber; break;
                        case "UF_DELIVERY_GiltsNumber": field.Value = giltsNumber; break;
                        case "UF_DELIVERY_BoarsNumber": field.Value = boarsNumber; break;
                        case "UF_DELIVERY_TotalWeight": field.Value = this.CurrentEntity.TotalWeight; break;
                        case "UF_DELIVERY_IsComment": field.Value = this.CurrentEntity.Comment.IsNullOrEmpty() ? 0 : 1; break;
                        // Occurrences of the literal text CRLF in the comment become real line
                        // breaks in the report.
                        case "UF_DELIVERY_Comment": if (this.CurrentEntity.Comment == null) break; field.Value = this.CurrentEntity.Comment.Replace("CRLF", "\r\n"); break;
                        case "UF_DELIVERY_LoadingDate": field.Value = this.CurrentEntity.DeliveryDate; break;
                        case "UF_DELIVERY_IsLoadingTime": field.Value = this.CurrentEntity.LoadingTime.HasValue ? 1 : 0; break;
                        // Takes the first two characters as the hour and the two after the
                        // separator as the minutes. Example: "07:45" gives "07" and "45". It needs
                        // at least five characters.
                        case "UF_DELIVERY_LoadingHour": if (currentLoadingTime.IsNullOrEmpty()) break; field.Value = currentLoadingTime.Substring(0, 2); break;
                        case "UF_DELIVERY_LoadingMinute": if (currentLoadingTime.IsNullOrEmpty()) break; field.Value = currentLoadingTime.Substring(3, 2); break;
                        // 1 only when the recipient was loaded, which tells the template whether
                        // to print an unloading location.
                        case "UF_DELIVERY_IsUnloadingLocation": field.Value = (result.IsSuccess == false || companyResult.Value == null) ? 0 : 1; break;
                        default: break;
                    }
                }

                // Partnership-specific data is added after the standard fields and can replace
                // them. A missing or failed user parameter is passed on as null.
                if (!GuidHelper.IsNullOrEmpty(this.ReportManager.SelectedReport.PartnershipId))
                {
                    var partnershipResult = this.InstanceFor<Lanlavik.Porc.Core.Common.Partnerships.PartnershipDataProvider>().LoadPartnership(this.ReportManager.SelectedReport.PartnershipId.Value);
                    if (this.CheckBusinessResult(partnershipResult))
                    {
                        if (partnershipResult != null)
                        {
                            IPartnershipDeliveryRule partnershipDelivery = Lanlavik.Porc.Core.Common.Partnerships.PartnershipRule.CreatePartnershipImplementationInstance(partnershipResult.Value) as IPartnershipDeliveryRule;
                            if (partnershipDelivery != null)
                            {
                                Porc.Core.Common.Partnerships.PartnershipUserParameter partnershipUserParameter = null;
                                var partnershipParamResult = Lanlavik.ServiceModel.ServiceProviderHelper<Porc.Core.Common.Partnerships.IPartnershipService>.Instance.LoadPartnershipUserParameter(CurrentNavigationContext.FarmGroupId, CurrentNavigationContext.FarmId, CurrentNavigationContext.ProductionUnitId, partnershipResult.Value);
                                result.Merge(partnershipParamResult);
                                if (result.IsSuccess && partnershipParamResult.Value != null)
                                {
                                    partnershipUserParameter = partnershipParamResult.Value;
                                }

                                // The partnership rule receives the delivery, the loaded
                                // production unit, the carrier and the registration number
                                // resolved above.
                                partnershipDelivery.DeliveryReportNeedUniqueFieldsData(e, this.CurrentEntity, farmProductionUnitResult.Value, carrierResult.Value, carrierRegistrationNumber, partnershipUserParameter);

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the third's registration whose Id equals the delivery's ThirdRegistrationId, and
        /// returns an empty string when none matches.
        /// </summary>
        private string GetRegistrationNumber(Third third)
        {
            string registrationNumber = string.Empty;

            ThirdRegistration registration = third.ThirdRegistrations.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, this.CurrentEntity.ThirdRegistrationId));

            if (registration != null)
            {
                registrationNumber = registration.RegistrationNumber;
            }

            return registrationNumber;
        }

        /// <summary>
        /// Every tattooing counts toward the total. Females also count as gilts and males as boars.
        /// Example: three females, one male and one without sex give 5, 3 and 1.
        /// </summary>
        private void ComputeBreedersNumber(out int totalBreederNumber, out int giltsNumber, out int boarsNumber)
        {
            totalBreederNumber = 0;
            giltsNumber = 0;
            boarsNumber = 0;

            foreach (Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing tattoed in this.CurrentEntity.Tattooings)
            {
                totalBreederNumber += 1;
                if (tattoed.Sex == Lanlavik.Porc.Core.Breeding.Sex.Female)
                {
                    giltsNumber += 1;
                }
                if (tattoed.Sex == Lanlavik.Porc.Core.Breeding.Sex.Male)
                {
                    boarsNumber += 1;
                }
            }
        }


        /// <summary>
        /// Both known iterations get an empty data source, so without a partnership rule they print
        /// no rows. Each iteration field is then mapped to a data column by stripping the
        /// "IT_&lt;name&gt;_" prefix, compared ignoring case. Finally a partnership rule, when one
        /// applies, supplies the real rows.
        /// </summary>
        protected void NeedIterationData(Lanlavik.Reporting.Data.Behaviors.Request.NeedDataEventArgs<Lanlavik.Reporting.Data.ReportDescription.Iteration> e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (string.Equals(e.Iteration.Name, "DELIVERYCOPYKIND", StringComparison.InvariantCulture))
            {
                e.DataSource = new Lanlavik.Data.ListDataReader<Lanlavik.Porc.Core.Genetic.Reports.Deliveries.ReportDeliveryCopyKindName>(new List<Lanlavik.Porc.Core.Genetic.Reports.Deliveries.ReportDeliveryCopyKindName> { });
            }
            if (string.Equals(e.Iteration.Name, "DELIVERYTATTOOEDITEM", StringComparison.InvariantCulture))
            {
                e.DataSource = new Lanlavik.Data.ListDataReader<Lanlavik.Porc.Core.Genetic.Reports.Deliveries.ReportDeliveryTattooing>(new List<Lanlavik.Porc.Core.Genetic.Reports.Deliveries.ReportDeliveryTattooing> { });
            }

            // Boucle sur les champs appartenant a l'itération courante
            string iterationFieldPrefix = string.Format(CultureInfo.CurrentCulture, "IT_{0}_", e.Iteration.Name);
            // Example: in iteration DELIVERYTATTOOEDITEM, field "IT_DELIVERYTATTOOEDITEM_LineNo"
            // reads column "LineNo". Fields without the prefix keep their column name.
            foreach (var field in e.Iteration.Fields)
            {
                if (field.Name.StartsWith(iterationFieldPrefix, true, CultureInfo.CurrentCulture))
                {
                    // Positionnement du nom de la colonne dans le source de donnée
                    field.DataColumnName = field.Name.Substring(iterationFieldPrefix.Length);
                }
            }

            if (!GuidHelper.IsNullOrEmpty(this.ReportManager.SelectedReport.PartnershipId))
            {
                var partnershipResult = this.InstanceFor<Lanlavik.Porc.Core.Common.Partnerships.PartnershipDataProvider>().LoadPartnership(this.ReportManager.SelectedReport.PartnershipId.Value);
                if (this.CheckBusinessResult(partnershipResult))
                {
                    if (partnershipResult != null)
                    {
                        IPartnershipDeliveryRule partnershipDelivery = Lanlavik.Porc.Core.Common.Partnerships.PartnershipRule.CreatePartnershipImplementationInstance(partnershipResult.Value) as IPartnershipDeliveryRule;
                        if (partnershipDelivery != null)
                        {
                            // Preferences are cached after the first successful load, so repeated
                            // iteration requests do not call the service again.
                            var preferenceDeliveryResult = this.LoadPreferenceDelivery();
                            if (this.CheckBusinessResult(preferenceDeliveryResult))
                            {
                                // Tattooings are passed sorted by tattooing number. The call also
                                // receives every breed, the identification kind of this module's
                                // context, and the lines per page measured by GenerationStep's
                                // counting pass.
                                partnershipDelivery.DeliveryReportNeedIterationData(e, this.CurrentEntity.Tattooings.OrderBy(item => item.TattooingNo), this.InstanceFor<Porc.Core.Breeding.Lists.BreedDataProvider>().LoadBreeds().Value, this.BreedingPreferenceContext.PreferenceInputFarm.IdentificationKind, preferenceDeliveryResult.Value, _nbLinesPerPage);
                                // The first copy kind name is kept so GenerationStep can tell
                                // whether page 1 carries a different kind.
                                var copyKindNames = partnershipDelivery.LoadReportDeliveryCopyKindNames(preferenceDeliveryResult.Value);
                                if (copyKindNames.Any())
                                {
                                    _firstCopyKindName = copyKindNames[0].KindName;
                                }

                            }
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Cache for the user's delivery preferences, emptied when the preference dialog closes
        /// with OK.
        /// </summary>
        private PreferenceDelivery _preferenceDelivery;

        /// <summary>
        /// Calls the service only while nothing is cached, and caches only successful results, so a
        /// failure is retried on the next call. A cached value is returned inside a fresh result.
        /// </summary>
        private Lanlavik.Data.BusinessResult<PreferenceDelivery> LoadPreferenceDelivery()
        {
            Lanlavik.Data.BusinessResult<PreferenceDelivery> result = new Lanlavik.Data.BusinessResult<PreferenceDelivery>();
            if (_preferenceDelivery == null)
            {
                result = Lanlavik.ServiceModel.ServiceProviderHelper<IDeliveryService>.Instance.LoadPreferenceDelivery(this.CurrentNavigationContext.POContext.UserId);
                if (result.IsSuccess)
                {
                    _preferenceDelivery = result.Value;
                }
            }
            else
            {
                result.Value = _preferenceDelivery;
            }
            return result;
        }

        #region Preferences

        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Delivery>>.ViewCommandProperty<InputDeliveryModule> PreferenceDeliveryCommandProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Delivery>>.ViewCommandProperty<InputDeliveryModule>("PreferenceDeliveryCommand", PreferenceDeliveryCommandProperty_Execute);
        public Lanlavik.Windows.Input.ViewCommand PreferenceDeliveryCommand
        {
            get { return GetValue(PreferenceDeliveryCommandProperty); }
        }
        /// <summary>
        /// After the preferences are changed and confirmed, the cache is cleared so the next report
        /// reloads them.
        /// </summary>
        private static void PreferenceDeliveryCommandProperty_Execute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<InputDeliveryModule> e)
        {
            if (Lanlavik.Windows.UIFormProxy<InputPreferenceDeliveryFormProxy>.Instance.ShowDialog() == Lanlavik.Windows.DialogResult.Ok)
            {
                e.EntityView._preferenceDelivery = null;
            }
        }
        #endregion

        #region ExportDelivery

        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Delivery>>.ViewCommandProperty<InputDeliveryModule> ExportDeliveryCommandProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Delivery>>.ViewCommandProperty<InputDeliveryModule>("ExportDeliveryCommand", ExportDeliveryCommandProperty_Execute, ExportDeliveryCommandProperty_CanExecute);
        public Lanlavik.Windows.Input.ViewCommand ExportDeliveryCommand
        {
            get { return GetValue(ExportDeliveryCommandProperty); }
        }
        /// <summary>
        /// Same rule as the report commands: an open delivery with a number and at least one
        /// tattooing.
        /// </summary>
        private static void ExportDeliveryCommandProperty_CanExecute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandCanExecuteEventArgs<InputDeliveryModule> e)
        {
            e.CanExecute = e.EntityView.CurrentItem != null && !e.EntityView.CurrentItem.DeliveryNo.IsNullOrEmpty() && e.EntityView.CurrentItem.Tattooings.Any();
        }
        private static void ExportDeliveryCommandProperty_Execute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<InputDeliveryModule> e)
        {
            // Opens the export form for the open delivery. CanExecute guarantees CurrentItem is
            // non-null.
            Lanlavik.Windows.UIFormProxy<Lanlavik.Porc.Core.Genetic.Exports.Deliveries.ExportDeliveryFormProxy>.Instance.ShowDialog(e.EntityView.CurrentItem.Id);
        }

        /// <summary>
        /// Reloads the export repositories on each read. The export command gets full access only
        /// if some repository is of the ByLivestockType kind, and a failed load gives NoAccess.
        /// </summary>
        public Lanlavik.Rights.RightType ExportDeliveryCommandRightType
        {
            get
            {
                Lanlavik.Rights.RightType result = Lanlavik.Rights.RightType.NoAccess;
                var exportRepositoryResult = this.InstanceFor<Lanlavik.Porc.Core.Common.ExportDatas.RepositoryExportDataDataProvider>().LoadRepositoryExportDatas();
                if (this.CheckBusinessResult(exportRepositoryResult))
                {
                    if (exportRepositoryResult.Value.Any(item => item.Kind == Lanlavik.Porc.Core.Common.ExportDatas.RepositoryExportDataKind.ByLivestockType))
                    {
                        result = Lanlavik.Rights.RightType.MaximalAccess;
                    }
                }
                return result;
            }
        }
        #endregion

        #endregion
    }
}
