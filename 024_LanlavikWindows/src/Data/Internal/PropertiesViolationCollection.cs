/*
 * Tracks, for each property, a collection of business violations together with a flag telling
 * whether that collection has been marked as handled visually. Collections are found by a linear
 * scan of the keys that compares PropertyName ordinally, so each lookup by name is one pass over
 * the dictionary. The PropertyRef indexer creates and registers an unflagged collection when no
 * name matches. MarkViolationManagedVisually sets the flag, and GetViolationNotManagedVisually
 * later gathers the violations of every collection still unflagged, so a collection is left out
 * only if it was marked before the gathering.
 */
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.Internal;

namespace Lanlavik.Windows.Data.Internal
{
    /// <summary>
    /// Collection dictionary qui fournit une méthode pour créer/retrouver facilement BusinessViolationCollection associé à une propriété
    /// </summary>
    public class PropertiesViolationCollection : Dictionary<BusinessViolationCollection, bool>
    {
        /// <summary>
        /// Only a collection already present as a key gets flagged; an unknown collection is
        /// ignored rather than added.
        /// </summary>
        internal void MarkViolationManagedVisually(BusinessViolationCollection violationCollection)
        {
            if (ContainsKey(violationCollection))
            {
                this[violationCollection] = true;
            }
        }

        /// <summary>
        /// The ref flag is only ever OR-ed, never reset, so a caller passing true always gets true
        /// back. Example: entries {A: true, B: false} set the flag to true and return B's
        /// violations only.
        /// </summary>
        internal IList<BusinessViolation> GetViolationNotManagedVisually(ref bool hasManagedViolation)
        {
            var result = new List<BusinessViolation>();
            foreach (var keyValuePair in this)
            {
                hasManagedViolation |= keyValuePair.Value;
                if (keyValuePair.Value == false)
                {
                    foreach (var businessViolation in keyValuePair.Key)
                    {
                        result.Add(businessViolation);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Retrouve la collection de violations associée à une propriété
        /// </summary>
        /// <param name="propertyName">Nom de propriété</param>
        /// <returns></returns>
        public BusinessViolationCollection this[string propertyName]
        {
            get
            {
                // The comparison is ordinal, so "Name" and "name" differ; the first matching key
                // is returned, and null when none matches.
                foreach (BusinessViolationCollection violations in Keys)
                {
                    if (string.Equals(violations.PropertyName, propertyName, System.StringComparison.Ordinal))
                    {
                        return violations;
                    }
                }
                return null;
            }

        }

        /// <summary>
        /// Crée ou retrouve la collection de violations associée à une propriété
        /// </summary>
        /// <param name="propertyRef"></param>
        /// <returns></returns>
        public BusinessViolationCollection this[PropertyRef propertyRef]
        {
            // Reading this indexer can change the dictionary: a matching collection receives each
            // violation of propertyRef that it does not yet contain, so repeated reads add no
            // duplicates.
            get
            {
                BusinessViolationCollection result = null;
                foreach (BusinessViolationCollection violations in Keys)
                {
                    if (string.Equals(violations.PropertyName, propertyRef.PropertyName, System.StringComparison.Ordinal))
                    {
                        foreach (var violation in propertyRef.Violations)
                        {
                            if (violations.Contains(violation) == false)
                            {
                                violations.Add(violation);
                            }
                        }
                        result = violations;
                        break;
                    }
                }

                // No collection had the name, so a new one is built from propertyRef's violations
                // and registered with flag false, meaning it counts as not handled visually until
                // marked.
                if (result == null)
                {
                    result = new BusinessViolationCollection(propertyRef.PropertyName);
                    foreach (var businessViolation in propertyRef.Violations)
                    {
                        result.Add(businessViolation);
                    }
                    Add(result, false);
                }

                return result;
            }
        }

        /// <summary>
        /// Supprime la collection de violations associée à une propriété
        /// </summary>
        /// <param name="violations"></param>
        /// <returns></returns>
        public new bool Remove(BusinessViolationCollection violations)
        {
            // Removes the key together with its flag and returns false when the collection was not
            // a key.
            return base.Remove(violations);
        }

        /// <summary>
        /// True when any key carries this property name, compared ordinally.
        /// </summary>
        internal bool Contains(string propertyName)
        {
            foreach (var violations in Keys)
            {
                if (string.Equals(violations.PropertyName, propertyName, System.StringComparison.Ordinal))
                {
                    return ContainsKey(violations);
                }
            }
            return false;
        }

        internal bool TryGetValue(string propertyName, out BusinessViolationCollection violations)
        {
            // The out value stays null whenever false is returned.
            violations = null;
            foreach (var violationsKey in Keys)
            {
                if (string.Equals(violationsKey.PropertyName, propertyName, System.StringComparison.Ordinal))
                {
                    if (ContainsKey(violationsKey))
                    {
                        violations = violationsKey;
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
