namespace Lanlavik.Windows.Controls{

using System;


using System.Collections;
using System.Collections.Generic;

using System.Windows;



/// <summary>
/// Ordered list of the components of one summary row. Every insertion stamps the owning row on the
/// item and tells that row before and after, so the footer grid can add or reshuffle its columns.
/// </summary>
public class ExtendedDataGridInformationComponentCollection:IList<ExtendedDataGridInformationComponent>, IList
{
    private List<ExtendedDataGridInformationComponent> _cells;

    private readonly ExtendedDataGridInformationRow _informationRowOwner;

    /// <summary>
    /// Constructeur par défaut de l'objet ExtendedDataGridInformationCollection
    /// </summary>
    public ExtendedDataGridInformationComponentCollection(ExtendedDataGridInformationRow informationRowOwner)
    {
        // The owner is fixed for the life of the collection; Add and Insert dereference it, so a
        // null owner fails on the first insertion.
        _informationRowOwner = informationRowOwner;
        _cells = new List<ExtendedDataGridInformationComponent>();
    }
    #region Membres de IList
    /// <summary>
    /// Gets or sets the item at the given index
    /// </summary>
    public ExtendedDataGridInformationComponent this[int index]
    {
        get
        {
            return _cells[index];
        }
        set
        {
            // The setter bypasses the owner: no RowOwner stamp and no add or remove notification,
            // so the footer grid does not see the swap.
            _cells[index] = value;
        }
    }

    #endregion
    #region Membres de ICollection

    /// <summary>
    /// Retourne le nombre de composants dans la collection
    /// </summary>
    public int Count
    {
        get
        {
            return _cells.Count;
        }
    }

    public bool IsReadOnly
    {
        get
        {
            return false;
        }
    }

    #endregion


    /// <summary>
    /// Rajoute un composant dans la collection
    /// </summary>
    /// <param name="item"></param>
    public void Add(ExtendedDataGridInformationComponent item)
    {
        if (item == null)
        {
            throw new ArgumentNullException("item");
        }
        // RowOwner is set before the adding notification, so the row can already resolve the
        // component while it builds the matching grid column.
        item.RowOwner = _informationRowOwner;
        // Adding runs before the list changes, so a footer column exists before the refresh in
        // NotifyInformationAdded reads the list. A duplicate item is accepted and notified again.
        _informationRowOwner.NotifyInformationAdding(item);
        _cells.Add(item);
        _informationRowOwner.NotifyInformationAdded(item);
    }



    /// <summary>
    /// Supprime tout les composants de la collections
    /// </summary>
    public void Clear()
    {
        // Each component is removed through RemoveAt, so the owner row is told about every one.
        while (_cells.Count > 0)
        {
            RemoveAt(_cells.Count - 1);
        }
    }

    /// <summary>
    /// Retourne vrai si le composant existe dans la collection
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public bool Contains(ExtendedDataGridInformationComponent item)
    {
        if (item == null)
        {
            throw new ArgumentNullException("item");
        }
        return _cells.Contains(item);
    }

    public void CopyTo(ExtendedDataGridInformationComponent[] array, int arrayIndex)
    {
        if (array == null)
        {
            throw new ArgumentNullException("array");
        }
        _cells.CopyTo(array, arrayIndex);
    }

    /// <summary>
    /// Retourne l'énumérateur de collection
    /// </summary>
    /// <returns></returns>
    public IEnumerator<ExtendedDataGridInformationComponent> GetEnumerator()
    {
        return _cells.GetEnumerator();
    }

    /// <summary>
    /// Retourne l'index du composant envoyé en paramètre
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public int IndexOf(ExtendedDataGridInformationComponent item)
    {
        if (item == null)
        {
            throw new ArgumentNullException("item");
        }
        return _cells.IndexOf(item);
    }



    /// <summary>
    /// Insert le composant au bon index
    /// </summary>
    /// <param name="index"></param>
    /// <param name="item"></param>
    public void Insert(int index, ExtendedDataGridInformationComponent item)
    {
        if (item == null)
        {
            throw new ArgumentNullException("item");
        }
        item.RowOwner = _informationRowOwner;
        _informationRowOwner.NotifyInformationAdding(item);
        _cells.Insert(index, item);
        _informationRowOwner.NotifyInformationAdded(item);

    }





    /// <summary>
    /// Supprime le composant de la collection
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public bool Remove(ExtendedDataGridInformationComponent item)
    {
        if (item == null)
        {
            throw new ArgumentNullException("item");
        }
        // The removing notification needs the item still in the list to find its column. The
        // removed notification runs even when the item was not found.
        _informationRowOwner.NotifyInformationRemoving(item);
        var result = _cells.Remove(item);
        _informationRowOwner.NotifyInformationRemoved();
        return result;
    }
    /// <summary>
    /// Supprime le composant à l'index envoyé en paramètre
    /// </summary>
    /// <param name="index"></param>
    public void RemoveAt(int index)
    {
        // Like Remove, this path notifies the owner row. An index out of range throws from the
        // indexer.
        var element = this[index];
        _informationRowOwner.NotifyInformationRemoving(element);
        _cells.Remove(element);
        _informationRowOwner.NotifyInformationRemoved();
    }

    #region Membres de IEnumerable

    /// <summary>
    /// Retourne l'énumérateur de collection
    /// </summary>
    /// <returns></returns>
    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    #endregion

    #region Membres de IList
    /// <summary>
    /// Rajoute un composant dans la collection et retourne son index
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public int Add(object value)
    {
        // A value of another type becomes null here and is rejected by Add with
        // ArgumentNullException, not with a type error.
        Add(value as ExtendedDataGridInformationComponent);
        // The index comes from a fresh search, so with duplicates it is the first match rather
        // than the position just appended.
        return IndexOf(value);
    }
    /// <summary>
    /// Retourne vrai si le composant existe dans la collection
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public bool Contains(object value)
    {
        return Contains(value as ExtendedDataGridInformationComponent);
    }
    /// <summary>
    /// Retourne l'index du composant envoyé en paramètre
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public int IndexOf(object value)
    {
        return IndexOf(value as ExtendedDataGridInformationComponent);
    }
    /// <summary>
    /// Insert le composant au bon index
    /// </summary>
    /// <param name="index"></param>
    /// <param name="value"></param>
    public void Insert(int index, object value)
    {
        Insert(index, value as ExtendedDataGridInformationComponent);
    }



    /// <summary>
    /// Supprime le composant de la collection
    /// </summary>
    /// <param name="value"></param>
    public void Remove(object value)
    {
        // A value that is not a component becomes null and throws ArgumentNullException.
        Remove(value as ExtendedDataGridInformationComponent);
    }




    #endregion


    #region Membres de ICollection


    public void CopyTo(Array array, int index)
    {
        // An Array that is not a component array becomes null and throws ArgumentNullException on
        // the array argument.
        CopyTo(array as ExtendedDataGridInformationComponent[], index);
    }


    /// <summary>
    /// Always false
    /// </summary>
    public bool IsFixedSize
    {
        get
        {
            return false;
        }
    }


    public object SyncRoot
    {
        get
        {
            // The inner list serves as the lock object; nothing here takes that lock.
            return _cells;
        }
    }


    public bool IsSynchronized
    {
        get
        {
            return false;
        }
    }


    #endregion

    #region Membres de IList

    object IList.this[int index]
    {



        get
        {
            return this[index];
        }



        set
        {
            // Assigning a value of another type stores null in that slot.
            this[index] = value as ExtendedDataGridInformationComponent;
        }
    }
    #endregion
}

}
