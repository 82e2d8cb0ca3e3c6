/*
 * Serves lookups of BreedingEventKindNature entities. Each override gets the same data provider
 * through InstanceFor with its Description key, then loads every entity, loads one entity by key,
 * or builds a display label.
 */
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Breeding.Controls;

namespace Lanlavik.Porc.Core.Breeding
{
    /// <summary>
    /// Fournisseur des recherches pour l'objet BreedingEventKindNature.
    /// </summary>
    public class LookupBreedingEventKindNatureModule : UICustomLookupModule<LookupBreedingEventKindNatureModule, BreedingEventKindNature, BreedingEventKindNatureView, int?, Lanlavik.Windows.Lookups.Internal.LookupParamsEmpty>
    {
        protected override System.Collections.Generic.IEnumerable<BreedingEventKindNature> LoadEntities()
        {
            return this.InstanceFor<BreedingEventKindNatureDataProvider>(BreedingEventKindNatureDataProvider.Description).LoadBreedingEventKindNatures();            
        }

        protected override string ViewToText(BreedingEventKindNatureView view)
        {
            // A null view throws, but view.Entity is used below without its own check.
            if (view == null) throw new System.ArgumentNullException("view");
            // The label is built from the entity's Kind and Nature, not from any field of the view
            // itself.
            return this.InstanceFor<BreedingEventKindNatureDataProvider>(BreedingEventKindNatureDataProvider.Description).BreedingEventKindNatureLabel(view.Entity.Kind, view.Entity.Nature);
        }

        protected override BreedingEventKindNature KeyToEntity(int? key)
        {
            // The nullable key is passed to the provider unchanged, null included.
            return this.InstanceFor<BreedingEventKindNatureDataProvider>(BreedingEventKindNatureDataProvider.Description).LoadBreedingEventKindNature(key);
        }
    }
}
