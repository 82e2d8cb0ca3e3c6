/*
 * Supplies lookup modules for health-related pickers, each filling in the conversions the base
 * lookup needs. LoadEntities fetches the candidate list from a data provider resolved through
 * InstanceFor. KeyToEntity turns a stored key back into an entity, and ViewToText gives the text
 * shown for a selected entry. Some modules also override UnknownValueToNewEntity to map typed text
 * onto an existing entry. Provider results pass through CheckBusinessResult, and where a module
 * tests its outcome, a failed load yields null or an empty list. The medication interval lookup
 * uses no provider and serves a fixed set of values from a static dictionary, filtered by the
 * duration in its params.
 */
namespace Lanlavik.Porc.Core.Health
{
    /// <summary>
    /// Lookup over the health reason families of one repository, keyed by repository concept keys
    /// and listed for the repository of the entity being updated.
    /// </summary>
    public class LookupRepositoryHealthReasonFamilyModule : Lanlavik.Windows.Lookups.UICustomLookupModule<LookupRepositoryHealthReasonFamilyModule, RepositoryHealthReasonFamily, Common.Repositories.RepositoryConceptEntityKey, RepositoryHealthReasonFamilyParams>
    {
        // Converts a lookup key to a repository health reason family data object.
        protected override RepositoryHealthReasonFamily KeyToEntity(Common.Repositories.RepositoryConceptEntityKey key)
        {
            RepositoryHealthReasonFamily result = null;
            // When GuidHelper.IsNullOrEmpty reports the key's Id as null or empty, no provider
            // call is made and null is returned, so a blank key resolves to no selection.
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(key.Id))
            {
                var entityResult = this.InstanceFor<Lists.RepositoryHealthReasonFamilyDataProvider>(Lists.RepositoryHealthReasonFamilyDataProvider.Description).LoadRepositoryHealthReasonFamily(key);
                this.CheckBusinessResult(entityResult);
                result = entityResult.Value;
            }
            return result;
        }

        //  Converts a user interface model into a text.
        protected override string ViewToText(Lanlavik.Windows.Data.EntityViewBase<RepositoryHealthReasonFamily> view)
        {
            // A null view is rejected with ArgumentNullException; otherwise the shown text is the
            // entity's Name.
            if (view == null)
            {
                throw new System.ArgumentNullException("view");
            }
            return view.Entity.Name;
        }

        protected override System.Collections.Generic.IEnumerable<RepositoryHealthReasonFamily> LoadEntities()
        {
            // The list is scoped by Params.UpdatingEntity.RepositoryId, so Params must carry the
            // updating entity before the lookup loads its entries.
            var entityResult = this.InstanceFor<Lists.RepositoryHealthReasonFamilyDataProvider>(Lists.RepositoryHealthReasonFamilyDataProvider.Description).LoadRepositoryHealthReasonFamilies(this.Params.UpdatingEntity.RepositoryId);
            this.CheckBusinessResult(entityResult);
            return entityResult.Value;
        }
    }

    /// <summary>Lookup for administration route entities lists.</summary>
    public class LookupAdministrationRouteModule : Lanlavik.Windows.Lookups.UICustomLookupModule<LookupAdministrationRouteModule, AdministrationRoute, string>
    {
        // Converts a data object into a lookup key.
        protected override string EntityToKey(AdministrationRoute entity)
        {
            // The key is the entity's Id string; a null entity is rejected rather than mapped to a
            // null key.
            if (entity == null)
            {
                throw new System.ArgumentNullException("entity");
            }
            return entity.Id;
        }

        //  Converts a user interface model into a text.
        protected override string ViewToText(Lanlavik.Windows.Data.EntityViewBase<AdministrationRoute> view)
        {
            if (view == null)
            {
                throw new System.ArgumentNullException("view");
            }
            return view.Entity.Name;
        }

        protected override AdministrationRoute KeyToEntity(string key)
        {
            var entityResult = this.InstanceFor<Lists.AdministrationRouteDataProvider>(Lists.AdministrationRouteDataProvider.Description).GetAdministrationRoute(key);
            // If the business check fails, null is returned and the key resolves to no entity.
            if (this.CheckBusinessResult(entityResult))
                return entityResult.Value;
            return null;
        }

        protected override System.Collections.Generic.IEnumerable<AdministrationRoute> LoadEntities()
        {
            var entityResult = this.InstanceFor<Lists.AdministrationRouteDataProvider>(Lists.AdministrationRouteDataProvider.Description).GetAdministrationRoutes();
            if (this.CheckBusinessResult(entityResult))
                return entityResult.Value;
            // On a failed load an empty list is returned instead of null, so the caller can
            // enumerate the result without a null check.
            return new System.Collections.Generic.List<AdministrationRoute>();
        }
    }

    /// <summary>
    /// Health unit lookup keyed by an integer; besides key resolution it can match typed text
    /// against unit names.
    /// </summary>
    public class LookupHealthUnitModule : Lanlavik.Windows.Lookups.UICustomLookupModule<LookupHealthUnitModule, HealthUnit, int>
    {
        protected override int EntityToKey(HealthUnit entity)
        {
            // Defers entirely to the base key conversion.
            return base.EntityToKey(entity);
        }

        //  Converts a user interface model into a text.
        protected override string ViewToText(Lanlavik.Windows.Data.EntityViewBase<HealthUnit> view)
        {
            if (view == null)
            {
                throw new System.ArgumentNullException("view");
            }
            return view.Entity.Name;
        }

        protected override HealthUnit KeyToEntity(int key)
        {
            var entityResult = this.InstanceFor<Lists.HealthUnitDataProvider>(Lists.HealthUnitDataProvider.Description).GetHealthUnit(key);
            if (this.CheckBusinessResult(entityResult))
                return entityResult.Value;
            return null;
        }

        protected override System.Collections.Generic.IEnumerable<HealthUnit> LoadEntities()
        {
            var entityResult = this.InstanceFor<Lists.HealthUnitDataProvider>(Lists.HealthUnitDataProvider.Description).GetHealthUnits();
            if (this.CheckBusinessResult(entityResult))
                return entityResult.Value;
            return new System.Collections.Generic.List<HealthUnit>();
        }

        protected override HealthUnit UnknownValueToNewEntity(string text)
        {
            // Typed text is resolved by loading every health unit and returning the first whose
            // Name matches the text according to POStringHelper.AreEqual; no entity is created
            // here, and null comes back when nothing matches or the load fails.
            var entityResult = this.InstanceFor<Lists.HealthUnitDataProvider>(Lists.HealthUnitDataProvider.Description).GetHealthUnits();
            if (this.CheckBusinessResult(entityResult))
                return System.Linq.Enumerable.FirstOrDefault(entityResult.Value, (item) => Porc.POStringHelper.AreEqual(item.Name, text));
            return null;
        }
    }

    /// <summary>Lookup for repository therapeutic class entities lists.</summary>
    public class LookupRepositoryTherapeuticClassModule : Lanlavik.Windows.Lookups.UICustomLookupModule<LookupRepositoryTherapeuticClassModule, RepositoryTherapeuticClass, Common.Repositories.RepositoryConceptEntityKey, RepositoryTherapeuticClassParams>
    {
        // Converts a lookup key to a therapeutic class entity.
        protected override RepositoryTherapeuticClass KeyToEntity(Common.Repositories.RepositoryConceptEntityKey key)
        {
            RepositoryTherapeuticClass result = null;
            // As for health reason families, an empty Id skips the provider and yields null.
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(key.Id))
            {
                var entityResult = this.InstanceFor<Lists.RepositoryTherapeuticClassDataProvider>(Lists.RepositoryTherapeuticClassDataProvider.Description).LoadRepositoryTherapeuticClass(key);
                this.CheckBusinessResult(entityResult);
                result = entityResult.Value;
            }
            return result;
        }

        //  Converts a user interface model into a text.
        protected override string ViewToText(Lanlavik.Windows.Data.EntityViewBase<RepositoryTherapeuticClass> view)
        {
            if (view == null)
            {
                throw new System.ArgumentNullException("view");
            }
            return view.Entity.Name;
        }

        protected override System.Collections.Generic.IEnumerable<RepositoryTherapeuticClass> LoadEntities()
        {
            // Depends on Params.UpdatingEntity.RepositoryId being set, so the list only covers
            // classes of the repository being edited.
            var entityResult = this.InstanceFor<Lists.RepositoryTherapeuticClassDataProvider>(Lists.RepositoryTherapeuticClassDataProvider.Description).LoadRepositoryTherapeuticClasses(this.Params.UpdatingEntity.RepositoryId);
            this.CheckBusinessResult(entityResult);
            return entityResult.Value;
        }
    }

    /// <summary>
    /// Therapeutic class lookup keyed by a string, whose params can hide vaccine classes from the
    /// list.
    /// </summary>
    public class LookupTherapeuticClassModule : Lanlavik.Windows.Lookups.UICustomLookupModule<LookupTherapeuticClassModule, TherapeuticClass, string, TherapeuticClassParams>
    {
        protected override string EntityToKey(TherapeuticClass entity)
        {
            return base.EntityToKey(entity);
        }

        //  Converts a user interface model into a text.
        protected override string ViewToText(Lanlavik.Windows.Data.EntityViewBase<TherapeuticClass> view)
        {
            if (view == null)
            {
                throw new System.ArgumentNullException("view");
            }
            return view.Entity.Name;
        }

        protected override TherapeuticClass KeyToEntity(string key)
        {
            var entityResult = this.InstanceFor<Lists.TherapeuticClassDataProvider>(Lists.TherapeuticClassDataProvider.Description).GetTherapeuticClass(key);
            if (this.CheckBusinessResult(entityResult))
                return entityResult.Value;
            return null;
        }

        protected override System.Collections.Generic.IEnumerable<TherapeuticClass> LoadEntities()
        {
            var entityResult = this.InstanceFor<Lists.TherapeuticClassDataProvider>(Lists.TherapeuticClassDataProvider.Description).GetTherapeuticClasses();
            if (this.CheckBusinessResult(entityResult))
            {
                // Only a WithoutVaccine equal to true filters the list; the Where keeps classes
                // whose IsVaccine equals false and is evaluated lazily, when the lookup enumerates
                // the result.
                if (this.Params.Entity.WithoutVaccine == true)
                    return System.Linq.Enumerable.Where(entityResult.Value, (item) => item.IsVaccine == false);
                return entityResult.Value;
            }
            return new System.Collections.Generic.List<TherapeuticClass>();
        }

        protected override TherapeuticClass UnknownValueToNewEntity(string text)
        {
            // Unlike the name scans used for health units and unit factors, text resolution is
            // handed to the provider's GetTherapeuticClassFromText; a failed check gives null.
            var entityResult = this.InstanceFor<Lists.TherapeuticClassDataProvider>(Lists.TherapeuticClassDataProvider.Description).GetTherapeuticClassFromText(text);
            if (this.CheckBusinessResult(entityResult))
                return entityResult.Value;
            return null;
        }
    }

    /// <summary>
    /// Health reason family lookup over all families, not scoped to a repository, keyed by the
    /// family's string Id.
    /// </summary>
    public class LookupHealthReasonFamilyModule : Lanlavik.Windows.Lookups.UICustomLookupModule<LookupHealthReasonFamilyModule, HealthReasonFamily, string>
    {
        // Converts a data object into a lookup key.
        protected override string EntityToKey(HealthReasonFamily entity)
        {
            // A null entity is rejected instead of yielding a null key.
            if (entity == null)
            {
                throw new System.ArgumentNullException("entity");
            }
            return entity.Id;
        }

        //  Converts a user interface model into a text.
        protected override string ViewToText(Lanlavik.Windows.Data.EntityViewBase<HealthReasonFamily> view)
        {
            if (view == null)
            {
                throw new System.ArgumentNullException("view");
            }
            return view.Entity.Name;
        }

        protected override HealthReasonFamily KeyToEntity(string key)
        {
            var entityResult = this.InstanceFor<Lists.HealthReasonFamilyDataProvider>(Lists.HealthReasonFamilyDataProvider.Description).GetHealthReasonFamily(key);
            if (this.CheckBusinessResult(entityResult))
                return entityResult.Value;
            return null;
        }

        protected override System.Collections.Generic.IEnumerable<HealthReasonFamily> LoadEntities()
        {
            var entityResult = this.InstanceFor<Lists.HealthReasonFamilyDataProvider>(Lists.HealthReasonFamilyDataProvider.Description).GetHealthReasonFamilies();
            if (this.CheckBusinessResult(entityResult))
                return entityResult.Value;
            return new System.Collections.Generic.List<HealthReasonFamily>();
        }
    }

    /// <summary>
    /// Unit factor lookup keyed by an integer, following the same pattern as the health unit
    /// lookup, including the name match for typed text.
    /// </summary>
    public class LookupUnitFactorModule : Lanlavik.Windows.Lookups.UICustomLookupModule<LookupUnitFactorModule, UnitFactor, int>
    {
        protected override int EntityToKey(UnitFactor entity)
        {
            return base.EntityToKey(entity);
        }

        //  Converts a user interface model into a text.
        protected override string ViewToText(Lanlavik.Windows.Data.EntityViewBase<UnitFactor> view)
        {
            if (view == null)
            {
                throw new System.ArgumentNullException("view");
            }
            return view.Entity.Name;
        }

        protected override UnitFactor KeyToEntity(int key)
        {
            var entityResult = this.InstanceFor<Lists.UnitFactorDataProvider>(Lists.UnitFactorDataProvider.Description).GetUnitFactor(key);
            if (this.CheckBusinessResult(entityResult))
                return entityResult.Value;
            return null;
        }

        protected override System.Collections.Generic.IEnumerable<UnitFactor> LoadEntities()
        {
            var entityResult = this.InstanceFor<Lists.UnitFactorDataProvider>(Lists.UnitFactorDataProvider.Description).GetUnitFactors();
            if (this.CheckBusinessResult(entityResult))
                return entityResult.Value;
            return new System.Collections.Generic.List<UnitFactor>();
        }

        protected override UnitFactor UnknownValueToNewEntity(string text)
        {
            // All unit factors are loaded and the first whose Name matches the text by
            // POStringHelper.AreEqual is returned; with no match or a failed load the result is
            // null.
            var entityResult = this.InstanceFor<Lists.UnitFactorDataProvider>(Lists.UnitFactorDataProvider.Description).GetUnitFactors();
            if (this.CheckBusinessResult(entityResult))
                return System.Linq.Enumerable.FirstOrDefault(entityResult.Value, (item) => Porc.POStringHelper.AreEqual(item.Name, text));
            return null;
        }
    }

    /// <summary>
    /// Interval lookup with a nullable integer key, backed by a fixed in-memory set of entries
    /// instead of a data provider.
    /// </summary>
    public class LookupMedicationIntervalModule : Lanlavik.Windows.Lookups.UICustomLookupModule<LookupMedicationIntervalModule, MedicationIntervalLookupEntity, int?, MedicationIntervalLookupParams>
    {
        /// <summary>
        /// Shared by all instances of this lookup; each key equals the Value of its entry, so a key
        /// finds the same entity instance on each call.
        /// </summary>
        static System.Collections.Generic.Dictionary<int, MedicationIntervalLookupEntity> _entities = null;
        static System.Collections.Generic.Dictionary<int, MedicationIntervalLookupEntity> Entities
        {
            get
            {
                // Filled on first access of Entities and reused afterwards; LoadEntities and
                // KeyToEntity both read through this property, so they see the same entries.
                if (_entities == null)
                {
                    _entities = new System.Collections.Generic.Dictionary<int, MedicationIntervalLookupEntity>();
                    _entities.Add(0, new MedicationIntervalLookupEntity() { Value = 0 });
                    _entities.Add(6, new MedicationIntervalLookupEntity() { Value = 6 });
                    _entities.Add(12, new MedicationIntervalLookupEntity() { Value = 12 });
                    _entities.Add(24, new MedicationIntervalLookupEntity() { Value = 24 });
                    _entities.Add(48, new MedicationIntervalLookupEntity() { Value = 48 });
                    _entities.Add(72, new MedicationIntervalLookupEntity() { Value = 72 });
                }
                return _entities;
            }
        }

        protected override int? EntityToKey(MedicationIntervalLookupEntity entity)
        {
            return base.EntityToKey(entity);
        }

        //  Converts a user interface model into a text.
        protected override string ViewToText(Lanlavik.Windows.Data.EntityViewBase<MedicationIntervalLookupEntity> view)
        {
            if (view == null)
                throw new System.ArgumentNullException("view");
            // A null Value is shown as empty text; otherwise the number is formatted with the
            // invariant culture, so 12 shows as "12" whatever the user's locale.
            if (!view.Entity.Value.HasValue)
                return string.Empty;
            return view.Entity.Value.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        protected override MedicationIntervalLookupEntity KeyToEntity(int? key)
        {
            // A key in the fixed set returns the cached entity; any other key, for example null or
            // 36, gets a new entity wrapping that key, so values outside the set still resolve and
            // display.
            if (key.HasValue && Entities.ContainsKey(key.Value))
                return Entities[key.Value];
            return new MedicationIntervalLookupEntity() { Value = key };
        }

        protected override System.Collections.Generic.IEnumerable<MedicationIntervalLookupEntity> LoadEntities()
        {
            var list = new System.Collections.Generic.List<MedicationIntervalLookupEntity>();

            // Traced by duration: null gives 0, 6, 12, 24, 48, 72; a duration of 1 or less (0 and
            // negatives included) gives 0, 6, 12; a duration of 2 or more gives 6, 12, 24, 48, 72.
            if (this.Params.Entity.Duration.HasValue == false || this.Params.Entity.Duration.Value <= 1)
                list.Add(Entities[0]);
            // The values 6 and 12 are offered whatever the duration, since their adds sit outside
            // both conditions.
            list.Add(Entities[6]);
            list.Add(Entities[12]);
            // This condition is the complement of the one above for a set duration, so with a
            // duration present the 0 entry and the 24/48/72 entries are never listed together.
            if (this.Params.Entity.Duration.HasValue == false || this.Params.Entity.Duration.Value > 1)
            {
                list.Add(Entities[24]);
                list.Add(Entities[48]);
                list.Add(Entities[72]);
            }

            return list;
        }

        protected override MedicationIntervalLookupEntity UnknownValueToNewEntity(string text)
        {
            MedicationIntervalLookupEntity result = null;
            int value;
            // Text that parses as an integer goes through KeyToEntity, so "6" yields the cached
            // entry and "36" a new entity with Value 36; text that does not parse yields null.
            if (int.TryParse(text, out value))
                result = this.KeyToEntity(value);
            return result;
        }
    }
}
