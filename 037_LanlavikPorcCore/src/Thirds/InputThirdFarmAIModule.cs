/*
 * Edits the farm list of a third party and checks each edit against the rest of the list. Load
 * copies the site number label, maximum length and filter character from the ThirdFarmAIParameter
 * into view properties, then fills the list from its FarmAIs. A static constructor hooks the farm
 * view's name and site number Changing events and its instance Validating event once for the whole
 * type. Each handler finds the owning module through the edited view and returns early for views
 * that belong to other modules. On save, the updating entities go to the parameter's SaveHandler,
 * whose result sets the save outcome.
 */
using System;
using System.Linq;

using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Thirds.InputThird;
using Lanlavik.Porc.Core.Common.Modules;

namespace Lanlavik.Porc.Core.Thirds
{
    public class InputThirdFarmAIModule : POInputListModule<ThirdFarmAI, ThirdFarmAIView>
    {
    #region Properties

        #region SiteNumberProperties

        /// <summary>
        /// Gets or sets etiquette du numero de l'exploitation.
        /// </summary>
        public string SiteNumberLabel
        {
            // Backed by SiteNumberLabelProperty, a view value, rather than by a field; the two
            // other site number properties follow the same pattern.
            get { return GetValue<string>(InputThirdFarmAIModule.SiteNumberLabelProperty); }
            set { SetValue<string>(InputThirdFarmAIModule.SiteNumberLabelProperty, value); }
        }

        #region SiteNumberMaxLengthProperty

        /// <summary>
        /// Gets or sets longueur maximal du numero de siret de l'exploitation.
        /// </summary>
        public int SiteNumberMaxLength
        {
            get { return GetValue<int>(InputThirdFarmAIModule.SiteNumberMaxLengthProperty); }
            set { SetValue<int>(InputThirdFarmAIModule.SiteNumberMaxLengthProperty, value); }
        }

        #endregion


        /// <summary>
        /// Gets or sets caractére lorsque l'on saisie le numero de siret de l'exploitation.
        /// </summary>
        public string SiteNumberFilterChar
        {
            get { return GetValue<string>(InputThirdFarmAIModule.SiteNumberFilterCharProperty); }
            set { SetValue<string>(InputThirdFarmAIModule.SiteNumberFilterCharProperty, value); }
        }

        #endregion

        #region ThirdParameter

        /// <summary>
        /// Gets or sets paramétre pour les exploitations.
        /// </summary>
        public ThirdFarmAIParameter ThirdParameter { get; set; }

        #endregion


        #region Description

        public static readonly IObjectDescription<InputThirdFarmAIModule> Description = new ObjectDescription<InputThirdFarmAIModule>(ObjectScope.Object);

        #endregion
    #endregion
    
    #region ViewProperties

        /// <summary>
        /// Each name passed here matches the name of its wrapper property above.
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<ListOfEntities<ThirdFarmAI>>.ViewValueProperty<InputThirdFarmAIModule, string> SiteNumberLabelProperty = new Lanlavik.Windows.Data.Internal.ViewBase<ListOfEntities<ThirdFarmAI>>.ViewValueProperty<InputThirdFarmAIModule, string>("SiteNumberLabel");
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<ListOfEntities<ThirdFarmAI>>.ViewValueProperty<InputThirdFarmAIModule, int> SiteNumberMaxLengthProperty = new Lanlavik.Windows.Data.Internal.ViewBase<ListOfEntities<ThirdFarmAI>>.ViewValueProperty<InputThirdFarmAIModule, int>("SiteNumberMaxLength");
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<ListOfEntities<ThirdFarmAI>>.ViewValueProperty<InputThirdFarmAIModule, string> SiteNumberFilterCharProperty = new Lanlavik.Windows.Data.Internal.ViewBase<ListOfEntities<ThirdFarmAI>>.ViewValueProperty<InputThirdFarmAIModule, string>("SiteNumberFilterChar");

    #endregion

    #region Constructors

        static InputThirdFarmAIModule()
        {
            // One static subscription each; the handlers work on the module of the edited view.
            ThirdFarmAIView.SiteNumberProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<ThirdFarmAI, ThirdFarmAIView, string>>(SiteNumberProperty_Changing);
            ThirdFarmAIView.NameProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<ThirdFarmAI, ThirdFarmAIView, string>>(NameProperty_Changing);
            ThirdFarmAIView.ThirdFarmAIViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<ThirdFarmAI, ThirdFarmAIView>>(ThirdFarmAIViewInstance_Validating);
        }

        /// <summary>
        /// Unlike the static hooks, the save handler is attached per instance, because it needs
        /// this module's ThirdParameter.
        /// </summary>
        public InputThirdFarmAIModule()
        {
            ((UIModuleManager)Manager).SaveExecuted += Manager_SaveExecuted;
        }

    #endregion

        /// <summary>
        /// Same save flow as the driver and registration modules: nothing is decided unless a
        /// parameter with a SaveHandler has been loaded.
        /// </summary>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            if (ThirdParameter != null && ThirdParameter.SaveHandler != null)
            {
                BusinessResult result = ThirdParameter.SaveHandler(CurrentItems.Select(item => item.UpdatingEntity).ToList());

                CheckBusinessResult(result);                
                e.Success = result.IsSuccess;
            }
        }

        public void Load(ThirdFarmAIParameter thirdParameter)
        {
            if (thirdParameter == null)
            {
                throw new ArgumentNullException("thirdParameter");
            }
            this.ThirdParameter = thirdParameter;

            // The three display settings are copied once as values, so later changes on the
            // parameter object do not reach the module.
            this.SiteNumberLabel = ThirdParameter.SiteNumberLabel;
            this.SiteNumberMaxLength = ThirdParameter.SiteNumberMaxLength;
            this.SiteNumberFilterChar = ThirdParameter.SiteNumberFilterChar;

            CurrentEntities.LoadFrom(thirdParameter.FarmAIs);
        }

    #region EventHandlers

        private static void NameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ThirdFarmAI, ThirdFarmAIView, string> e)
        {
            InputThirdFarmAIModule module = e.EntityView.Module as InputThirdFarmAIModule;
            // A view owned by another module, or by none, is ignored, because this handler is
            // shared by every instance.
            if (module == null)
            {
                return;
            }
            // Here the id comes from the list's current item, while the site number check below
            // takes it from the edited view; the proposed name and the updating entities of all
            // rows go with it.
            module.CheckBusinessResult(ThirdRule.CheckFarmAIsNameUnicity(module.CurrentItems.CurrentItem.Id, e.ProposedValue, module.CurrentItems.Select(item => item.UpdatingEntity).ToList()));
        }

        private static void SiteNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ThirdFarmAI, ThirdFarmAIView, string> e)
        {
            InputThirdFarmAIModule module = e.EntityView.Module as InputThirdFarmAIModule;
            if (module == null)
            {
                return;
            }
            // The check runs on Changing, with the proposed value passed apart from the rows'
            // updating entities, and its result is reported through the module.
            module.CheckBusinessResult(ThirdRule.CheckFarmAIsSiteNumberUnicity(e.EntityView.Id, e.ProposedValue, module.CurrentItems.Select(item => item.UpdatingEntity).ToList()));
        }

        private static void ThirdFarmAIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ThirdFarmAI, ThirdFarmAIView> e)
        {
            // Only the farms of a loaded module are checked: its ThirdParameter supplies the
            // country code.
            InputThirdFarmAIModule module = e.EntityView.Module as InputThirdFarmAIModule;
            if (module == null || module.ThirdParameter == null)
            {
                return;
            }
            // Unlike the two checks above, the result is reported on the edited view itself rather
            // than on the module.
            e.EntityView.CheckBusinessResult(ThirdRule.CheckFarmAI(e.EntityView.UpdatingEntity, module.ThirdParameter.CoutryCode));
        }
    
    #endregion
    }
}
