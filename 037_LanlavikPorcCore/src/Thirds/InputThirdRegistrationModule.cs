/*
 * Edits the list of registrations of a third party, following the same flow as the driver list.
 * Load rejects a null parameter, keeps it and fills the list from its Registrations. On the
 * manager's SaveExecuted, the updating entities of the rows go to the parameter's SaveHandler,
 * whose result is reported and becomes the save outcome. A save raised before Load leaves
 * e.Success unchanged.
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
    public class InputThirdRegistrationModule : POInputListModule<ThirdRegistration, ThirdRegistrationView>
    {
    #region Properties
        #region ThirdParameter

        /// <summary>
        /// Gets or sets paramétre pour les exploitations SMS.
        /// </summary>
        public ThirdRegistrationParameter ThirdParameter { get; set; }

        #endregion


        #region Description

        public static readonly IObjectDescription<InputThirdRegistrationModule> Description = new ObjectDescription<InputThirdRegistrationModule>(ObjectScope.Object);

        #endregion
    #endregion

    #region Constructors

        /// <summary>
        /// Subscribed in the constructor, so each instance reacts to its manager's saves from the
        /// moment it is created.
        /// </summary>
        public InputThirdRegistrationModule()
        {
            ((UIModuleManager)Manager).SaveExecuted += Manager_SaveExecuted;
        }

    #endregion

        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            if (ThirdParameter != null && ThirdParameter.SaveHandler != null)
            {
                BusinessResult result = ThirdParameter.SaveHandler(CurrentItems.Select(item => item.UpdatingEntity).ToList());

                // The return value of CheckBusinessResult is ignored here; e.Success follows
                // IsSuccess directly.
                CheckBusinessResult(result);
                e.Success = result.IsSuccess;
            }
        }

        public void Load(ThirdRegistrationParameter thirdParameter)
        {
            if (thirdParameter == null)
            {
                throw new ArgumentNullException("thirdParameter");
            }
            this.ThirdParameter = thirdParameter;

            CurrentEntities.LoadFrom(thirdParameter.Registrations);
        }
    }
}
