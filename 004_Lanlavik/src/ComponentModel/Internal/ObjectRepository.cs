/*
 * Holds one instance per description in a dictionary. For ObjectDescriptionBase keys, equality is
 * reference identity, since that class keeps the default Equals; enumeration yields the stored
 * instances only.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Lanlavik.ComponentModel.Internal
{
    internal class ObjectRepository : IObjectRepository, IEnumerable
    {
        private Dictionary<IObjectDescription, Object> _instances = new Dictionary<IObjectDescription, Object>();

        public Object GetInstance(IObjectDescription objectIdentity)
        {
            Object result = null;
            // Returns null when the description is absent, which looks the same as a stored null.
            this._instances.TryGetValue(objectIdentity, out result);
            return result;
        }

        void IObjectRepository.AddInstance(IObjectDescription description, Object instance)
        {
            // Dictionary.Add throws if the description is already present.
            this._instances.Add(description, instance);
        }

        internal void Reset()
        {
            this._instances.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return _instances.Values.GetEnumerator();
        }
    }
}
