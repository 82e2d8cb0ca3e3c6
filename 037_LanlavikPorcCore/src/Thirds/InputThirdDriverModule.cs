/*
 * Lets a user edit the list of drivers of a third party. Load keeps the ThirdDriverParameter and
 * fills the editable list from its Drivers. When the module manager later raises SaveExecuted, the
 * updating entities of the rows go to the parameter's SaveHandler, and its result decides whether
 * the save succeeded. A save raised before Load leaves the outcome unchanged.
 */
using System;
using System.Linq;

using Lanlavik.Windows.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Thirds.InputThird;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Thirds
{
    public class InputThirdDriverModule : POInputListModule<ThirdDriver, ThirdDriverView>
    {
    #region Properties
        #region ThirdParameter

        /// <summary>
        /// Gets or sets paramétre pour les pilotes.
        /// </summary>
        public ThirdDriverParameter ThirdParameter { get; set; }

        #endregion

        #region Description

        public static readonly IObjectDescription<InputThirdDriverModule> Description = new ObjectDescription<InputThirdDriverModule>(ObjectScope.Object);

        #endregion
    #endregion

    #region Constructors

        public InputThirdDriverModule()
        {
            ((UIModuleManager)Manager).SaveExecuted += Manager_SaveExecuted;
        }

    #endregion

        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Without a loaded parameter or a SaveHandler, e.Success keeps whatever value the
            // manager gave it.
            if (ThirdParameter != null && ThirdParameter.SaveHandler != null)
            {
                BusinessResult result = ThirdParameter.SaveHandler(CurrentItems.Select(item => item.UpdatingEntity).ToList());

                CheckBusinessResult(result);
                e.Success = result.IsSuccess;
            }
        }

        public void Load(ThirdDriverParameter thirdParameter)
        {
            if (thirdParameter == null)
            {
                throw new ArgumentNullException("thirdParameter");
            }
            this.ThirdParameter = thirdParameter;

            // Only the entities are loaded here; the parameter stays referenced so the save
            // handler can reach it later.
            CurrentEntities.LoadFrom(thirdParameter.Drivers);
        }
    }
}
