/*
 * Edits the delegation settings of the farm group selected in the current navigation context. Six
 * static properties turn the installed licence into a RightType for each delegation column: one
 * checks a licence module, the others check one delegation functional set each, and all read
 * ClientContext.Current again on every get. The constructor hooks the manager's FirstExecuted and
 * SaveExecuted events and then moves to the first record. The first handler loads the delegation
 * through IDelegationService into CurrentEntity, and the save handler sends CurrentEntity back for
 * the same farm group.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Core.Administration.Delegations.InputDelegation;
using Lanlavik.Porc.Common.Administration;
using Lanlavik.Rights;
using Lanlavik.Windows.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common;


namespace Lanlavik.Porc.Core.Administration.Delegations
{
    /// -----------------------------------------------------------------------
    /// <summary>
    /// Module de la fiche <see cref="Lanlavik.Porc.Core.Administration.Delegations.InputDelegationForm"/>.
    /// </summary>
    /// <seealso cref="Lanlavik.Porc.Core.Administration.Delegations.InputDelegationForm">Fiche affichant ce module</seealso>
    /// <seealso cref="InputDelegationModule">Code source du module</seealso>
    /// -----------------------------------------------------------------------
    public class InputDelegationModule : POInputItemModule<Delegation,DelegationView> //QI 4657
    {

        #region Droits

        /// -----------------------------------------------------------------------
        ///<summary>
        /// Droit de la colonne Nom de Farm
        /// </summary>
        /// -----------------------------------------------------------------------
        [Browsable(false)]
        public static RightType FarmNameRightType
        {
            // The farm name column depends on whether a licence module is installed, not on a
            // delegation functional set. The boolean from the licence check goes to
            // VisibilityToRightType, so the column's right follows the licence alone.
            get { return RightTypeHelper.VisibilityToRightType(LicenseHelper.HasLicenseModule((Progiciel.Data.Licence.InstalledLicenceBase) ClientContext.Current.InstalledLicence,LicenseModule.CHTEAU)); }
        }

        /// -----------------------------------------------------------------------
        ///<summary>
        /// Droit de la colonne Elevage
        /// </summary>
        /// -----------------------------------------------------------------------
        [Browsable(false)]
        public static RightType BreedingRightType
        {
            // Follows the same pattern as the other column rights, with the breeding functional
            // set as the licence test.
            get { return RightTypeHelper.VisibilityToRightType(LicenseHelper.HasLicenseDelegationFunctionalSet((Progiciel.Data.Licence.InstalledLicenceBase) ClientContext.Current.InstalledLicence,DelegationFunctionalSet.Breeding)); }
        }

        /// -----------------------------------------------------------------------
        ///<summary>
        /// Droit de la colonne Engraissement
        /// </summary>
        /// -----------------------------------------------------------------------
        [Browsable(false)]
        public static RightType GrowthRightType
        {
            // Follows the same licence-to-right pattern, with the growth functional set as the
            // test.
            get { return RightTypeHelper.VisibilityToRightType(LicenseHelper.HasLicenseDelegationFunctionalSet((Progiciel.Data.Licence.InstalledLicenceBase)ClientContext.Current.InstalledLicence, DelegationFunctionalSet.Growth)); }
        }

        /// -----------------------------------------------------------------------
        ///<summary>
        /// Droit de la colonne Génétique
        /// </summary>
        /// -----------------------------------------------------------------------
        [Browsable(false)]
        public static RightType GeneticRightType
        {
            // Follows the same licence-to-right pattern, with the genetic functional set as the
            // test.
            get { return RightTypeHelper.VisibilityToRightType(LicenseHelper.HasLicenseDelegationFunctionalSet((Progiciel.Data.Licence.InstalledLicenceBase)ClientContext.Current.InstalledLicence, DelegationFunctionalSet.Genetic)); }
        }

        /// -----------------------------------------------------------------------
        ///<summary>
        /// Droit de la colonne Economie
        /// </summary>
        /// -----------------------------------------------------------------------
        [Browsable(false)]
        public static RightType EconomicRightType
        {
            // Follows the same licence-to-right pattern, with the economic functional set as the
            // test.
            get { return RightTypeHelper.VisibilityToRightType(LicenseHelper.HasLicenseDelegationFunctionalSet((Progiciel.Data.Licence.InstalledLicenceBase)ClientContext.Current.InstalledLicence, DelegationFunctionalSet.Economic)); }
        }

        /// -----------------------------------------------------------------------
        ///<summary>
        /// Droit de la colonne Sanitaire
        /// </summary>
        /// -----------------------------------------------------------------------
        [Browsable(false)]
        public static RightType SanitaryRightType
        {
            // Follows the same licence-to-right pattern, with the sanitary functional set as the
            // test.
            get { return RightTypeHelper.VisibilityToRightType(LicenseHelper.HasLicenseDelegationFunctionalSet((Progiciel.Data.Licence.InstalledLicenceBase)ClientContext.Current.InstalledLicence, DelegationFunctionalSet.Sanitary)); }
        }
        #endregion

        /// ------------------------------------------------------------------------
        /// <summary>
        /// Constructeur de InputDelegationModule.
        /// </summary>
        /// ------------------------------------------------------------------------
        public InputDelegationModule()
        {
            // Both handlers are attached before MoveCurrentToFirst, so any FirstExecuted raised by
            // that move reaches the loading code.
            Manager.FirstExecuted += Manager_FirstExecuted;
            Manager.SaveExecuted += Manager_SaveExecuted;
            // Moving to the first record is the step meant to run Manager_FirstExecuted, which
            // fills CurrentEntity.
            Manager.MoveCurrentToFirst();
        }

        #region private methods

        /// ------------------------------------------------------------------------
        /// <summary>
        /// Traite l'événement FirstExecuted
        /// </summary>
        /// <param name="sender">Manager émettant l'événement.</param>
        /// <param name="e">L'<see cref="Lanlavik.Windows.Data.ExecutedEventArgs"/>&lt;DTO&gt; contenant les données de l'événement.</param>
        private void Manager_FirstExecuted(object sender, ExecutedEventArgs e)
        {
            // The farm group key comes from the navigation context. When FarmGroupId is null,
            // Guid.Empty is passed to LoadDelegation instead.
            BusinessResult<Delegation> result = ServiceProviderHelper<IDelegationService>.Instance.LoadDelegation(CurrentNavigationContext.FarmGroupId != null ? CurrentNavigationContext.FarmGroupId.GetValueOrDefault() : Guid.Empty);
            // The result is handed to CheckBusinessResult before IsSuccess is read, so that check
            // runs on failures as well as on successes.
            CheckBusinessResult(result);
            if (result.IsSuccess)
            {
                // On success the loaded delegation becomes the entity edited by the form and later
                // sent by Manager_SaveExecuted.
                CurrentEntity = result.Value;
            }
            else
            {
                // On failure the entity is cleared, so a delegation from an earlier load does not
                // stay on screen or get saved again.
                CurrentEntity = null;
            }
        }

        /// ------------------------------------------------------------------------
        /// <summary>
        /// Traite l'événement SaveExecuted
        /// </summary>
        /// <param name="sender">Manager émettant l'événement.</param>
        /// <param name="e">L'<see cref="Lanlavik.Windows.Data.ExecutedEventArgs"/> contenant les données de l'événement.</param>
		private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // The farm group key is derived the same way as in Manager_FirstExecuted. While the
            // navigation context is unchanged, the delegation is written back to the group it was
            // loaded from. CurrentEntity is sent as it is, including null after a failed load.
            BusinessResult result = ServiceProviderHelper<IDelegationService>.Instance.UpdateDelegation(CurrentNavigationContext.FarmGroupId != null ? CurrentNavigationContext.FarmGroupId.GetValueOrDefault() : Guid.Empty, CurrentEntity);
            // The save result only goes to CheckBusinessResult. Unlike loading, nothing here
            // branches on IsSuccess or replaces CurrentEntity.
            CheckBusinessResult(result);
        }
        #endregion
	}
}
