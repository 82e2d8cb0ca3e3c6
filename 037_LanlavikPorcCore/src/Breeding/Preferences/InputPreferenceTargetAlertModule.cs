using System;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Preferences.InputPreferenceTargetAlert;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.Preferences
{
    /// <summary>
    ///   Module for the input of the breeding targets and alerts of the production unit (farm, batch and career tabs)
    /// </summary>
    public class InputPreferenceTargetAlertModule : POInputItemModule<PreferenceTargetAlert, PreferenceTargetAlertView>
    {
        /// <summary>
        ///   Default constructor: loads the targets and alerts of the production unit of the navigation context
        /// </summary>
        public InputPreferenceTargetAlertModule()
            : base(new UIModuleOption[] { POModuleOptions.EnableNavigation })
        {
            ((UIModuleManager)this.Manager).SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);
            this.Manager.FirstExecuted += new EventHandler<ExecutedEventArgs>(Manager_FirstExecuted);
            Manager.MoveCurrentToFirst();
        }

        /// <summary>
        ///   Tab shown by the form (the parameter it was opened with)
        /// </summary>
        public InputPreferenceTargetAlertTabItem? SelectedTabItem { get; private set; }

        /// <summary>
        ///   Selects the tab that the form was opened for.
        /// </summary>
        public void SelectTabItem(InputPreferenceTargetAlertTabItem? tabItem)
        {
            SelectedTabItem = tabItem;
        }

        /// <summary>
        ///   The tab may be left only when the values entered hold no error.
        /// </summary>
        public bool CheckTabControl(InputPreferenceTargetAlertTabItem tabItem)
        {
            return CurrentItem == null || !CurrentItem.HasViolation(BusinessViolationLevel.Error);
        }

        private void Manager_FirstExecuted(object sender, ExecutedEventArgs e)
        {
            BusinessResult<PreferenceTargetAlert> result = ServiceProviderHelper<IPreferenceService>.Instance.LoadPreferenceBreedingTargetAlert(UserContext.Current.Specification.Id, CurrentNavigationContext.ProductionUnitId.Value);
            CurrentEntity = this.CheckBusinessResult(result) ? result.Value : null;
        }

        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            BusinessResult result = ServiceProviderHelper<IPreferenceService>.Instance.SavePreferenceBreedingTargetAlert(CurrentNavigationContext.ProductionUnitId.Value, this.CurrentEntity);
            if (this.CheckBusinessResult(result))
            {
                // The shared context gets the targets that were just saved
                BreedingPreferenceContext context = UIContextBase<BreedingPreferenceContext>.DefaultContext.Clone();
                context.SetPreferenceTargetAlert(CurrentNavigationContext.ProductionUnitId.Value, this.CurrentEntity);
                UIContextBase<BreedingPreferenceContext>.TryChange(context);
            }
        }
    }
}
