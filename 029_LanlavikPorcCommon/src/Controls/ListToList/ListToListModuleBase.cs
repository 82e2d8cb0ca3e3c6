using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using Lanlavik.Data;

namespace Lanlavik.Porc.Common.Controls.ListToList
{
    /// <summary>
    /// Two lists of entities: those that can be chosen and those chosen. The chosen ones are known by their keys, in the
    /// list given to <see cref="SetSelectedKeys"/>, which moving an entity from one list to the other keeps up to date.
    /// </summary>
    /// <typeparam name="TEntity">Type of the entities.</typeparam>
    /// <typeparam name="TEntityView">Type of the view of an entity, which the filter reads.</typeparam>
    /// <typeparam name="TKey">Type of the key of an entity (its [Key] property, else its Id).</typeparam>
    /// <typeparam name="TKeys">Type of the list of the chosen keys.</typeparam>
    public abstract class ListToListModuleBase<TEntity, TEntityView, TKey, TKeys> : IListToListModule
        where TEntity : class
        where TEntityView : class, IEditableAdapterBase, new()
        where TKeys : class, IList<TKey>
    {
        /// <summary>
        /// Loads the entity of a chosen key that is not among the entities that can be chosen.
        /// </summary>
        public delegate TEntity LoadEntityFunc(TKey key, out BusinessResult businessResult);

        private static readonly PropertyInfo KeyProperty = typeof(TEntity).GetProperties().FirstOrDefault(property => property.IsDefined(typeof(KeyAttribute), true)) ?? typeof(TEntity).GetProperty("Id");

        private List<TEntity> _items = new List<TEntity>();
        private Func<TEntityView, bool> _filter;
        private TKeys _selectedKeys;

        /// <summary>
        /// Gets or sets the loading of the entity of a chosen key.
        /// </summary>
        public LoadEntityFunc LoadEntity { get; set; }

        /// <summary>
        /// Gets the entities that can be chosen (not chosen yet, and kept by the filter).
        /// </summary>
        public ObservableCollection<TEntity> SelectableItems { get; } = new ObservableCollection<TEntity>();

        /// <summary>
        /// Gets the entities chosen.
        /// </summary>
        public ObservableCollection<TEntity> SelectedItems { get; } = new ObservableCollection<TEntity>();

        /// <summary>
        /// Gives the entities that can be chosen.
        /// </summary>
        public void SetSelectableItems(IEnumerable<TEntity> items)
        {
            _items = items.ToList();
            Refresh();
        }

        /// <summary>
        /// Gives the list of the chosen keys (kept up to date as entities are chosen or given up); the entities of keys that
        /// cannot be chosen are loaded through <see cref="LoadEntity"/>.
        /// </summary>
        public void SetSelectedKeys(TKeys selectedKeys)
        {
            _selectedKeys = selectedKeys;
            SelectedItems.Clear();
            foreach (TKey key in selectedKeys)
            {
                TEntity entity = _items.FirstOrDefault(item => Equals(GetKey(item), key));
                if (entity == null && LoadEntity != null)
                {
                    BusinessResult businessResult;
                    entity = LoadEntity(key, out businessResult);
                }
                if (entity != null)
                {
                    SelectedItems.Add(entity);
                }
            }
            Refresh();
        }

        /// <summary>
        /// Keeps among the entities that can be chosen those that <paramref name="filter"/> accepts (null: all).
        /// </summary>
        public void ApplyFilter(Func<TEntityView, bool> filter)
        {
            _filter = filter;
            Refresh();
        }

        /// <summary>
        /// Chooses <paramref name="entities"/>.
        /// </summary>
        public void Select(IEnumerable<TEntity> entities)
        {
            foreach (TEntity entity in entities.ToList())
            {
                SelectableItems.Remove(entity);
                SelectedItems.Add(entity);
                if (_selectedKeys != null && !_selectedKeys.Contains(GetKey(entity)))
                {
                    _selectedKeys.Add(GetKey(entity));
                }
            }
        }

        /// <summary>
        /// Gives up the choice of <paramref name="entities"/>.
        /// </summary>
        public void Unselect(IEnumerable<TEntity> entities)
        {
            foreach (TEntity entity in entities.ToList())
            {
                SelectedItems.Remove(entity);
                if (_selectedKeys != null)
                {
                    _selectedKeys.Remove(GetKey(entity));
                }
            }
            Refresh();
        }

        void IListToListModule.Select(IList entities)
        {
            Select(entities.Cast<TEntity>());
        }

        void IListToListModule.Unselect(IList entities)
        {
            Unselect(entities.Cast<TEntity>());
        }

        private void Refresh()
        {
            SelectableItems.Clear();
            foreach (TEntity entity in _items)
            {
                if (!SelectedItems.Any(item => Equals(GetKey(item), GetKey(entity))) && IsAccepted(entity))
                {
                    SelectableItems.Add(entity);
                }
            }
        }

        private bool IsAccepted(TEntity entity)
        {
            if (_filter == null)
            {
                return true;
            }
            TEntityView view = new TEntityView();
            view.InitializeEntity(entity);
            return _filter(view);
        }

        private static TKey GetKey(TEntity entity)
        {
            return (TKey)KeyProperty.GetValue(entity, null);
        }
    }

    /// <summary>
    /// The moves between the two lists, as the control makes them.
    /// </summary>
    internal interface IListToListModule
    {
        void Select(IList entities);

        void Unselect(IList entities);
    }

    /// <summary>
    /// Two lists of entities, the chosen ones known by their keys in a list (<see cref="ListToListModuleBase{TEntity, TEntityView, TKey, TKeys}"/>).
    /// </summary>
    public class ListToListModule<TEntity, TEntityView, TKey> : ListToListModuleBase<TEntity, TEntityView, TKey, IList<TKey>>
        where TEntity : class
        where TEntityView : class, IEditableAdapterBase, new()
    {
    }
}
