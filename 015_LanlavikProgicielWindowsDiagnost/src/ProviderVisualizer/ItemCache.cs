namespace Lanlavik.Progiciel.Windows.Diagnostics.ProviderVisualizer
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Windows.Input;

  using Lanlavik.ComponentModel.Internal;
  using Lanlavik.Data;

  /// <summary>
  /// Représente un item de la hiérarchie tournant autour des <see cref="ICache"/>.
  /// </summary>
  public class ItemCache : ItemObjectBase
  {
    #region Commandes

    private static RelayCommand _ClearCommand = new RelayCommand(true, "Vider le cache",
                                                                 CanClear, Clear);

    private static bool CanClear(object parameter)
    {
      ItemCache item = parameter as ItemCache;
      // Enumerating the first element only, to know whether the cache is non-empty, without
      // counting it.
      return item != null && item.Cache.Contents.GetEnumerator().MoveNext(); // Contrevenir à la performance pour le test
    }

    private static void Clear(object parameter)
    {
      ItemCache item = (ItemCache)parameter;
      // The command is static and shared by every cache item; the item to clear comes from the
      // parameter.
      item.Cache.Clear();

      // Tells the bound view to re-read Contents, which is now empty.
      item.RaisePropertyChanged("Contents");
    }
    #endregion Commandes

    #region Constructor

    /// <summary>
    /// Construction classique.
    /// </summary>
    /// <param name="visualizer">Le Visualizer associé.</param>
    /// <param name="cache">L'instance du cache.</param>
    public ItemCache(ObjectProviderVisualizer visualizer, ICache cache) : base(visualizer, cache)
    {

    }
    #endregion Constructor

    #region Properties

    /// <inheritdoc/>
    public override Type OwnerType
    {
      get { return this.InnerType; }
    }
    #endregion Properties

    #region Methods

    /// <inheritdoc/>
    public override string ToString()
    {
      return InnerObject.ToString();
    }
    #endregion Methods

    #region Accesseurs

    /// <summary>
    /// Renvoie le cache.
    /// </summary>
    public ICache Cache
    {
      // Null if the cache has been collected.
      get { return ((ICache)this.InnerObject); }
    }

    #endregion Accesseurs

    /// <inheritdoc/>
    public override IEnumerable Contents
    {
      get { return ((ICache)this.InnerObject).Contents; }
    }

    #region Libelle

    /// <inheritdoc/>
    public override object Label
    {
      // Assumes every cache is an IDescriptableObject with a description; otherwise this throws.
      get { return ((IDescriptableObject)this.Cache).AssociatedDescription.Name; }
    }
    #endregion

    #region Commandds

    /// <summary>
    /// Les commandes poursuivies.
    /// </summary>
    /// <value>- Vider le cache.</value>
    public override IEnumerable<ICommand> Commands
    {
      get
      {
        // The same command instance is returned for every cache item.
        yield return _ClearCommand;
      }
    }

    #endregion Commandes
  }
}
