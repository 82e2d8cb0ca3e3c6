/*
 * Reference description that also keeps named sub-references, each resolving one registered
 * implementation of TAncestorObject, while the description itself resolves the default one.
 * Registering a type reads its RefObjectDescriptionAttribute for an id and a default flag, then
 * builds an ObjectDescription for the type in the configured scope. That description is bound to
 * the sub-reference for the id, and also to this description when the type is the default.
 * Sub-references are created on first access by id and listed in creation order.
 */
namespace Lanlavik.ComponentModel
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
    public class RefObjectDescriptionEx<TAncestorObject> : RefObjectDescription<TAncestorObject>
        where TAncestorObject : class
    {
        #region Fields

        private readonly ObjectScope _registeredTypeScope;

        private Dictionary<String, RefObjectDescription<TAncestorObject>> _refDescriptionById = new Dictionary<String, RefObjectDescription<TAncestorObject>>();
        private List<RefObjectDescription<TAncestorObject>> _refDescriptionOrderedList = new List<RefObjectDescription<TAncestorObject>>();

        #endregion

        #region Properties

        /// <summary>
        /// Get the lifetime
        /// </summary>
        public ObjectScope RegisteredTypeScope
        {
            get { return _registeredTypeScope; }
        }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Registered types get Local scope unless another scope is passed.
        /// </summary>
        public RefObjectDescriptionEx()
            : this(ObjectScope.Local)
        {
        }

        public RefObjectDescriptionEx(ObjectScope registeredTypeScope)
        {
            _registeredTypeScope = registeredTypeScope;
        }

        #endregion

        #region Methods

        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public void RegisterType<TRegisteredObject>() where TRegisteredObject : TAncestorObject
        {
            RegisterType(typeof(TRegisteredObject));
        }

        internal void RegisterType(Type type)
        {
            String id = String.Empty;
            Boolean ValueOfDefault = true;


            // Only an attribute declared directly on the type is read, since inherit is false.
            Object[] enumValues = type.GetCustomAttributes(typeof(RefObjectDescriptionAttribute), false);
            if (enumValues.Length != 0)
            {
                // A missing Id gets a fresh GUID, so the type still gets its own entry but cannot
                // be looked up by a known key.
                id = (enumValues[0] as RefObjectDescriptionAttribute).Id ?? Guid.NewGuid().ToString();
                // When the attribute is present, Default comes from it and is false unless set. A
                // type without the attribute is always treated as default; for example,
                // [RefObjectDescription(Id = "x")] alone registers under "x" but not as default.
                ValueOfDefault = (enumValues[0] as RefObjectDescriptionAttribute).Default;
            }
            else
            {
                id = Guid.NewGuid().ToString();
            }

            RegisterType(type, id, ValueOfDefault);
        }
        #endregion
        
        internal void RegisterType(Type type, String id, Boolean valueOfDefault)
        {
            IObjectDescription objDesc = TypeDescriptorManager.GetInstance(typeof(ObjectDescription<>).MakeGenericType(type)).CreateInstance(_registeredTypeScope) as IObjectDescription;

            // The indexer creates the sub-reference when the id is new, so an id used twice
            // reaches the same sub-reference again.
            this[id].TranslateFor(objDesc);
            if (valueOfDefault)
            {
                TranslateFor(objDesc);
            }
        }


        #region Properties

        public RefObjectDescription<TAncestorObject> this[String id]
        {
            get
            {
                RefObjectDescription<TAncestorObject> desc;
                // Reading an unknown id is enough to add an entry to both the map and the ordered
                // list.
                if (!_refDescriptionById.TryGetValue(id, out desc))
                {
                    desc = new RefObjectDescription<TAncestorObject>();
                    _refDescriptionById.Add(id, desc);
                    _refDescriptionOrderedList.Add(desc);
                }

                return desc;
            }
        }


        /// <summary>
        /// Get a list containing all registered descriptions
        /// </summary>
        public IList<RefObjectDescription<TAncestorObject>> RegisteredDescriptions
        {
            get
            {
                // Returns an array copy, so the list is fixed-size and changes to it do not affect
                // this description.
                return _refDescriptionOrderedList.ToArray();
            }
        }


        #endregion
    }
}
