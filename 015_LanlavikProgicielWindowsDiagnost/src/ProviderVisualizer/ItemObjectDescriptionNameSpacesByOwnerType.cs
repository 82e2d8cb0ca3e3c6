namespace Lanlavik.Progiciel.Windows.Diagnostics.ProviderVisualizer
{
  using System;
  
  using Lanlavik.ComponentModel;

  /// <summary>
  /// Un item pour l'organisation des <see cref="IObjectDescription"/> fonction de <see cref="IObjectDescription.OwnerType"/>, s'il n'est pas défini <see cref="IObjectDescription.DescriptedType"/>.
  /// </summary>
  public class ItemObjectDescriptionNameSpacesByOwnerType : ItemNameSpace<ItemObjectDescriptionNameSpacesByOwnerType, ItemObjectDescription>
  {
    #region Constructors

    /// <summary>
    /// Construction classique à la racine
    /// </summary>
    /// <param name="visualizer">Le propriétaire du datasource.</param>
    public ItemObjectDescriptionNameSpacesByOwnerType(ObjectProviderVisualizer visualizer)
      : base(visualizer, null, string.Empty)
    {

    }

    /// <summary>
    /// Construction classique d'un sous espace de nom.
    /// </summary>
    /// <param name="visualizer">Le propriétaire du datasource.</param>
    /// <param name="parent">Le parent de cet item.</param>
    /// <param name="nameSpace">L'espace de nom pour les items.</param>
    public ItemObjectDescriptionNameSpacesByOwnerType(ObjectProviderVisualizer visualizer, ItemObjectDescriptionNameSpacesByOwnerType parent, string nameSpace)
      : base(visualizer, parent, nameSpace)
    {

    }

    #endregion Constructors

    #region Classe's Methods

    /// <inheritdoc/>
    protected override Type GetTypeOfItem(ItemObjectDescription item)
    {
      // Descriptions without an owner are grouped under their described type instead.
      return item.OwnerType == null ? item.DescriptedType : item.OwnerType;
    }

    #endregion Classe's Methods
  }
}
