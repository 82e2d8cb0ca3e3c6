namespace Lanlavik.Progiciel.Windows.Diagnostics.ProviderVisualizer
{
  using System;
  using System.Diagnostics.CodeAnalysis;

  using Lanlavik.ComponentModel;

  /// <summary>
  /// Item du content d'un <see cref="ObjectContext"/>. Sauf pour un <see cref="ICache"/> dont on crée un <see cref="ItemCache"/>.
  /// </summary>
  public class ItemContent : ItemObjectBase
  {
    #region Constructors

    /// <summary>
    /// Construction classique.
    /// </summary>
    /// <param name="visualizer">Le visualizer.</param>
    /// <param name="innerObject">L'instance.</param>
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object")]
    public ItemContent(ObjectProviderVisualizer visualizer, object innerObject) : base(visualizer, innerObject)
    {

    }

    #endregion Constructors

    #region Properties

    /// <inheritdoc/>
    public override Type OwnerType
    {
      get { return this.InnerType; }
    }

    /// <inheritdoc/>
    public override bool IsVisible
    {
      // Content items are hidden as soon as the description filter is on, whatever their own
      // description.
      get { return !Visualizer.ContextIsFilterByDescription; }
    }
    #endregion Properties

    #region Methods

    /// <inheritdoc/>
    public override string ToString()
    {
      // Throws if the inner object has been collected.
      return InnerObject.ToString();
    }

    #endregion Methods

    #region Libelle

    /// <inheritdoc/>
    public override object Label
    {
      get
      {
        var description = this.InnerDescription;
        // Falls back to the bare type name when the object has no description.
        return description != null ? description.Name : this.InnerType.Name;
      }
    }

    #endregion
  }
}
