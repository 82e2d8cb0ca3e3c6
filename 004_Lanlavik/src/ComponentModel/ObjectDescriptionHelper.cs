/*
 * Keeps a process-wide registry of object descriptions, grouped first by scope and then by
 * described type, so each scope holds at most one description per type. Registration keeps the
 * first description added for a scope and type and reports later ones as rejected. Lookups return
 * null when nothing is registered. The per-scope tables are created on first use by any call, and
 * all access to the nested dictionaries takes a lock on the outer dictionary.
 */
namespace Lanlavik.ComponentModel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    public static class ObjectDescriptionHelper
    {
        #region Fields
        /// <summary>
        /// The outer key is the scope and the inner key is the described type; this dictionary is
        /// also the lock object for every access in this class.
        /// </summary>
        private static Dictionary<ObjectScope, Dictionary<Type, IObjectDescription>> _descriptionDictionary = new Dictionary<ObjectScope, Dictionary<Type, IObjectDescription>>();

        private static readonly ObjectDescription<Object> _rootDescription = new ObjectDescription<Object>(ObjectScope.Context);
        #endregion	

		#region Methods
        internal static IObjectDescription<TDescriptedType> GetDescription<TDescriptedType>(ObjectScope scope)
            where TDescriptedType : class
        {
            // The as cast yields null both when nothing is registered and when the stored
            // description is not typed for TDescriptedType.
            return GetDescription(typeof(TDescriptedType), scope) as IObjectDescription<TDescriptedType>;
        }

        internal static IObjectDescription GetDescription(Type descriptedType, ObjectScope scope)
        {
            var dictionary = GetOrCreateScopedDictionary(scope);
            if (dictionary.ContainsKey(descriptedType))
            {
                return dictionary[descriptedType];
            }
            return null;
        }

        private static Dictionary<Type, IObjectDescription> GetOrCreateScopedDictionary(ObjectScope scope)
        {
            // Reads and registrations create the scope dictionary on demand under the same lock
            // that AllDescriptions takes.
            lock (_descriptionDictionary)
            {
                // Because tables are created on demand, even a plain lookup or unregister for a
                // new scope leaves an empty table behind.
                if (!_descriptionDictionary.ContainsKey(scope))
                {
                    _descriptionDictionary.Add(scope, new Dictionary<Type, IObjectDescription>());
                }
                return _descriptionDictionary[scope];
            }
        }

        internal static Boolean RegisterDescription<TDescriptedType>(ObjectScope scope)
            where TDescriptedType : class, new()
        {
            // Registers a new ObjectDescription for the type in the given scope; it returns false,
            // and the new description is dropped, if that scope already has one.
            return RegisterDescription<TDescriptedType>(new ObjectDescription<TDescriptedType>(scope));

        }

        internal static Boolean RegisterDescription<TDescriptedType>(IObjectDescription<TDescriptedType> description)
        {
            return RegisterDescription(typeof(TDescriptedType), description);
        }

        internal static Boolean RegisterDescription(Type descriptedType, IObjectDescription description)
        {
            // The nested call to GetOrCreateScopedDictionary takes the same lock again, which
            // Monitor allows on the same thread.
            lock (_descriptionDictionary)
            {
                // The scope comes from the description while the key type comes from the caller,
                // so both must agree for a later typed lookup to find the entry.
                var dictionary = GetOrCreateScopedDictionary(description.Scope);
                if (!dictionary.ContainsKey(descriptedType))
                {
                    dictionary.Add(descriptedType, description);
                    return true;
                }
                // A duplicate leaves the existing entry in place. For example, registering two
                // descriptions of one type in Local scope keeps the first and returns false for
                // the second.
                return false;
            }
        }

        /// <summary>
        /// Unregister a description from the description table
        /// </summary>
        /// <param name="description"></param>
        /// <returns>Succeed or not to unregister the description</returns>
        [Browsable(false)]
        public static Boolean UnregisterDescription(IObjectDescription description)
        {
            if (description == null)
            {
                throw new ArgumentNullException("description");
            }
            lock (_descriptionDictionary)
            {
                // Removal is by scope and described type, so whatever description is registered
                // for that pair is removed, even if it is a different instance from the argument.
                return GetOrCreateScopedDictionary(description.Scope).Remove(description.DescriptedType);
            }
        }
        #endregion	

		#region Properties
        /// <summary>
        /// Get all registered description
        /// </summary>
        public static IObjectDescription[] AllDescriptions
        {
            get
            {
                lock (_descriptionDictionary)
                {
                    List<IObjectDescription> result = new List<IObjectDescription>();
                    foreach (Dictionary<Type, IObjectDescription> dico in _descriptionDictionary.Values)
                    {
                        foreach (IObjectDescription objDesc in dico.Values)
                        {
                            result.Add(objDesc);
                        }
                    }
                    // Returns a copy, so callers can enumerate it while other threads register or
                    // remove descriptions.
                    return result.ToArray();
                }
            }
        }

        /// <summary>
        /// Get the object description with the shortest life time
        /// </summary>
        public static ObjectDescription<Object> RootDescription
        {
            get
            {
                return _rootDescription;
            }
        }
		#endregion	
    }
}
