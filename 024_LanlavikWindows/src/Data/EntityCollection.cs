/*
 * A list of entities that is reloaded in place. LoadFrom first writes back the focused control's
 * pending value, then cancels any open edit in the linked module, replaces the contents with the
 * source items and asks the owning list view to refresh.
 */
using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data
{
    public class EntityCollection<TEntity> : List<TEntity>, IEntityCollection where TEntity : class
    {
        private OwnedEditableObjectBase _module;

        private IListViewInternal _owner;

        public EntityCollection() : base()
        {
        }

        internal OwnedEditableObjectBase Module
        {
            get
            {
                return _module;
            }
            set
            {
                _module = value;
            }

        }

        internal IListViewInternal Owner
        {
            get
            {
                return _owner;
            }
            set
            {
                _owner = value;
            }
        }

        /// <summary>
        /// The explicit interface property shares the same field as the internal Owner, so setting
        /// either one changes both.
        /// </summary>
        IListViewInternal IEntityCollection.Owner
        {
            get
            {
                return _owner;
            }
            set
            {
                _owner = value;
            }
        }

        /// <summary>
        /// Returns with the list unchanged when the focused element's pending value cannot be
        /// pushed back to its source.
        /// </summary>
        public void LoadFrom(IList<TEntity> source)
        {
            if (!BindingHelper.UpdateSourceFromFocusedElement())
            {
                return;
            }

            // Cancels the module's edit only when the module is not already modifying; a null
            // module is skipped.
            if (Module != null && !Module.IsModifying)
            {
                Module.CancelEdit();
            }

            // After clearing, the source items are copied one by one, so a null source throws at
            // the foreach with the list already empty.
            Clear();

            foreach (TEntity item in source)
            {
                Add(item);
            }

            if (Owner != null)
            {
                ((IListView)Owner).Refresh();
            }
        }
    }
}
