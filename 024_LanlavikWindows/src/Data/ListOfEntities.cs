/*
 * Holder for an EntityCollection of current entities, with its own GUID that serves as its key for
 * business results.
 */
using System;
using System.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.MetaData;

namespace Lanlavik.Windows.Data
{
    public class ListOfEntities<TEntity> where TEntity : class
    {
        private readonly Guid _businessResultId = Guid.NewGuid();

        [NotifyPropertyChangedOptions(false), Key(), EditorBrowsable(EditorBrowsableState.Never)]
        public Guid BusinessResultId
        {
            get
            {
                return _businessResultId;
            }
        }

        /// <summary>
        /// Created together with the instance, so CurrentItems starts out non-null; only this class
        /// can replace it.
        /// </summary>
        private EntityCollection<TEntity> _currentItems = new EntityCollection<TEntity>();

        public EntityCollection<TEntity> CurrentItems
        {
            get
            {
                return _currentItems;
            }
            private set
            {
                _currentItems = value;
            }
        }
    }
}
