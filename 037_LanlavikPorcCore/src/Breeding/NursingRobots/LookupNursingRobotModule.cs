/*
 * Lookup over the nursing robots of the current production unit, keyed by Guid. Every load goes
 * through the shared NursingRobotDataProvider, which the input module clears after its changes.
 * Loads use ProductionUnitId.GetValueOrDefault, so a missing unit does not throw here. Load
 * failures are reported through CheckBusinessResult and then give null or an empty list.
 * AddNursingRobotCommand lets the user create a robot from the lookup in a modal form.
 */
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.NursingRobots;
using Lanlavik.Porc.Core.Breeding.NursingRobots.InputNursingRobot;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Porc.Core.Breeding.NursingRobots
{
    public class LookupNursingRobotModule : UICustomLookupModule<LookupNursingRobotModule, NursingRobot, System.Guid, NursingRobotParam>
    {
        /// <summary>
        /// Retourne le contexte navigation courant.
        /// </summary>
        public NavigationContext CurrentNavigationContext
        {
            get { return this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext; }
        }
        
        protected override NursingRobot KeyToEntity(System.Guid key)
        {
            // A failed load is reported first, and then null is returned.
            var brNursingRobotLoad = this.InstanceFor<NursingRobotDataProvider>(NursingRobotDataProvider.Description).LoadNursingRobot(this.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(), key);
            this.CheckBusinessResult(brNursingRobotLoad);
            return brNursingRobotLoad.IsSuccess ? brNursingRobotLoad.Value : null;
        }

        protected override IEnumerable<NursingRobot> LoadEntities()
        {
            var brNursingRobot = this.InstanceFor<NursingRobotDataProvider>(NursingRobotDataProvider.Description).LoadNursingRobots(CurrentNavigationContext.ProductionUnitId.GetValueOrDefault());
            this.CheckBusinessResult(brNursingRobot);
            // When Params.UpdatingEntity.OnlyVisible is false, every robot is kept; when it is
            // true, only robots with Visible set are kept. A failed load yields an empty list.
            return brNursingRobot.IsSuccess ? brNursingRobot.Value.Where(item => !this.Params.UpdatingEntity.OnlyVisible || item.Visible) : new List<NursingRobot>();
        }
        protected override string ViewToText(EntityViewBase<NursingRobot> view)
        {
            if (view == null)
            {
                throw new System.ArgumentNullException("view");
            }

            // Shows Code, while the input module's EntityToText shows Name.
            return view.Entity.Code;
        }

        /// <summary>
        /// Typed text is matched against existing robots by Name or Code through
        /// POStringHelper.AreEqual, and the first match is returned. The result is null when
        /// nothing matches or the load fails; no new robot is built here.
        /// </summary>
        protected override NursingRobot UnknownValueToNewEntity(string text)
        {
            NursingRobot entity = null;
            var brNursingRobotes = this.InstanceFor<NursingRobotDataProvider>(NursingRobotDataProvider.Description).LoadNursingRobots(this.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault());
            this.CheckBusinessResult(brNursingRobotes);
            if (brNursingRobotes.IsSuccess)
                entity = brNursingRobotes.Value.FirstOrDefault(item => POStringHelper.AreEqual(item.Name, text) || POStringHelper.AreEqual(item.Code, text));
            return entity;
        }

        /// <summary>
        /// The command is registered with its static execute handler.
        /// </summary>
        public static readonly ViewBase<UILookupModuleEntity<NursingRobot, NursingRobotParam>>.ViewCommandProperty<LookupNursingRobotModule> AddNursingRobotCommandProperty = new ViewBase<UILookupModuleEntity<NursingRobot, NursingRobotParam>>.ViewCommandProperty<LookupNursingRobotModule>("AddNursingRobotCommand", AddNursingRobotCommandProperty_Execute);

        public Lanlavik.Windows.Input.ViewCommand AddNursingRobotCommand
        {
            get { return base.GetValue(AddNursingRobotCommandProperty); }
        }

        private static void AddNursingRobotCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<LookupNursingRobotModule> e)
        {
            // The form receives the lookup's entity view and is disposed once the dialog closes.
            using (var addNursingRobotForm = new InputNursingRobotForm(e.EntityView))
            {
                addNursingRobotForm.ShowDialog(false);
            }
        }
    }
}
