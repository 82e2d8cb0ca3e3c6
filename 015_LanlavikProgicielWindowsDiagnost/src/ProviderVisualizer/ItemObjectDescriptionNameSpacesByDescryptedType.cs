namespace Lanlavik.Progiciel.Windows.Diagnostics.ProviderVisualizer
{
  using System;
  
  using Lanlavik.ComponentModel;

  /// <summary>
  /// Un item pour l'organisation des <see cref="IObjectDescription"/> fonction de <see cref="IObjectDescription.DescriptedType"/>.
  /// </summary>
  public class ItemObjectDescriptionNameSpacesByDescryptedType : ItemNameSpace<ItemObjectDescriptionNameSpacesByDescryptedType, ItemObjectDescription>
  {

    #region Constructors

    /// <summary>
    /// Construction classique à la racine
    /// </summary>
    /// <param name="visualizer">Le propriétaire du datasource.</param>
    public ItemObjectDescriptionNameSpacesByDescryptedType(ObjectProviderVisualizer visualizer)
      : base(visualizer, null, string.Empty)
    {

    }

    /// <summary>
    /// Construction classique d'un sous espace de nom.
    /// </summary>
    /// <param name="visualizer">Le propriétaire du datasource.</param>
    /// <param name="parent">Le parent de cet item.</param>
    /// <param name="nameSpace">L'espace de nom pour les items.</param>
    public ItemObjectDescriptionNameSpacesByDescryptedType(ObjectProviderVisualizer visualizer, ItemObjectDescriptionNameSpacesByDescryptedType parent, string nameSpace)
      : base(visualizer, parent, nameSpace)
    {

    }

    #endregion Constructors

    #region Classe's Methods

    /// <inheritdoc/>
    protected override Type GetTypeOfItem(ItemObjectDescription item)
    {
      // Grouping ignores the owner; only the described type decides the place in the tree.
      return item.DescriptedType;
    }

    #endregion Classe's Methods
  }
}
