using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Breeding.Lists.InputCullingCauseFamily;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    /// <summary>
    /// Module pour la liste d’entrée des familles de cause des Eliminations.
    /// </summary>
    public class InputCullingCauseFamilyModule : POInputListModule<CullingCauseFamily, CullingCauseFamilyView>
    {
        /// <summary>
        /// Crée un nouveau module.
        /// </summary>
        public InputCullingCauseFamilyModule()
            : base(Windows.Data.UIListModuleOptions.ItemSaveMode)
        {
            // Ajoute un gestionnaire pour l’évènement de validation de la propriété « Nom »
            CullingCauseFamilyView.NameProperty.Changing += this.NameProperty_Changing;
        }

        /// <summary>
        /// Charge les entités.
        /// </summary>
        /// <returns>Le résultat de l’opération.</returns>
        protected override BusinessResult<IList<CullingCauseFamily>> Load()
        {
            BusinessResult<IList<CullingCauseFamily>> result = new BusinessResult<IList<CullingCauseFamily>>();
            // FarmId is read with .Value, which throws if no farm is set in the navigation
            // context; the same holds for add and for the refresh after every change.
            BusinessResult<List<CullingCauseFamily>> brLoad = ServiceModel.ServiceProviderHelper<ICullingCauseFamilyService>.Instance.LoadCullingCauseFamilies(this.CurrentNavigationContext.FarmId.Value);
            result.Merge(brLoad);
            // The service list is copied into the result after merging, so the result carries both
            // the service messages and the loaded rows.
            result.Value = brLoad.Value.ToList();
            return result;
        }

        /// <summary>
        /// Convertit l’entité en cadaine de caractères.
        /// </summary>
        /// <param name="entity">L’entité.</param>
        /// <returns>La cadaine de caractères correspondant à l’entité.</returns>
        protected override string EntityToText(CullingCauseFamily entity)
        {
            // A null entity has no text, so it is rejected here rather than failing on Name.
            if (entity == null)
            {
                throw new System.ArgumentNullException("entity");
            }

            return entity.Name;
        }

        /// <summary>
        /// Ajoute une entité.
        /// </summary>
        /// <param name="entity">L’entité à ajoute.</param>
        /// <returns>Le résultat de l’opération.</returns>
        protected override BusinessResult Add(CullingCauseFamily entity)
        {
            // The entity is added under the current farm; the reference data is reloaded only on
            // success, and the reload is started without waiting for it.
            BusinessResult brAdd = ServiceModel.ServiceProviderHelper<ICullingCauseFamilyService>.Instance.AddCullingCauseFamily(this.CurrentNavigationContext.FarmId.Value, entity);
            if (brAdd.IsSuccess)
            {
                // Met à jour le référentiel.
                this.InstanceFor<CullingCauseFamilyDataProvider>(CullingCauseFamilyDataProvider.Description).PreloadAsync(this.CurrentNavigationContext.FarmId.Value);
            }

            return brAdd;
        }

        /// <summary>
        /// Met à jour une entité.
        /// </summary>
        /// <param name="entity">L’entité à mettre à jour.</param>
        /// <returns>Le résultat de l’opération.</returns>
        protected override BusinessResult Update(CullingCauseFamily entity)
        {
            // Updating needs only the entity, unlike adding, which also passes the farm id.
            BusinessResult brUpdate = ServiceModel.ServiceProviderHelper<ICullingCauseFamilyService>.Instance.UpdateCullingCauseFamily(entity);
            if (brUpdate.IsSuccess)
            {
                // Met à jour le référentiel.
                this.InstanceFor<CullingCauseFamilyDataProvider>(CullingCauseFamilyDataProvider.Description).PreloadAsync(this.CurrentNavigationContext.FarmId.Value);
            }

            return brUpdate;
        }

        /// <summary>
        /// Supprime une liste d’entités.
        /// </summary>
        /// <param name="entities">Les entités à supprimer.</param>
        /// <returns>Le résultat de l’opération.</returns>
        protected override BusinessResult<IList<CullingCauseFamily>> Delete(IList<CullingCauseFamily> entities)
        {
            BusinessResult<IList<CullingCauseFamily>> brDelete = new BusinessResult<IList<CullingCauseFamily>>();
            // The ids are taken in the order of the entities and turned into a list before the
            // service call.
            IEnumerable<System.Guid> ids = entities.Select(entity => entity.Id);
            BusinessResult<List<System.Guid>> brDeleteResults = ServiceModel.ServiceProviderHelper<ICullingCauseFamilyService>.Instance.DeleteCullingCauseFamilies(ids.ToList());
            brDelete.Merge(brDeleteResults);

            // The shared reference data is refreshed whenever the merged result succeeds, even if
            // only some of the ids were deleted.
            if (brDelete.IsSuccess == true)
            {
                // Met à jour le référentiel.
                this.InstanceFor<CullingCauseFamilyDataProvider>(CullingCauseFamilyDataProvider.Description).PreloadAsync(this.CurrentNavigationContext.FarmId.Value);
            }

            // Only the entities whose ids the service reports as deleted are returned, so the list
            // drops just those rows. If the service returns no id list, the result value stays
            // unset.
            if (brDelete.IsSuccess == true && brDeleteResults.Value != null)
            {
                // Ne conserve que les id supprimés
                brDelete.Value = entities.Where(entity => brDeleteResults.Value.Contains(entity.Id)).ToList();
            }

            return brDelete;
        }

        /// <summary>
        /// Gère l’évènement de validation de la propriété « Nom ».
        /// </summary>
        /// <param name="sender">Support de l’évènement.</param>
        /// <param name="e">Arguments associés à l’évènement.</param>
        private void NameProperty_Changing(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<CullingCauseFamily, CullingCauseFamilyView, string> e)
        {
            // On s’assure que cette famille de cause n’exsite pas déjà
            foreach (CullingCauseFamilyView cauScenario in this.CurrentItems)
            {
                // The item being edited is skipped, so saving a row under its own current name is
                // not taken for a duplicate.
                if (cauScenario.Id.IsEqual(e.EntityView.Id) == false &&
                    cauScenario.Name.AreEqual(e.ProposedValue) == true)
                {
                    // The first match raises the error and stops the loop, so a duplicate name is
                    // reported only once.
                    e.EntityView.CheckBusinessError(() => e.EntityView.Name, Core.BusinessErrorKindsCore.CullingCauseFamilyNameAllreadyUsed, "Core.Breeding.Errors.CullingCauseFamilyNameExists", e.ProposedValue);
                    return;
                }
            }
        }
    }
}
