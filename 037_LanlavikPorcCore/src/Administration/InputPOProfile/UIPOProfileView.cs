using System;
using System.Collections.Generic;
using System.Linq;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc;

namespace Lanlavik.Porc.Core.Administration.InputPOProfile
{
    /// <summary>
    /// Classe View du profil.
    /// </summary>
    public class UIPOProfileView : EntityViewBase<UIPOProfile>
    {
        #region Champs

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<UIPOProfile, UIPOProfileView> UIPOProfileViewInstance = new EntityInstanceProperty<UIPOProfile, UIPOProfileView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<UIPOProfile, UIPOProfileView, POProfile, POProfileView> ProfileProperty = new EntityReferenceProperty<UIPOProfile, UIPOProfileView, POProfile, POProfileView>("Profile");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UIPOProfile, UIPOProfileView, UIPOProfileRight, UIPOProfileRightView> FunctionGroupsProperty = new EntityListProperty<UIPOProfile, UIPOProfileView, UIPOProfileRight, UIPOProfileRightView>("FunctionGroups");

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur statique de UIPOProfileView.
        /// </summary>
        static UIPOProfileView()
        {
            UIPOProfileViewInstance.Validating += UIProfileViewInstance_Validating;
        }

        #endregion

        #region Propriétés

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public POProfileView Profile
        {
            get { return GetValue<POProfileView>(ProfileProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<UIPOProfileRightView> FunctionGroups
        {
            get { return GetValue<ListView<UIPOProfileRightView>>(FunctionGroupsProperty); }
        }

        #endregion

        #region Events

        /// <summary>
        /// Evènement lancé avant l'enregistrement du profil.
        /// Recrée la liste des fonctions selectionnées dans le profil à partir des droits du POProfile.
        /// </summary>
        /// <param name="sender">Objet ayant lancé l'évènement.</param>
        /// <param name="e">Arguments de l'évènement.</param>
        private static void UIProfileViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<UIPOProfile, UIPOProfileView> e)
        {
            e.EntityView.Entity.Profile.FunctionsNames = new List<string>();
            ReLoadProfileRight(e.EntityView.FunctionGroups, e.EntityView.Entity.Profile.FunctionsNames);
        }

        #endregion

        #region Méthodes Privées

        /// <summary>
        /// Permet de recréer la liste des fonctions selectionnées dans le profil à partir des droits du POProfile.
        /// </summary>
        /// <param name="functionGroups">Liste des droits du profil des utilisateurs.</param>
        /// <param name="profileRights">Liste des chaines de caractères des fonctions du profil des utilisateurs.</param>
        private static void ReLoadProfileRight(ListView<UIPOProfileRightView> functionGroups, List<string> profileRights)
        {
            string functionName = string.Empty;
            foreach (var profileRight in functionGroups)
            {
                functionName = profileRight.UpdatingEntity.FunctionName;
                if (!string.IsNullOrEmpty(functionName) && !POFunctionHelper.IsLevelFunction(functionName))
                {
                    if ((profileRight.UpdatingEntity.Selected.GetValueOrDefault()) || profileRight.UpdatingEntity.UIProfileRights.Any(item => item.Selected.GetValueOrDefault()))
                    {
                        if (!profileRights.Contains(profileRight.UpdatingEntity.FunctionName))
                        {
                            profileRights.Add(profileRight.UpdatingEntity.FunctionName);
                        }
                    }
                }
                if (profileRight.UIProfileRights.Count > 0)
                {
                    ReLoadProfileRight(profileRight.UIProfileRights, profileRights);
                }
            }
        }

        #endregion
    }
}
