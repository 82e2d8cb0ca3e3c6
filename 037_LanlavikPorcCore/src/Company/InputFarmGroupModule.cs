/*
 * Lists, adds, updates and deletes farm groups. Load, Add, Update and Delete each hand their work
 * to the farm group data provider taken from InstanceFor. Load and Delete merge the provider's
 * result into their own result before setting its value. OnInitialized clears that provider first,
 * then runs the base initialization. EntityToText gives a group's name as its text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.InputFarmGroup;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Company
{
    /// <summary>
    /// Saisie des groupes de fermes.
    /// </summary>
    public class InputFarmGroupModule : POInputListModule<FarmGroup, FarmGroupView>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="InputFarmGroupModule"/> class.
        /// </summary>
        public InputFarmGroupModule()
            : base(UIListModuleOptions.ItemSaveMode)
        {
        }

        public override void OnInitialized()
        {
            // The provider cache is cleared before loading, so the list starts from fresh data.
            InstanceFor<FarmGroupDataProvider>(FarmGroupDataProvider.Description).Clear();

            base.OnInitialized();
        }

        #endregion

        #region DatabaseService

        protected override BusinessResult Add(FarmGroup entity)
        {
            return InstanceFor<FarmGroupDataProvider>(FarmGroupDataProvider.Description).AddFarmGroup(entity);
        }

        protected override BusinessResult<IList<FarmGroup>> Delete(IList<FarmGroup> entities)
        {
            // Value stays null unless the provider's delete succeeds, so a failed delete reports
            // no deleted groups.
            var businessResult = new BusinessResult<IList<FarmGroup>>
            {
                Value = null
            };

            var ids = entities.Select(entity => entity.Id);
            var brDelete = this.InstanceFor<FarmGroupDataProvider>(FarmGroupDataProvider.Description).DeleteFarmGroups(ids.ToList());
            businessResult.Merge(brDelete);

            // The provider reports the groups it kept (still used by farms), so only the others
            // are returned as deleted.
            if (businessResult.IsSuccess)
            {
                // For example, if A, B and C are deleted and the provider returns [B], the value
                // is [A, C]. If the provider returns null, all three count as deleted.
                businessResult.Value = entities.Where(entity => brDelete.Value == null || !brDelete.Value.Contains(entity.Id)).ToList();
            }

            return businessResult;
        }

        protected override BusinessResult Update(FarmGroup entity)
        {
            return InstanceFor<FarmGroupDataProvider>(FarmGroupDataProvider.Description).UpdateFarmGroup(entity);
        }

        protected override BusinessResult<IList<FarmGroup>> Load()
        {
            BusinessResult<IList<FarmGroup>> brFarmGroups = new BusinessResult<IList<FarmGroup>>();

            BusinessResult<List<FarmGroup>> brLoad = InstanceFor<FarmGroupDataProvider>(FarmGroupDataProvider.Description).LoadFarmGroups();
            brFarmGroups.Merge(brLoad);

            // On failure the value is null rather than a partial list, even if the provider
            // returned one.
            brFarmGroups.Value = brFarmGroups.IsSuccess ? brLoad.Value : null;

            return brFarmGroups;
        }

        #endregion

        #region EntityToText

        protected override string EntityToText(FarmGroup entity)
        {
            // A null group is an error here rather than an empty text.
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            return entity.Name;
        }

        #endregion
    }
}
