/*
 * Lookup over farm groups keyed by Guid, loading through FarmGroupDataProvider and narrowing the
 * list to the group types set in its parameters, as InputFarmModule does with Field. Text typed
 * that matches no group can become a new Field group after the user confirms, and SaveNewEntity
 * then adds it through the provider. Every provider result passes through CheckBusinessResult
 * before its value is used or returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Company
{
    /// <summary>
    /// Lookup des groupe de ferme 
    ///     - procédure de création d'un groupe de ferme automatique
    /// </summary>
    public class LookupFarmGroupModule : UICustomLookupModule<LookupFarmGroupModule, FarmGroup, Guid, FarmGroupParams>
    {
        #region KeyToEntity

        /// <summary>
        /// A null or empty Guid returns null without calling the provider.
        /// </summary>
        protected override FarmGroup KeyToEntity(Guid key)
        {
            if (GuidHelper.IsNullOrEmpty(key))
            {
                return null;
            }

            BusinessResult<FarmGroup> brFarmGroup = this.InstanceFor<FarmGroupDataProvider>(FarmGroupDataProvider.Description).LoadFarmGroup(key);

            // The value is returned after the check whether or not the load succeeded.
            this.CheckBusinessResult(brFarmGroup);

            return brFarmGroup.Value;
        }

        #endregion

        #region LoadEntities

        protected override IEnumerable<FarmGroup> LoadEntities()
        {
            BusinessResult<List<FarmGroup>> brFarmGroup = this.InstanceFor<FarmGroupDataProvider>(FarmGroupDataProvider.Description).LoadFarmGroups();
            // Entries with a null or empty name are dropped before any type filter; a failed load
            // is left as is and reported by CheckBusinessResult.
            if (brFarmGroup.IsSuccess)
            {
                brFarmGroup.Value = brFarmGroup.Value.Where(item => !string.IsNullOrEmpty(item.Name)).ToList();
            }

            // filtrage des résultats en fonction des paramètres initiaux
            if (brFarmGroup.IsSuccess && this.Params.UpdatingEntity.FarmGroupTypes != null && this.Params.UpdatingEntity.FarmGroupTypes.Count > 0)
            {
                // For example types [Field] keep only Field groups; a null or empty type list
                // keeps every named group.
                brFarmGroup.Value = brFarmGroup.Value.Where(fv => this.Params.UpdatingEntity.FarmGroupTypes.Contains(fv.FarmGroupType)).ToList();
            }

            // The check runs after filtering, so on failure the value is returned as the provider
            // gave it.
            this.CheckBusinessResult(brFarmGroup);

            return brFarmGroup.Value;
        }

        #endregion

        #region ViewToText

        protected override string ViewToText(EntityViewBase<FarmGroup> view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            // The displayed text is the group's name, which is why unnamed groups are dropped in
            // LoadEntities.
            return view.Entity.Name;
        }

        #endregion

        #region UnknownValueToNewEntity

        protected override FarmGroup UnknownValueToNewEntity(string text, Lanlavik.Windows.Lookups.Internal.UnknownValueToNewItemArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            FarmGroup newEntity = null;

            // Empty text creates a nameless Field group without asking the user.
            if (string.IsNullOrEmpty(text))
            {
                newEntity = new FarmGroup
                {
                    Id = Guid.NewGuid(),
                    Name = string.Empty,
                    FarmGroupType = FarmGroupType.Field,
                    ClientId = ClientContext.Current.InstalledLicence.ClientId
                };
            }
            else if (DialogBox.Confirm(ApplicationResources.Instance.GetString("//Core.Company.Lookup.CreateFarmGroup", text)) == MessageBoxResult.OK)
            {
                // Confirmed text becomes the name of a new Field group with a fresh Id and the
                // client id of the installed licence.
                newEntity = new FarmGroup
                {
                    Id = Guid.NewGuid(),
                    Name = text,
                    FarmGroupType = FarmGroupType.Field,
                    ClientId = ClientContext.Current.InstalledLicence.ClientId
                };
            }
            else
            {
                // Declining cancels the typed value and null is returned.
                e.CancelValue = true;
            }

            return newEntity;
        }

        #endregion

        #region SaveNewEntity

        protected override void SaveNewEntity(FarmGroup newEntity)
        {
            // The add result is passed to CheckBusinessResult; nothing else is done with it.
            BusinessResult brFarmGroup = this.InstanceFor<FarmGroupDataProvider>(FarmGroupDataProvider.Description).AddFarmGroup(newEntity);
            this.CheckBusinessResult(brFarmGroup);
        }

        #endregion
    }
}
