using System;

namespace Lanlavik.Data
{
    /// <summary>
    /// A bindable object that can be frozen (then any change throws) and cloned into a modifiable copy.
    /// </summary>
    public abstract class FreezableBindableObjectBase<TSelf> : BindableObjectBase, IFreezable
        where TSelf : FreezableBindableObjectBase<TSelf>, new()
    {
        /// <summary>
        /// True once <see cref="Freeze"/> has run.
        /// </summary>
        public bool IsFrozen { get; private set; }

        /// <summary>
        /// Makes the object unmodifiable.
        /// </summary>
        public void Freeze()
        {
            IsFrozen = true;
        }

        /// <summary>
        /// A modifiable copy (<see cref="Assign"/> copies the values).
        /// </summary>
        public TSelf Clone()
        {
            TSelf clone = new TSelf();
            clone.Assign((TSelf)this);
            return clone;
        }

        /// <summary>
        /// Copies the values of <paramref name="source"/> into this object; throws if it is frozen.
        /// </summary>
        protected virtual void Assign(TSelf source)
        {
            CheckIsNotFrozen();
        }

        /// <summary>
        /// Throws <see cref="InvalidOperationException"/> if the object is frozen.
        /// </summary>
        protected void CheckIsNotFrozen()
        {
            if (IsFrozen)
                throw new InvalidOperationException(GetType().Name + " is frozen and cannot be modified.");
        }

        object IFreezable.Clone()
        {
            return Clone();
        }
    }
}
