/*
 * Bindable holder for a single current entity, with its own GUID that serves as its key for
 * business results.
 */
using System;
using System.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.MetaData;
namespace Lanlavik.Windows.Data
{
    public class ItemOfEntity<TEntity> : BindableObjectBase where TEntity : class
    {
        private TEntity _currentItem;

        /// <summary>
        /// A new GUID is made for each instance, so no two holders share an identity.
        /// </summary>
        private readonly Guid _businessResultId = Guid.NewGuid();

        /// <summary>
        /// The GUID is returned boxed as object. The attributes mark it as the key, and
        /// EditorBrowsableState.Never hides it from IntelliSense.
        /// </summary>
        [NotifyPropertyChangedOptions(false), Key(), EditorBrowsable(EditorBrowsableState.Never)]
        public object BusinessResultId
        {
            get
            {
                return _businessResultId;
            }
        }

        public TEntity CurrentItem
        {
            get
            {
                return _currentItem;
            }
            // The setter only stores the value and raises no change notification itself.
            set
            {
                _currentItem = value;
            }
        }

        /// <summary>
        /// Starts true, and only code in this assembly can switch it.
        /// </summary>
        private bool _canRaisePropertyForCurrentItem = true;

        internal bool CanRaisePropertyForCurrentItem
        {
            get
            {
                return _canRaisePropertyForCurrentItem;
            }
            set
            {
                _canRaisePropertyForCurrentItem = value;
            }
        }
    }
}
